/*
 * Checks the posted name and password against the credentials FormsAuthentication is configured
 * with. On success it issues a non-persistent sign-in cookie and redirects.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
public partial class manage_Login : System.Web.UI.Page
{
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (FormsAuthentication.Authenticate(AdminName.Text, Password.Text))
        {
            // 直接打开的登录页没有ReturnUrl: Mono的RedirectFromLoginPage这时不用web.config的defaultUrl, 所以自己转过去
            if (Request.QueryString["ReturnUrl"] == null)
            {
                FormsAuthentication.SetAuthCookie(AdminName.Text, false);
                // Response.Redirect ends the response here. So RedirectFromLoginPage below runs
                // only when a ReturnUrl is present, such as the one B_Admin.CheckIsLogin adds.
                Response.Redirect(FormsAuthentication.DefaultUrl);
            }
            FormsAuthentication.RedirectFromLoginPage(AdminName.Text, false);
        }
        else
        {
            Message.Text = "用户名或密码错误!";
        }
    }
}
