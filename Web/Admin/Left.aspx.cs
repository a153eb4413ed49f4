/*
 * Builds the left-hand admin navigation trees for the language given in the query string.
 * Page_Load stores that language in Session, BindMenu fills adminMenu and sends the main frame to
 * the first entry, and BindMenu2 fills sysMenu when the user holds the right for that language.
 * Both builders read rows whose column 1 is a hierarchical code in which each level adds 4
 * characters. Each row is placed under its parent by building a backslash-separated value path and
 * finding it with FindNode, so a parent row must come before its children.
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
using BLL;

public partial class Admin_Left : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Without a login, a script sends the main frame to the login page instead of redirecting
        // this frame.
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Write("<script language='javascript'>parent.main.location.href='../login.aspx'</script>");
            return;
        }
        if (!this.Page.IsPostBack)
        {                       
            int LanguageID = 0;
            try
            {
                // A missing or non-numeric LanguageID falls back to 1.
                LanguageID = int.Parse(Request.QueryString["LanguageID"].ToString());
            }
            catch
            {
                LanguageID = 1;
            }
            SettingSession(LanguageID);
            BindMenu();
            // Language 3 gets no system menu: BindMenu2 is skipped and the trHid3 row is hidden.
            if (LanguageID != 3)
            {
                BindMenu2();
            }
            else
            {
                this.trHid3.Attributes.Add("style", "display:none;");
            }
        }
    }
    protected void SettingSession(int LanguageID)
    {
        // Only 1, 2, 3 and 26 are stored. Any other value leaves the earlier Session["LanguageID"]
        // in place for the menu builders.
        switch (LanguageID)
        {
            case 1:
                Session["LanguageID"] = LanguageID;
                break;
            case 2:
                Session["LanguageID"] = LanguageID;
                break;
            case 3:
                Session["LanguageID"] = LanguageID;
                break;
            case 26:
                Session["LanguageID"] = LanguageID;
                break;
        }
    }
    protected void BindMenu()
    {
        DataTable dtMenu = new DataTable();
        MenuBLL mb = new MenuBLL(int.Parse(Session["uID"].ToString()));
        try
        {
            dtMenu = mb.Get_AdminMenu(0, false, int.Parse(Session["LanguageID"].ToString()));
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < dtMenu.Rows.Count; i++)
            {
                // Row columns used here: 1 is the node code and value, 2 the text, and 3 the URL
                // passed to Redirect2.
                this.adminMenu.PathSeparator = '\\';
                if (i == 0)
                {
                    // The first row becomes a root, and its code starts the path held in sb.
                    TreeNode trn = new TreeNode(dtMenu.Rows[i].ItemArray[2].ToString(), dtMenu.Rows[i].ItemArray[1].ToString(), "", "javascript:Redirect2('" + dtMenu.Rows[i].ItemArray[3].ToString() + "');", "");
                    this.adminMenu.Nodes.Add(trn);
                    sb.Append(dtMenu.Rows[i].ItemArray[1].ToString());
                }
                else
                {
                    // A code longer than the previous row's marks this row as a child of the node
                    // whose path sb already holds. The new code is then appended so deeper rows
                    // can find it.
                    if (dtMenu.Rows[i].ItemArray[1].ToString().Length > dtMenu.Rows[i - 1].ItemArray[1].ToString().Length)
                    {
                        TreeNode tn = this.adminMenu.FindNode(Server.HtmlEncode(sb.ToString()));
                        if (tn != null)
                        {
                            TreeNode trn1 = new TreeNode(dtMenu.Rows[i].ItemArray[2].ToString(), dtMenu.Rows[i].ItemArray[1].ToString(), "", "javascript:Redirect2('" + dtMenu.Rows[i].ItemArray[3].ToString() + "');", "");
                            tn.ChildNodes.Add(trn1);
                            sb.Append("\\" + dtMenu.Rows[i].ItemArray[1].ToString());
                        }
                    }
                    else
                    {
                        // Otherwise the parent path is rebuilt from the 4-character prefixes of
                        // the code, leaving out the full code. Example: "000100020003" gives
                        // "0001\00010002", the path of its parent. This row's code is then
                        // appended to sb.
                        sb.Remove(0, sb.Length);
                        for (int j = 0; j < dtMenu.Rows[i].ItemArray[1].ToString().Length - 4; j = j + 4)
                        {
                            sb.Append(dtMenu.Rows[i].ItemArray[1].ToString().Substring(0, (j + 4)) + "\\");
                        }
                        sb.Remove(sb.Length - 1, 1);
                        TreeNode tn1 = this.adminMenu.FindNode(Server.HtmlEncode(sb.ToString()));
                        if (tn1 != null)
                        {
                            TreeNode trn1 = new TreeNode(dtMenu.Rows[i].ItemArray[2].ToString(), dtMenu.Rows[i].ItemArray[1].ToString(), "", "javascript:Redirect2('" + dtMenu.Rows[i].ItemArray[3].ToString() + "');", "");
                            tn1.ChildNodes.Add(trn1);
                            sb.Append("\\" + dtMenu.Rows[i].ItemArray[1].ToString());
                        }
                    }
                }
            }
            // Once any node exists, a script loads the first row's URL in the main frame.
            if (this.adminMenu.Nodes.Count!=0)
            { 
                Response.Write("<script language='javascript'>parent.main.location.href='" + dtMenu.Rows[0].ItemArray[3].ToString() + "'</script>");
            }
        }
        catch (Exception ex)
        {
            Response.Write(ex.ToString());
            Response.End();
        }        
    }
    protected void BindMenu2()
    {
        bool flag = false;
        // Each language needs its own right: 6 for language 1, 9 for 2, and 26 for 26. Any other
        // language leaves flag false and builds nothing.
        if (int.Parse(Session["LanguageID"].ToString()) == 1)
        {
            flag = CheckRight(6);
        }
        else if (int.Parse(Session["LanguageID"].ToString()) == 2)
        {
            flag = CheckRight(9);
        }
        else if (int.Parse(Session["LanguageID"].ToString()) == 26)
        {
            flag = CheckRight(26);
        }
        if (flag)
        {
            DataTable dtMenu = new DataTable();
            MenuBLL mb = new MenuBLL(int.Parse(Session["uID"].ToString()));
            try
            {
                dtMenu = mb.Get_SysMenu(int.Parse(Session["LanguageID"].ToString()));
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < dtMenu.Rows.Count; i++)
                {
                    sysMenu.PathSeparator = '\\';
                    // A 4-character code is a root, and sb is reset to just that code. Links here
                    // call URL with the row's column 3 and column 0.
                    if (dtMenu.Rows[i].ItemArray[1].ToString().Length == 4)
                    {
                        sb.Remove(0, sb.Length);
                        TreeNode trn = new TreeNode(dtMenu.Rows[i].ItemArray[2].ToString(), dtMenu.Rows[i].ItemArray[1].ToString(), "", "javascript:URL('" + dtMenu.Rows[i].ItemArray[3].ToString() + "','" + dtMenu.Rows[i].ItemArray[0].ToString() + "')", "");
                        sysMenu.Nodes.Add(trn);
                        sb.Append(dtMenu.Rows[i].ItemArray[1].ToString());
                    }
                    else
                    {
                        // Deeper rows use the same parent lookup as BindMenu: directly under the
                        // previous row when longer, otherwise by rebuilding the prefix path.
                        if (dtMenu.Rows[i].ItemArray[1].ToString().Length > dtMenu.Rows[i - 1].ItemArray[1].ToString().Length)
                        {
                            TreeNode tn = sysMenu.FindNode(Server.HtmlEncode(sb.ToString()));
                            if (tn != null)
                            {
                                TreeNode trn = new TreeNode(dtMenu.Rows[i].ItemArray[2].ToString(), dtMenu.Rows[i].ItemArray[1].ToString(), "", "javascript:URL('" + dtMenu.Rows[i].ItemArray[3].ToString() + "','" + dtMenu.Rows[i].ItemArray[0].ToString() + "')", "");
                                tn.ChildNodes.Add(trn);
                                sb.Append("\\" + dtMenu.Rows[i].ItemArray[1].ToString());
                            }
                        }
                        else
                        {
                            sb.Remove(0, sb.Length);
                            for (int j = 0; j < dtMenu.Rows[i].ItemArray[1].ToString().Length - 4; j = j + 4)
                            {
                                sb.Append(dtMenu.Rows[i].ItemArray[1].ToString().Substring(0, j + 4) + "\\");
                            }
                            sb.Remove(sb.Length - 1, 1);
                            TreeNode tn1 = sysMenu.FindNode(Server.HtmlEncode(sb.ToString()));
                            if (tn1 != null)
                            {
                                TreeNode trn = new TreeNode(dtMenu.Rows[i].ItemArray[2].ToString(), dtMenu.Rows[i].ItemArray[1].ToString(), "", "javascript:URL('" + dtMenu.Rows[i].ItemArray[3].ToString() + "','" + dtMenu.Rows[i].ItemArray[0].ToString() + "')", "");
                                tn1.ChildNodes.Add(trn);
                                sb.Append("\\" + dtMenu.Rows[i].ItemArray[1].ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Response.Write(ex.ToString());
                Response.End();
            }
        }
    }

}
