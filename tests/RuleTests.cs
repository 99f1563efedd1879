/*
 * Unit tests pin down the parsing and normalising rules that the crawler and the editor depend on:
 * robots.txt groups and patterns, meta robots and rel values, query-parameter exclusion, sitemap
 * field normalisation, HTML link and image extraction, and the saved-data binder. Every test
 * builds its input in memory except the saved-data one. That test round-trips a temporary file and
 * reaches FileMenu.Open through the Open helper and OpenOnUiThread.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using sSitemapEditor;
using Xunit;

/// <summary>The rules the crawls and the editor rest on.</summary>
public class RuleTests
{
    /// <summary>
    /// Serves only as the scheme and host for absolute URLs; the robots.txt text is passed to
    /// RobotsExclusion as a string beside it.
    /// </summary>
    const string Domain = "http://127.0.0.1:8";

    [Fact]
    public void RobotsTxtGroupsAllowAndPatterns()
    {
        // The text mixes a * group, a googlebot group, a Googlebot-Image group and otherbot
        // groups. It also has a Disallow after a blank line with no User-agent above it, and
        // comments both on their own line and after a rule.
        var robots = new RobotsExclusion(Domain,
            "# comment\nUser-agent: *\nDisallow: /private/ # trailing\nAllow: /private/open.html\nDisallow: /*.cgi$\n\n" +
            "Disallow: /orphan/\nUser-agent: googlebot\nDisallow: /nogoogle/\n\nUser-agent: Googlebot-Image\nDisallow: /img/\n\n" +
            "User-agent: otherbot\nDisallow: /\n\nUser-agent: *\nUser-agent: otherbot\n# shared\nDisallow: /shared/\n" +
            "User-agent: otherbot\nDisallow: /otherbot/\n");
        Assert.False(robots.CheckWebPageUrl(Domain + "/private/a.html"));
        // The longer Allow for /private/open.html wins over the shorter Disallow: /private/ from
        // the same group.
        Assert.True(robots.CheckWebPageUrl(Domain + "/private/open.html"));
        Assert.False(robots.CheckWebPageUrl(Domain + "/x/run.cgi"));
        Assert.True(robots.CheckWebPageUrl(Domain + "/x/run.cgi?a=1"));
        // Page checks honour the googlebot group as well as the * group.
        Assert.False(robots.CheckWebPageUrl(Domain + "/nogoogle/a.html"));
        // The /orphan/ rule follows a blank line with no User-agent, so it belongs to no group and
        // has no effect.
        Assert.True(robots.CheckWebPageUrl(Domain + "/orphan/a.html"));
        // Consecutive User-agent lines share the rules after them, across a comment line; a
        // User-agent line after those rules starts a group of its own.
        Assert.False(robots.CheckWebPageUrl(Domain + "/shared/a.html"));
        Assert.True(robots.CheckWebPageUrl(Domain + "/otherbot/a.html"));
        // The Googlebot-Image rule blocks /img/ only for image checks. In the other direction, the
        // googlebot /nogoogle/ rule does not reach CheckImageUrl.
        Assert.True(robots.CheckWebPageUrl(Domain + "/img/a.html"));
        Assert.False(robots.CheckImageUrl(Domain + "/img/a.png"));
        Assert.True(robots.CheckImageUrl(Domain + "/nogoogle/a.png"));
        // With no robots text at all, every URL is allowed.
        Assert.True(new RobotsExclusion(Domain, null).CheckWebPageUrl(Domain + "/private/a.html"));
    }

    [Fact]
    public void MetaRobotsAndXRobotsTag()
    {
        // The name attribute matches regardless of case, and values may be single-quoted,
        // double-quoted or unquoted; robots and googlebot directives are read from their own meta
        // tags.
        var html = new HtmlText(new Uri(Domain + "/"),
            "<meta name='ROBOTS' content='NOINDEX, follow'><meta name=googlebot content=\"index,nofollow\">");
        Assert.True(HtmlText.RobotsIsNoindex(html.GetRobots()));
        Assert.False(HtmlText.RobotsIsNofollow(html.GetRobots()));
        Assert.True(HtmlText.RobotsIsNofollow(html.GetGooglebot()));
        Assert.False(HtmlText.RobotsIsNoindex(html.GetGooglebot()));
        // Directives match as whole comma-separated tokens: empty text has none, noindexed is not
        // noindex, and noindex counts anywhere in the list.
        Assert.False(HtmlText.RobotsIsNoindex(""));
        Assert.False(HtmlText.RobotsIsNoindex("noindexed"));
        Assert.True(HtmlText.RobotsIsNoindex("noarchive, noindex"));
        // rel values are split on whitespace into whole tokens in the same way.
        Assert.True(HtmlText.RelIsNofollow("external nofollow"));
        Assert.False(HtmlText.RelIsNofollow("external"));
    }

    [Fact]
    public void UrlQueryExcludesAllOrNamedParameters()
    {
        // The query uses both & and ; as separators and holds a valueless flag; the fragment shows
        // that it is always dropped.
        var uri = new Uri("http://example.com/a.html?sid=1&x=2&flag;y=3#f");
        var query = new URLQuery();
        // With no parameters named, the query is kept whole and only the fragment goes.
        Assert.Equal("http://example.com/a.html?sid=1&x=2&flag;y=3", query.Exclude(uri));
        query.Parameters = "sid, flag";
        // Names may be separated by commas or spaces; the remaining x=2 and y=3 are rejoined with
        // &.
        Assert.Equal("http://example.com/a.html?x=2&y=3", query.Exclude(uri));
        query.Parameters = "x y sid flag";
        // Once every parameter is removed, the ? goes too.
        Assert.Equal("http://example.com/a.html", query.Exclude(uri));
        // Setting All clears Parameters and drops any query, whatever its names.
        query.All = true;
        Assert.Equal("", query.Parameters);
        Assert.Equal("http://example.com/a.html", query.Exclude(new Uri("http://example.com/a.html?b=1")));
    }

    [Fact]
    public void SitemapValuesAreNormalised()
    {
        // The fragment is cut from the loc while the query stays.
        Assert.Equal("http://example.com/a?b=1", Sitemap.NormalizeLoc("http://example.com/a?b=1#top"));
        Assert.Equal("", Sitemap.NormalizeLoc("http://a.b"));
        // A loc of 19 + 2048 = 2067 characters comes back empty.
        Assert.Equal("", Sitemap.NormalizeLoc("http://example.com/" + new string('a', 2048)));
        // Lastmod keeps a full date-time with offset or a bare date; any other shape, such as one
        // with slashes, becomes empty.
        Assert.Equal("2014-05-01T10:00:00+09:00", Sitemap.NormalizeLastmod("2014-05-01T10:00:00+09:00"));
        Assert.Equal("2014-05-01", Sitemap.NormalizeLastmod("2014-05-01"));
        Assert.Equal("", Sitemap.NormalizeLastmod("2014/05/01"));
        Assert.Equal("daily", Sitemap.NormalizeChangefreq("daily"));
        // Changefreq is matched case-sensitively against the lowercase words.
        Assert.Equal("", Sitemap.NormalizeChangefreq("Weekly"));
        // Priority gains a decimal place when it has none, while values above 1 and non-numbers
        // become empty.
        Assert.Equal("1.0", Sitemap.NormalizePriority("1"));
        Assert.Equal("0.25", Sitemap.NormalizePriority("0.25"));
        Assert.Equal("", Sitemap.NormalizePriority("1.5"));
        Assert.Equal("", Sitemap.NormalizePriority("high"));
        // CreateLoc yields null for schemes it does not take. The two-argument form resolves a
        // relative href against the page, so b.html beside /d/a.html gives /d/b.html with the
        // fragment removed.
        Assert.Null(Sitemap.CreateLoc("ftp://example.com/a"));
        Assert.Equal("http://example.com/d/b.html", Sitemap.CreateLoc(new Uri("http://example.com/d/a.html"), "b.html#x"));
        Assert.Null(Sitemap.CreateLoc(new Uri("http://example.com/"), "mailto:a@example.com"));
        // The first argument is a folder URL: a link is external unless it lies inside that
        // folder, and a folder URL without its trailing slash throws ArgumentException.
        Assert.True(Sitemap.IsExternalLink("http://example.com/d/", "http://example.com/e.html"));
        Assert.False(Sitemap.IsExternalLink("http://example.com/d/", "http://example.com/d/e/f.html"));
        Assert.Throws<ArgumentException>(() => Sitemap.IsExternalLink("http://example.com/d", "http://example.com/d/"));
    }

    [Fact]
    public void HtmlTextParsesLinksImagesBaseAndCharset()
    {
        // The markup is encoded as Shift_JIS bytes and declares that charset in a meta tag, so the
        // Japanese title and alt only come back intact if HtmlText decodes by the declared
        // charset.
        var source = "<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=Shift_JIS\">" +
            "<base href=\"http://example.com/base/\"><title>テスト</title></head><body>" +
            "<!-- <a href=\"commented.html\">x</a> --><script>document.write('<a href=\"script.html\">')</script>" +
            "<a href='one.html?a=1&amp;b=2'><b>One &amp; Two</b></a><A HREF=two.html>Two</A>" +
            "<img src=\"i.png\" alt=\"画像\"><img data-src=\"lazy.png\" src=\"real.png\"><map><area href=\"area.html\" alt=\"Area\"></map><area href=\"loose.html\">" +
            "<frameset><frame src=\"f.html\"></frameset></body></html>";
        var html = new HtmlText(new Uri("http://example.com/page.html"), Encoding.GetEncoding("Shift_JIS").GetBytes(source));
        var a = html.GetA();
        // Only the two real anchors count; the one inside the comment and the one written by the
        // script are skipped.
        Assert.Equal(2, a.Length);
        // Entities in href and anchor text are decoded and inner tags are stripped from the text;
        // the second anchor has an uppercase tag and an unquoted value.
        Assert.Equal("one.html?a=1&b=2", HtmlText.GetHref(a[0]));
        Assert.Equal("One & Two", HtmlText.GetAnchorText(a[0]));
        Assert.Equal("two.html", HtmlText.GetHref(a[1]));
        Assert.Equal("画像", HtmlText.GetAlt(html.GetImg()[0]));
        // Where both are present, src wins over data-src.
        Assert.Equal("real.png", HtmlText.GetSrc(html.GetImg()[1]));
        // Only the area inside a map is returned, as its raw tag text; the loose one after the map
        // is not.
        Assert.Equal(new[] { "<area href=\"area.html\" alt=\"Area\">" }, html.GetArea());
        Assert.Equal("f.html", HtmlText.GetSrc(html.GetFrame()[0]));
        // An absolute base href becomes the base URI, while a relative one is ignored and the page
        // URL is used.
        Assert.Equal(new Uri("http://example.com/base/"), html.GetBaseUri());
        Assert.Equal(new Uri("http://example.com/page.html"),
            new HtmlText(new Uri("http://example.com/page.html"), "<base href=\"relative/\">").GetBaseUri());
    }

    [Fact]
    public void SavedDataBinderRefusesForeignTypes()
    {
        // GetTempFileName creates an empty file; the finally block removes it whatever the asserts
        // do.
        var path = Path.GetTempFileName();
        try
        {
            SavedData.SaveBinaryFile(new Hashtable { { "a", 1 } }, path);
            // A Hashtable is refused by the binder, so loading it throws SerializationException
            // and FileMenu.Open returns null instead.
            Assert.Throws<SerializationException>(() => SavedData.LoadBinaryFile(path));
            Assert.Null(Open(path));

            var data = new SavedData { WebsiteUrl = "http://example.com/" };
            data.WebAttributesCollection.Add("http://example.com/", new UrlOptions { Priority = "0.5" });
            data.ImageAttributesCollection.Add(new ImageOptions { Loc = "http://example.com/", ImageLoc = "http://example.com/i.png" });
            SavedData.SaveBinaryFile(data, path);
            // A real SavedData round-trips with its URL options and its image set.
            var loaded = SavedData.LoadBinaryFile(path);
            Assert.Equal("0.5", loaded.WebAttributesCollection["http://example.com/"].Priority);
            Assert.Single(loaded.ImageAttributesCollection);

            // Emptying WebsiteUrl is enough for FileMenu.Open to return null for a file that
            // otherwise holds the data just loaded.
            loaded.WebsiteUrl = "";
            SavedData.SaveBinaryFile(loaded, path);
            Assert.Null(Open(path));
        }
        finally
        {
            File.Delete(path);
        }
    }

    /// <summary>FileMenu.Open, with the error box it shows answered; returns its result.</summary>
    static SavedData Open(string path)
    {
        // The callback sets result before done, so once done is true, result holds whatever
        // FileMenu.Open returned, null included.
        SavedData result = null;
        var done = false;
        // OpenOnUiThread is referenced only by this string, so renaming that method means changing
        // the string too.
        Ui.Post(typeof(RuleTests), "OpenOnUiThread", path, (Action<SavedData>)(d => { result = d; done = true; }));
        Ui.Answer();
        Ui.WaitFor(() => done);
        return result;
    }

    static void OpenOnUiThread(string path, Action<SavedData> report)
    {
        report(FileMenu.Open(path));
    }
}
