/*
 * Produces the captcha image that Login.aspx checks. Page_Load calls GetValidString to store a
 * four-character code in Session["Valid"]. It then splits the code into comma-separated characters
 * and hands them to CreatePic, which draws the characters on a noisy bitmap and writes it as a
 * JPEG to the response. The order matters: the session value must exist before it is read and
 * drawn.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using BLL;
using DA;
using Comman;

public partial class CN_validCode : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string str = string.Empty;
        GetValidString();
        str = Session["Valid"].ToString();
        StringBuilder strBul = new StringBuilder(str);
        string validStr = string.Empty;
        for (int i = 0; i < strBul.Length; i++)
        {
            // For "K7AB" this builds "K,7,A,B,", eight characters with a trailing comma.
            validStr = validStr + strBul[i] + ",";
        }
        CreatePic(validStr);
    }
    protected void GetValidString()
    {
        StringBuilder strBuilder = new StringBuilder("123456789ABCDEFGHIJKLNPQRSTUVWXYZ");
        string str = string.Empty;
        byte[] randomBytes = new byte[4];
        using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
        {
            rng.GetBytes(randomBytes);
        }
        for (int i = 0; i < 4; i++)
        {
            // Each random byte is reduced modulo 32 to an index from 0 to 31 into the alphabet; a
            // byte of 200 gives 8, which selects the character '9'.
            int number = randomBytes[i] % 32;

            str = str + strBuilder[number] + ",";

        }

        // Commas are removed before storage, leaving exactly four characters for Login.aspx to
        // compare.
        Session["Valid"] = str.Replace(",", "");
    }
    protected void CreatePic(string validString)
    {
        Random rd = new Random();
        // Width is 12 pixels per input character, so "K,7,A,B," gives 96 pixels. Split yields five
        // entries, and the last one is empty and draws nothing.
        int width = validString.Length * 12;
        if (width == 0)
            width = 1;
        Bitmap bmp = new Bitmap(width, 25);
        Graphics graph = Graphics.FromImage(bmp);
        graph.SmoothingMode = SmoothingMode.HighQuality;
        graph.CompositingQuality = CompositingQuality.HighQuality;
        graph.CompositingMode = CompositingMode.SourceOver;
        graph.Clear(Color.WhiteSmoke);
        string[] strArray = validString.Split(',');
        for (int i = 0; i < strArray.Length; i++)
        {
            // Each character starts 20 pixels right of the previous slot plus a random shift of 0
            // to 14 pixels, in bold Arial of size 14 to 17.
            graph.DrawString(strArray[i], new Font("Arial", rd.Next(14, 18), FontStyle.Bold), new SolidBrush(getFontColor()), 2 + i * 20 + rd.Next(15), 2);
        }
        for (int i = 0; i < 50; i++)
        {
            // Each of the 50 passes draws one long line between random points within 150 pixels
            // and one short stroke of up to 4 pixels in each direction, both in colours with
            // channels from 0 to 224.
            graph.DrawLine(new Pen(Color.FromArgb(rd.Next(225), rd.Next(225), rd.Next(225)), 1), new Point(rd.Next(150), rd.Next(150)), new Point(rd.Next(150), rd.Next(150)));
            Point start = new Point(rd.Next(150), rd.Next(150));
            Point end = new Point(start.X + rd.Next(5), start.Y + rd.Next(5));
            graph.DrawLine(new Pen(Color.FromArgb(rd.Next(225), rd.Next(225), rd.Next(225)), 1), start, end);

        }
        bmp.Save(Response.OutputStream, ImageFormat.Jpeg);
    }

    /// <summary>
    /// Returns an entry of the colour array chosen by a random index, once for each drawn
    /// character.
    /// </summary>
    protected Color getFontColor()
    {
        Random rd = new Random();
        Color[] colorArray = new Color[]{
        Color.Blue,
        Color.Black,
        Color.MidnightBlue,
        Color.Maroon,
        Color.DarkSlateGray,
        Color.Teal,
        Color.SaddleBrown};
        int i = rd.Next(0, 6);
        return colorArray[i];
    }

}
