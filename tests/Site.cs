/*
 * Runs a local HTTP server for the tests: it is started on a free port when constructed and filled
 * with pages that exercise robots.txt, meta robots, X-Robots-Tag, rel nofollow, missing pages and
 * external links. Tests add or remove pages while it runs, and Serve answers from the same table
 * on thread-pool callbacks, so every access to the table is locked. WasRequested searches the log
 * that Serve fills.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;

/// <summary>
/// A small website on 127.0.0.1 for the crawls and the browser pane. Pages live under /site/;
/// /outside.html is outside the site's folder. Every request is recorded; one whose path holds
/// /slow/ is answered a second and a half later.
/// </summary>
class Site : IDisposable
{
    public static readonly Site Shared = new Site();

    readonly HttpListener listener = new HttpListener();
    /// <summary>
    /// Maps an absolute path to its content type, body bytes and an optional X-Robots-Tag value;
    /// queries are never part of the key.
    /// </summary>
    readonly Dictionary<string, Tuple<string, byte[], string>> pages = new Dictionary<string, Tuple<string, byte[], string>>();
    public readonly ConcurrentQueue<string> Requests = new ConcurrentQueue<string>();
    public readonly string Root;

    public Site()
    {
        // Binding to port 0 lets the system pick a free port, which is released again so that
        // HttpListener can claim it for Root.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Root = "http://127.0.0.1:" + port;
        listener.Prefixes.Add(Root + "/");
        listener.Start();
        // Each Serve call re-arms this before handling its own request, so one accept is always
        // pending.
        listener.BeginGetContext(Serve, null);

        // Every agent is kept out of /site/private/, while the image group is kept off blocked.png
        // alone.
        Add("/robots.txt", "text/plain", "User-agent: *\nDisallow: /site/private/\n\nUser-agent: Googlebot-Image\nDisallow: /site/img/blocked.png\n");
        Add("/site/index.html", Html("Top",
            "<a href=\"a.html\">A</a> <a href=\"b.html?sid=1&amp;x=2\">B</a> <a href=\"private/secret.html\">S</a>" +
            "<a href=\"noindex.html\">N</a> <a href=\"nofollow.html\">F</a> <a rel=\"nofollow\" href=\"relnofollow.html\">R</a>" +
            "<a href=\"xrobots.html\">X</a> <a href=\"missing.html\">M</a> <a href=\"/outside.html\">O</a>" +
            "<img src=\"img/a.png\" alt=\"Alt A\"><img src=\"img/blocked.png\" alt=\"Blocked\">"));
        Add("/site/a.html", Html("Page A", "<a href=\"index.html\">top</a><img src=\"img/b.png\" alt=\"Alt B\">"));
        Add("/site/b.html", Html("Page B", "<a href=\"a.html\">a</a>"));
        Add("/site/private/secret.html", Html("Secret", ""));
        Add("/site/noindex.html", "<html><head><meta name=\"robots\" content=\"noindex\"><title>NoIndex</title></head><body><a href=\"c.html\">c</a></body></html>");
        Add("/site/c.html", Html("Page C", ""));
        Add("/site/nofollow.html", "<html><head><meta name=\"robots\" content=\"nofollow\"><title>NoFollow</title></head><body><a href=\"hidden.html\">h</a></body></html>");
        Add("/site/hidden.html", Html("Hidden", ""));
        Add("/site/relnofollow.html", Html("RelNoFollow", ""));
        // xrobots.html is excluded only by this header, not by anything in its markup.
        Add("/site/xrobots.html", "text/html", Html("XRobots", ""), "noindex");
        Add("/outside.html", Html("Outside", "<img src=\"/site/img/a.png\">"));
        Add("/site/img/a.png", "image/png", "png");
        Add("/site/img/b.png", "image/png", "png");
        Add("/site/img/blocked.png", "image/png", "png");
    }

    public string Url(string path) { return Root + path; }

    public static string Html(string title, string body)
    {
        return "<html><head><title>" + title + "</title></head><body>" + body + "</body></html>";
    }

    public void Add(string path, string html) { Add(path, "text/html", html); }

    public void Add(string path, string contentType, string body, string xRobotsTag = null)
    {
        lock (pages)
        {
            // Bodies are stored as UTF-8 bytes; adding a path again replaces its page.
            pages[path] = Tuple.Create(contentType, Encoding.UTF8.GetBytes(body), xRobotsTag);
        }
    }

    public void Remove(string path) { lock (pages) pages.Remove(path); }

    public bool WasRequested(string path)
    {
        // Entries read "METHOD /path?query", so matching the end after a space finds a path
        // requested without a query; a request with a query matches only when path includes that
        // query.
        foreach (var r in Requests) if (r.EndsWith(" " + path)) return true;
        return false;
    }

    void Serve(IAsyncResult ar)
    {
        HttpListenerContext context;
        // EndGetContext throws once Dispose has closed the listener, and returning then ends the
        // accept loop.
        try { context = listener.EndGetContext(ar); } catch (Exception) { return; }
        // Accepting the next request before answering this one lets a slow request run alongside
        // others.
        listener.BeginGetContext(Serve, null);
        var request = context.Request;
        var response = context.Response;
        // The request is logged before any delay, so it counts as requested while still waiting.
        Requests.Enqueue(request.HttpMethod + " " + request.Url.PathAndQuery);
        if (request.Url.AbsolutePath.Contains("/slow/")) System.Threading.Thread.Sleep(1500);
        Tuple<string, byte[], string> page;
        // Lookup is by path alone, so b.html?sid=1&x=2 is served by /site/b.html.
        lock (pages) pages.TryGetValue(request.Url.AbsolutePath, out page);
        if (page == null)
        {
            response.StatusCode = 404;
            page = Tuple.Create("text/html", Encoding.UTF8.GetBytes("not found"), (string)null);
        }
        response.ContentType = page.Item1;
        response.Headers["Last-Modified"] = "Tue, 15 Nov 1994 12:45:26 GMT";
        if (page.Item3 != null) response.Headers["X-Robots-Tag"] = page.Item3;
        // HEAD gets the same Content-Length as GET but no body.
        response.ContentLength64 = page.Item2.Length;
        if (request.HttpMethod != "HEAD") response.OutputStream.Write(page.Item2, 0, page.Item2.Length);
        response.Close();
    }

    public void Dispose() { listener.Close(); }
}
