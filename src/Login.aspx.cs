/*
 * Handles the login button by checking the typed credentials against the forms authentication
 * credential store.
 */
using System;
using System.Web.Security;
using System.Web.UI.WebControls;

public partial class App_Login : System.Web.UI.Page
{
    protected TextBox TxtUserName;
    protected TextBox TxtPassword;
    protected Label LblMessage;

    protected void BtnLogin_Click(object sender, EventArgs e)
    {
        // FormsAuthentication.Authenticate checks the name and password against the credentials
        // set up in the application configuration.
        if (FormsAuthentication.Authenticate(TxtUserName.Text, TxtPassword.Text))
        {
            // Mono 的 RedirectFromLoginPage 不用 defaultUrl，这里直接转到 defaultUrl
            FormsAuthentication.SetAuthCookie(TxtUserName.Text, false);
            // The cookie was set with false, so it lasts only for the browser session.
            Response.Redirect(FormsAuthentication.DefaultUrl);
        }
        else
        {
            LblMessage.Text = "用户名或密码错误！";
        }
    }
}
