/*
 * Lists all music entries in pages and handles deletion from the list. Page_Load checks login and
 * deletes only when menu is delete and the token query value equals the admin's token. It then
 * loads all entries and passes the table to Page_list, which binds the current page to Repeater1
 * and writes the paging links and counters.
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
using EvreTix.Common;
public partial class manage_Panoramic_MusicManage : System.Web.UI.Page
{
    protected B_Admin admin = new B_Admin();
    B_DMusic music = new B_DMusic();
    protected void Page_Load(object sender, EventArgs e)
    {
        admin.CheckIsLogin();
        if (Request.QueryString["menu"] != null)
        {
            string menu = Request.QueryString["menu"];
            // Without a matching token the delete is skipped and the list is simply shown again.
            if (menu == "delete" && Request.QueryString["token"] == admin.GetToken())
            {
                int id = DataConverter.CLng(Request.QueryString["id"]);
                music.DeleteByGroupID(id);
            }
        }
        // Loading after the delete means the displayed list already lacks the removed entry.
        DataTable Dt = music.Select_All();
        if (Dt != null)
        {
            Page_list(Dt, "");
        }
    }
    public void Page_list(DataTable Cll, string order)
    {
        int Currentpage = 0;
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
        // With no positive txtPage in the query or form, the page size stays at the
        // PagedDataSource default of 10; a posted txtPage overrides one from the query.
        PagedDataSource objPds1 = new PagedDataSource();
        Cll.DefaultView.Sort = order;
        objPds1.DataSource = Cll.DefaultView;
        objPds1.AllowPaging = true;
        if (DataConverter.CLng(Request.QueryString["txtPage"]) > 0)
        {
            objPds1.PageSize = DataConverter.CLng(Request.QueryString["txtPage"]);
        }
        if (DataConverter.CLng(Request.Form["txtPage"]) > 0)
        {
            objPds1.PageSize = DataConverter.CLng(Request.Form["txtPage"]);
        }
        objPds1.CurrentPageIndex = Currentpage - 1;
        Repeater1.DataSource = objPds1;
        Repeater1.DataBind();
        Allnum.Text = Cll.DefaultView.Count.ToString();
        int pagecount = objPds1.PageCount;                                   //总页码
        int currentpageindex = objPds1.CurrentPageIndex + 1;                 //当前页码
        int prepage = Currentpage - 1;                                       //前页码
        int nextpage = Currentpage + 1;                                      //后页码
        int endpage = pagecount;                                             //尾页
        // On the last page the next link is held at the last page number and Downpage is disabled;
        // a 0 previous page disables Nextpage, which holds the previous-page link.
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
        Toppage.Text = "<a href=?Currentpage=0&txtPage=" + objPds1.PageSize + ">首页</a>";
        Nextpage.Text = "<a href=?Currentpage=" + prepage.ToString() + "&txtPage=" + objPds1.PageSize + ">上一页</a>";
        Downpage.Text = "<a href=?Currentpage=" + nextpage.ToString() + "&txtPage=" + objPds1.PageSize + ">下一页</a>";
        Endpage.Text = "<a href=?Currentpage=" + endpage.ToString() + "&txtPage=" + objPds1.PageSize + ">尾页</a>";
        Nowpage.Text = currentpageindex.ToString();
        PageSize.Text = pagecount.ToString();
        txtPage.Text = objPds1.PageSize.ToString();
        // The dropdown is rebuilt on first load, or when the page count has changed after a delete
        // or a new page size; otherwise its existing items are kept.
        if (!this.Page.IsPostBack || this.DropDownList1.Items.Count != pagecount)
        {
            this.DropDownList1.Items.Clear();
            for (int i = 1; i <= pagecount; i++)
            {
                this.DropDownList1.Items.Add(i.ToString());
            }
        }
    }
    protected void txtPage_TextChanged(object sender, EventArgs e)
    {
        this.ViewState["page"] = "1";
        // Page_Load has already bound the list on this postback; binding again uses the same
        // posted txtPage and refreshes the dropdown if the page count changed.
        DataTable Dt = music.Select_All();
        if (Dt != null)
        {
            Page_list(Dt, "");
        }
    }

}
