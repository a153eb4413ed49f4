/*
 * Shows one advertisement in a placeholder, taken from a url query value of the form source|link.
 * The source decides the output: a name ending in .swf is embedded as a Flash object, and anything
 * else with an extension becomes a 150x150 image wrapped in a link that opens in a new window.
 * Both parts are HTML-encoded before they reach the markup.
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
        string src = string.Empty;
        string href = string.Empty;
        int index = 0;

        if (!Page.IsPostBack)
        {
            if (Request.QueryString["url"] != null)
            {
                string strUrl = Request.QueryString["url"].ToString();
                string[] urls = strUrl.Split(new char[] { '|' });
                // Split always yields at least one element, so src is always set; href stays empty
                // when the value has no pipe.
                if (urls.GetUpperBound(0) >= 0)
                {
                    src = EncodeAttr(urls[0].Trim());
                }
                if (urls.GetUpperBound(0) >= 1)
                {
                    href = EncodeAttr(urls[1].Trim());
                }
                index = src.LastIndexOf('.');
                // index > 0 needs a dot after the first character; "ad/banner.SWF|page.htm" yields
                // ".swf" after ToLower and goes to WriteFlash, while "banner" or an empty value
                // shows the not-found text.
                if (index > 0)
                {
                    if ((src.Substring(index)).ToLower() == ".swf")
                    {
                        WriteFlash(src, href);
                    }
                    else
                    {
                        WriteImg(src, href);
                    }
                }
                else
                {
                    phAD.Controls.Add(new LiteralControl("找不到广告"));
                }
            }
        }
    }

    private void WriteFlash(string Src, string Href)
    {
        string flash = string.Empty;

        if (Src.Length > 0)
        {
            flash = @"<object classid='clsid:D27CDB6E-AE6D-11cf-96B8-444553540000' codebase='http://download.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=6,0,29,0'
                    width='100%' height='100%'>
                    <param name='movie' value='" + Src + @"'>
                    <param name='quality' value='high'>
                    <param name='wmode' value='opaque'>
                    <embed src='" + Src + @"' quality='high' pluginspage='http://www.macromedia.com/go/getflashplayer'
                        type='application/x-shockwave-flash' width='100%' height='100%'></embed>
                </object>";
        }
        else
        {
            flash = "找不到广告";
        }
        phAD.Controls.Add(new LiteralControl(flash));
    }

    private void WriteImg(string Src, string Href)
    {
        string img = string.Empty;

        if (Src.Length > 0)
        {
            img = "<a href='" + Href + "' target='_blank'><img src='" + Src + "' border='0' width='150px' height='150px'></a>";
        }
        else
        {
            img = "找不到广告";
        }
        phAD.Controls.Add(new LiteralControl(img));
    }

    private static string EncodeAttr(string value)
    {
        // The generated markup quotes attributes with single quotes, so a ' is also turned into
        // &#39; to keep a value from ending its attribute.
        return HttpUtility.HtmlEncode(value).Replace("'", "&#39;");
    }
}
