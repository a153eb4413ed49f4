/*
 * Registers a new member from posted form fields. Each text field that is present passes through
 * strValid.strfiller, while the password is stored only as strValid.ToMD5 of the filtered user
 * name followed by the raw password. The values fill a Member object, and the raw user name and
 * password are checked for presence and a 3 to 12 character length. Only then is
 * MemberDA.insert_Member called, and its first result element decides between the success alert,
 * which leads to Default.aspx, and the rejection alert.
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
using DA;

public partial class CN_register : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string UserName=string.Empty;
        string Pass=string.Empty;
        short Sex=0;
        string RealName=string.Empty;
        string Nation=string.Empty;
        string Province=string.Empty;
        string City=string.Empty;
        string Address=string.Empty;
        string Code=string.Empty;
        string Phone=string.Empty;
        string Email=string.Empty;
        string Fax=string.Empty;

        //遍历客户从register.aspx提交过来的的值
        if (Request.Form["UserName"]!=null)
        {
            UserName = (Request.Form["UserName"].ToString());
            UserName=strValid.strfiller(UserName);
        }
        if (Request.Form["PassWord"]!=null)
        {
            Pass = Request.Form["PassWord"].ToString();
            // The hash uses UserName after filtering, so the UserName field must be read before
            // the password. For example, user name "tom" with password "abc" hashes "tomabc".
            Pass = strValid.ToMD5(UserName + Pass);
        }
        if (Request.Form["Sex"]!=null)
        {
            // Sex must be numeric and fit in a short; any other text makes short.Parse throw.
            Sex=short.Parse(Request.Form["Sex"].ToString());
        }
        if (Request.Form["RealName"]!=null)
        {
            RealName=Request.Form["RealName"].ToString();
            RealName=strValid.strfiller(RealName);
        }
        if (Request.Form["Nation"]!=null)
        {
            Nation = Request.Form["Nation"].ToString();
            Nation=strValid.strfiller(Nation);
        }
        if (Request.Form["Province"]!=null)
        {
            Province = Request.Form["Province"].ToString();
            Province=strValid.strfiller(Province);
        }
        if (Request.Form["City"]!=null)
        {
            City = Request.Form["City"].ToString();
            City=strValid.strfiller(City);
        }
        if (Request.Form["Address"]!=null)
        {
            Address = Request.Form["Address"].ToString();
            Address=strValid.strfiller(Address);
        }
        if (Request.Form["Code"]!=null)
        {
            Code = Request.Form["Code"].ToString();
            Code=strValid.strfiller(Code);
        }
        if (Request.Form["Phone"]!=null)
        {
            Phone = Request.Form["Phone"].ToString();
            Phone=strValid.strfiller(Phone);
        }
        if (Request.Form["Email"]!=null)
        {
            Email = Request.Form["Email"].ToString();
            Email=strValid.strfiller(Email);
        }
        if (Request.Form["Fax"]!=null)
        {
            Fax = Request.Form["Fax"].ToString();
            Fax=strValid.strfiller(Fax);
        }

        // 初始化客户信息

        Member newMemberValue=new Member();
        // Fields that were not posted stay empty strings, and Sex stays 0.
        newMemberValue.UserName=UserName;
        newMemberValue.Pass=Pass;
        newMemberValue.Sex = Sex;
        newMemberValue.RealName = RealName;
        newMemberValue.Nation = Nation;
        newMemberValue.Province = Province;
        newMemberValue.City = City;
        newMemberValue.Address =Address;
        newMemberValue.Code = Code;
        newMemberValue.Phone = Phone;
        newMemberValue.Email = Email;
        newMemberValue.Fax = Fax;
        
        string Note=string.Empty;
        // These checks read the raw posted values, not the filtered ones stored in newMemberValue,
        // so lengths are counted before filtering. For example, a 2-character or 13-character user
        // name is rejected.
        if (Request.Form["UserName"].ToString().Length ==0 || Request.Form["PassWord"].ToString().Length==0)
        {
            Note = "please enter your ID and PassWord";
            JScript.Alert(Note, -1);
        }
        else if (Request.Form["UserName"].ToString().Length <3 || Request.Form["UserName"].ToString().Length > 12)
        {
            Note = "the length of  ID  must be 3~12";
            JScript.Alert(Note, -1);
        }
        else if (Request.Form["PassWord"].ToString().Length < 3 || Request.Form["PassWord"].ToString().Length > 12)
        {
            Note = "the password length must be 3~12";
            JScript.Alert(Note, -1);
        }
        else
        {
            int[] resultID=new int[2];
            // insert_Member takes the member by ref and returns an array whose first element
            // decides the outcome. Any first element of 0 or less is reported as an ID that must
            // be changed.
            using (MemberDA lDA = new MemberDA())
            {
                try
                {
                    //检索客户是否已注册:0=>已注册。>0=>注册成功
                    resultID = lDA.insert_Member(ref newMemberValue);
                }
                catch (System.Exception ex)
                {
                    // Database errors are written to trace output, and the visitor sees only a
                    // general failure alert. The return stops before the result check.
                    System.Diagnostics.Trace.TraceError(ex.ToString());
                    Note = "registration failed, please try again later";
                    JScript.Alert(Note, -1);
                    return;
                }
            }//end using

            if (resultID[0] > 0)
            {
                Note = "registered successfully!";
                JScript.Alert(Note, "Default.aspx");
            }
            else
            {
                Note = "the ID is invalid,please change it and try again";
                JScript.Alert(Note, -1);
            }
        }
    }
}
