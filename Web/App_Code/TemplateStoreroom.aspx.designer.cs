// The control of Admin/TemplateManage/TemplateStoreroom.aspx. TemplateStoreroom.aspx.cs holds two
// page classes (TemplateStoreroom and DownTemplate), so it is compiled here in App_Code and both
// pages name only their Inherits class.
public partial class Admin_TemplateManage_TemplateStoreroom
{
    protected global::System.Web.UI.WebControls.Xml Xml1;
}
