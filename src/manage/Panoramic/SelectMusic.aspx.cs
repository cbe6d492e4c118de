/*
 * Shows a paged list of the music entries returned by SelectTrueMusic and passes the posted choice
 * to a client-side function. Page_Load checks login and hands the table to Page_list, which binds
 * ten rows per page to Repeater1. Button2_Click reads the posted Item value.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.BLL;
using EvreTix.Model;
using System.Web.Caching;
public partial class manage_Panoramic_SelectMusic : System.Web.UI.Page
{
    protected B_Admin admin = new B_Admin();
    B_DMusic music = new B_DMusic();
    protected void Page_Load(object sender, EventArgs e)
    {
        admin.CheckIsLogin();
        DataTable Dt = music.SelectTrueMusic();
        if (Dt != null)
        {
            Page_list(Dt, "");
        }
    }
    public void Page_list(DataTable Cll, string order)
    {
        int Currentpage = 0;
        // The page comes from the posted dropdown, else from the query; 0 or below, including a
        // missing value, becomes page 1.
        if (Request.Form["DropDownList1"] != null)
        {
            Currentpage = Convert.ToInt32(Request.Form["DropDownList1"]);
        }
        else
        {
            Currentpage = Convert.ToInt32(Request.QueryString["CurrentPage"]);
        }
        if (Currentpage <= 0)
        {
            Currentpage = 1;
        }
        PagedDataSource objPds1 = new PagedDataSource();
        Cll.DefaultView.Sort = order;
        objPds1.DataSource = Cll.DefaultView;
        objPds1.AllowPaging = true;
        // The size is fixed at 10, so no txtPage value is read and the paging links carry only the
        // page number.
        objPds1.PageSize = 10;
        objPds1.CurrentPageIndex = Currentpage - 1;
        Repeater1.DataSource = objPds1;
        Repeater1.DataBind();
        Allnum.Text = Cll.DefaultView.Count.ToString();
        int pagecount = objPds1.PageCount;                                   //总页码
        int currentpageindex = objPds1.CurrentPageIndex + 1;                 //当前页码
        int prepage = Currentpage - 1;                                       //前页码
        int nextpage = Currentpage + 1;                                      //后页码
        int endpage = pagecount;                                             //尾页
        if (pagecount <= Currentpage)
        {
            nextpage = pagecount;
            Downpage.Enabled = false;
        }
        else
        {
            Downpage.Enabled = true;
        }
        if (prepage <= 0)
        {
            prepage = 0;
            Nextpage.Enabled = false;
        }
        else
        {
            Nextpage.Enabled = true;
        }
        Toppage.Text = "<a href=?Currentpage=0>首页</a>";
        Nextpage.Text = "<a href=?Currentpage=" + prepage + ">上一页</a>";
        Downpage.Text = "<a href=?Currentpage=" + nextpage + ">下一页</a>";
        Endpage.Text = "<a href=?Currentpage=" + endpage + ">尾页</a>";
        Nowpage.Text = currentpageindex.ToString();
        PageSize.Text = pagecount.ToString();
        pagess.Text = objPds1.PageSize.ToString();
        // Items are added only on first load; later postbacks keep the existing items, so their
        // count reflects the first-load page count.
        if (!this.Page.IsPostBack)
        {
            for (int i = 1; i <= pagecount; i++)
            {
                this.DropDownList1.Items.Add(i.ToString());
            }
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        string rid = Request.Form["Item"];
        // JavaScriptStringEncode escapes quotes and backslashes in the posted value, so it stays
        // inside the quoted argument passed to GotoWirte.
        this.Page.RegisterClientScriptBlock("script", "<script>GotoWirte('" + HttpUtility.JavaScriptStringEncode(rid) + "');</script>");
    }
}
