/*
 * Drives the start window end to end against the shared local site. It covers crawls with and
 * without images, refused starts, abort, handing over to the editor, opening saved data, importing
 * a sitemap, the accelerator options, and the help, about and exit menus. The helpers at the top
 * open a FormStart as the application's main form with a URL filled in, and pair the start click
 * with a condition on the finished status. They also read collected pages, images and editor rows
 * as ordinally sorted arrays, so assertions never depend on collection order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using sSitemapEditor;
using Xunit;

/// <summary>The start window (FormStart): crawl, its error paths and abort, and its menus.</summary>
public class StartWindowTests
{
    /// <summary>
    /// Crawl's condition compares the status label against exactly this text.
    /// </summary>
    const string Done = "終了。編集開始ボタンを押してください。";

    /// <summary>
    /// Turns a page name into its absolute URL under /site/, for example "a.html" into Root +
    /// "/site/a.html".
    /// </summary>
    static string U(string page) { return Site.Shared.Url("/site/" + page); }

    static FormStart Open(string url)
    {
        return Ui.Do(() =>
        {
            var form = new FormStart();
            // The form becomes the context's main form, which the edit test relies on when it
            // checks that the editor replaces it.
            Program.mainApplicationContext.MainForm = form;
            form.Show();
            Ui.Get<TextBox>(form, "urlTextBox").Text = url;
            return form;
        });
    }

    /// <summary>
    /// The names passed here are member names of the forms, like the handler names given to Click,
    /// so renaming a control, field or handler means changing these strings too.
    /// </summary>
    static T C<T>(object form, string name) { return Ui.Get<T>(form, name); }

    static string Status(FormStart start) { return C<Label>(start, "statusLabel").Text; }

    static void Crawl(FormStart start)
    {
        Ui.Click(start, "startButton_Click");
        Ui.WaitFor(() => Status(start) == Done);
    }

    static string[] Pages(FormStart start)
    {
        return Ui.Do(() => C<SortedDictionary<string, UrlOptions>>(start, "webAttributesCollection").Keys
            .OrderBy(k => k, StringComparer.Ordinal).ToArray());
    }

    static string[] Images(FormStart start)
    {
        // Each image is flattened to its page URL, image URL and caption joined by spaces.
        return Ui.Do(() => C<SortedSet<ImageOptions>>(start, "imageAttributesCollection")
            .Select(i => i.Loc + " " + i.ImageLoc + " " + i.Caption).OrderBy(k => k, StringComparer.Ordinal).ToArray());
    }

    static string[] Rows(FormMain editor, string list)
    {
        return Ui.Do(() => C<ListView>(editor, list).Items.Cast<ListViewItem>()
            .Select(i => i.Text).OrderBy(k => k, StringComparer.Ordinal).ToArray());
    }

    /// <summary>
    /// Listed in ordinal order to match Pages. b.html keeps its query with &amp;amp; decoded, and
    /// c.html is reached through noindex.html, whose links are still followed though that page
    /// itself is left out.
    /// </summary>
    static readonly string[] Crawled =
        new[] { "a.html", "b.html?sid=1&x=2", "c.html", "index.html", "nofollow.html" }.Select(U).ToArray();

    [Fact]
    public void CrawlListsAllowedPagesAndImagesAndReportsFailures()
    {
        var start = Open(U("index.html"));
        Ui.Do(() => C<CheckBox>(start, "imageCheckBox").Checked = true);
        Crawl(start);
        // Left out: private/secret.html (robots.txt), noindex.html (meta), xrobots.html (header),
        // hidden.html (behind a nofollow page), relnofollow.html (rel), /outside.html (external).
        Assert.Equal(Crawled, Pages(start));
        // blocked.png is disallowed for Googlebot-Image.
        Assert.Equal(new[] { U("a.html") + " " + U("img/b.png") + " Alt B", U("index.html") + " " + U("img/a.png") + " Alt A" },
            Images(start));
        // The 404 for missing.html is reported in the error box as its URL followed by " : ".
        Assert.Contains(U("missing.html") + " : ", Ui.Do(() => C<TextBox>(start, "errorTextBox").Text));
        Ui.CloseAll();
    }

    [Fact]
    public void ASecondStartChecksTheImagesAgain()
    {
        Site.Shared.Add("/again/index.html", Site.Html("Again", "<img src=\"logo.png\" alt=\"Logo\">"));
        Site.Shared.Add("/again/logo.png", "image/png", "png");
        var start = Open(Site.Shared.Url("/again/index.html"));
        Ui.Do(() => C<CheckBox>(start, "imageCheckBox").Checked = true);
        Crawl(start);
        Assert.Single(Images(start));
        // Once the image answers 404, the second crawl on the same window drops it, so images are
        // checked again rather than kept from the first run.
        Site.Shared.Remove("/again/logo.png");
        Crawl(start);
        Assert.Empty(Images(start));
        Ui.CloseAll();
    }

    [Fact]
    public void BadUrlOrOptionShowsItsMessageAndStops()
    {
        var start = Open("");
        // Each case holds a URL, a change to the options and the expected message. Option changes
        // carry over from case to case, so order matters: the bad changefreq stays until the
        // priority case replaces it, and the bad priority stays until the license case sets 0.5.
        var cases = new Tuple<string, Action, string>[]
        {
            Tuple.Create<string, Action, string>("ftp://x", () => { }, "URLが正しくありません。"),
            Tuple.Create<string, Action, string>("", () => { }, "URLを入力してください"),
            Tuple.Create<string, Action, string>(U("index.html"), () => C<ComboBox>(start, "changefreqComboBox").Text = "sometimes", "更新頻度の値が正しくありません"),
            Tuple.Create<string, Action, string>(U("index.html"), () =>
            {
                C<ComboBox>(start, "changefreqComboBox").Text = "weekly";
                C<ComboBox>(start, "priorityComboBox").Text = "2";
            }, "優先度の値が正しくありません"),
            Tuple.Create<string, Action, string>(U("index.html"), () =>
            {
                C<ComboBox>(start, "priorityComboBox").Text = "0.5";
                C<CheckBox>(start, "imageCheckBox").Checked = true;
                C<CheckBox>(start, "licenseCheckBox").Checked = true;
            }, "画像のライセンスへのURLを入力してください"),
        };
        // No refused start may send a single request to the site.
        var requests = Site.Shared.Requests.Count;
        foreach (var c in cases)
        {
            Ui.Do(() => { C<TextBox>(start, "urlTextBox").Text = c.Item1; c.Item2(); });
            Ui.Click(start, "startButton_Click");
            Assert.Equal(c.Item3, Ui.Answer());
            // After each refusal the start button is enabled again, abort is disabled and the
            // status stays empty.
            Assert.True(Ui.Do(() => C<Button>(start, "startButton").Enabled && !C<Button>(start, "abortButton").Enabled));
            Assert.Equal("", Ui.Do(() => Status(start)));
        }
        Assert.Equal(requests, Site.Shared.Requests.Count);
        // A refused start leaves the options that 高速化 edits in place.
        Ui.Click(start, "acceleratorToolStripMenuItem_Click");
        Ui.Close(Ui.WaitForm<AcceeleratorDialog>(), DialogResult.Cancel);
        Ui.CloseAll();
    }

    [Fact]
    public void AbortStopsTheCrawl()
    {
        // There are far more links than the crawl can finish before the abort; the abort is sent
        // once more than two pages have been collected.
        const int n = 1000;
        Site.Shared.Add("/abort/index.html", Site.Html("Abort",
            string.Concat(Enumerable.Range(0, n).Select(i => "<a href=\"p" + i + ".html\">p</a>"))));
        for (var i = 0; i < n; i++) Site.Shared.Add("/abort/p" + i + ".html", Site.Html("P" + i, ""));
        var start = Open(Site.Shared.Url("/abort/index.html"));
        Ui.Click(start, "startButton_Click");
        Ui.WaitFor(() => C<SortedDictionary<string, UrlOptions>>(start, "webAttributesCollection").Count > 2);
        Ui.Click(start, "abortButton_Click");
        // This is the status text shown after an abort.
        Ui.WaitFor(() => Status(start) == "中断しました。");
        Assert.InRange(Pages(start).Length, 3, n);
        // The last linked page is never requested, which shows that the crawl stopped early.
        Assert.False(Site.Shared.WasRequested("/abort/p" + (n - 1) + ".html"));
        Assert.True(Ui.Do(() => C<Button>(start, "startButton").Enabled && !C<Button>(start, "abortButton").Enabled));
        Ui.CloseAll();
    }

    [Fact]
    public void EditOpensTheEditorWithTheCrawledPagesOrTheStartPageAlone()
    {
        var start = Open(U("index.html"));
        Crawl(start);
        Ui.Click(start, "editButton_Click");
        var editor = Ui.WaitForm<FormMain>();
        // The editor takes over as main form and the start window is disposed.
        Assert.Same(editor, Ui.Do(() => Program.mainApplicationContext.MainForm));
        Assert.True(Ui.Do(() => start.IsDisposed));
        Assert.Equal(Crawled, Rows(editor, "webListView"));
        Ui.CloseAll();

        // Editing without a crawl puts only the start URL into the editor.
        start = Open(U("a.html"));
        Ui.Click(start, "editButton_Click");
        editor = Ui.WaitForm<FormMain>();
        Assert.Equal(new[] { U("a.html") }, Rows(editor, "webListView"));
        Ui.CloseAll();
    }

    [Fact]
    public void OpenSavedDataOpensTheEditorWithItsRows()
    {
        var data = new SavedData { WebsiteUrl = U("index.html"), ImageChecked = true };
        data.WebAttributesCollection.Add(U("index.html"), new UrlOptions());
        data.WebAttributesCollection.Add(U("a.html"), new UrlOptions());
        data.ImageAttributesCollection.Add(new ImageOptions { Loc = U("a.html"), ImageLoc = U("img/b.png") });
        // A unique name per run keeps runs apart; the file is deleted at the end.
        var path = Path.Combine(Path.GetTempPath(), "start-open-" + Guid.NewGuid() + ".sse");
        SavedData.SaveBinaryFile(data, path);
        var start = Open("");
        Ui.Click(start, "openToolStripMenuItem_Click");
        Ui.AnswerFile(path);
        var editor = Ui.WaitForm<FormMain>();
        Assert.Equal(new[] { U("a.html"), U("index.html") }, Rows(editor, "webListView"));
        // Image rows are listed by the URL of the page that holds the image.
        Assert.Equal(new[] { U("a.html") }, Rows(editor, "imageListView"));
        Assert.True(Ui.Do(() => start.IsDisposed));
        Ui.CloseAll();
        File.Delete(path);
    }

    [Fact]
    public void ImportAsksForTheWebsiteUrlRefusesABadOneAndOpensTheEditor()
    {
        var path = Path.Combine(Path.GetTempPath(), "start-import-" + Guid.NewGuid() + ".xml");
        // The sitemap has three pages, one of them carrying an image in the image namespace.
        File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
            "<urlset xmlns=\"http://www.sitemaps.org/schemas/sitemap/0.9\" xmlns:image=\"http://www.google.com/schemas/sitemap-image/1.1\">" +
            "<url><loc>" + U("index.html") + "</loc><image:image><image:loc>" + U("img/a.png") + "</image:loc></image:image></url>" +
            "<url><loc>" + U("c.html") + "</loc></url><url><loc>" + U("a.html") + "</loc></url></urlset>");
        var start = Open("");
        // The sitemap is read while another program has it open for reading.
        var reader = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        // Because this handle shares only reading, the import must ask for read access alone;
        // asking for write access would fail.
        Ui.Click(start, "importToolStripMenuItem_Click");
        Ui.AnswerFile(path);
        var dialog = Ui.WaitForm<InputUrlDialog>();
        reader.Dispose();
        var box = Ui.Do(() => C<TextBox>(dialog, "urlTextBox"));
        // Here the dialog is prefilled with a.html, the last loc in the file.
        Assert.Equal(U("a.html"), Ui.Do(() => box.Text));
        Ui.Do(() => box.Text = "ftp://x");
        Ui.Post(C<Button>(dialog, "okButton"), "PerformClick");
        Assert.Equal("URLが正しくありません。", Ui.Answer());
        // A bad URL shows its message and leaves the dialog open for another try.
        Assert.True(Ui.Do(() => dialog.Visible));
        Ui.Do(() => box.Text = U("index.html"));
        Ui.Post(C<Button>(dialog, "okButton"), "PerformClick");
        var editor = Ui.WaitForm<FormMain>();
        Assert.Equal(new[] { U("a.html"), U("c.html"), U("index.html") }, Rows(editor, "webListView"));
        Assert.Equal(new[] { U("index.html") }, Rows(editor, "imageListView"));
        Ui.CloseAll();
        File.Delete(path);
    }

    [Fact]
    public void AcceleratorLimitsReachTheCrawlAndTheEditor()
    {
        // The page links straight to two images in folders outside /accel/; the anchor text
        // becomes the caption, as the assertion on One shows.
        Site.Shared.Add("/accel/page.html", Site.Html("Accel",
            "<a href=\"/ext1/one.png\">One</a><a href=\"/ext2/two.png\">Two</a>"));
        Site.Shared.Add("/ext1/one.png", "image/png", "png");
        Site.Shared.Add("/ext2/two.png", "image/png", "png");
        var page = Site.Shared.Url("/accel/page.html");
        var start = Open(page);
        Ui.Do(() => C<CheckBox>(start, "imageCheckBox").Checked = true);
        Ui.Click(start, "acceleratorToolStripMenuItem_Click");
        var dialog = Ui.WaitForm<AcceeleratorDialog>();
        // With locations limited to /ext1/, two.png is left out without ever being fetched, as
        // asserted below.
        Ui.Do(() => { dialog.LimitedLocations = true; dialog.setImageLocations(new[] { Site.Shared.Url("/ext1/") }); });
        Ui.Close(dialog, DialogResult.OK);
        Crawl(start);
        Assert.Equal(new[] { page + " " + Site.Shared.Url("/ext1/one.png") + " One" }, Images(start));
        Assert.False(Site.Shared.WasRequested("/ext2/two.png"));

        Ui.Click(start, "editButton_Click");
        var editor = Ui.WaitForm<FormMain>();
        // The editor's accelerator dialog shows the same limits, so they pass from the start
        // window to the editor.
        Ui.Click(editor, "acceeleratoToolStripMenuItem_Click");
        dialog = Ui.WaitForm<AcceeleratorDialog>();
        Assert.True(Ui.Do(() => dialog.LimitedLocations));
        Assert.Equal(new[] { Site.Shared.Url("/ext1/") }, Ui.Do(() => dialog.getImageLocations()));
        Ui.Close(dialog, DialogResult.Cancel);
        Ui.CloseAll();
    }

    [Fact]
    public void HelpOpensTheManualAddressAndAboutShowsNameAndVersion()
    {
        var start = Open("");
        Assert.Equal("http://help.example/ssitemapeditor/manual.html", Ui.OpenedAddress(start, "viewHelpToolStripMenuItem_Click"));

        Ui.Click(start, "aboutToolStripMenuItem_Click");
        var about = Ui.WaitForm<AboutDialog>();
        Assert.Equal("sSitemapEditor", Ui.Do(() => C<Label>(about, "productLabel").Text));
        // The expected text is a prefix word plus the informational version, read by reflection
        // from the assembly that holds FormMain.
        Assert.Equal("バージョン " + ((System.Reflection.AssemblyInformationalVersionAttribute)Attribute.GetCustomAttribute(
            typeof(FormMain).Assembly, typeof(System.Reflection.AssemblyInformationalVersionAttribute))).InformationalVersion, Ui.Do(() => C<Label>(about, "versionLabel").Text));
        Ui.Close(about, DialogResult.OK);
        Ui.CloseAll();
    }

    [Fact]
    public void ExitClosesTheStartWindow()
    {
        var start = Open("");
        Ui.Click(start, "exitToolStripMenuItem_Click");
        // Exit leaves the start window disposed.
        Ui.WaitFor(() => start.IsDisposed);
        Ui.CloseAll();
    }
}
