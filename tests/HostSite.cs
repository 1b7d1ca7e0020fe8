/*
 * Runs the example host site as a child process for the tests and drives its page over HTTP as a
 * browser would. HostSite starts the server once and blocks until the site answers with a success
 * status. TaskPage then reads each non-submit input's name and value from the returned HTML, posts
 * them back with Save and any typed values, and keeps the decoded text of the first pre element as
 * the page's output.
 */
using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;

namespace WinterAverageRun.Tests;

/// <summary>
/// Starts the example host site (example/serve) for the tests and stops it after them.
/// </summary>
public sealed class HostSite : IDisposable
{
    public const string Address = "http://127.0.0.1:8091/";
    private readonly Process m_Server;

    public HostSite()
    {
        string root = AppContext.BaseDirectory;
        // Walks up from the test binaries' folder until one holds example/serve, the script the
        // server is started from.
        while (!File.Exists(Path.Combine(root, "example", "serve")))
        {
            root = Path.GetDirectoryName(root)!;
        }
        var start = new ProcessStartInfo("bash", "example/serve") { WorkingDirectory = root };
        start.Environment["PORT"] = "8091";
        m_Server = Process.Start(start)!;
        using var client = new HttpClient();
        // Polls once a second for up to five minutes. A refused connection reaches .Result as an
        // AggregateException and is retried, while an exited server or a passed deadline fails the
        // fixture.
        for (var until = DateTime.Now.AddMinutes(5); ; Thread.Sleep(1000))
        {
            Assert.False(m_Server.HasExited || DateTime.Now > until, "The example host site did not start.");
            try
            {
                if (client.GetAsync(Address).Result.IsSuccessStatusCode) return;
            }
            catch (AggregateException) { }
        }
    }

    /// <summary>
    /// Kills the whole process tree, because the server may be a child of the bash process started
    /// above.
    /// </summary>
    public void Dispose() => m_Server.Kill(entireProcessTree: true);
}

/// <summary>
/// The host page as one user's browser sees it: its form fields and its output.
/// </summary>
public sealed class TaskPage
{
    private readonly HttpClient m_Client;
    /// <summary>
    /// Replaced after every response, so the next post sends what the server last rendered.
    /// </summary>
    private Dictionary<string, string> m_Fields = new();

    private TaskPage(HttpClient client) => m_Client = client;

    public string Output { get; private set; } = "";

    public static TaskPage Open()
    {
        var page = new TaskPage(new HttpClient());
        page.Read(page.m_Client.GetStringAsync(HostSite.Address).Result);
        return page;
    }

    public string Box(string id) => m_Fields["View$" + id];

    /// <summary>
    /// Types the values into their boxes (by id) and presses Save.
    /// </summary>
    public TaskPage Save(params (string Box, string Value)[] values) => SaveAs(m_Client, values);

    /// <summary>
    /// A different HttpClient keeps its own cookies, so its post reaches the server without this
    /// page's session.
    /// </summary>
    public TaskPage SaveAs(HttpClient client, params (string Box, string Value)[] values)
    {
        var form = new Dictionary<string, string>(m_Fields) { ["Save"] = "Save" };
        foreach (var (box, value) in values)
        {
            form["View$" + box] = value;
        }
        var response = client.PostAsync(HostSite.Address + "Default.aspx", new FormUrlEncodedContent(form)).Result;
        Read(response.Content.ReadAsStringAsync().Result);
        return this;
    }

    private void Read(string html)
    {
        m_Fields = Regex.Matches(html, "<input[^>]*>").Select(m => m.Value)
            .Where(tag => !tag.Contains("type=\"submit\""))
            .ToDictionary(tag => Attribute(tag, "name"), tag => Attribute(tag, "value"));
        Output = WebUtility.HtmlDecode(Regex.Match(html, "<pre>(.*?)</pre>", RegexOptions.Singleline).Groups[1].Value);
    }

    private static string Attribute(string tag, string name) =>
        WebUtility.HtmlDecode(Regex.Match(tag, name + "=\"([^\"]*)\"").Groups[1].Value);
}
