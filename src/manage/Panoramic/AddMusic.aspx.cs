/*
 * Serves one form for both adding and editing a music entry, after an admin login check. On an
 * edit GET (menu=edit) it loads the record by the query id into the form and adds a hidden field
 * named mid. On submit, whether mid is present in the posted form decides between update and
 * insert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.BLL;
using EvreTix.Common;
using EvreTix.Model;
public partial class manage_Panoramic_AddMusic : System.Web.UI.Page
{
    protected B_Admin admin = new B_Admin();
    protected B_DMusic dll = new B_DMusic();
    protected void Page_Load(object sender, EventArgs e)
    {
        admin.CheckIsLogin();
        if (!IsPostBack)
        {
            if (Request.QueryString["menu"] != null)
            {
                string menu = Request.QueryString["menu"];
                if (menu == "edit")
                {
                    int id = DataConverter.CLng(Request.QueryString["id"]);
                    TitleLabel.Text = "修改音乐";
                    Button1.Text = "修改";
                    M_DMusic modle = dll.GetSelect(id);
                    musicname.Text = modle.MusicName;    
                    musicurl.Text = modle.MusicUrl;
                    IsTrue.Checked = modle.IsTrue == 1;
                    // The field is created only on the first GET, but its value is still posted
                    // back with the form, and that is how Button1_Click knows it is editing.
                    HiddenField hid = new HiddenField();
                    hid.ID = "mid";
                    hid.Value = modle.id.ToString();
                    form1.Controls.Add(hid);
                }
            }
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("MusicManage.aspx");
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        M_DMusic modle = new M_DMusic();
        if (Request.Form["mid"] != null)
        {
            // The record is reloaded by the query-string id rather than by the hidden field's
            // value, so an edited entry keeps stored fields such as AddTime that the form does not
            // set.
            int Cid = DataConverter.CLng(Request.QueryString["id"]);
            modle = dll.GetSelect(Cid);
        }
        else
        {
            modle.AddTime = DateTime.Now;
        }
        modle.IsTrue = (IsTrue.Checked ? 1 : 0);
        modle.MusicName = musicname.Text;
        modle.MusicUrl = musicurl.Text;
        if (Request.Form["mid"] == null)
        {
            dll.GetInsert(modle);
            Response.Write("<script>alert('添加成功!');location.href='MusicManage.aspx';</script>");
        }
        else
        {
            dll.GetUpdate(modle);
            Response.Write("<script>alert('修改成功!');location.href='MusicManage.aspx';</script>");
        }
    }

}
