public partial class App_content
{
    protected global::System.Web.UI.WebControls.Label Titles;
    protected global::System.Web.UI.WebControls.Label content;
    protected global::System.Web.UI.WebControls.Label NodeName;
    protected global::System.Web.UI.WebControls.Repeater Egv;
}
