/*
 * Shows every image, or every Flash file, stored anywhere under the upload root, chosen by the
 * Type query value: 1 for images, 2 for Flash. Get_FileInfo gathers files recursively.
 * Get_FileSource turns them into rows with a web path and preview markup, then drops rows of the
 * other kind before the DataList binds. ViewState holds the root path so each file's path can be
 * made relative to it.
 */
using System;
using System.Data;
using System.Collections;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public partial class UploadFile_Show : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        //1 显示IMG 2显示Flash
        if (!Page.IsPostBack)
        {
            int Type = 0;
            try
            {
                // A missing or non-numeric Type writes an error message and ends the response.
                // Values other than 1 and 2 bind nothing.
                Type = int.Parse(Request.QueryString["Type"].ToString());
            }
            catch
            {
                Response.Write("参数错误!");
                Response.End();
            }

            string Str = Server.MapPath("..//UploadFile//");
            // Get_FileSource strips this root's length from each full name, so it must be stored
            // before binding.
            ViewState["ParentNodePath"] = Str;

            if (Type == 1)
            {
                Bindimg(Str);
            }
            else if (Type == 2)
            {
                BindFalsh(Str);
            }
        }
    }

    protected void Bindimg(string DirPath)
    {
        DataTable fad = Get_FileSource(1, DirPath);
        this.DataList1.DataSource = fad;
        this.DataList1.DataBind();
    }

    protected void BindFalsh(string DirPath)
    {
        DataTable fad = Get_FileSource(2, DirPath);
        this.DataList1.DataSource = fad;
        this.DataList1.DataBind();
    }

    protected DataTable Get_FileSource(int Extension, string DirPath)
    {
        #region 获得目录下所有文件信息加不包括文件夹
        DirectoryInfo Dir = new DirectoryInfo(DirPath);
        // Get_FileInfo returns FileInfo objects in an ArrayList, which are copied into a typed
        // array for indexing.
        ArrayList aa = Get_FileInfo(Dir);
        FileInfo[] fis = new FileInfo[aa.Count];
        for (int i = 0; i < fis.Length; i++)
        {
            fis[i] = (FileInfo)aa[i];
        }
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
            // Example: root C:\web\UploadFile\ and file C:\web\UploadFile\image\a.jpg leave
            // image\a.jpg, which becomes image/a.jpg. Under application path /site, vir is then
            // /site/UploadFile/image/a.jpg.
            string filename = fis[i].FullName.Remove(0, this.ViewState["ParentNodePath"].ToString().Length);
            filename = filename.Replace('\\', '/');

            // At the site root ApplicationPath is "/", and "//UploadFile/..." would name a host.
            dr["vir"] = Request.ApplicationPath.TrimEnd('/') + "/UploadFile/" + filename;
            #region flash选择显示 上传的img显示
            // Files that are neither Flash nor images leave show empty, and the filter below
            // removes them for types 1 and 2.
            if (Comman.strValid.ValidFlash(fis[i].Extension))
            {
                string fd = string.Empty;
                fd += "<object classid='clsid:D27CDB6E-AE6D-11cf-96B8-444553540000' codebase='http://download.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=6,0,29,0' >";
                fd = fd + "<param name='movie' value='" + dr["vir"].ToString() + "'>";
                fd += "<param name='quality' value='high'><param name='PLAY' value='false'><param name='LOOP' value='false'>";
                fd = fd + "<embed src='" + dr["vir"].ToString() + "'  loop='false' quality='high' pluginspage='http://www.macromedia.com/go/getflashplayer' type='application/x-shockwave-flash' play='false'></embed></object>";

                dr["show"] = fd + "";
            }
            else if (Comman.strValid.Validimg(fis[i].Extension))
            {
                dr["show"] = "<a href = '" + dr["vir"].ToString() + "' target='_blank'><img border='0' width='100' src='" + dr["vir"].ToString() + "'></a>";
            }
            #endregion
            dt.Rows.Add(dr);
        }

        #region 不选中图片或flash 不让显示其他后缀名称的文件

        // Column 2 is Type, the file extension. Each pass deletes the first non-matching row and
        // accepts the change so the row leaves the table. The scan then restarts because row
        // indexes have shifted, and the loop ends after a pass removes nothing.
        switch (Extension)
        {
            case 1:
                {
                    bool removed = true;
                    while (removed)
                    {
                        removed = false;
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            string Extension1 = dt.Rows[i].ItemArray[2].ToString();
                            if (!(Comman.strValid.Validimg(Extension1)))
                            {
                                dt.Rows[i].Delete();
                                dt.AcceptChanges();
                                removed = true;
                                break;
                            }
                        }
                    }
                }
                break;
            case 2:
                {
                    bool removed = true;
                    while (removed)
                    {
                        removed = false;
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            string Extension1 = dt.Rows[i].ItemArray[2].ToString();
                            if (!(Comman.strValid.ValidFlash(Extension1)))
                            {
                                dt.Rows[i].Delete();
                                dt.AcceptChanges();
                                removed = true;
                                break;
                            }
                        }
                    }
                }
                break;
            default:
                break;
        }
        #endregion

        return dt;
    }

    /// <summary>
    /// Collects files depth-first: the folder's own files first, then each subfolder's full list in
    /// order. A folder with nothing below it returns an empty list.
    /// </summary>
    protected ArrayList Get_FileInfo(DirectoryInfo Dir)
    {
        DirectoryInfo[] dirs = Dir.GetDirectories();
        FileInfo[] fis = Dir.GetFiles();
        ArrayList aa = new ArrayList();
        foreach (FileInfo fi in fis)
        {
            aa.Add(fi);
        }
        foreach (DirectoryInfo dir in dirs)
        {
            ArrayList ABCD = Get_FileInfo(dir);
            for (int i = 0; i < ABCD.Count; i++)
            {
                FileInfo f1 = (FileInfo)ABCD[i];
                aa.Add(f1);
            }
        }
        return aa;
    }
}
