/*
 * Lets an administrator create or edit a panoramic record whose view list is stored as one XML
 * fragment string: a musiclist, one Panoramic element per view, and an autoplay flag. In edit
 * mode, Page_Load loads the record by the query id. On the first request it fills the music and
 * view list boxes from that fragment, and on every request it adds a hidden pid field.
 * Button1_Click rebuilds the fragment from the posted list boxes and checkbox, then inserts when
 * no pid was posted and updates the loaded record otherwise, so both methods depend on the same
 * element layout.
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
using System.Xml;
using System.Text;
public partial class manage_Panoramic_AddPanoramic : System.Web.UI.Page
{
    protected B_DPanoramic dpll = new B_DPanoramic();
    protected B_Admin badmin = new B_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        badmin.CheckIsLogin();
        // Only menu=edit enters edit mode; any other value, or none, is treated as adding a new
        // record.
        if (Request.QueryString["menu"] != null && Request.QueryString["menu"] == "edit")
        {
            int id = DataConverter.CLng(Request.QueryString["id"]);
            // The record is fetched on postbacks too, but the controls below are filled only on
            // the first request, so values the user changed are not overwritten.
            M_DPanoramic model = dpll.GetSelect(id);
            if (!IsPostBack)
            {
                PanoramicName.Text = model.PanoramicName;
                string panostring = model.PanoramicViewList;
                //显示出生成JSP的调用格式
                   calllabel.Text="{ZL:Panoramic(" + model.id + ",600,500)/}";

                // The stored fragment has several top-level elements, so it is wrapped in a list
                // root to make a well-formed document; LoadXml throws if the stored text is not
                // valid XML.
                string addxml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><list>" + panostring + "</list>";
                XmlDocument xml = new XmlDocument();
                xml.LoadXml(addxml);
                XmlNode xn1 = xml.SelectSingleNode("//musiclist");
                // Each musiclist child becomes a preselected item shown by its name attribute,
                // with value "name||url", the same form Button1_Click splits on "||"; for example,
                // name a with text b.mp3 gives value a||b.mp3.
                for (int i = 0; i < xn1.ChildNodes.Count; i++)
                {
                    ListItem item = new ListItem();
                    item.Text = xn1.ChildNodes[i].SelectSingleNode("@name").InnerText;
                    item.Value = xn1.ChildNodes[i].SelectSingleNode("@name").InnerText + "||" + xn1.ChildNodes[i].InnerText;
                    item.Selected = true;
                    PanoramicViewList_music.Items.Add(item);
                }
                // Views are read by plain string splitting rather than XPath: the text between
                // each Panoramic_option opening tag and its closing tag is kept as raw markup and
                // used as the item value, so it posts back unchanged.
                if (addxml.IndexOf("<Panoramic_option>") > -1)
                {
                    string[] arroption = addxml.Split(new string[] { "<Panoramic_option>" }, StringSplitOptions.None);
                    for (int j = 1; j < arroption.Length; j++)
                    {
                        string[] arroptiondata = arroption[j].Split(new string[] { "</Panoramic_option>" }, StringSplitOptions.None);
                        string data = arroptiondata[0];
                        // The display text is whatever sits between the ScanName tags,
                        // HTML-decoded because it is stored escaped; this expects every option to
                        // contain a ScanName element.
                        string[] arrscan = data.Split(new string[] { "<ScanName>" }, StringSplitOptions.None);
                        string[] arrscanname = arrscan[1].Split(new string[] { "</ScanName>" }, StringSplitOptions.None);
                        ListItem item = new ListItem(HttpUtility.HtmlDecode(arrscanname[0]), data);
                        item.Selected = true;
                        PanoramicViewList_View.Items.Add(item);
                    }
                }
                // Only the text 1 checks the box; any other value leaves it unchecked.
                string autoplay = xml.SelectSingleNode("//autoplay").InnerText;
                if (autoplay == "1")
                {
                    AutoPlayMusic.Checked = true;
                }
                else
                {
                    AutoPlayMusic.Checked = false;
                }

            }
            // Added outside the IsPostBack check so the field is rendered on every request; the
            // posted pid is what makes Button1_Click update instead of insert.
            System.Web.UI.WebControls.HiddenField hf = new System.Web.UI.WebControls.HiddenField();
            hf.ID = "pid";
            hf.Value = id.ToString();
            form1.Controls.Add(hf);
            title.Text = "修改全景";
            Button1.Text = "修改";
            PanoramicName.AutoPostBack = false;
        }
        else
        {
            // In add mode a client-side hiddenlabel() call is registered under the key "script",
            // so it is emitted once per page.
            this.Page.RegisterClientScriptBlock("script", "<script>hiddenlabel();</script>");
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // For an update the stored record is reloaded, so fields this page never sets keep their
        // saved values; only a new record gets an Addtime.
        M_DPanoramic model = new M_DPanoramic();
        if (Request.Form["pid"] != null)
        {
            string id = Request.Form["pid"];
            model = dpll.GetSelect(DataConverter.CLng(id));

        }
        else
        {
            model.Addtime = System.DateTime.Now;
        }
        model.Istrue = 1;
        model.OrderBy = 0;
        model.PanoramicName = PanoramicName.Text;
        StringBuilder panostr = new StringBuilder();
        // A multi-select posts all selected values joined by commas in one form field, hence the
        // split on ','. Each entry is "name||url", and both parts are XML-escaped into a music_url
        // element.
        string music = Request.Form["PanoramicViewList_music"];
        panostr.AppendLine("<musiclist>");
        if (music != null && music!="")
        {
            if (music.IndexOf(',') > -1)
            {
                foreach (string str in music.Split(','))
                {
                    string[] arrstr = str.Split(new string[] { "||" }, StringSplitOptions.None);
                    panostr.AppendLine("<music_url name=\"" + System.Security.SecurityElement.Escape(arrstr[0]) + "\">" + System.Security.SecurityElement.Escape(arrstr[1]) + "</music_url>");
                }
            }
            else
            {
                string[] arrstr = music.Split(new string[] { "||" }, StringSplitOptions.None);
                panostr.AppendLine("<music_url name=\"" + System.Security.SecurityElement.Escape(arrstr[0]) + "\">" + System.Security.SecurityElement.Escape(arrstr[1]) + "</music_url>");
            }
        }
        panostr.AppendLine("</musiclist>");
        // Each posted view value is the raw option markup written by Page_Load. Its ScanName text
        // is copied into Panoramic_name, and the whole value goes unescaped into Panoramic_option;
        // a missing field yields no views.
        string[] arrview = Request.Form.GetValues("PanoramicViewList_View") ?? new string[0];
        for (int i = 0; i < arrview.Length; i++)
        {
            string scan = arrview[i];
            string[] arrscan = scan.Split(new string[] { "</ScanName>" }, StringSplitOptions.None);
            string[] arrscanname = arrscan[0].Split(new string[] { "<ScanName>" }, StringSplitOptions.None);
            StringBuilder panostrt = new StringBuilder();
            panostrt.AppendLine("<Panoramic>");
            panostrt.AppendLine("<Panoramic_name>" + arrscanname[1] + "</Panoramic_name>");
            panostrt.AppendLine("<Panoramic_option>" + arrview[i] + "</Panoramic_option>");
            panostrt.AppendLine("</Panoramic>");
            panostr.AppendLine(panostrt.ToString());
        }
        string autoplay = AutoPlayMusic.Checked ? "1" : "0";
        panostr.AppendLine("<autoplay>" + autoplay + "</autoplay>");
        // This string has the layout Page_Load wraps in a list root, so a saved record can be
        // reopened for editing.
        model.PanoramicViewList = panostr.ToString();
        if (Request.Form["pid"] == null)
        {
            dpll.GetInsert(model);
            Response.Write("<script>alert('添加成功！');location.href='PanoramicManage.aspx';</script>");
        }
        else
        {
            dpll.GetUpdate(model);
            Response.Write("<script>alert('修改成功！');location.href='PanoramicManage.aspx';</script>");
        }
    }
    protected void PanoramicName_TextChanged(object sender, EventArgs e)
    {

    }
}
