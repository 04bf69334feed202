/*
 * Builds the web project, copies it into a new temporary folder with an empty blog store, starts
 * it through start.sh and waits until its home page answers. Visitor then drives the running site
 * over HTTP. It keeps cookies and the last page and URL it read, so each Post reuses the hidden
 * form state of the previous response.
 */
using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;

// Serves a scratch copy of src/, with an empty App_Data/Blog.xml, through start.sh on 127.0.0.1.
public class Site : IDisposable
{
    public const string Url = "http://127.0.0.1:18080/";
    readonly Process host;
    /// <summary>
    /// Each Site gets its own temporary folder, so the site never writes into src/ itself.
    /// </summary>
    readonly string site = Directory.CreateTempSubdirectory().FullName;

    public Site()
    {
        // Goes four levels up from the test output folder to the repository root.
        var root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
        Run("dotnet", $"build \"{root}/src\" -nologo -v q");
        // The trailing "/." copies the contents of src, hidden files included, rather than the src
        // folder itself.
        Run("cp", $"-r \"{root}/src/.\" \"{site}\"");
        File.WriteAllText($"{site}/App_Data/Blog.xml", "<blog />");
        var start = new ProcessStartInfo("bash", $"\"{root}/start.sh\"");
        start.Environment["SITE"] = site;
        start.Environment["PORT"] = "18080";
        host = Process.Start(start);
        using var http = new HttpClient();
        // Polls for up to 120 × 500 ms, about one minute, before giving up.
        for (var tries = 0; tries < 120; tries++)
        {
            // Refused connections while the host is still starting surface as AggregateException
            // from Result and are retried.
            try { if (http.GetAsync(Url).Result.IsSuccessStatusCode) return; }
            catch (AggregateException) { }
            Thread.Sleep(500);
        }
        // Stops the host and removes the folder, since a constructor that throws leaves no object
        // for the test framework to dispose.
        Dispose();
        throw new TimeoutException("the site did not start");
    }

    static void Run(string file, string args)
    {
        // A nonzero exit code fails the assertion, so a failed build or copy aborts the fixture.
        using var p = Process.Start(file, args);
        p.WaitForExit();
        Assert.Equal(0, p.ExitCode);
    }

    public void Dispose()
    {
        // Signals the bash process by its id with kill's default signal, then waits for it to exit
        // before the folder is deleted.
        Run("kill", host.Id.ToString());
        host.WaitForExit();
        Directory.Delete(site, true);
    }
}

// A visitor with its own session: posts the forms of the pages it last read, as a browser does.
public class Visitor
{
    /// <summary>
    /// The cookie container carries the session between requests of one Visitor only.
    /// </summary>
    readonly HttpClient http = new(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Site.Url) };
    public string Page { get; private set; }
    public string Location { get; private set; }

    public string Get(string path) => Read(http.GetAsync(path));

    public string Post(params string[] fields)
    {
        // Collects hidden fields named with a leading "__" from the last page, decoding HTML
        // entities back to the raw values the server sent.
        var form = Regex.Matches(Page, "<input type=\"hidden\" name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\"")
            .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
        // Fields come in name/value pairs that override or add to the scraped ones; an odd count
        // throws.
        for (var i = 0; i < fields.Length; i += 2) form[fields[i]] = fields[i + 1];
        // Posts back to the URL of the last response, as a browser submits a form to its own page.
        return Read(http.PostAsync(Location, new FormUrlEncodedContent(form)));
    }

    public string Soap(string method, string body)
    {
        // The body is inserted unescaped, so callers pass ready-made XML.
        var envelope = $"<Envelope xmlns=\"http://schemas.xmlsoap.org/soap/envelope/\"><Body><{method} xmlns=\"http://www.blog.org/\">{body}</{method}></Body></Envelope>";
        var request = new HttpRequestMessage(HttpMethod.Post, "Blog.asmx") { Content = new StringContent(envelope, System.Text.Encoding.UTF8, "text/xml") };
        request.Headers.Add("SOAPAction", $"\"http://www.blog.org/{method}\"");
        return Read(http.SendAsync(request));
    }

    public void AddEntry(string author, string title, string text, string date = "2026-12-01T12:00:00") =>
        Assert.Contains(">true<", Soap("AddEntry", $"<entry><Author>{author}</Author><Title>{title}</Title><Text>{text}</Text><Language>en</Language><Date>{date}</Date></entry>"));

    string Read(Task<HttpResponseMessage> send)
    {
        var response = send.Result;
        // Records the final request URI, which after a followed redirect is the redirect target,
        // so tests can check where a post landed.
        Location = response.RequestMessage.RequestUri.ToString();
        return Page = response.Content.ReadAsStringAsync().Result;
    }
}
