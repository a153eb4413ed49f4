/*
 * Creates a new T_10_List entry in the category given by the cateID query value. Page_Load needs a
 * session user, stores cateID in ViewState after CheckRight allows it, and hides the content1
 * editor element. On submit, Button1_Click builds an InfoListDA from the form and passes most text
 * through strValid.strfiller. It saves through Contents.addInfoList, logs on success and redirects
 * to ListInfo.aspx for the same category.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DA;
using Comman;

public partial class Admin_PageType_addListInfo :PageBase 
{
    /// <summary>
    /// Static, so it is shared by every request in the application; Button1_Click uses the
    /// ViewState copy instead.
    /// </summary>
    public static int cateID;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (String.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        }
        if (!Page.IsPostBack)
        {
            txtTitle.Focus();

            //隐藏编辑窗口
            content1.Attributes.Add("style", "display:none;");
            //先判断该用户是否有权在此栏目发布内容
            try
            {
                // A missing or non-numeric cateID throws into the catch, which writes an error
                // message and ends the response.
                ViewState["cateID"] = int.Parse(Request.QueryString["cateID"].ToString());
                cateID = int.Parse(Request.QueryString["cateID"].ToString());
                bool a = CheckRight((int)ViewState["cateID"], 1);
                if (!a)
                {
                    Response.Redirect("../../noRight.htm");
                }
            }
            catch
            {
                Response.Write("参数错误!");
                Response.End();
            }
        }
    }

  
    protected void Button1_Click(object sender, EventArgs e)
    {
        Comman.InfoListDA infoRec = new Comman.InfoListDA();
        infoRec.CateID = int.Parse(ViewState["cateID"].ToString());
        infoRec.Title = strValid.strfiller(txtTitle.Text.Trim());
        // The full-width comma is replaced by an ASCII comma, so keywords end up with one kind of
        // separator.
        infoRec.KeyWord = strValid.strfiller(txtKeyWord.Text.Trim().Replace('，', ',')); //关键字
        infoRec.Author = strValid.strfiller(txtAuthor.Text.Trim()); //作者
        infoRec.Source = strValid.strfiller(txtSource.Text.Trim());  //来源网站
        infoRec.PicURL = strValid.strfiller(txtPicURL.Text.Trim());  //标题图片
        infoRec.IsTop = cbIsTop.Checked;     //是否顶置
        infoRec.IsGood = cbIsGood.Checked;   //是否推荐
        infoRec.IsHidden = cbIsHidden.Checked; //是否隐藏
        infoRec.IsPic = cbIsPic.Checked;       //是否图片资讯
        // The body is read by name from the request, which finds the posted content1 field, rather
        // than through a server control property.
        infoRec.Content = strValid.strfiller(Request["content1"]);

        using (Contents myadd = new Contents())
        {
            int[] h = new int[2];
            try
            {
                // addInfoList returns two ints: a first value of 1 counts as success, and the
                // second is the new record's ID used in the log.
                h = myadd.addInfoList(infoRec);
                if (h[0] == 1)
                {
                    WriteOpt("添加新闻详细,ID是:" + h[1].ToString());
                }
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
        }
        // This is reached whether or not the log was written; after an exception, Response.End
        // stops the request first.
        Response.Redirect("ListInfo.aspx?cateID=" + ViewState["cateID"].ToString());
    }
}
