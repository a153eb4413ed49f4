/*
 * Base page that gates access by permission codes. The logged-in user id lives in Session["uID"],
 * and two comma-separated code lists are cached in Session["Power"] and Session["MenuPower"],
 * loaded through SecurityDA when either is empty. User id 1 passes every check; WriteLog and
 * WriteOpt record visits and operations through SecurityDA.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DA;
using Comman;

public class PageBase : System.Web.UI.Page
{
    public PageBase()
        : base()
    {
        this.uID = -1;
        this.userName = string.Empty;
        this.AdminRight = false;
        this.right = false;
    }

     protected int uID;
     protected string userName;
     protected bool AdminRight;
     protected bool right;

    protected void PageBegin(int Power)
    {

        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            // Redirect ends the response, so nothing after it runs for a visitor without a session
            // user id.
            Response.Redirect("~/Login.aspx");
            return;
        }
        else if (int.Parse(Session["uID"].ToString()) != 1 && !CheckRight(Power, 0))//超级管理员
        {
            // Users lacking code Power in the Session["Power"] list go to the no-right page,
            // resolved relative to the current page's folder.
            Response.Redirect("../noRight.htm");
        }
    }
    //系统权限检查（Left 的菜单权限）
    protected bool CheckRight(int RightCode) { return CheckRight(RightCode, 0); }
    //权限检查
    protected bool CheckRight(int RightCode, int PwoerType)
    {
        // PwoerType 0 checks the Power list and any other value checks the MenuPower list; the
        // result is true on a matching code, or for user id 1.
        bool ret = false;

        SecurityDA ada = new SecurityDA();
        string power = string.Empty;

        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("~/Login.aspx");
        }

        try
        {
            if (Session["Power"].ToString() == string.Empty || Session["MenuPower"].ToString() == string.Empty)
            {
                // Every returned row overwrites power, so the last row wins, and only the session
                // entry for the requested PwoerType is refilled.
                System.Collections.Generic.List<UserDA> list = ada.Get_T_AdminUser(int.Parse(Session["uID"].ToString()));

                foreach (UserDA row in list)
                {
                    if (PwoerType == 0)
                    {
                        power = row.Power.ToString();
                        Session["Power"] = power;
                    }
                    else
                    {
                        power = row.MenuPower.ToString();
                        Session["MenuPower"] = power;
                    }
                }
            }
            else
            {
                if (PwoerType == 0)
                {
                    power = Session["Power"].ToString();
                }
                else
                {
                    power = Session["MenuPower"].ToString();
                }
            }

        }
        catch (Exception ex)
        {
            // A lookup failure is only echoed into the page, and the check below continues with
            // whatever power holds.
            Response.Write(ex.Message);
        }

        string[] powers = strValid.ToSplit(power, ',');

        if (int.Parse(Session["uID"].ToString()) != 1)//超级管理员
        {
            for (int i = 0; i < powers.Length - 1; i++)
            {
                int pow = 0;
                try
                {
                    pow = int.Parse(powers[i]);
                }
                catch (Exception ex)
                {
                    Response.Write(ex.Message);
                }
                // Example: with RightCode 5 and entries "3","5","8", entry "5" matches, ret
                // becomes true and the loop stops; an unparsable entry counts as 0.
                if (RightCode == pow)
                {
                    ret = true;
                    break;
                }
            }
        }
        else
        {
            ret = true;
        }
        return ret;
    }

    //写访问日志
    protected void WriteLog(string UserID, int AdminID, bool Valid, string IP, string Reason) 
    {
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("~/Login.aspx");
        }
        SecurityDA ada = new SecurityDA();
        try
        {
            // Errors from the log write are echoed into the response instead of thrown, so the
            // page keeps running.
            ada.WriteLog(UserID, AdminID, Valid, IP, Reason);
        }
        catch (Exception ex)
        {
            Response.Write(ex.Message);
        }
    }
    protected void WriteOpt(string OptDes)
    {
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("~/Login.aspx");
        }
        SecurityDA ada = new SecurityDA();
        try
        {
            // The recorded operator is always the session's user id, not a caller argument.
            ada.WriteOpt(OptDes, int.Parse(Session["uID"].ToString()));
        }
        catch (Exception ex)
        {
            Response.Write(ex.Message);
        }
    }
}
