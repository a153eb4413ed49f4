public partial class Admin_eootv_eootv
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

    protected global::System.Web.UI.WebControls.RadioButtonList RBHidden;

    protected global::System.Web.UI.WebControls.RadioButtonList RBstyle;

    protected global::System.Web.UI.WebControls.TextBox txticode;

    protected global::System.Web.UI.WebControls.TextBox txtfcode;

    protected global::System.Web.UI.WebControls.Button Button1;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
