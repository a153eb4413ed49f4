/*
 * Admin page for editing the single row of T_eootv. On first load it reads the top row into two
 * text boxes and two radio lists, and keeps that row's id in ViewState. On button click it writes
 * the fields back. ViewState["ID"] links the two steps: "0" means no row was found, so the click
 * inserts a new row; otherwise it updates the row with that id.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using Comman;
using System.Data.OleDb;
using System.Data.SqlClient;

public partial class Admin_eootv_eootv : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        }
        PageBegin(32);

        if (!Page.IsPostBack)
        {
            showEooTV();
        }
    }

    protected void showEooTV ()
    {
        // Set to "0" before the query so that an empty table leaves the save path inserting
        // instead of updating.
        ViewState["ID"] = "0";
        using (DA.CommanDA da = new DA.CommanDA())
        {
            DataSet ds = new DataSet();
            ds = da.DynamicSql(@"select top 1 * from T_eootv");
            if (ds.Tables[0].Rows.Count > 0)
            {
                txticode.Text = ds.Tables[0].Rows[0]["icode"].ToString();

                txtfcode.Text = ds.Tables[0].Rows[0]["fcode"].ToString();

                // The first hidden option means hidden and the second means shown; Button1_Click
                // reads the same order back.
                if (bool.Parse(ds.Tables[0].Rows[0]["isHidden"].ToString()))
                {
                    RBHidden.Items[0].Selected = true;
                }
                else
                {
                    RBHidden.Items[1].Selected = true;
                }

                // A style of 1 selects the first option and 0 the second; any other value leaves
                // neither selected.
                if (int.Parse(ds.Tables[0].Rows[0]["style"].ToString()) == 1)
                {
                    RBstyle.Items[0].Selected = true;
                }
                else if (int.Parse(ds.Tables[0].Rows[0]["style"].ToString()) == 0)
                {
                    RBstyle.Items[1].Selected = true;
                }

                ViewState["ID"] = ds.Tables[0].Rows[0]["id"].ToString();
            }

        }

    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        eootvDA model = default(eootvDA);
        int hID = 0;

        model.Icode = txticode.Text.Trim().Replace("'", "''");
        model.Fcode = txtfcode.Text.Trim().Replace("'", "''");
        
        model.IsHidden = RBHidden.Items[0].Selected;

        model.Style = Int32.Parse(RBstyle.SelectedValue);
        // hID stays 0 unless hidden, giving the numeric IsHidden value written in both statements.
        if (model.IsHidden)
            hID = 1;
        
        using (DA.CommanDA da = new DA.CommanDA())
        {
            if (ViewState["ID"].ToString() == "0")
            {
                da.DynamicExecuteSql("insert into T_eootv(icode,fcode,IsHidden,style) values('" + model.Icode +  "','" + model.Fcode + "'," + da.SqlAdatpter(hID) + "," + model.Style + ")");
            }
            else
            {
                da.DynamicExecuteSql("update T_eootv set icode = '" + model.Icode + "',fcode = '" + model.Fcode + "',IsHidden = " + da.SqlAdatpter(hID) + ",style = " + model.Style + " where id = " + ViewState["ID"].ToString());
            }
            
            WriteOpt("修改eootv信息!");
            Comman.JScript.Alert("修改成功！", "eootv.aspx");
        }
    }
}
