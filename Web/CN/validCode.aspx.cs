/*
 * Produces a captcha image. GetValidString picks four characters with a cryptographic random
 * generator and stores them in Session["Valid"]. Page_Load reads them back and appends a comma
 * after each, and CreatePic draws each character in a random size, colour and offset over fifty
 * pairs of random lines. The finished bitmap is written to the response as a JPEG. GetValidString
 * must run first, because the session entry is read right after it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;

public partial class CN_validCode : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string strVailSion = string.Empty;
        GetValidString();
        // Session holds the code without separators, for example '7KQ2'; the loop below turns it
        // into '7,K,Q,2,' for CreatePic.
        strVailSion = Session["Valid"].ToString();
        System.Text.StringBuilder builder = new System.Text.StringBuilder(strVailSion);
        string temp = string.Empty;
        for (int i = 0; i < builder.Length; i++)
        {
            temp = temp + builder[i] + ",";            
        }
        CreatePic(temp);
        
    }

    /// <summary>
    /// 获取验证码
    /// </summary>
    protected void GetValidString()
    {
        System.Text.StringBuilder builder = new System.Text.StringBuilder("123456789ABCDEFGHIJKLNPQRSTUVWXYZ");
        string validString = string.Empty; // 保存验证码
        using (System.Security.Cryptography.RandomNumberGenerator random = System.Security.Cryptography.RandomNumberGenerator.Create())
        {
            byte[] bytes = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                random.GetBytes(bytes);
                // The set has 33 characters and the modulo keeps every index in range; a random
                // value of 34 maps to index 1, the character '2'.
                int temp = (int)(BitConverter.ToUInt32(bytes, 0) % (uint)builder.Length);
                validString = validString + builder[temp] + ",";
            }
        }

        // Commas are stripped, so the session holds exactly the four drawn characters.
        Session["Valid"] = validString.Replace(",", "");
    }

    protected void CreatePic(string validString)
    {
        Random randomXPoint = new Random();

        //生成CheckCode图像
        int imgWidth = validString.Length * 12;
        // This guards an empty string, since Bitmap needs a positive width; for '7,K,Q,2,' the
        // width is 8 × 12 = 96 pixels on a fixed height of 25.
        if (imgWidth == 0) imgWidth = 1;

        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(imgWidth, 25);
        System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap);
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
        g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
        g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
        //背景颜色
        g.Clear(System.Drawing.Color.WhiteSmoke);

        //将验证码输出后，对验证码进行随机化处理，包括字体的大小及位置，并加入干扰线条
        string[] arrString = validString.Split(new char[1] { ',' });
        // Splitting '7,K,Q,2,' gives five entries, and the last is empty and draws nothing. Entry
        // i starts at x = 2 + 20i plus a random 0 to 14, so the fourth character starts between 62
        // and 76; font sizes run from 14 to 17.
        for (int loop1 = 0; loop1 < arrString.Length; loop1++)
        {
            g.DrawString(arrString[loop1], new Font("Arial", randomXPoint.Next(14, 18), FontStyle.Bold), new SolidBrush(getFontColor()), 2 + (loop1 * 20) + randomXPoint.Next(15), 2);
        }

        //划线
        for (int i = 0; i < 50; i++)
        {
            // Endpoints range 0 to 149 on both axes, beyond the bitmap's edges, so the parts
            // outside are clipped; each colour channel runs 0 to 224.
            g.DrawLine(new Pen(Color.FromArgb(randomXPoint.Next(225), randomXPoint.Next(225), randomXPoint.Next(225)), 1), new Point(randomXPoint.Next(150), randomXPoint.Next(150)), new Point(randomXPoint.Next(150), randomXPoint.Next(150)));
            Point p1 = new Point(randomXPoint.Next(150), randomXPoint.Next(150));
            // This is the short stroke of each pair: the second point lies at most 4 pixels right
            // and 4 down from the first.
            Point p2 = new Point(p1.X + randomXPoint.Next(5), p1.Y + randomXPoint.Next(5));
            g.DrawLine(new Pen(Color.FromArgb(randomXPoint.Next(225), randomXPoint.Next(225), randomXPoint.Next(225)), 1), p1, p2);
        }
        //输出图象
        bitmap.Save(Response.OutputStream, System.Drawing.Imaging.ImageFormat.Jpeg);
    }

    /// <summary>
    /// 此函数验证码每个字符颜色随机
    /// </summary>
    /// <returns></returns>
    protected System.Drawing.Color getFontColor()
    {
        //颜色列表，用于验证码字符
        Random random = new Random();
        Color[] colors = {
                   Color.Blue,
                   Color.Black,
                   Color.MidnightBlue,
                   Color.Maroon, 
                   Color.DarkSlateGray,
                   Color.Teal,
                   Color.SaddleBrown
                   };
        // Next(0, Length) returns 0 to 6, so any of the seven colours can be chosen.
        int cindex = random.Next(0, colors.Length);
        return colors[cindex];

    }

}
