/*
 * Lists panoramic records with paging and handles token-checked deletes. Page_Load deletes first
 * when the query asks for it, then loads all records and passes them to Page_list. Page_list works
 * out the current page and page size from the posted form or the query string, binds one page to
 * Repeater1, and rebuilds the navigation links and page dropdown. The two event handlers rebind
 * the same way after a page size or dropdown change.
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

using EvreTix.Common;
using EvreTix.Model;

public partial class manage_Panoramic_PanoramicManage : System.Web.UI.Page
{
    protected B_Admin admin = new B_Admin();
    protected B_DPanoramic pll = new B_DPanoramic();
    protected void Page_Load(object sender, EventArgs e)
    {
        admin.CheckIsLogin();
        // Deletion needs menu=delete and a token equal to admin.GetToken(); without a matching
        // token the request only shows the list.
        if (Request.QueryString["menu"] != null && Request.QueryString["menu"] == "delete" && Request.QueryString["token"] == admin.GetToken())
        {
            int groupid = DataConverter.CLng(Request.QueryString["id"]);
            pll.DeleteByGroupID(groupid);
        }
        DataTable Cll = pll.Select_All();
        Page_list(Cll, "");
    }
    public void Page_list(DataTable Cll, string order)
    {
        int currentpage = 0;
        // A posted dropdown value wins over the CurrentPage query value. A missing or zero value
        // becomes page 1, which is why the first-page link can pass Currentpage=0; text that is
        // not a number makes Convert.ToInt32 throw.
        if (Request.Form["DropDownList1"] != null)
        {
            currentpage = Convert.ToInt32(Request.Form["DropDownList1"]);
        }
        else
        {
            currentpage = Convert.ToInt32(Request.QueryString["CurrentPage"]);
        }
        if (currentpage <= 0)
        { currentpage = 1; }

        if (Cll != null)
        {

            PagedDataSource pds = new PagedDataSource();
            // An empty order string leaves the view unsorted.
            Cll.DefaultView.Sort = order;
            pds.DataSource = Cll.DefaultView;
            pds.AllowPaging = true;
            // The posted txtPage is applied after the query one, so it wins; without either, the
            // PagedDataSource default page size is kept.
            if (DataConverter.CLng(Request.QueryString["txtPage"]) > 0)
            {
                pds.PageSize = DataConverter.CLng(Request.QueryString["txtPage"]);
            }
            if (DataConverter.CLng(Request.Form["txtPage"]) > 0)
            {
                pds.PageSize = DataConverter.CLng(Request.Form["txtPage"]);
            }


            pds.CurrentPageIndex = currentpage - 1;
            this.Repeater1.DataSource = pds;
            this.Repeater1.DataBind();
            this.Allnum.Text = Cll.DefaultView.Count.ToString();
            int pagecount = pds.PageCount;
            int prepage = currentpage - 1; int nextpage = currentpage + 1; int endpage = pagecount;
            // Example: 25 rows at size 10 give 3 pages. On page 3, next is clamped to 3 and
            // Downpage is disabled while prepage is 2; on page 1, prepage 0 disables Nextpage,
            // which holds the previous-page link.
            if (pagecount <= currentpage)
            {
                nextpage = pagecount;
                this.Downpage.Enabled = false;
            }
            else
            {
                this.Downpage.Enabled = true;

            }
            if (prepage <= 0)
            {
                prepage = 0;
                this.Nextpage.Enabled = false;
            }
            else
            {
                this.Nextpage.Enabled = true;
            }
            // Every link carries the page size in txtPage so it survives paging.
            this.Toppage.Text = "<a href=?Currentpage=0&txtPage=" + pds.PageSize + ">首页</a>";
            this.Nextpage.Text = "<a href=?Currentpage=" + prepage.ToString() + "&txtPage=" + pds.PageSize + ">上一页</a>";
            this.Downpage.Text = "<a href=?Currentpage=" + nextpage + "&txtPage=" + pds.PageSize + ">下一页</a>";
            this.Endpage.Text = "<a href=?Currentpage=" + endpage + "&txtPage=" + pds.PageSize + ">尾页</a>";
            this.Nowpage.Text = currentpage.ToString();
            this.PageSize.Text = pagecount.ToString();
            txtPage.Text = pds.PageSize.ToString();
            this.DropDownList1.Items.Clear();
            for (int page = 1; page <= pagecount; page++)
            {
                this.DropDownList1.Items.Add(page.ToString());
            }
            // Selects the current page in the dropdown and returns at the first match; if the
            // current page is beyond the page count, nothing is selected.
            for (int i = 0; i < DropDownList1.Items.Count; i++)
            {
                if (DropDownList1.Items[i].Value == this.Nowpage.Text)
                {
                    DropDownList1.SelectedValue = this.Nowpage.Text;
                    return;
                }
            }
        }
    }
    protected void txtPage_TextChanged(object sender, EventArgs e)
    {
        // Rebinding picks up the newly posted txtPage value as the page size.
        this.ViewState["page"] = "1";
        DataTable Cll = pll.Select_All();
        Page_list(Cll, "");
    }
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        DataTable Cll = pll.Select_All();
        Page_list(Cll, "");
    }
}
