/*
 * Builds a throwaway copy of src in a unique temp folder and starts it with start.sh on two free
 * loopback ports. It then waits for the login page before any test runs. Browser drives the pages
 * over HTTP with cookies kept. One Site serves every class in the "site" collection, and its
 * process tree and folder are removed afterwards.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Xunit;

// A copy of src/ served by the README's start command on free ports, for all tests.
public sealed class Site : IDisposable
{
    public readonly int Port;
    public readonly string Root = Path.Combine(Path.GetTempPath(), "panoramic-" + Guid.NewGuid().ToString("N"));
    readonly Process server;

    public Site()
    {
        string repo = AppContext.BaseDirectory;
        // Walks up from the test output folder to the repository folder that holds start.sh.
        while (!File.Exists(Path.Combine(repo, "start.sh")))
        {
            repo = Path.GetDirectoryName(repo);
        }
        // Copies every file, so tests that write the database or licence files change only the
        // copy.
        foreach (string file in Directory.GetFiles(Path.Combine(repo, "src"), "*", SearchOption.AllDirectories))
        {
            string copy = Path.Combine(Root, Path.GetRelativePath(Path.Combine(repo, "src"), file));
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.Copy(file, copy);
        }
        // Port 0 lets the OS pick a free port. Both listeners are open at once so the two ports
        // differ, then they are closed so start.sh can bind them.
        var first = new TcpListener(IPAddress.Loopback, 0);
        var second = new TcpListener(IPAddress.Loopback, 0);
        first.Start();
        second.Start();
        Port = ((IPEndPoint)first.LocalEndpoint).Port;
        int fastcgi = ((IPEndPoint)second.LocalEndpoint).Port;
        first.Stop();
        second.Stop();
        // The arguments are the HTTP port, the site root and the FastCGI port.
        server = Process.Start("bash", new[] { Path.Combine(repo, "start.sh"), Port.ToString(), Root, fastcgi.ToString() });
        var browser = new Browser(this);
        // Up to 240 tries, 500 ms apart, for about two minutes. Get returns "" while the server
        // refuses connections. Relative to /manage/Panoramic/, ../Login.aspx is
        // /manage/Login.aspx.
        for (int i = 0; i < 240 && !browser.Get("../Login.aspx").Contains("Button1"); i++)
        {
            Thread.Sleep(500);
        }
    }

    public void Dispose()
    {
        // Kill(true) also stops child processes before the folder is deleted.
        server.Kill(true);
        Directory.Delete(Root, true);
    }
}

/// <summary>
/// xUnit creates one Site for all classes in this collection and runs them one after another, so
/// each class sees rows left by the others.
/// </summary>
[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site>
{
}

// Drives the pages as a web browser does: cookies kept, redirects followed, forms posted back.
public sealed class Browser
{
    /// <summary>
    /// Matches the rest of a tag up to its closing &gt;, skipping any &gt; inside double-quoted
    /// values.
    /// </summary>
    const string Tag = "(?:[^>\"]|\"[^\"]*\")*>";
    readonly HttpClient http;
    public string Html = "";
    public Uri Url;

    public Browser(Site site, string host = "127.0.0.1")
    {
        var handler = new SocketsHttpHandler
        {
            CookieContainer = new CookieContainer(),
            ConnectCallback = async (context, token) =>
            {
                var socket = new Socket(SocketType.Stream, ProtocolType.Tcp);
                await socket.ConnectAsync(IPAddress.Loopback, site.Port, token);
                return new NetworkStream(socket, true);
            }
        };
        // Relative URLs resolve under /manage/Panoramic/, and the cookie container keeps the
        // sign-in cookie between requests.
        http = new HttpClient(handler) { BaseAddress = new Uri($"http://{host}:{site.Port}/manage/Panoramic/") };
    }

    public string Get(string url)
    {
        try
        {
            return Read(http.GetAsync(url).Result);
        }
        catch (AggregateException)
        {
            // A failed request returns "" and leaves Html and Url as they were.
            return "";
        }
    }

    // Posts the page's form as it stands (hidden and text fields, ticked boxes, selected options),
    // with the given fields in place of the page's own (null drops one) and the clicked button.
    public string Post(string button, params (string Name, string Value)[] fields)
    {
        var form = new List<KeyValuePair<string, string>>();
        foreach (Match input in Regex.Matches(Html, "<input" + Tag))
        {
            var a = Attributes(input.Value);
            string type = a.GetValueOrDefault("type", "text");
            if (a.ContainsKey("name") && (type is "hidden" or "text" or "password" || type == "checkbox" && a.ContainsKey("checked")))
            {
                // An input with no type counts as text, and a ticked box with no value sends "on".
                // Submit inputs are left out; only the named button is added.
                form.Add(new(a["name"], a.GetValueOrDefault("value", type == "checkbox" ? "on" : "")));
            }
        }
        foreach (Match select in Regex.Matches(Html, "<select([^>]*)>(.*?)</select>", RegexOptions.Singleline))
        {
            var options = Regex.Matches(select.Groups[2].Value, "<option" + Tag).Select(o => Attributes(o.Value)).ToList();
            var chosen = options.Where(o => o.ContainsKey("selected")).ToList();
            // A single select with nothing selected sends its first option, as browsers do. A
            // multiple select sends nothing.
            if (chosen.Count == 0 && options.Count > 0 && !select.Groups[1].Value.Contains("multiple"))
            {
                chosen.Add(options[0]);
            }
            form.AddRange(chosen.Select(o => new KeyValuePair<string, string>(Attributes("<select" + select.Groups[1].Value + ">")["name"], o["value"])));
        }
        foreach (var name in fields.Select(f => f.Name).Distinct())
        {
            // A given field replaces every page value with that name, so (IsTrue, null) removes a
            // ticked box.
            form.RemoveAll(f => f.Key == name);
        }
        form.AddRange(fields.Where(f => f.Value != null).Select(f => new KeyValuePair<string, string>(f.Name, f.Value)));
        if (button != null)
        {
            form.Add(new(button, "button"));
        }
        // Uses the first form's action, decoded and resolved against Url, so a page must have been
        // read first.
        string action = WebUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
        return Read(http.PostAsync(new Uri(Url, action), new FormUrlEncodedContent(form)).Result);
    }

    public string SignIn()
    {
        // Opening the login page directly sends no ReturnUrl, so the site picks the landing page.
        Get("../Login.aspx");
        return Post("Button1", ("AdminName", "admin"), ("Password", "admin888"));
    }

    // The address of the page's first link whose decoded href matches the pattern.
    public string Link(string pattern)
    {
        // Hrefs are decoded before matching, so patterns use & rather than &amp;. First throws
        // when nothing matches.
        string href = Regex.Matches(Html, "href=\"([^\"]*)\"").Select(m => WebUtility.HtmlDecode(m.Groups[1].Value)).First(h => Regex.IsMatch(h, pattern));
        return new Uri(Url, href).ToString();
    }

    string Read(HttpResponseMessage response)
    {
        // After redirects, the request message is the last one sent, so Url is the final page's
        // address.
        Url = response.RequestMessage.RequestUri;
        return Html = response.Content.ReadAsStringAsync().Result;
    }

    static Dictionary<string, string> Attributes(string tag)
    {
        // Skip(1) drops the tag name. Attributes without a value, such as selected, map to "".
        return Regex.Matches(tag, "([\\w-]+)(?:=\"([^\"]*)\")?").Skip(1).ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
    }
}
