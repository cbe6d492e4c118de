/*
 * Checks the panorama admin pages and the public viewer on the shared Site. It covers adding with
 * views, music and autoplay, editing that keeps those choices, saving with no views, and deletion
 * that removes the viewer.
 */
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class PanoramicTests
{
    const string Hall = "<ScanName>hall</ScanName><ScanUrl>/pano/hall.jpg</ScanUrl>";
    /// <summary>
    /// The view name contains a comma while both views are posted under one field name, so saved
    /// values must not split on commas.
    /// </summary>
    const string Garden = "<ScanName>garden, east</ScanName><ScanUrl>/pano/garden.jpg</ScanUrl>";
    readonly Site site;
    readonly Browser admin;

    public PanoramicTests(Site site)
    {
        this.site = site;
        admin = new Browser(site);
        admin.SignIn();
    }

    // Adds a panorama with two views (as CreateView puts them), a track (as SelectMusic does) and autoplay; returns its id.
    string AddPanoramic(string name)
    {
        admin.Get("AddPanoramic.aspx");
        admin.Post("Button1", ("PanoramicName", name), ("PanoramicViewList_View", Hall), ("PanoramicViewList_View", Garden),
            ("PanoramicViewList_music", "wind & rain||/music/wind.mp3"), ("AutoPlayMusic", "on"));
        Assert.Contains("添加成功", admin.Html);
        admin.Get("PanoramicManage.aspx?txtPage=1000");
        return Regex.Match(admin.Html, name + "</td>.*?menu=edit&amp;id=(\\d+)", RegexOptions.Singleline).Groups[1].Value;
    }

    [Fact]
    public void PanoramicIsAddedAndEditKeepsItsViews()
    {
        string id = AddPanoramic("tower");
        Assert.NotEqual("", id);

        admin.Get("AddPanoramic.aspx?menu=edit&id=" + id);
        // The edit page shows a label that names this id with 600 and 500.
        Assert.Contains("{ZL:Panoramic(" + id + ",600,500)/}", admin.Html);
        // Saved views come back as selected options whose value is the HTML-encoded fragment.
        Assert.Contains("selected=\"selected\" value=\"&lt;ScanName>hall&lt;/ScanName>&lt;ScanUrl>/pano/hall.jpg&lt;/ScanUrl>\">hall<", admin.Html);
        Assert.Contains("selected=\"selected\" value=\"&lt;ScanName>garden, east&lt;/ScanName>&lt;ScanUrl>/pano/garden.jpg&lt;/ScanUrl>\">garden, east<", admin.Html);
        Assert.Contains("selected=\"selected\" value=\"wind &amp; rain||/music/wind.mp3\">wind &amp; rain<", admin.Html);
        Assert.Contains("name=\"AutoPlayMusic\" checked=\"checked\"", admin.Html);

        // Only the name is replaced. Post resends the selected view and music options and the
        // ticked box, so the edit keeps them.
        admin.Post("Button1", ("PanoramicName", "tower-renamed"));
        Assert.Contains("修改成功", admin.Html);
        admin.Get("AddPanoramic.aspx?menu=edit&id=" + id);
        Assert.Contains("value=\"tower-renamed\"", admin.Html);
        Assert.Contains(">hall</option>", admin.Html);
        Assert.Contains(">garden, east</option>", admin.Html);
    }

    [Fact]
    public void PanoramicWithoutViewsIsSaved()
    {
        admin.Get("AddPanoramic.aspx");
        admin.Post("Button1", ("PanoramicName", "no-views"));
        Assert.Contains("添加成功", admin.Html);
    }

    [Fact]
    public void ShowWritesTheViewerUntilThePanoramicIsDeleted()
    {
        string id = AddPanoramic("bridge");
        var visitor = new Browser(site);
        visitor.Get("PanoramicShow.aspx?id=" + id);
        // A signed-out visitor gets the Flash viewer for this id.
        Assert.Contains("Panoramic3D/Flex3d.swf?id=" + id + "\"", visitor.Html);

        admin.Get("PanoramicManage.aspx?txtPage=1000&menu=delete&id=" + id);
        Assert.Contains("bridge", admin.Html);
        // As with tracks, the bare delete request leaves the row in place, and the page's link
        // deletes it.
        admin.Get(admin.Link("menu=delete&id=" + id + "&"));
        admin.Get("PanoramicManage.aspx?txtPage=1000");
        Assert.DoesNotContain("bridge", admin.Html);
        visitor.Get("PanoramicShow.aspx?id=" + id);
        Assert.DoesNotContain("<object", visitor.Html);
    }
}
