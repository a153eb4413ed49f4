/*
 * Lets a user browse the folders under the UploadFile directory, preview the files in the chosen
 * folder, upload a new file into it, and pass a chosen file's path back to the page that opened
 * this window. Page_Load saves the query-string values and the root path in ViewState, fills the
 * folder drop-down, and binds the file list. Get_FileSource and DataList1_ItemDataBound both cut
 * the root path off full file paths, so the root stored in ViewState must be set before either of
 * them runs. Changing the folder or uploading a file rebinds the list for the selected folder.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

public partial class UploadFile_select : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            // Runs the client-side validFile check before posting back; if it returns false, the
            // upload click is cancelled.
            Button1.Attributes.Add("onclick", "return validFile('FileUpload1');");
            // The catch ignores any error here, so values that are missing from the query string
            // are left as null in ViewState.
            try
            {
                ViewState["FormName"] = Request.QueryString["FormName"];
                ViewState["id"] = Request.QueryString["id"];
                ViewState["View"] = Request.QueryString["View"];
                ViewState["objView"] = Request.QueryString["objView"];
            }
            catch
            {
            }

            // The root is kept in ViewState because later postbacks rely on its exact length when
            // they trim full paths.
            ViewState["ParentNodePath"] = Server.MapPath("..//UploadFile//");
            BindTree();
            // Loads the file list for the folder BindTree selected, which is the image subfolder.
            Bind(DropDownList1.SelectedValue);
        }
    }

    protected void Bind(string DirPath)
    {
        DataTable fad = Get_FileSource( DirPath);
        this.DataList1.DataSource = fad;
        this.DataList1.DataBind();
    }

    protected void BindTree()
    {
        string rootPath = ViewState["ParentNodePath"].ToString(); ;
        Get_ChildNodes(rootPath);
        // This value must match one of the folder paths added by Get_ChildNodes, so the image
        // folder has to exist.
        DropDownList1.SelectedValue = Server.MapPath("..//UploadFile//image");
    }

    protected void Get_ChildNodes(string ParentNodePath)
    {
        // Each item's value is the full folder path. Its label cuts off the root minus its last 11
        // characters: if the root ends in "UploadFile\", the label begins at "UploadFile". The
        // method then walks all subfolders depth-first.
        DropDownList1.Items.Add(new ListItem(ParentNodePath.Remove(0, this.ViewState["ParentNodePath"].ToString().Length - 11), ParentNodePath));
        DirectoryInfo di = new DirectoryInfo(ParentNodePath);
        DirectoryInfo[] dirs = di.GetDirectories();
        foreach (DirectoryInfo dir in dirs)
        {
            Get_ChildNodes(dir.FullName);
        }
    }

    protected DataTable Get_FileSource( string DirPath)
    {
        #region 获得目录下所有文件信息加不包括文件夹
         DirectoryInfo Dir = new DirectoryInfo(DirPath);
         // Only files directly in this folder are read; subfolders are not listed.
         FileInfo[] fis = Dir.GetFiles();
        #endregion

        DataTable dt = new DataTable();
        dt.Columns.Add("Name", typeof(string));
        dt.Columns.Add("FullName", typeof(string));
        dt.Columns.Add("Type", typeof(string));
        dt.Columns.Add("vir", typeof(string));
        dt.Columns.Add("show", typeof(string));

        for (int i = 0; i < fis.Length; i++)
        {
            DataRow dr = dt.NewRow();
            dr["Name"] = fis[i].Name;
            dr["FullName"] = fis[i].FullName;
            dr["Type"] = fis[i].Extension;
            // Turns the full path into a web path, e.g. root + "image\a.jpg" becomes
            // "image/a.jpg", giving vir "../UploadFile/image/a.jpg".
            string filename = fis[i].FullName.Remove(0, this.ViewState["ParentNodePath"].ToString().Length);
            filename = filename.Replace('\\', '/');
            dr["vir"] = "../UploadFile/" + filename;

            #region select是否选中 有teId参数 说明是txtload不选中直接返回相对源地址
            // In txtloadUrl mode every file gets a small icon chosen by its lowercased extension
            // and is kept in the list.
            if (this.ViewState["id"].ToString() == "txtloadUrl")
            {
                dr["show"] = "<img border='0' width='30' src='../" + Comman.strValid.ChangeImg(dr["Type"].ToString().ToLower()).Replace('~','/') + "'>";
            }
            else
            {
                if (Comman.strValid.ValidFlash(fis[i].Extension))
                {
                    string fd = string.Empty;
                    // Builds an embedded Flash player, 100 by 80, that plays the file's vir path.
                    fd += "<object classid=\"clsid:D27CDB6E-AE6D-11CF-96B8-444553540000\" codebase=\"http://download.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=6,0,40,0\" border=\"0\" width=\"100\" height=\"80\">";
                    fd = fd + "<param name=\"movie\" value=\"" + dr["vir"].ToString() + "\">";
                    fd += "<param name=\"quality\" value=\"High\">";
                    fd += "<param name=\"play\" value=\"true\">";
                    fd += "<param name=\"loop\" value=\"1\">";
                    fd = fd + "<embed src=\"" + dr["vir"].ToString() + "\" type=\"application/x-shockwave-flash\" name=\"flash\" width=\"100\" height=\"80\" quality=\"High\" play=\"false\" loop=\"false\"></object>";
                    dr["show"] = fd + "";
                }
                else if (Comman.strValid.Validimg(fis[i].Extension))
                {
                    dr["show"] = "<a href = '" + dr["vir"].ToString() + "' target='_blank'><img border='0' width='100' src='" + dr["vir"].ToString() + "'></a>";
                }
            }
            #endregion
            dt.Rows.Add(dr);
        }

        #region 不选中图片或flash 不让显示其他后缀名称的文件
        // Outside txtloadUrl mode, removes every row whose extension passes neither the image
        // check nor the Flash check; these are the rows that got no show markup above.
        if (this.ViewState["id"].ToString() != "txtloadUrl")
        {
            bool removed = true;
            while (removed)
            {
                removed = false;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string Extension = dt.Rows[i].ItemArray[2].ToString();
                    if (!(Comman.strValid.Validimg(Extension) || Comman.strValid.ValidFlash(Extension)))
                    {
                        // After each delete and AcceptChanges, the loop breaks and rescans from
                        // the start, because the row indexes have shifted.
                        dt.Rows[i].Delete();
                        dt.AcceptChanges();
                        removed = true;
                        break;
                    }
                }
            }
        }
        #endregion

        return dt;
    }

    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.Bind(DropDownList1.SelectedValue);
    }

    protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        ListItemType ListType = e.Item.ItemType;
        if (ListType == ListItemType.AlternatingItem || ListType == ListItemType.Item)
        {
            // Trims the root from the hidden label's full path, as Get_FileSource does for vir,
            // but builds an app-relative "~/UploadFile/..." path instead.
            string filename = ((Label)e.Item.FindControl("lblHid")).Text.Remove(0, this.ViewState["ParentNodePath"].ToString().Length);
            filename = filename.Replace('\\', '/');
            string VName = "~/UploadFile/" + filename;
            #region 传值
            ((LinkButton)e.Item.FindControl("LinkButton1")).Attributes.Add("onclick",
                                                                           "window.opener.setPath('" +
                                                                           HttpUtility.JavaScriptStringEncode(Convert.ToString(ViewState["FormName"])) + "','" +
                                                                           HttpUtility.JavaScriptStringEncode(ViewState["id"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(VName) + 
                                                                           "','" + HttpUtility.JavaScriptStringEncode(Convert.ToString(ViewState["View"])) + "','" + 
                                                                           HttpUtility.JavaScriptStringEncode(Convert.ToString(ViewState["objView"])) + "');");
            #endregion
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        string Dirs = DropDownList1.SelectedValue;
        // Uploads into the root folder itself are refused; only its subfolders can receive files.
        if (Server.MapPath("..//UploadFile//") != Dirs)
        {
            if (FileUpload1.PostedFile.ContentLength != 0)
            {
                string ReName = string.Empty;
                // Splits the name on '.' so that only the last segment is kept as the new
                // extension.
                string[] b = Comman.strValid.ToSplit(FileUpload1.FileName, '.');
                if (!Comman.strValid.ValidfileExtension(Path.GetExtension(FileUpload1.FileName).ToLower()))
                {
                    Comman.JScript.Alert("不允许上传此类型的文件");
                }
                else
                {
                    // The new name joins unpadded date and time parts (month 3 gives "3", not
                    // "03") with RollDice(4) and the original extension. The original file name is
                    // dropped.
                    ReName = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Minute.ToString() + Comman.strValid.RollDice(4) + "." + b[b.Length - 1];
                    FileUpload1.PostedFile.SaveAs(Dirs + "\\" + ReName);
                    Comman.JScript.Alert("上传成功!");
                }
            }
            else
            {
                Comman.JScript.Alert("文件错误");
            }
        }
        else
        {
            Comman.JScript.Alert("不允许上传到此目录");
        }
        // Rebinds the selected folder so that a newly saved file shows up in the list.
        Bind(DropDownList1.SelectedValue);
    }
}
