/*
 * Returns a four-character image code. GetValidString draws four characters with a cryptographic
 * random generator and stores them in Session["Valid"]. Page_Load rebuilds them as a
 * comma-separated string. CreatePic draws that string onto a bitmap with random noise lines and
 * writes it to the response as a JPEG.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Cryptography;

public partial class CN_validCode : System.Web.UI.Page
{
    protected void Page_Load (object sender, EventArgs e)
    {
	    string validString = string.Empty;
        // GetValidString must run first, because the next line reads Session["Valid"], which it
        // sets.
        GetValidString();
        validString = Session["Valid"].ToString();
        StringBuilder sb = new StringBuilder(validString);
	    string validString2 = string.Empty;
	    // Turns, for example, "A7K2" into "A,7,K,2,", the form that CreatePic splits on commas.
	    for(int i = 0; i <= (sb.Length-1); i++)
	    {
		    validString2 = validString2 + sb[i] + ",";
	    }
	    CreatePic(validString2); 
    }
    protected void GetValidString()
    {
        StringBuilder valid = new StringBuilder("123456789ABCDEFGHIJKLNPQRSTUVWXYZ");
	    string ranNum = string.Empty;
        using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
        {
            byte[] buffer = new byte[4];
	        for(int i  = 0 ; i< 4;i++){
                rng.GetBytes(buffer);
		        // The remainder of a random 32-bit value divided by 32 gives an index from 0 to
		        // 31; for example, 70 % 32 = 6 selects '7'.
		        int pos = (int)(BitConverter.ToUInt32(buffer, 0) % 32u);
		        ranNum = ranNum + valid[pos] + ",";
	        }
        }
	    // Commas are removed, so the session holds just the four characters.
	    Session["Valid"] = ranNum.Replace(",","");
    }

    protected void CreatePic(string validString)
    {
        Random rdm = new Random();
        // Width scales with the comma-separated string: "A,7,K,2," is 8 characters, giving 96
        // pixels. The 1-pixel floor keeps Bitmap from being given a zero width.
        int picWidth = validString.Length * 12;
        if (picWidth == 0)
        {
            picWidth = 1;
        }
        Bitmap picImg = new Bitmap(picWidth, 25);
        Graphics graph = Graphics.FromImage(picImg);
	    //平滑图形
        graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
	    graph.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
        //图像质量
        graph.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
        graph.Clear(Color.WhiteSmoke);
        string[] validStr = validString.Split(',');
	    // Splitting "A,7,K,2," yields five entries, the last one empty. Each entry is drawn at x =
	    // 2 + i*20 plus a random 0 to 14 pixels, in bold Arial at 14 to 17 points.
	    for (int i = 0; i < validStr.Length; i++)
	    {
            graph.DrawString(validStr[i],
                             new Font("Arial", rdm.Next(14, 18), FontStyle.Bold),
                             new SolidBrush(getFontColor()), 2 + i * 20 + rdm.Next(15), 2);
        }
	    // Each of the 50 passes draws one long random line and one short segment of up to 4 pixels
	    // per axis. Coordinates run from 0 to 149, so anything outside the 25-pixel-high image is
	    // clipped.
	    for (int n=0; n < 50; n++){
            graph.DrawLine(new Pen(Color.FromArgb(rdm.Next(225), rdm.Next(225), rdm.Next(225)), 1 ),
                               new Point(rdm.Next(150), rdm.Next(150)),
                               new Point(rdm.Next(150), rdm.Next(150)));
            //画点
            Point p1 = new Point(rdm.Next(150), rdm.Next(150));
            Point p2 = new Point(p1.X + rdm.Next(5), p1.Y + rdm.Next(5));
            graph.DrawLine(new Pen(Color.FromArgb(
            rdm.Next(225), rdm.Next(225), rdm.Next(225)), 1), p1, p2);
	    }
        picImg.Save(Response.OutputStream, ImageFormat.Jpeg);
    }
    protected Color getFontColor()
    {
        Random rdm = new Random();
        Color [] colorlist={Color.Blue,Color.Black,Color.MidnightBlue,Color.Maroon,Color.DarkSlateGray,Color.Teal,Color.SaddleBrown};
        // Next(0, 6) returns a value from 0 to 5, so the index stays within colorlist.
        int pos = rdm.Next(0,6);
        return colorlist[pos];
    }
}
