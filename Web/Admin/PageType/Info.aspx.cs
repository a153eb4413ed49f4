/*
 * Edits the single content block of one category. Page_Load checks the session and the category
 * right, hides the content1 field and calls Get_T_00_Info, which fills the field from the first
 * row returned for the category. Button1_Click sends the posted content through insert_Info and,
 * when that reports success, calls WriteOpt and shows an alert that leads to the menu list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class Admin_PageType_Info : PageBase
{
    public static int cateID = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        }
        if (!Page.IsPostBack)
        {
            // The field is hidden only on the first load; Button1_Click later reads its posted
            // value by the name content1.
            this.content1.Attributes.Add("style", "display:none;"); 


            try
            {
                // A missing or non-numeric cateID throws, and the catch writes an error and ends
                // the response.
                ViewState["cateID"] = int.Parse(Request.QueryString["cateID"].ToString());
                cateID = int.Parse(Request.QueryString["cateID"].ToString());
                bool res = this.CheckRight((int)ViewState["cateID"], 1);
                if (!res)
                {
                    Response.Redirect("../../noRight.htm");
                }
            }
            catch
            {
                Response.Write("参数错误!");
                Response.End();
            }
            Get_T_00_Info();
        }
    }

    public void Get_T_00_Info()
    {
        using (DA.CommanDA _cda = new DA.CommanDA())
        {
            try
            {
                DataView dv = new DataView();
                dv = _cda.Get_T_00_Info(int.Parse(this.ViewState["cateID"].ToString()));
                // The field is filled only when a row comes back, using column 3 of the first row.
                if (dv.Table.Rows.Count != 0)
                {
                    this.content1.Value = dv.Table.Rows[0].ItemArray[3].ToString();
                }
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        Comman.InfoDA _inf = new Comman.InfoDA();
        _inf.CateID = int.Parse(this.ViewState["cateID"].ToString());
        // Reads the posted form field named content1 and runs it through Comman.strValid.strfiller
        // before it is stored.
        _inf.Content = Comman.strValid.strfiller(Request["content1"]);
        using (DA.Contents _con = new DA.Contents())
        {
            int[] result = new int[2];
            try
            {
                // insert_Info takes the object by ref and returns two ints: result[0] equal to 1
                // counts as success, and result[1] goes into the WriteOpt text.
                result = _con.insert_Info(ref _inf);
                if (result[0] == 1)
                {
                    this.WriteOpt("修改单页图文,ID是" + result[1].ToString() + "");
                    Comman.JScript.Alert("修改成功！", "../MenuManage/MenuList.aspx");
                }
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
        }
    }
}
