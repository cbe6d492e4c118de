/*
 * Follows a signed-out visitor from the guide to the login page, through a wrong password and back
 * to the guide. It also checks that a direct sign-in lands on the guide.
 */
using Xunit;

[Collection("site")]
public class SiteTests
{
    readonly Site site;

    public SiteTests(Site site)
    {
        this.site = site;
    }

    [Fact]
    public void VisitorIsSentToSignInAndAdminReturnsToTheGuide()
    {
        var browser = new Browser(site);
        browser.Get("PanoramicGuide.aspx");
        Assert.EndsWith("/manage/Login.aspx", browser.Url.AbsolutePath);
        Assert.DoesNotContain("使用向导", browser.Html);

        browser.Post("Button1", ("AdminName", "admin"), ("Password", "wrong"));
        Assert.Contains("用户名或密码错误", browser.Html);

        browser.Post("Button1", ("AdminName", "admin"), ("Password", "admin888"));
        Assert.EndsWith("/manage/Panoramic/PanoramicGuide.aspx", browser.Url.AbsolutePath);
        Assert.Contains("全景模块使用向导", browser.Html);

        var direct = new Browser(site);
        direct.SignIn();
        // With no ReturnUrl, Login.aspx.cs redirects to the configured default URL, which this
        // asserts is the guide.
        Assert.EndsWith("/manage/Panoramic/PanoramicGuide.aspx", direct.Url.AbsolutePath);
    }
}
