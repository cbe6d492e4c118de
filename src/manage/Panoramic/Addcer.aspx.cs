/*
 * Manages license files. Each one is a text file named after a domain plus .cer in a License
 * folder two levels above the page, holding "domain|added time|selected value". Page_Load turns
 * away any host but one fixed host name, and in edit mode reads an existing file and keeps its
 * original time in a hidden addtime field. Button1_Click writes the file, reusing the posted
 * addtime when present and the current time otherwise, and GetLicenseFilePath confines every write
 * to the License folder.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using EvreTix.BLL;
using EvreTix.Common;
using EvreTix.Model;

public partial class manage_Panoramic_Addcer : System.Web.UI.Page
{
    private B_Admin admin = new B_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        admin.CheckIsLogin();
        if (System.Web.HttpContext.Current.Request.Url.Host != "www.license-center.example")
        {
            Response.Write("您没有权限访问此文件!");
            // Response.End stops the request here, so nothing below runs for other hosts.
            Response.End();
        }
        if (!IsPostBack)
        {
            if (Request.QueryString["menu"] != null)
            {
                if (Request.QueryString["menu"] == "edit")
                {
                    string filepath = Request.QueryString["file"];
                    string cerstr = FileSystemObject.ReadFile(filepath);
                    // Fields split on '|' as index 0 domain, 1 added time, 2 the carstart value;
                    // SelectedValue throws if that value is not one of the list items.
                    string[] arrcer = cerstr.Split('|');
                    domain.Text = arrcer[0];
                    carstart.SelectedValue = arrcer[2].ToString();
                    //保存时间
                    System.Web.UI.WebControls.HiddenField hf = new System.Web.UI.WebControls.HiddenField();
                    hf.ID = "addtime";
                    hf.Value = arrcer[1].ToString();
                    form1.Controls.Add(hf);
                    TitleLabel.Text = "修改授权";
                    Button1.Text = "修改";
                }
                else
                {
                    TitleLabel.Text = "添加授权";
                    Button1.Text = "添加";
                }

            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string domainstr = domain.Text;
        string carstartstr = carstart.SelectedValue;
        // Created on demand so the first write does not fail for a missing folder.
        if (Directory.Exists(Server.MapPath("../../License/")) == false)
        {
            Directory.CreateDirectory(Server.MapPath("../../License/"));
        }
        if (Request.Form["addtime"] != null)
        {

            string carstarts = domainstr + "|" + Request.Form["addtime"] + "|" + carstartstr;
            // The file name follows the domain text, so an edit that changes the domain writes a
            // new file and leaves the old one in place.
            string cerpath = GetLicenseFilePath(domainstr);
            if (cerpath == null)
            {
                Response.Write("<script>alert('域名无效!');</script>");
                return;
            }
            // WriteAllText replaces any existing file of that name.
            File.WriteAllText(cerpath, carstarts);
            Response.Write("<script>alert('修改成功!');location.href='Managecer.aspx';</script>");
        }
        else
        {
            string carstarts = domainstr + "|" + System.DateTime.Now + "|" + carstartstr;
            string cerpath = GetLicenseFilePath(domainstr);
            if (cerpath == null)
            {
                Response.Write("<script>alert('域名无效!');</script>");
                return;
            }
            File.WriteAllText(cerpath, carstarts);
            Response.Write("<script>alert('添加成功!');location.href='Managecer.aspx';</script>");
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("Managecer.aspx");
    }
    /// <summary>
    /// Returns null when the domain would resolve outside the License folder. The base gets exactly
    /// one trailing separator so the prefix test only matches real children: a domain of "../x"
    /// resolves beside License and fails StartsWith, and a sibling folder such as License2 cannot
    /// pass either. The comparison ignores case.
    /// </summary>
    private string GetLicenseFilePath(string domainstr)
    {
        string baseDir = Path.GetFullPath(Server.MapPath("../../License/")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        string fullPath = Path.GetFullPath(Path.Combine(baseDir, domainstr + ".cer"));
        if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
        {
            return null;
        }
        return fullPath;
    }
}
