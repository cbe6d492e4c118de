/*
 * Signs in before each test under its own host name and checks the licence pages. Adding writes
 * License/domain.cer as domain|date|state. The tests then cover the state toggle, trial, edit,
 * delete, keyword search, a domain leading out of the folder, and refusal for other hosts.
 */
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class LicenceTests
{
    readonly Site site;
    readonly Browser admin;

    public LicenceTests(Site site)
    {
        this.site = site;
        // Browser sends every request to the local site, so this name changes only the Host.
        // OtherHostIsRefused shows that the default host is turned away.
        admin = new Browser(site, "www.license-center.example");
        admin.SignIn();
    }

    string AddLicence(string domain, string state)
    {
        // Loads the add form first so Post has its fields and form action.
        admin.Get("Addcer.aspx?menu=add");
        admin.Post("Button1", ("domain", domain), ("carstart", state));
        return admin.Html;
    }

    // The licence's row on Managecer, as it shows now.
    string Row(string domain)
    {
        admin.Get("Managecer.aspx");
        // Lazy and Singleline: matches from the domain's cell to the end of its row, across line
        // breaks. Returns "" when the row is absent.
        return Regex.Match(admin.Html, "<td>" + domain + "</td>.*?</tr>", RegexOptions.Singleline).Value;
    }

    [Fact]
    public void LicenceIsAddedApprovedRevokedTriedEditedAndDeleted()
    {
        string file = Path.Combine(site.Root, "License", "alpha.example.cer");
        Assert.Contains("添加成功", AddLicence("alpha.example", "false"));
        string[] written = File.ReadAllText(file).Split('|');
        Assert.Equal("alpha.example", written[0]);
        Assert.Equal("false", written[2]);
        Assert.Contains("未通过", Row("alpha.example"));

        // Each inline link flips the state: false becomes true, then turns back to false.
        admin.Get(admin.Link("menu=inline&file=.*alpha"));
        Assert.Contains("已通过", Row("alpha.example"));
        admin.Get(admin.Link("menu=inline&file=.*alpha"));
        Assert.Contains("未通过", Row("alpha.example"));
        admin.Get(admin.Link("menu=try&file=.*alpha"));
        Assert.Contains("试用中", Row("alpha.example"));

        string date = File.ReadAllText(file).Split('|')[1];
        admin.Get(admin.Link("Addcer.aspx\\?menu=edit&file=.*alpha"));
        Assert.Contains("value=\"alpha.example\"", admin.Html);
        // Only carstart is replaced. Post resends the domain shown on the edit page.
        admin.Post("Button1", ("carstart", "true"));
        Assert.Contains("修改成功", admin.Html);
        // The date written when the licence was created is kept.
        Assert.Equal("alpha.example|" + date + "|true", File.ReadAllText(file));

        // Reloads Managecer so that Link finds the delete link in the list.
        Row("alpha.example");
        admin.Get(admin.Link("menu=delete&file=.*alpha"));
        Assert.False(File.Exists(file));
        Assert.Equal("", Row("alpha.example"));
    }

    [Fact]
    public void KeywordFindsOneLicenceOfTwo()
    {
        AddLicence("kilo.example", "true");
        AddLicence("lima.example", "true");
        admin.Get("Managecer.aspx");
        admin.Post("Button1", ("keyworld", "kilo"));
        Assert.Contains("kilo.example", admin.Html);
        Assert.DoesNotContain("lima.example", admin.Html);
    }

    [Fact]
    public void DomainOutsideTheFolderIsRefused()
    {
        Assert.Contains("域名无效", AddLicence("../outside", "true"));
        // "../outside" would resolve to the site root beside License, not inside it.
        Assert.False(File.Exists(Path.Combine(site.Root, "outside.cer")));
    }

    [Fact]
    public void OtherHostIsRefused()
    {
        var other = new Browser(site);
        other.SignIn();
        Assert.Equal("您没有权限访问此文件!", other.Get("Managecer.aspx"));
        Assert.Equal("您没有权限访问此文件!", other.Get("Addcer.aspx?menu=add"));
    }
}
