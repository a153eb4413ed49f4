/*
 * Renders one advertisement into the phAD control from the url query value, which holds a source
 * path and an optional link separated by '|'. The source's extension decides the markup. A .swf
 * source gets an object/embed block sized to fill the frame. Any other source with an extension
 * gets a 150 by 150 image wrapped in a link that opens in a new window. Both values are
 * HTML-encoded before they are placed in attributes.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class CN_pop : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        
        string Src = string.Empty;
        string Href= string.Empty;
        int ext = 0;
        if (!IsPostBack)
        {
            if (Request.QueryString["url"] != null)
            {
                string sType = Request.QueryString["url"].ToString();

                string[] p;
                p = sType.Split('|');

                // GetUpperBound guards the indexes. For the value a/b.gif|c.aspx, Src is a/b.gif
                // and Href is c.aspx; a value without '|' leaves Href empty.
                if (p.GetUpperBound(0) >= 0)
                    Src = p[0].Trim();
                if (p.GetUpperBound(0) >= 1)
                    Href = p[1].Trim();

                ext = Src.LastIndexOf('.');
                // ext must be above 0, so a source with no dot, or whose only dot comes first such
                // as .swf, falls to the not-found message. The extension is lowercased, so X.SWF
                // is still handled as swf.
                if (ext > 0)
                {
                    if (Src.Substring(ext).ToLower() == ".swf")
                    {
                        WriteFlash(Src, Href);
                    }
                    else
                    {
                        WriteImg(Src, Href);
                    }
                }
                else
                {
                    phAD.Controls.Add(new LiteralControl("找不到广告"));
                }
            }
        }
    }

    /// <summary>
    /// Href is not used here, so the swf markup carries no link.
    /// </summary>
    private void WriteFlash(string Src, string Href)
    {
        string HTML = string.Empty;
        if (Src.Length > 0){
            HTML = @"<object classid='clsid:D27CDB6E-AE6D-11cf-96B8-444553540000' codebase='http://download.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=6,0,29,0'
                    width='100%' height='100%'>
                    <param name='movie' value='" + HttpUtility.HtmlEncode(Src) + @"'>
                    <param name='quality' value='high'>
                    <param name='wmode' value='opaque'>
                    <embed src='" + HttpUtility.HtmlEncode(Src) + @"' quality='high' pluginspage='http://www.macromedia.com/go/getflashplayer'
                        type='application/x-shockwave-flash' width='100%' height='100%'></embed>
                </object>";
        }
        else 
        {
            HTML = "找不到广告";
        }
            phAD.Controls.Add(new LiteralControl(HTML));
        
    }

    private void WriteImg(string Src, string Href)
    {
        string HTML = string.Empty;
        if (Src.Length > 0)
        {
            HTML = "<a href='" + HttpUtility.HtmlEncode(Href) + "' target='_blank'><img src='" + HttpUtility.HtmlEncode(Src) + "' border='0' width='150px' height='150px'></a>";
        }
        else 
        {
            HTML = "找不到广告";
        }
        phAD.Controls.Add(new LiteralControl(HTML));
    }
}
