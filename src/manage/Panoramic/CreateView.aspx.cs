/*
 * Renders its page only for a logged-in admin: the load handler runs the admin login check and
 * does nothing else.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.BLL;
using System.Web.Caching;

public partial class manage_Panoramic_CreateView : System.Web.UI.Page
{
    protected B_Admin admin = new B_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        admin.CheckIsLogin();
    }
}
