/*
 * Exercises the music admin pages on the shared Site. It covers adding, editing and deleting
 * tracks, the enabled-only SelectMusic picker with its HTML and script escaping, paging, and a
 * delete attempt while signed out.
 */
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class MusicTests
{
    readonly Site site;
    readonly Browser admin;

    public MusicTests(Site site)
    {
        this.site = site;
        admin = new Browser(site);
        admin.SignIn();
    }

    // Adds a track on AddMusic and returns its id from MusicManage's edit link.
    string AddTrack(string name, bool enabled)
    {
        admin.Get("AddMusic.aspx");
        // A null IsTrue leaves the box unticked, so the track is saved disabled.
        admin.Post("Button1", ("musicname", name), ("musicurl", "/music/" + name + ".mp3"), ("IsTrue", enabled ? "on" : null));
        Assert.Contains("添加成功", admin.Html);
        // txtPage is the page size, so 1000 shows every track from all tests on one page.
        admin.Get("MusicManage.aspx?txtPage=1000");
        // The href is HTML-encoded, hence &amp;. Returns "" when the name is not listed.
        return Regex.Match(admin.Html, name + "</td>.*?menu=edit&amp;id=(\\d+)", RegexOptions.Singleline).Groups[1].Value;
    }

    [Fact]
    public void TrackIsAddedEditedAndDeleted()
    {
        string id = AddTrack("song-one", true);
        Assert.Contains("/music/song-one.mp3", admin.Html);

        admin.Get("AddMusic.aspx?menu=edit&id=" + id);
        Assert.Contains("value=\"song-one\"", admin.Html);
        // musicurl keeps the page's value. Unticking IsTrue shows 否 in the list.
        admin.Post("Button1", ("musicname", "song-renamed"), ("IsTrue", null));
        Assert.Contains("修改成功", admin.Html);
        admin.Get("MusicManage.aspx?txtPage=1000");
        Assert.Matches("song-renamed</td>\\s*<td>/music/song-one.mp3</td>\\s*<td>否", admin.Html);
        Assert.DoesNotContain("song-one<", admin.Html);

        // This bare request deletes nothing, and the track is still listed. Only the page's own
        // delete link removes it, and that link carries more parameters after the id.
        admin.Get("MusicManage.aspx?txtPage=1000&menu=delete&id=" + id);
        Assert.Contains("song-renamed", admin.Html);
        admin.Get(admin.Link("menu=delete&id=" + id + "&"));
        admin.Get("MusicManage.aspx?txtPage=1000");
        Assert.DoesNotContain("song-renamed", admin.Html);
    }

    [Fact]
    public void SelectMusicListsEnabledTracksAndHandsTheTickedOnesOn()
    {
        AddTrack("pick \"on\"", true);
        AddTrack("pick-off", false);
        admin.Get("SelectMusic.aspx");
        // Quotes are HTML-encoded inside the attribute, and the value has the form name||url.
        Assert.Contains("value=\"pick &quot;on&quot;||/music/pick &quot;on&quot;.mp3\"", admin.Html);
        Assert.DoesNotContain("pick-off", admin.Html);

        admin.Post("Button2", ("Item", "pick \"on\"||/music/pick \"on\".mp3"));
        // In the returned script, the quotes are backslash-escaped inside the single-quoted
        // argument.
        Assert.Contains("GotoWirte('pick \\\"on\\\"||/music/pick \\\"on\\\".mp3')", admin.Html);
    }

    [Fact]
    public void PageSizeSplitsTheList()
    {
        AddTrack("page-a", true);
        AddTrack("page-b", true);
        admin.Get("MusicManage.aspx");
        // __EVENTTARGET makes the postback act on txtPage, which sets the page size to 1.
        admin.Post(null, ("__EVENTTARGET", "txtPage"), ("txtPage", "1"));
        int all = int.Parse(Regex.Match(admin.Html, "id=\"Allnum\">(\\d+)").Groups[1].Value);
        // With one row per page, the page count equals the total Allnum.
        Assert.Contains("id=\"PageSize\">" + all + "<", admin.Html);
        Assert.Single(Regex.Matches(admin.Html, "menu=edit"));

        // The last page holds the newest track, page-b.
        admin.Get("MusicManage.aspx?Currentpage=" + all + "&txtPage=1");
        Assert.Single(Regex.Matches(admin.Html, "menu=edit"));
        Assert.Contains("page-b", admin.Html);
    }

    [Fact]
    public void VisitorDeletesNothing()
    {
        string id = AddTrack("keep-me", true);
        var visitor = new Browser(site);
        // An unauthenticated request ends on the login page, and the track survives.
        visitor.Get("MusicManage.aspx?menu=delete&id=" + id);
        Assert.EndsWith("/manage/Login.aspx", visitor.Url.AbsolutePath);
        admin.Get("MusicManage.aspx?txtPage=1000");
        Assert.Contains("keep-me", admin.Html);
    }
}
