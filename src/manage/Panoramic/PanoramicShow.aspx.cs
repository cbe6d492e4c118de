/*
 * Renders a preview for one panoramic record. It writes the site URL into Literal1 and loads the
 * record named by the id query value. Only when that record has a positive id does it build object
 * and embed markup that loads Flex3d.swf with that id and place it in show3d; for an unknown id,
 * show3d is left untouched.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.BLL;

using EvreTix.Common;
using EvreTix.Model;

using EvreTix.Components;

public partial class manage_Panoramic_PanoramicShow : System.Web.UI.Page
{
    protected B_DPanoramic dpll = new B_DPanoramic();
    protected void Page_Load(object sender, EventArgs e)
    {
        StringBuilder show3dstr = new StringBuilder();
        Literal1.Text = SiteConfig.SiteInfo.SiteUrl;
        int id = DataConverter.CLng(Request.QueryString["id"]);
        M_DPanoramic model = dpll.GetSelect(id);
        // Both an object tag and an embed tag are written with the same movie URL, 600 by 400 size
        // and options, so a browser that honors either tag gets the player.
        if (model.id > 0)
        {
            show3dstr.AppendLine("<object classid=\"clsid:D27CDB6E-AE6D-11cf-96B8-444553540000\" id=\"Show3Dmodel\" width=\"600px\" height=\"400px\" codebase=\"http://fpdownload.macromedia.com/get/flashplayer/current/swflash.cab\">");
            // The id appended to the movie path in both tags comes from DataConverter.CLng, so
            // only a number is inserted into the markup.
            show3dstr.AppendLine("<param name=\"movie\" value=\"../../../Panoramic3D/Flex3d.swf?id="+id+"\" />");
            show3dstr.AppendLine("<param name=\"quality\" value=\"high\" />");
            show3dstr.AppendLine("<param name=\"bgcolor\" value=\"#869ca7\" />");
            show3dstr.AppendLine("<param name=\"allowScriptAccess\" value=\"sameDomain\" />");
            show3dstr.AppendLine("<param name=\"allowFullScreen\" value=\"true\" />");
            show3dstr.AppendLine("<embed src=\"../../../Panoramic3D/Flex3d.swf?id="+id+"\" quality=\"high\" bgcolor=\"#869ca7\"");
            show3dstr.AppendLine("	width=\"600px\" height=\"400px\" name=\"Show3Dmodel\" align=\"middle\"");
            show3dstr.AppendLine("	play=\"true\"");
            show3dstr.AppendLine("	loop=\"false\"");
            show3dstr.AppendLine("	quality=\"high\"");
            show3dstr.AppendLine("	allowScriptAccess=\"sameDomain\"");
            show3dstr.AppendLine("	allowFullScreen=\"true\"");
            show3dstr.AppendLine("	type=\"application/x-shockwave-flash\"");
            show3dstr.AppendLine("	pluginspage=\"http://www.adobe.com/go/getflashplayer\"");
            show3dstr.AppendLine("</embed>");
            show3dstr.AppendLine("</object>");
            show3dstr.AppendLine("");
            show3d.Text = show3dstr.ToString();
        }
    }
}
