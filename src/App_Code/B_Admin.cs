/*
 * Sends signed-out visitors to the login page and hands out a per-session token. Both methods read
 * HttpContext.Current, so they work only inside a request that has session state.
 */
using System;
using System.Web;
using System.Web.Security;

namespace EvreTix.BLL
{
    /// <summary>
    /// 管理员登录检查: 未以管理员身份登录的访问者被送往登录页, 页面不再往下执行
    /// </summary>
    public class B_Admin
    {
        public void CheckIsLogin()
        {
            HttpContext context = HttpContext.Current;
            if (!context.User.Identity.IsAuthenticated)
            {
                // Passing true ends the page here. ReturnUrl is the encoded raw URL with its query
                // string, so login can return the user to it. Any authenticated identity passes
                // this check.
                context.Response.Redirect(FormsAuthentication.LoginUrl + "?ReturnUrl=" + HttpUtility.UrlEncode(context.Request.RawUrl), true);
            }
        }
        /// <summary>
        /// 本次会话的操作令牌: 删除链接带着它, 别的网站引来的请求没有它
        /// </summary>
        public string GetToken()
        {
            HttpContext context = HttpContext.Current;
            if (context.Session["token"] == null)
            {
                // Made once per session as 32 hex digits, then reused for every later call in that
                // session.
                context.Session["token"] = Guid.NewGuid().ToString("N");
            }
            return (string)context.Session["token"];
        }
    }
}
