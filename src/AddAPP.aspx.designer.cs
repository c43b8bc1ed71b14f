public partial class manage_APP_AddAPP
{
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.TextBox TextAppName;
    protected global::System.Web.UI.WebControls.Label LblMessage;
    protected global::System.Web.UI.WebControls.DropDownList LstNodes;
    protected global::System.Web.UI.WebControls.TextBox TxtCom;
    protected global::System.Web.UI.WebControls.Label LblNewMessage;
    protected global::System.Web.UI.WebControls.TextBox Thumbnails;
    protected global::System.Web.UI.WebControls.TextBox Clearimg;
    protected global::System.Web.UI.WebControls.TextBox Author;
    protected global::System.Web.UI.WebControls.TextBox Description;
    protected global::System.Web.UI.WebControls.TextBox ColorDefault;
    protected global::System.Web.UI.WebControls.HiddenField Furl;
    protected global::System.Web.UI.WebControls.HiddenField Hids;
    protected global::System.Web.UI.WebControls.Button Button1;
}
