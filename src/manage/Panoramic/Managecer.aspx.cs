/*
 * Lists and manages license files in the License folder two levels up; each file holds
 * '|'-separated fields read as domain, expiry and state. Page_Load checks login and the request
 * host, then applies any delete, approve-toggle or trial action named by the menu query value. It
 * then reads each file into an M_PanoramicCer, filters by keyword and hands the list to Page_list
 * for paging into Repeater1. IsLicenseFile gates each file action on a query-supplied path.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Collections.Generic;
using EvreTix.BLL;
using EvreTix.Common;
using EvreTix.Model;
public partial class manage_Panoramic_Managecer : System.Web.UI.Page
{
    B_Admin admin = new B_Admin();
    /// <summary>
    /// Search text: a query value sets it, a posted form value overrides it, and the paging links
    /// carry it so the filter survives page changes.
    /// </summary>
    protected string keyworldtxt = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        admin.CheckIsLogin();
        // Any other host gets a refusal message, and Response.End stops the request before
        // anything else runs.
        if (System.Web.HttpContext.Current.Request.Url.Host != "www.license-center.example")
        {
            Response.Write("您没有权限访问此文件!");
            Response.End();
        }
        if (Request.QueryString["menu"] != null)
        {
            if (Request.QueryString["menu"] == "delete")
            {
                string filename = Request.QueryString["file"];
                if (IsLicenseFile(filename))
                {
                    // Deletion happens only when IsLicenseFile places the path inside the License
                    // folder; otherwise the request falls through to the normal listing.
                    System.IO.File.Delete(filename);
                    Response.Write("<script>alert('删除成功！');location.href='Managecer.aspx';</script>");
                }
            }
        }
        if (Request.QueryString["keyworld"] != null && Request.QueryString["keyworld"] != "")
        {
            keyworldtxt = Request.QueryString["keyworld"];
        }
        if (Request.Form["keyworld"] != null)
        {
            keyworldtxt = Request.Form["keyworld"];
        }
        IList<M_PanoramicCer> tx = new List<M_PanoramicCer>();
        //读取License文件
        if (System.IO.Directory.Exists(Server.MapPath("../../License")))
        {
            if (Request.QueryString["menu"] != null)
            {
                if (Request.QueryString["menu"] == "inline")
                {
                    string filename = Request.QueryString["file"];
                    if (IsLicenseFile(filename))
                    {
                        string filetxt = FileSystemObject.ReadFile(filename);
                        string[] filetxttolist = filetxt.Split('|');
                        // Flips the third field between true and false and keeps domain and
                        // expiry; any value other than true, including none, becomes true.
                        if (filetxttolist[2] == "true")
                        {
                            string filetxtnew = filetxttolist[0] + "|" + filetxttolist[1] + "|false";
                            FileSystemObject.WriteFile(filename, filetxtnew);
                        }
                        else
                        {
                            string filetxtnew = filetxttolist[0] + "|" + filetxttolist[1] + "|true";
                            FileSystemObject.WriteFile(filename, filetxtnew);
                        }
                    }
                    // The redirect drops the menu and file query values, so refreshing the page
                    // does not toggle the state a second time.
                    Response.Redirect("Managecer.aspx");
                }
                else if (Request.QueryString["menu"] == "try")
                {
                    string filename = Request.QueryString["file"];
                    if (IsLicenseFile(filename))
                    {
                        string filetxt = FileSystemObject.ReadFile(filename);
                        string[] filetxttolist = filetxt.Split('|');
                        // Writes the current time into the expiry field and none into the state;
                        // getsatrt treats none as a trial measured against that time.
                        string filetxtnew = filetxttolist[0] + "|" + DateTime.Now.ToString() + "|none";
                        FileSystemObject.WriteFile(filename, filetxtnew);
                    }
                }
            }
            string[] fileInfo = Directory.GetFiles(Server.MapPath("../../License"));
            // Ids are 1-based positions in the directory listing, counted before the keyword
            // filter, so filtered rows can show gaps.
            int id = 0;
            foreach (string file in fileInfo)
            {
                id++;
                string filetxt = FileSystemObject.ReadFile(file);
                string[] filetxttolist = filetxt.Split('|');
                M_PanoramicCer cer = new M_PanoramicCer();
                cer.id = id;
                cer.domain = filetxttolist[0];
                cer.exp = DataConverter.CDate(filetxttolist[1]);
                cer.start = filetxttolist[2];
                cer.filename = file;
                if (keyworldtxt != "")
                {
                    // IndexOf(string) is a case-sensitive, culture-aware substring match, and only
                    // the domain field is searched.
                    if (filetxttolist[0].IndexOf(keyworldtxt) > -1)
                    {
                        tx.Add(cer);
                    }
                }
                else
                {
                    tx.Add(cer);
                }
            }
        }
        //结束读取License文件
        Page_list(tx, "");
    }
    private bool IsLicenseFile(string filename)
    {
        if (string.IsNullOrEmpty(filename))
        {
            return false;
        }
        // GetFullPath collapses .. segments before the prefix test. The base gets a trailing
        // separator so that a sibling folder such as License2 does not pass as inside License, and
        // the comparison ignores case. A relative filename resolves against the process working
        // directory.
        string baseDir = Path.GetFullPath(Server.MapPath("../../License")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        string fullPath = Path.GetFullPath(filename);
        return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
    }
    /// <summary>
    /// For state none the trial counts as expired once expiry plus one minute is earlier than now.
    /// With an expiry of 10:00, 10:00:30 shows trial and 10:01:01 shows expired. Otherwise only the
    /// exact string true reads as passed.
    /// </summary>
    public string getsatrt(string start, string exp)
    {
        DateTime expdate = DataConverter.CDate(exp);
        if (start == "none")
        {
            if (DateTime.Compare(expdate.AddMinutes(1), DateTime.Now) < 0)
            {
                return "<font color=red>已过期</a>";
            }
            else
            {
                return "<font color=blue>试用中</a>";
            }
        }
        else
        {
            if (start == "true")
            {
                return "<font color=green>已通过</font>";
            }
            else
            {
                return "<font color=red>未通过</font>";
            }
        }
    }
    /// <summary>
    /// Anything but true, including none, offers approval; true offers cancelling it.
    /// </summary>
    public string getbottonname(string start)
    {
        if (start != "true")
        {
            return "<font>通过审核</a>";
        }
        else
        {
            return "<font>取消审核</font>";
        }
    }
    /// <summary>
    /// The default is 20 rows per page; a positive txtPage in the query replaces that, and a posted
    /// txtPage wins over both.
    /// </summary>
    public void Page_list(IList<M_PanoramicCer> Cll, string order)
    {
        // The page comes from the posted DropDownList1, else from the CurrentPage query value. A
        // missing value converts to 0, and 0 or below becomes page 1, which is why the first-page
        // link can send 0. The query lookup ignores case, so Currentpage in the links matches.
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
        if (Cll != null)
        {
            PagedDataSource objPds1 = new PagedDataSource();
            objPds1.DataSource = Cll;
            objPds1.PageSize = 20;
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
            Allnum.Text = Cll.Count.ToString();
            int pagecount = objPds1.PageCount;                                   //总页码
            int currentpageindex = objPds1.CurrentPageIndex + 1;                 //当前页码
            int prepage = Currentpage - 1;                                       //前页码
            int nextpage = Currentpage + 1;                                      //后页码
            int endpage = pagecount;                                             //尾页
            // For example, 45 items at 20 per page give 3 pages. On page 3 the next link stays at
            // 3 and Downpage is disabled, while the previous link points to 2. On page 1, prepage
            // is 0 and Nextpage, which holds the previous-page link, is disabled.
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
            Toppage.Text = "<a href=?Currentpage=0&txtPage=" + objPds1.PageSize + "&keyworld=" + keyworldtxt + ">首页</a>";
            Nextpage.Text = "<a href=?Currentpage=" + prepage.ToString() + "&txtPage=" + objPds1.PageSize + "&keyworld=" + keyworldtxt + ">上一页</a>";
            Downpage.Text = "<a href=?Currentpage=" + nextpage.ToString() + "&txtPage=" + objPds1.PageSize + "&keyworld=" + keyworldtxt + ">下一页</a>";
            Endpage.Text = "<a href=?Currentpage=" + endpage.ToString() + "&txtPage=" + objPds1.PageSize + "&keyworld=" + keyworldtxt + ">尾页</a>";
            Nowpage.Text = currentpageindex.ToString();
            PageSize.Text = pagecount.ToString();
            txtPage.Text = objPds1.PageSize.ToString();
            pagess.Text = objPds1.PageSize.ToString();
            // The dropdown is rebuilt on each request and then set to the current page, so it
            // lists exactly pagecount entries.
            this.DropDownList1.Items.Clear();
            for (int i = 1; i <= pagecount; i++)
            {
                this.DropDownList1.Items.Add(i.ToString());
            }
            for (int i = 0; i < this.DropDownList1.Items.Count; i++)
            {
                if (this.DropDownList1.Items[i].Value == this.Nowpage.Text)
                {
                    this.DropDownList1.SelectedValue = this.Nowpage.Text;
                    break;
                }
            }
        }
    }
    protected void txtPage_TextChanged(object sender, EventArgs e)
    {
        this.ViewState["page"] = "1";
    }
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
       
    }
}
