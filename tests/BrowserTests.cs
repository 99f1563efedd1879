/*
 * Drives the editor's browser pane and the sub browser through their own event handlers on the UI
 * thread, against pages the shared site serves, and checks status verdicts, titles, navigation
 * buttons and edits to the web and image lists. Helpers build the saved data the editor opens
 * with, and read or set control texts through Ui.Do. They also count the site's GET requests, so a
 * test can wait until a typed address has really been fetched before it reads the verdict. Each
 * test opens its own editor and ends with Ui.CloseAll, so tests share only the site and its
 * request log.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using sSitemapEditor;
using Xunit;

/// <summary>The editor's browser pane, its web and image panels, image selection and extraction,
/// and the sub browser, through the stand-in browser engine and the shared site.</summary>
public class BrowserTests
{
    /// <summary>
    /// Every page in these tests lives under /site/ on the shared site; U("a.html") gives the
    /// absolute URL that list rows and the browser pane hold.
    /// </summary>
    static string U(string page) { return Site.Shared.Url("/site/" + page); }

    /// <summary>Data of the shared site listing the pages and the (page, image) pairs, every option on
    /// but the image ones, which follow images.</summary>
    static SavedData Data(bool images, string[] pages, params string[] pairs)
    {
        // Lastmod, changefreq and priority are always on so their columns fill. Caption "Fixed" is
        // what the image tests expect in the caption column of an inserted or extracted row.
        var data = new SavedData
        {
            WebsiteUrl = U("index.html"), LastmodChecked = true, ChangefreqChecked = true, PriorityChecked = true,
            ImageChecked = images, CaptionChecked = images, Geo_locationChecked = images, TitleChecked = images,
            LicenseChecked = images, Caption = "Fixed"
        };
        // Every listed page gets the same lastmod, changefreq and priority, which the web panel
        // test later expects to find untouched on rows it did not select.
        foreach (var p in pages)
            data.WebAttributesCollection[U(p)] = new UrlOptions { Lastmod = "2020-01-02T03:04:05+00:00", Changefreq = "weekly", Priority = "0.5" };
        // Pairs alternate page then image, so an odd count would index past the end;
        // ("index.html", "img/a.png") becomes one ImageOptions holding both URLs in absolute form.
        for (int i = 0; i < pairs.Length; i += 2)
            data.ImageAttributesCollection.Add(new ImageOptions { Loc = U(pairs[i]), ImageLoc = U(pairs[i + 1]) });
        return data;
    }

    static string Text(Form form, string name)
    {
        // The name may resolve to a Control or to a ToolStripItem, which is not a Control, so the
        // text is read from whichever it is; any other type fails the cast.
        return Ui.Do(() => { var o = Ui.Get<object>(form, name); return o is Control c ? c.Text : ((ToolStripItem)o).Text; });
    }

    static void SetText(Form form, string name, string text)
    {
        Ui.Do(() => { var o = Ui.Get<object>(form, name); if (o is Control c) c.Text = text; else ((ToolStripItem)o).Text = text; });
    }

    static bool Enabled(Form form, string button) { return Ui.Do(() => Ui.Get<ToolStripButton>(form, button).Enabled); }

    /// <summary>Waits until the editor shows url and the status label has its verdict, and returns it.</summary>
    static string Shown(FormMain editor, string url)
    {
        // Both conditions are needed: the browser can already report the URL while the status
        // label is still blank, and the label alone may still hold the previous page's verdict.
        Ui.WaitFor(() => Ui.Get<WebBrowser>(editor, "extendedWebBrowser1").Url?.AbsoluteUri == url &&
            Ui.Get<Label>(editor, "statusLabel").Text != "");
        return Text(editor, "statusLabel");
    }

    /// <summary>Types url in the address box of the editor or the sub browser and presses Enter.</summary>
    static void Type(Form form, string url)
    {
        // The editor's and the sub browser's address boxes have different names but share the
        // KeyDown handler name, so one call serves both forms.
        var box = form is FormMain ? "urlToolStripSpringTextBox" : "toolStripSpringTextBox1";
        SetText(form, box, url);
        // The handler is called directly, with the form as sender and Return as the key, which
        // stands for pressing Enter in the box.
        Ui.Do(() => Ui.Call(form, "urlToolStripSpringTextBox_KeyDown", form, new KeyEventArgs(Keys.Return)));
    }

    /// <summary>
    /// Matches log entries of the form "GET /path?query"; the host is not compared, so only the
    /// path and query of url matter.
    /// </summary>
    static int Gets(string url) { return Site.Shared.Requests.Count(r => r == "GET " + new Uri(url).PathAndQuery); }

    /// <summary>Types url in the editor's address box, presses Enter and returns the status once it is loaded.</summary>
    static string Go(FormMain editor, string url)
    {
        // Taking the count before typing and waiting for it to rise proves a fresh fetch; without
        // it a page already shown would pass Shown at once with its old verdict.
        var before = Gets(url);
        Type(editor, url);
        Ui.WaitFor(() => Gets(url) > before);
        return Shown(editor, url);
    }

    static ListView List(Form editor, string name) { return Ui.Get<ListView>(editor, name); }

    static string[][] Rows(FormMain editor, string list)
    {
        return Ui.Do(() => List(editor, list).Items.Cast<ListViewItem>()
            .Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray());
    }

    /// <summary>Makes the rows of the list holding the texts in column the selected ones, the first of
    /// them shown. Showing it first selects it alone, so adding the others (Ctrl+clicks) loads nothing.</summary>
    static void Select(FormMain editor, string list, int column, params string[] texts)
    {
        // Matching on the text of one column means several rows with that text, such as image rows
        // sharing a page, are all selected.
        Func<ListViewItem, bool> wanted = i => texts.Contains(i.SubItems[column].Text);
        // Go returns only once the page is loaded and judged, so the selection set on the next
        // line comes after that load and is not reset by it.
        Go(editor, Ui.Do(() => List(editor, list).Items.Cast<ListViewItem>().First(wanted).SubItems[column].Text));
        Ui.Do(() => { foreach (ListViewItem item in List(editor, list).Items) item.Selected = wanted(item); });
    }

    /// <summary>
    /// Single fails the test when no row, or more than one row, has text in that column.
    /// </summary>
    static string[] Row(FormMain editor, string list, int column, string text) { return Rows(editor, list).Single(r => r[column] == text); }

    /// <summary>
    /// Invokes a handler that takes plain EventArgs, such as a Click, with the form as its sender.
    /// </summary>
    static void Do(Form form, string handler) { Ui.Do(() => Ui.Call(form, handler, form, EventArgs.Empty)); }

    static void Enter(FormMain editor, string handler)
    {
        // A carriage return key press is the Enter that commits a value typed into a combo or text
        // box to the selected rows.
        Ui.Do(() => Ui.Call(editor, handler, editor, new KeyPressEventArgs('\r')));
    }

    [Fact]
    public void BrowserPaneShowsTheStatusAndTitleOfEachPage()
    {
        // Two pages and images off; the editor shows the first row's page when it opens.
        var editor = Ui.OpenEditor(Data(false, new[] { "index.html", "nofollow.html" }));
        Assert.Equal("登録済み", Shown(editor, U("index.html")));
        // Moving the selection from the first row to the second makes the pane load and judge that
        // row's page.
        Ui.Do(() => { var rows = List(editor, "webListView").Items; rows[0].Selected = false; rows[1].Selected = true; });
        Assert.Equal("登録済み", Shown(editor, U("nofollow.html")));
        Assert.Equal("NoFollow", Text(editor, "titleLabel"));

        // Pages that are not in the list are judged by what the site serves for them; the last URL
        // lies outside the /site/ folder.
        Assert.Equal("追加可能", Go(editor, U("a.html")));
        Assert.Equal("Page A", Text(editor, "titleLabel"));
        Assert.Equal("NOINDEXでブロック", Go(editor, U("noindex.html")));
        Assert.Equal("robots.txtでブロック", Go(editor, U("private/secret.html")));
        Assert.Equal("外部リンク", Go(editor, Site.Shared.Url("/outside.html")));
        Assert.Equal("Outside", Text(editor, "titleLabel"));
        Ui.CloseAll();
    }

    [Fact]
    public void BackForwardStopAndReload()
    {
        var editor = Ui.OpenEditor(Data(false, new[] { "index.html" }));
        Shown(editor, U("index.html"));
        // There is no history yet, so back starts disabled.
        Assert.False(Enabled(editor, "backToolStripButton"));
        Go(editor, U("a.html"));
        // Back is enabled after the navigation completes, not at once, so it is waited for;
        // forward stays off because nothing lies ahead.
        Ui.WaitFor(() => Ui.Get<ToolStripButton>(editor, "backToolStripButton").Enabled);
        Assert.False(Enabled(editor, "forwardToolStripButton"));

        Do(editor, "backToolStripButton_Click");
        Assert.Equal("登録済み", Shown(editor, U("index.html")));
        Assert.Equal("Top", Text(editor, "titleLabel"));
        // Forward is enabled asynchronously as well, so it is waited for before being clicked.
        Ui.WaitFor(() => Ui.Get<ToolStripButton>(editor, "forwardToolStripButton").Enabled);
        Do(editor, "forwardToolStripButton_Click");
        Assert.Equal("追加可能", Shown(editor, U("a.html")));
        Assert.Equal("Page A", Text(editor, "titleLabel"));

        // Stop drops the load typed just before; reload fetches the page shown again.
        Site.Shared.Add("/site/wbrowser/stopped.html", Site.Html("Stopped", ""));
        // Typing and stopping run in one UI-thread call, so stop comes before the typed load can
        // begin and stopped.html is never requested.
        Ui.Do(() => { Type(editor, U("wbrowser/stopped.html")); Ui.Call(editor, "stopToolStripButton_Click", editor, EventArgs.Empty); });
        Assert.Equal("追加可能", Go(editor, U("b.html")));
        // Reload must add exactly one GET of the shown page; waiting for before + 1 proves it
        // fetched again rather than reusing the loaded copy.
        var before = Gets(U("b.html"));
        Do(editor, "reloadToolStripButton_Click");
        Ui.WaitFor(() => Gets(U("b.html")) == before + 1);
        Assert.Equal("追加可能", Shown(editor, U("b.html")));
        Assert.Equal("Page B", Text(editor, "titleLabel"));
        // Checked last, after several loads, so a request that stop had failed to drop would have
        // had time to reach the log.
        Assert.False(Site.Shared.WasRequested("/site/wbrowser/stopped.html"));
        Ui.CloseAll();
    }

    [Fact]
    public void WebPanelAddsFetchesEditsAndDeletesPages()
    {
        // Images on, with one image per page, so deleting a page can be seen to take its image
        // with it.
        var editor = Ui.OpenEditor(Data(true, new[] { "index.html", "nofollow.html" },
            "index.html", "img/a.png", "nofollow.html", "img/n.png"));
        Shown(editor, U("index.html"));
        Assert.Equal("追加可能", Go(editor, U("a.html")));
        // A local time is used, so the lastmod cell, formatted with the K specifier, carries the
        // machine's own offset, and the expected text is built the same way.
        var date = new DateTime(2021, 2, 3, 4, 5, 6, DateTimeKind.Local);
        Ui.Do(() =>
        {
            Ui.Get<ComboBox>(editor, "changefreqComboBox").Text = "daily";
            Ui.Get<ComboBox>(editor, "priorityComboBox").Text = "0.8";
            Ui.Get<DateTimePicker>(editor, "lastmodDateTimePicker").Value = date;
        });
        // Inserting the shown page writes the panel's current values into a new row, and the
        // status then reads 登録済み.
        Do(editor, "webInsertButton_Click");
        Assert.Equal(new[] { U("a.html"), date.ToString("yyyy-MM-ddTHH:mm:ssK"), "daily", "0.8" }, Row(editor, "webListView", 0, U("a.html")));
        Assert.Equal("登録済み", Text(editor, "statusLabel"));

        // サーバーから取得 with the new row selected writes the site's Last-Modified.
        Do(editor, "lastModifiedButton_Click");
        // The cell holds the site's Last-Modified converted to local time with its offset, so the
        // expected text is built from the same UTC instant by the same conversion.
        var served = new DateTime(1994, 11, 15, 12, 45, 26, DateTimeKind.Utc).ToLocalTime().ToString("yyyy-MM-ddTHH:mm:ssK");
        Assert.Equal(served, Row(editor, "webListView", 0, U("a.html"))[1]);

        // Edits reach every selected row and only those.
        Select(editor, "webListView", 0, U("index.html"), U("a.html"));
        Ui.Do(() => Ui.Get<ComboBox>(editor, "changefreqComboBox").Text = "monthly");
        Enter(editor, "changefreqComboBox_KeyPress");
        Ui.Do(() => Ui.Get<ComboBox>(editor, "priorityComboBox").Text = "0.3");
        Enter(editor, "priorityComboBox_KeyPress");
        // The now item sets the lastmod of each selected row to the current time, accepted here
        // within one minute either way.
        Do(editor, "nowToolStripMenuItem_Click");
        foreach (var page in new[] { "index.html", "a.html" })
        {
            var row = Row(editor, "webListView", 0, U(page));
            Assert.Equal(new[] { "monthly", "0.3" }, row.Skip(2));
            Assert.InRange(DateTime.Now - DateTime.Parse(row[1]), TimeSpan.FromMinutes(-1), TimeSpan.FromMinutes(1));
        }
        // The unselected row keeps exactly what Data gave it.
        Assert.Equal(new[] { "2020-01-02T03:04:05+00:00", "weekly", "0.5" }, Row(editor, "webListView", 0, U("nofollow.html")).Skip(1));

        // 削除 removes the selected page and its images.
        Select(editor, "webListView", 0, U("nofollow.html"));
        // Ui.Click starts the handler without waiting on the confirmation it opens; Ui.Answer
        // returns that box's text and answers OK.
        Ui.Click(editor, "webDeleteButton_Click");
        Assert.Contains("画像も削除", Ui.Answer(DialogResult.OK));
        // The removal completes only after the box closes, so the row count is waited for.
        Ui.WaitFor(() => List(editor, "webListView").Items.Count == 2);
        Assert.Equal(new[] { U("a.html"), U("index.html") }, Rows(editor, "webListView").Select(r => r[0]).OrderBy(t => t));
        Assert.Equal(new[] { U("img/a.png") }, Rows(editor, "imageListView").Select(r => r[1]));
        Ui.CloseAll();
    }

    [Fact]
    public void ImagePanelAddsEditsAndDeletesImages()
    {
        // One listed page with one image, img/x.png, so a new image joins a list that already has
        // a row.
        var editor = Ui.OpenEditor(Data(true, new[] { "index.html" }, "index.html", "img/x.png"));
        Shown(editor, U("index.html"));
        Assert.Equal("追加可能", Go(editor, U("img/a.png")));
        Do(editor, "imageInsertButton_Click");
        Assert.Equal("登録済み", Text(editor, "statusLabel"));
        // The page column holds index.html, the page shown before the image, and the caption is
        // Data's fixed caption while geo location, title and license stay empty.
        Assert.Equal(new[] { U("index.html"), U("img/a.png"), "Fixed", "", "", "" }, Row(editor, "imageListView", 1, U("img/a.png")));
        Go(editor, U("index.html"));
        Assert.Equal("削除された画像", Go(editor, U("img/b.png")));

        // Both image rows are selected, so each of the four edits below must reach both rows.
        Select(editor, "imageListView", 1, U("img/a.png"), U("img/x.png"));
        // Each triple holds a text box, its KeyPress handler and the value; the geo box's handler
        // name does not follow its box name, so both are listed.
        foreach (var edit in new[] { new[] { "captionTextBox", "captionTextBox_KeyPress", "Cap" },
            new[] { "geo_locationTextBox", "geoTextBox_KeyPress", "Tokyo" }, new[] { "titleTextBox", "titleTextBox_KeyPress", "Tt" },
            new[] { "licenseTextBox", "licenseTextBox_KeyPress", "http://example.com/l1" } })
        {
            SetText(editor, edit[0], edit[2]);
            Enter(editor, edit[1]);
        }
        Assert.All(Rows(editor, "imageListView"), r => Assert.Equal(new[] { "Cap", "Tokyo", "Tt", "http://example.com/l1" }, r.Skip(2)));

        // 削除 removes the selected row; its confirmation box does not reload the page shown.
        Select(editor, "imageListView", 1, U("img/a.png"));
        // Counting a.png's GETs before deleting shows that closing the confirmation box does not
        // load the shown image again.
        var loads = Gets(U("img/a.png"));
        Ui.Click(editor, "imageDeleteButton_Click");
        Assert.Equal("選択項目を削除します", Ui.Answer(DialogResult.OK));
        Ui.WaitFor(() => List(editor, "imageListView").Items.Count == 1);
        Assert.Equal(U("img/x.png"), Rows(editor, "imageListView")[0][1]);
        Assert.Equal(loads, Gets(U("img/a.png")));
        Ui.CloseAll();
    }

    /// <summary>Drags text onto a box, as Mono's X11 drop target hands a dragged URL over, and drops
    /// it there when DragEnter takes it; returns the effect DragEnter gave.</summary>
    static DragDropEffects Drop(Form form, string box, string text)
    {
        return Ui.Do(() =>
        {
            // Only text data is offered, every effect is allowed and none is chosen, so DragEnter
            // alone decides the effect.
            var e = new DragEventArgs(new DataObject(DataFormats.Text, text), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
            Ui.Call(form, box + "_DragEnter", form, e);
            // DragDrop runs only when DragEnter chose Link, so a refused drag is never dropped.
            if (e.Effect == DragDropEffects.Link) Ui.Call(form, box + "_DragDrop", form, e);
            return e.Effect;
        });
    }

    [Fact]
    public void UrlTextDroppedOnTheLicenceBoxOrTheStartWindowsUrlBoxIsTaken()
    {
        var editor = Ui.OpenEditor(Data(true, new[] { "index.html" }, "index.html", "img/a.png", "index.html", "img/b.png"));
        Shown(editor, U("index.html"));
        Select(editor, "imageListView", 1, U("img/a.png"), U("img/b.png"));
        Assert.Equal(DragDropEffects.Link, Drop(editor, "licenseTextBox", "http://example.com/l2"));
        // Column 5 is the license column, after page, image, caption, geo location and title, and
        // the dropped URL must reach both selected rows.
        Assert.All(Rows(editor, "imageListView"), r => Assert.Equal("http://example.com/l2", r[5]));
        Ui.CloseAll();

        // The start window is created and shown on the UI thread by itself, after the editor has
        // been closed.
        var start = Ui.Do(() => { var form = new FormStart(); form.Show(); return form; });
        Assert.Equal(DragDropEffects.Link, Drop(start, "urlTextBox", U("a.html")));
        Assert.Equal(U("a.html"), Text(start, "urlTextBox"));
        Ui.CloseAll();
    }

    [Fact]
    public void SelectsThePagesImagesAndOpensAnImagesPage()
    {
        // index.html has two images and a.html one, so selecting index.html's images must leave
        // b.png unselected.
        var editor = Ui.OpenEditor(Data(true, new[] { "a.html", "index.html" },
            "index.html", "img/a.png", "index.html", "img/blocked.png", "a.html", "img/b.png"));
        Shown(editor, U("a.html"));
        Go(editor, U("index.html"));
        Do(editor, "selectImagesToolStripMenuItem_Click");
        Assert.Equal(new[] { U("img/a.png"), U("img/blocked.png") },
            Ui.Do(() => List(editor, "imageListView").SelectedItems.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).OrderBy(t => t).ToArray()));

        Select(editor, "imageListView", 1, U("img/b.png"));
        // Opening the display page of img/b.png opens a sub browser on a.html, its page, which
        // shows in the title and the address box.
        Do(editor, "openDisplayPageToolStripMenuItem_Click");
        var sub = Ui.WaitForm<FormSubBrowser>();
        Ui.WaitFor(() => Ui.Get<Label>(sub, "titleLabel").Text == "Page A");
        Assert.Equal(U("a.html"), Text(sub, "toolStripSpringTextBox1"));
        Ui.CloseAll();
    }

    [Fact]
    public void ExtractsTheShownPagesImages()
    {
        var editor = Ui.OpenEditor(Data(true, new[] { "a.html", "index.html" }));
        Shown(editor, U("a.html"));
        // The caption option's menu item is passed as the sender, so the handler reads which
        // option was chosen from it; the non item keeps Data's fixed caption.
        Ui.Click(editor, "extractImgToolStripMenuItem_Click", Ui.Get<ToolStripMenuItem>(editor, "nonToolStripMenuItem"));
        Assert.Equal("1 件の画像を追加しました。", Ui.Answer());
        Assert.Equal(new[] { U("a.html"), U("img/b.png"), "Fixed" }, Row(editor, "imageListView", 1, U("img/b.png")).Take(3));

        Go(editor, U("index.html"));
        // With the alt option, index.html's a.png gets the caption Alt A and one image is reported
        // as blocked, so the list ends with two rows.
        Ui.Click(editor, "extractImgToolStripMenuItem_Click", Ui.Get<ToolStripMenuItem>(editor, "altToCaptionToolStripMenuItem"));
        Assert.Equal("1 件の画像を追加しました。1 件の画像がrobots.txtでブロックされました。", Ui.Answer());
        Assert.Equal(new[] { U("index.html"), U("img/a.png"), "Alt A" }, Row(editor, "imageListView", 1, U("img/a.png")).Take(3));
        Assert.Equal(2, Rows(editor, "imageListView").Length);
        Ui.CloseAll();
    }

    [Fact]
    public void SubBrowserBrowsesSendsItsAddressAndKeepsItsSize()
    {
        var editor = Ui.OpenEditor(Data(false, new[] { "index.html" }));
        Shown(editor, U("index.html"));
        // Reload before the first page has loaded does nothing.
        var sub = Ui.Do(() => { var f = new FormSubBrowser(U("index.html")); f.Show(editor); Ui.Call(f, "reloadToolStripButton_Click", f, EventArgs.Empty); return f; });
        Func<string> title = () => Ui.Get<Label>(sub, "titleLabel").Text;
        Ui.WaitFor(() => title() == "Top");
        Assert.False(Enabled(sub, "backToolStripButton"));
        Type(sub, U("a.html"));
        Ui.WaitFor(() => title() == "Page A" && Ui.Get<ToolStripButton>(sub, "backToolStripButton").Enabled);
        Assert.False(Enabled(sub, "forwardToolStripButton"));
        Do(sub, "backToolStripButton_Click");
        Ui.WaitFor(() => title() == "Top" && Ui.Get<ToolStripButton>(sub, "forwardToolStripButton").Enabled);
        Assert.Equal(U("index.html"), Text(sub, "toolStripSpringTextBox1"));
        Do(sub, "forwardToolStripButton_Click");
        Ui.WaitFor(() => title() == "Page A");

        // Stop drops the load typed just before; reload fetches the page again.
        Site.Shared.Add("/site/wbrowser/substopped.html", Site.Html("Stopped", ""));
        // As in the editor, stop in the same UI-thread call as the typing keeps substopped.html
        // from ever being requested.
        Ui.Do(() => { Type(sub, U("wbrowser/substopped.html")); Ui.Call(sub, "stopToolStripButton_Click", sub, EventArgs.Empty); });
        var before = Gets(U("a.html"));
        Do(sub, "reloadToolStripButton_Click");
        // A reload is proved by one more GET of a.html together with its title.
        Ui.WaitFor(() => Gets(U("a.html")) == before + 1 && title() == "Page A");
        Assert.False(Site.Shared.WasRequested("/site/wbrowser/substopped.html"));

        // The main button sends the sub browser's address to the editor, whose pane then loads
        // a.html and judges it.
        Do(sub, "mainToolStripButton_Click");
        Assert.Equal("追加可能", Shown(editor, U("a.html")));

        // The size is kept for the next one (Xvfb has no window manager, so a window cannot be maximized here).
        Ui.Do(() => { sub.Size = new Size(432, 321); sub.Close(); });
        var next = Ui.Do(() => { var f = new FormSubBrowser(U("index.html")); f.Show(editor); return f; });
        Assert.Equal(new Size(432, 321), Ui.Do(() => next.Size));
        Assert.Equal(FormWindowState.Normal, Ui.Do(() => next.WindowState));
        Ui.CloseAll();
    }
}
