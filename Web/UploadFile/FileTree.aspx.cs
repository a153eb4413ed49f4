/*
 * Builds a tree of every folder under the upload root, with each node's value holding that
 * folder's full physical path. Selecting a node points the main frame at FileManage.aspx and the
 * top frame at Top.aspx, passing that path URL-encoded.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class UploadFile_FileTree : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            base.PageBegin(15);
            BindTree();
        }
    }

    protected void BindTree()
    {
        string mapAP = Server.MapPath("..//UploadFile//");
        TreeNode parentNode = new TreeNode("UploadFile", mapAP);
        this.FileTree.Nodes.Add(parentNode);
        // Get_ChildNodes recurses through the whole hierarchy, so the tree is fully built on first
        // load. ExpandDepth 1 only limits how much of it starts open.
        TreeNode[] AA = this.Get_ChildNodes(parentNode);
        for (int i = 0; i < AA.Length; i++)
        {
            parentNode.ChildNodes.Add(AA[i]);
        }
        this.FileTree.ExpandDepth = 1;
    }

    /// <summary>
    /// Returns one node per subfolder of the folder named by the node's value, each already filled
    /// with its own descendants. A folder without subfolders gives an empty array.
    /// </summary>
    protected TreeNode[] Get_ChildNodes(TreeNode objTreeNode)
    {
        string str = objTreeNode.Value;
        DirectoryInfo d = new DirectoryInfo(str);
        int intCount = 0;
        DirectoryInfo[] dirs = d.GetDirectories();
        foreach (DirectoryInfo dirt in dirs)
        {
            intCount = intCount + 1;
        }
        TreeNode[] objTreeNodes = new TreeNode[intCount];
        int i = 0;
        foreach (DirectoryInfo dir in dirs)
        {
            TreeNode node1 = new TreeNode(dir.Name, dir.FullName);
            objTreeNodes[i] = node1;
            TreeNode[] sum = Get_ChildNodes(objTreeNodes[i]);
            for (int j = 0; j < sum.Length; j++)
            {
                objTreeNodes[i].ChildNodes.Add(sum[j]);
            }
            i = i + 1;
        }
        return objTreeNodes;
    }


    protected void FileTree_SelectedNodeChanged(object sender, EventArgs e)
    {
        Response.Write("<script language=javascript>");
        Response.Write("parent.main.location.href = 'FileManage.aspx?dirValue=");
        Response.Write(HttpUtility.UrlEncode(((TreeView)sender).SelectedNode.Value, System.Text.Encoding.UTF8) + "';");
        Response.Write("</script>");
        Response.Write("<script language=javascript>");
        Response.Write("parent.topFrame.location.href = 'Top.aspx?dirValue=");
        Response.Write(HttpUtility.UrlEncode(((TreeView)sender).SelectedNode.Value, System.Text.Encoding.UTF8) + "';");
        Response.Write("</script>");
    }
}
