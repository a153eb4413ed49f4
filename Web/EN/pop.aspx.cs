/*
 * Shows one advertisement from the url query value, which holds the media address and an optional
 * link separated by '|'. Page_Load splits that value and chooses Flash or image output from the
 * address's extension. WriteFlash or WriteImg then adds the resulting HTML to the phAD
 * placeholder.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Comman;
using BLL;

public partial class CN_pop : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string imgUrl = string.Empty;
        string imgHref = string.Empty;
        int iPos = 0;

        if (!Page.IsPostBack && Request.QueryString["url"] != null)
        {
            string strUrl = Request.QueryString["url"].ToString();
            string[] urls = strUrl.Split('|');

            // Split always yields at least one element, so the first part is the media address. A
            // second part, when present, becomes the link.
            if (urls.GetUpperBound(0) >= 0)
                imgUrl = urls[0].Trim();
            if (urls.GetUpperBound(0) > 0)
                imgHref = urls[1].Trim();

            // iPos must be above 0, so a dot must come after the first character. For example,
            // "ad/banner.SWF|page.htm" yields ".swf" after ToLower and goes to WriteFlash,
            // "pic.jpg" goes to WriteImg, and "banner" with no dot shows the not-found text.
            iPos = imgUrl.LastIndexOf('.');
            if (iPos > 0)
            {
                if (imgUrl.Substring(iPos).ToLower() == ".swf")
                {
                    WriteFlash(imgUrl, imgHref);
                }
                else
                {
                    WriteImg(imgUrl, imgHref);
                }
            }
            else
            {
                phAD.Controls.Add(new LiteralControl("找不到广告"));
            }
        }
    }

    private void WriteFlash(string Src, string Href)
    {
        string ScriptCode = string.Empty;

        if (Src.Length > 0)
        {
            // The address is HTML-encoded and single quotes become &#39;, because it is placed
            // inside single-quoted attribute values.
            Src = HttpUtility.HtmlEncode(Src).Replace("'", "&#39;");
            ScriptCode = @"<object classid='clsid:D27CDB6E-AE6D-11cf-96B8-444553540000' codebase='http://download.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=6,0,29,0'
                    width='100%' height='100%'>
                    <param name='movie' value='" + Src + @"'>
                    <param name='quality' value='high'>
                    <param name='wmode' value='opaque'>
                    <embed src='" + Src + @"' quality='high' pluginspage='http://www.macromedia.com/go/getflashplayer'
                        type='application/x-shockwave-flash' width='100%' height='100%'></embed>
                </object>";
        }
        else ScriptCode = "can't find the AD";
        phAD.Controls.Add(new LiteralControl(ScriptCode));
    }

    private void WriteImg(string Src, string Href)
    {
        string ScriptCode = string.Empty;

        if (Src.Length > 0)
        {
            // The link and the image address are encoded the same way. The image is shown at a
            // fixed 150 by 150 pixel size, and the link opens in a new window.
            ScriptCode = "<a href='" + HttpUtility.HtmlEncode(Href).Replace("'", "&#39;") + "' target='_blank'><img src='" + HttpUtility.HtmlEncode(Src).Replace("'", "&#39;") + "' border='0' width='150px' height='150px'></a>";
        }
        else ScriptCode = "can't find the AD";
        phAD.Controls.Add(new LiteralControl(ScriptCode));
    }
}
