/*
 * Drives the editor's menus and dialogs through their handlers, opening each editor with saved
 * data built over the shared site. Results are read from the lists, message boxes, exported
 * sitemap XML and saved binary files. A handler that opens a modal box is started with Ui.Click
 * and finished with Ui.Answer or Ui.AnswerFile, while a handler that opens nothing runs to its end
 * inside Ui.Do. Temporary files get random names in the temp folder and are deleted when the test
 * ends. Rows are compared as text with the site's root stripped, so expectations read as site
 * paths.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using sSitemapEditor;
using Xunit;

/// <summary>The editor's (FormMain) file, view and tool menus, driven through its own handlers.</summary>
public class EditorTests
{
    /// <summary>
    /// Takes a path from the site root, such as /site/a.html, and returns the absolute URL.
    /// </summary>
    static string U(string path) { return Site.Shared.Url(path); }
    /// <summary>
    /// A fresh GUID in N format, 32 hex digits without dashes, keeps repeated runs from sharing a
    /// file.
    /// </summary>
    static string Tmp(string ext) { return Path.Combine(Path.GetTempPath(), "weditor-" + Guid.NewGuid().ToString("N") + ext); }

    static SavedData NewData(params string[] paths)
    {
        // Every option switch stays off and each listed page gets empty options, so rows show only
        // their URL unless a test turns switches on.
        var data = new SavedData { WebsiteUrl = U("/site/index.html") };
        foreach (var p in paths) data.WebAttributesCollection[U(p)] = new UrlOptions();
        return data;
    }

    static void Image(SavedData data, string page, string image, string caption = "")
    {
        data.ImageAttributesCollection.Add(new ImageOptions { Loc = U(page), ImageLoc = U(image), Caption = caption });
    }

    /// <summary>Opens the editor and waits until the browser pane has judged the first row it shows.</summary>
    static FormMain Open(SavedData data)
    {
        var editor = Ui.OpenEditor(data);
        // A non-empty status label means the pane has judged the first shown row, so tests do not
        // race that first page load.
        Ui.WaitFor(() => Control<Label>(editor, "statusLabel").Text.Length > 0);
        return editor;
    }

    /// <summary>Calls a handler that opens no dialog and returns when it is done.</summary>
    static void Run(FormMain editor, string handler, object sender = null)
    {
        // The sender defaults to the editor for handlers that take no particular item as their
        // source.
        Ui.Do(() => { Ui.Call(editor, handler, sender ?? editor, EventArgs.Empty); });
    }

    /// <summary>
    /// Round-trips an empty action through Ui.Do, letting the UI thread catch up with what the last
    /// handler queued there.
    /// </summary>
    static void Settle() { Ui.Do(() => { }); }

    /// <summary>Gives the browser pane time to finish any page load started while a handler ran.</summary>
    static void Quiet() { System.Threading.Thread.Sleep(300); Settle(); }

    static T Control<T>(Form form, string name) { return Ui.Get<T>(form, name); }

    /// <summary>The rows of a list, cells joined by "|", with the site's root left out.</summary>
    static string[] Rows(FormMain editor, string list = "webListView", bool selectedOnly = false)
    {
        return Ui.Do(() =>
        {
            var view = Control<ListView>(editor, list);
            var items = selectedOnly ? view.SelectedItems.Cast<ListViewItem>() : view.Items.Cast<ListViewItem>();
            // Cells are joined with "|", so an empty cell shows as "||"; the root is stripped
            // inside every cell, turning page and image URLs into /site/ paths.
            return items.Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>()
                .Select(s => s.Text.Replace(Site.Shared.Root, "")))).ToArray();
        });
    }

    static bool FileDialogOpen()
    {
        // A file dialog shows up as a visible open form whose type is named DialogForm.
        return Ui.OpenForms().Any(f => f.GetType().Name == "DialogForm" && Ui.Do(() => f.Visible));
    }

    static string AddNewPages(FormMain editor)
    {
        // Opens the add-new-pages dialog, presses its start button and answers Yes to the summary
        // box, returning that box's text.
        Ui.Click(editor, "addNewPageToolStripMenuItem_Click");
        var dialog = Ui.WaitForm<AddNewPageDialog>();
        Ui.Click(dialog, "startButton_Click");
        return Ui.Answer(DialogResult.Yes);
    }

    static readonly XNamespace Sm = "http://www.sitemaps.org/schemas/sitemap/0.9";
    static readonly XNamespace Im = "http://www.google.com/schemas/sitemap-image/1.1";

    /// <summary>
    /// Image-namespace names get "image:", sitemap names get no prefix and any other gets "?". A
    /// parent lists its children in parentheses, and a leaf gives "=" and its value with the root
    /// stripped, for example url(loc=/site/a.html image:image(image:loc=/site/img/b.png)).
    /// </summary>
    static string Describe(XElement e)
    {
        var prefix = e.Name.Namespace == Im ? "image:" : e.Name.Namespace == Sm ? "" : "?";
        return prefix + e.Name.LocalName + (e.HasElements
            ? "(" + string.Join(" ", e.Elements().Select(Describe)) + ")"
            : "=" + e.Value.Replace(Site.Shared.Root, ""));
    }

    static XDocument Export(SavedData data)
    {
        var editor = Open(data);
        var path = Tmp(".xml");
        // The export opens a save dialog answered with path; Settle lets the write finish before
        // the editor closes and the file is read and deleted.
        Ui.Click(editor, "exportSitemapToolStripMenuItem_Click");
        Ui.AnswerFile(path);
        Settle();
        Ui.CloseAll();
        var xml = XDocument.Load(path);
        File.Delete(path);
        return xml;
    }

    [Fact]
    public void ExportWritesTheSitemapWithImagesOnlyWhenImagesAreOn()
    {
        var data = NewData("/site/a.html");
        // index.html has every value filled and a.html has none, so the output shows which
        // children are written only when a value exists.
        data.WebAttributesCollection[U("/site/index.html")] = new UrlOptions { Lastmod = "2020-01-02T03:04:05+09:00", Changefreq = "daily", Priority = "0.8" };
        data.LastmodChecked = data.ChangefreqChecked = data.PriorityChecked = true;
        data.ImageChecked = data.CaptionChecked = data.Geo_locationChecked = data.TitleChecked = data.LicenseChecked = true;
        data.ImageAttributesCollection.Add(new ImageOptions { Loc = U("/site/index.html"), ImageLoc = U("/site/img/a.png"),
            Caption = "Alt A", Geo_location = "Tokyo", Title = "T", License = U("/lic.html") });
        Image(data, "/site/a.html", "/site/img/b.png");

        var xml = Export(data);
        Assert.Equal(Sm + "urlset", xml.Root.Name);
        Assert.Equal(Im.NamespaceName, (string)xml.Root.Attribute(XNamespace.Xmlns + "image"));
        // Rows come out in URL order, a.html before index.html, and a.html gets no lastmod,
        // changefreq or priority child because it has no values.
        Assert.Equal(new[] {
            "url(loc=/site/a.html image:image(image:loc=/site/img/b.png))",
            "url(loc=/site/index.html lastmod=2020-01-02T03:04:05+09:00 changefreq=daily priority=0.8 " +
            "image:image(image:loc=/site/img/a.png image:caption=Alt A image:geo_location=Tokyo image:title=T image:license=/lic.html))"
        }, xml.Root.Elements().Select(Describe));

        // The same rows with every option off: only loc, and no image namespace.
        var plain = NewData("/site/a.html");
        plain.WebAttributesCollection[U("/site/index.html")] = new UrlOptions { Lastmod = "2020-01-02", Changefreq = "daily", Priority = "0.8" };
        Image(plain, "/site/a.html", "/site/img/b.png");
        xml = Export(plain);
        Assert.Equal(Sm + "urlset", xml.Root.Name);
        // With images off, even a page holding an image rows gets no image element and the
        // xmlns:image declaration is left out.
        Assert.Null(xml.Root.Attribute(XNamespace.Xmlns + "image"));
        Assert.Equal(new[] { "url(loc=/site/a.html)", "url(loc=/site/index.html)" }, xml.Root.Elements().Select(Describe));
    }

    [Fact]
    public void ExportStopsOnAnOverlongUrlAndOnTooManyImagesOnOnePage()
    {
        // The path alone is over 2100 characters, and the export refuses it with a message before
        // anything is written.
        var longUrl = U("/site/" + new string('x', 2100) + ".html");
        var data = NewData("/site/index.html");
        data.WebAttributesCollection[longUrl] = new UrlOptions();
        var editor = Open(data);
        var path = Tmp(".xml");
        Ui.Click(editor, "exportSitemapToolStripMenuItem_Click");
        Ui.AnswerFile(path);
        Assert.Equal("URL:" + longUrl + "は文字数が多すぎます。", Ui.Answer());
        Quiet();
        Assert.False(File.Exists(path));
        // After the refusal the overlong row is the only selected one, so the user is taken to it.
        var selected = Rows(editor, selectedOnly: true);
        Assert.Single(selected);
        Assert.StartsWith("/site/xxx", selected[0]);
        Ui.CloseAll();

        data = NewData("/site/index.html", "/site/a.html");
        data.ImageChecked = true;
        // i runs from 0 to 1000, adding 1001 images to a.html, one more than the 1000 the message
        // allows, while index.html's single image stays under the limit.
        for (int i = 0; i <= 1000; i++) Image(data, "/site/a.html", "/site/img/" + i + ".png");
        Image(data, "/site/index.html", "/site/img/a.png");
        editor = Open(data);
        Ui.Click(editor, "exportSitemapToolStripMenuItem_Click");
        // This check runs before any save dialog: the message follows the click directly and no
        // file dialog is left open.
        Assert.Equal("URL:" + U("/site/a.html") + "に含まれる画像の数が多すぎます。1000個以下に減らしてください。", Ui.Answer());
        Quiet();
        Assert.False(FileDialogOpen());
        // The editor switches to the image tab, index 1, and selects all 1001 rows of that page,
        // each starting with a.html.
        Assert.Equal(1, Ui.Do(() => Control<TabControl>(editor, "urlTabControl").SelectedIndex));
        var images = Rows(editor, "imageListView", true);
        Assert.Equal(1001, images.Length);
        Assert.All(images, r => Assert.StartsWith("/site/a.html|", r));
        Ui.CloseAll();
    }

    [Fact]
    public void SaveAsThenOpenBringsTheSavedRowsBackAndSaveWritesWithoutAsking()
    {
        var data = NewData();
        // Changefreq, images and caption are on, so those cells are kept and shown.
        data.ChangefreqChecked = data.ImageChecked = data.CaptionChecked = true;
        data.WebAttributesCollection[U("/site/index.html")] = new UrlOptions { Changefreq = "daily" };
        data.WebAttributesCollection[U("/site/a.html")] = new UrlOptions { Changefreq = "weekly" };
        Image(data, "/site/index.html", "/site/img/a.png", "Alt A");
        var editor = Open(data);
        var path = Tmp(".sse");
        Ui.Click(editor, "saveAsToolStripMenuItem_Click");
        Ui.AnswerFile(path);
        Settle();
        Assert.True(File.Exists(path));

        Ui.Do(() =>
        {
            // Changing a cell and clearing the image list makes the later open prove that the rows
            // came back from the file.
            Control<ListView>(editor, "webListView").Items[0].SubItems[2].Text = "never";
            Control<ListView>(editor, "imageListView").Items.Clear();
        });
        Ui.Click(editor, "openToolStripMenuItem_Click");
        Ui.AnswerFile(path);
        Settle();
        // Web rows read url|lastmod|changefreq|priority and image rows
        // page|image|caption|geo|title|license, in URL order.
        Assert.Equal(new[] { "/site/a.html||weekly|", "/site/index.html||daily|" }, Rows(editor));
        Assert.Equal(new[] { "/site/index.html|/site/img/a.png|Alt A|||" }, Rows(editor, "imageListView"));

        // The opened file's name is kept, so 保存 writes to it without a dialog.
        Ui.Do(() => { Control<ListView>(editor, "webListView").Items[0].SubItems[2].Text = "monthly"; });
        Ui.Click(editor, "saveToolStripMenuItem_Click");
        Settle();
        Assert.False(FileDialogOpen());
        Assert.Equal("monthly", SavedData.LoadBinaryFile(path).WebAttributesCollection[U("/site/a.html")].Changefreq);
        Ui.CloseAll();
        File.Delete(path);
    }

    [Fact]
    public void ReloadGoesBackToTheStartWindowWithTheSiteUrl()
    {
        var editor = Open(NewData("/site/index.html"));
        // Reload asks first; answering OK hands control back to the start window with the site's
        // URL filled in.
        Ui.Click(editor, "reloadToolStripMenuItem_Click");
        Assert.StartsWith("インターネットにアクセスして、サイトマップ属性を再読み込みします。", Ui.Answer(DialogResult.OK));
        var start = Ui.WaitForm<FormStart>();
        // The application context's main form becomes the start window, so closing or hiding the
        // editor does not end the program.
        Assert.Same(start, Ui.Do(() => Program.mainApplicationContext.MainForm));
        Assert.Equal(U("/site/index.html"), Ui.Do(() => Control<TextBox>(start, "urlTextBox").Text));
        Ui.WaitFor(() => editor.IsDisposed || !editor.Visible);
        Ui.CloseAll();
    }

    [Fact]
    public void ClosingAsksToSaveOnlyWhenTheDataWasChanged()
    {
        var editor = Open(NewData("/site/index.html"));
        // Unchanged data closes without a question.
        Ui.Click(editor, "exitToolStripMenuItem_Click");
        Ui.WaitFor(() => editor.IsDisposed || !editor.Visible);

        var data = NewData("/site/index.html");
        data.ChangefreqChecked = true;
        editor = Open(data);
        Ui.Do(() =>
        {
            var combo = Control<ComboBox>(editor, "changefreqComboBox");
            // Setting SelectedItem in code does not raise SelectionChangeCommitted, so the handler
            // is called by hand to mark the data as changed.
            combo.SelectedItem = "daily";
            Ui.Call(editor, "changefreqComboBox_SelectionChangeCommitted", combo, EventArgs.Empty);
        });
        Ui.Click(editor, "exitToolStripMenuItem_Click");
        // Cancel keeps the editor open; No then closes it without saving.
        Assert.Equal("データを保存しますか。", Ui.Answer(DialogResult.Cancel));
        Settle();
        Assert.True(Ui.Do(() => !editor.IsDisposed && editor.Visible));
        Ui.Click(editor, "exitToolStripMenuItem_Click");
        Assert.Equal("データを保存しますか。", Ui.Answer(DialogResult.No));
        Ui.WaitFor(() => editor.IsDisposed || !editor.Visible);
        Ui.CloseAll();
    }

    [Fact]
    public void ViewMenuSwitchesTabsSortsAndTheContextMenuSelectsSortsAndDeletes()
    {
        var data = NewData();
        data.ChangefreqChecked = data.ImageChecked = true;
        data.WebAttributesCollection[U("/site/a.htm")] = new UrlOptions { Changefreq = "daily" };
        data.WebAttributesCollection[U("/site/b.pdf")] = new UrlOptions { Changefreq = "never" };
        data.WebAttributesCollection[U("/site/c.html")] = new UrlOptions { Changefreq = "always" };
        Image(data, "/site/b.pdf", "/site/img/a.png");
        var editor = Open(data);
        // Each row starts with /site/, six characters, so Substring(6, 1) is the file's first
        // letter: a, b or c.
        Func<string> order = () => string.Join(",", Rows(editor).Select(r => r.Substring(6, 1)));
        Func<int> tab = () => Ui.Do(() => Control<TabControl>(editor, "urlTabControl").SelectedIndex);
        // PerformClick raises the item's Click as a user's click would.
        Action<string> menu = name => Ui.Do(() => Control<ToolStripMenuItem>(editor, name).PerformClick());

        Assert.Equal("a,b,c", order());
        Run(editor, "imageToolStripMenuItem_Click");
        Assert.Equal(1, tab());
        Run(editor, "webToolStripMenuItem_Click");
        Assert.Equal(0, tab());

        // Extension order is .htm, .html, .pdf, which puts a, c, b.
        menu("extensionToolStripOptionMenuItem");      // .htm .html .pdf
        Assert.Equal("a,c,b", order());
        // Descending reverses the extension order.
        menu("descendingToolStripOptionMenuItem");
        Assert.Equal("b,c,a", order());
        // URL order in descending direction gives c, b, a.
        menu("urlToolStripOptionMenuItem");             // by URL, still descending
        Assert.Equal("c,b,a", order());

        var list = Ui.Do(() => Control<ListView>(editor, "webListView"));
        // Column 2 is changefreq.
        Ui.Do(() => { Ui.Call(editor, "webListView_ColumnClick", list, new ColumnClickEventArgs(2)); });
        Assert.Equal("b,a,c", order());                 // never, daily, always: by rate, not alphabetically
        Ui.Do(() => { Ui.Call(editor, "webListView_ColumnClick", list, new ColumnClickEventArgs(2)); });
        Assert.Equal("c,a,b", order());

        // The context menu's extension item sorts by extension again, ascending.
        Run(editor, "extensionToolStripMenuItem_Click");
        Assert.Equal("a,c,b", order());
        Run(editor, "allToolStripMenuItem_Click");
        Assert.Equal(3, Rows(editor, selectedOnly: true).Length);
        Assert.Equal("3 個の項目を選択", Ui.Do(() => Control<Label>(editor, "webSelectedItemsLabel").Text));
        // Cancelling the confirmation leaves every row in place.
        Ui.Click(editor, "deleteToolStripMenuItem_Click");
        Ui.Answer(DialogResult.Cancel);
        Assert.Equal("a,c,b", order());
        Ui.Click(editor, "deleteToolStripMenuItem_Click");
        // Deleting all three pages also removes b.pdf's image, leaving the image list empty.
        Assert.Equal("選択項目を削除します。このページに含まれる画像も削除します。", Ui.Answer(DialogResult.OK));
        Settle();
        Assert.Empty(Rows(editor));
        Assert.Empty(Rows(editor, "imageListView"));
        Ui.CloseAll();
    }

    [Fact]
    public void OptionsTurningLastmodOffClearsTheColumnAndImagesOffEmptiesTheImageList()
    {
        var data = NewData();
        data.LastmodChecked = data.ImageChecked = true;
        data.WebAttributesCollection[U("/site/index.html")] = new UrlOptions { Lastmod = "2020-01-02" };
        data.WebAttributesCollection[U("/site/a.html")] = new UrlOptions { Lastmod = "2020-01-03" };
        Image(data, "/site/index.html", "/site/img/a.png");
        var editor = Open(data);
        Ui.Click(editor, "changeOptionToolStripMenuItem_Click");
        var dialog = Ui.WaitForm<OptionsDialog>();
        Ui.Do(() =>
        {
            // LastmodChecked is set through the dialog's property and images through its check
            // box; closing with OK applies both.
            dialog.LastmodChecked = false;
            Control<CheckBox>(dialog, "imageCheckBox").Checked = false;
        });
        Ui.Close(dialog, DialogResult.OK);
        Settle();
        // The lastmod cell empties on every row, the image list empties and its label reports that
        // no image option is on.
        Assert.Equal(new[] { "/site/a.html|||", "/site/index.html|||" }, Rows(editor));
        Assert.Empty(Rows(editor, "imageListView"));
        Assert.Equal("画像オプションは選択されていません。", Ui.Do(() => Control<Label>(editor, "imageSelectedItemsLabel").Text));
        Ui.CloseAll();
    }

    [Fact]
    public void InitialValuesAreWhatNewPagesGetAndABadPriorityIsRefused()
    {
        // Pages added only for this test: index.html links to new.html, so adding new pages finds
        // exactly one.
        Site.Shared.Add("/weditor/initial/index.html", Site.Html("Initial", "<a href=\"new.html\">new</a>"));
        Site.Shared.Add("/weditor/initial/new.html", Site.Html("New", ""));
        var data = new SavedData { WebsiteUrl = U("/weditor/initial/index.html"), ChangefreqChecked = true, PriorityChecked = true };
        data.WebAttributesCollection[data.WebsiteUrl] = new UrlOptions { Changefreq = "weekly", Priority = "0.5" };
        var editor = Open(data);

        Ui.Click(editor, "initialValueToolStripMenuItem_Click");
        var dialog = Ui.WaitForm<InitialValueDialog>();
        var ok = Control<Button>(dialog, "okButton");
        Ui.Do(() =>
        {
            Control<ComboBox>(dialog, "changefreqComboBox").Text = "daily";
            // 2 lies outside the sitemap priority range of 0.0 to 1.0, so OK refuses it with a
            // message and the dialog stays open.
            Control<ComboBox>(dialog, "priorityComboBox").Text = "2";
        });
        // Ui.Post queues the click instead of waiting for it, since the refusal opens a modal box
        // that Ui.Answer has to close.
        Ui.Post(ok, "PerformClick");
        Assert.Equal("優先度の値が正しくありません", Ui.Answer());
        Settle();
        Assert.True(Ui.Do(() => dialog.Visible));
        Ui.Do(() => { Control<ComboBox>(dialog, "priorityComboBox").Text = "0.3"; });
        Ui.Post(ok, "PerformClick");
        Ui.WaitFor(() => !dialog.Visible);

        Assert.Equal("1個のウェブページが追加できます。\r\n追加しますか?", AddNewPages(editor));
        Settle();
        // The existing row keeps weekly and 0.5; only the new page takes the initial values.
        Assert.Equal(new[] { "/weditor/initial/index.html||weekly|0.5", "/weditor/initial/new.html||daily|0.3" }, Rows(editor));
        Ui.CloseAll();
    }

    [Fact]
    public void AcceleratorSettingsRoundTripThroughTheEditorsData()
    {
        var data = NewData("/site/index.html");
        // Starting from false lets the reopened dialog's checked box show that the new value was
        // written back to the data.
        data.LimitedImageExtensions = false;
        var editor = Open(data);
        var locations = new[] { "http://cdn.example/img/", "http://img.example/" };

        Ui.Click(editor, "acceeleratoToolStripMenuItem_Click");
        var dialog = Ui.WaitForm<AcceeleratorDialog>();
        // The label shows the folder of the website URL, so /site/index.html gives /site/.
        Assert.Equal("ウェブサイト: " + U("/site/"), Ui.Do(() => Control<Label>(dialog, "websiteLabel").Text));
        Ui.Do(() =>
        {
            Control<CheckBox>(dialog, "extensionsCheckBox").Checked = true;
            Control<CheckBox>(dialog, "locationsCheckBox").Checked = true;
            Control<TextBox>(dialog, "locationsTextBox").Lines = locations;
        });
        Ui.Close(dialog, DialogResult.OK);

        Ui.Click(editor, "acceeleratoToolStripMenuItem_Click");
        // The predicate skips the first dialog instance, which is already closed.
        dialog = Ui.WaitForm<AcceeleratorDialog>(d => d != dialog);
        Assert.True(Ui.Do(() => Control<CheckBox>(dialog, "extensionsCheckBox").Checked && Control<CheckBox>(dialog, "locationsCheckBox").Checked));
        Assert.Equal(locations, Ui.Do(() => Control<TextBox>(dialog, "locationsTextBox").Lines));
        Ui.Close(dialog, DialogResult.Cancel);
        Ui.CloseAll();
    }

    [Fact]
    public void ExcludeQueryStripsTheNamedParametersThenAll()
    {
        // Two pages differing only in sid; once sid is stripped both read a.html?x=2, yet they
        // stay two rows.
        var data = NewData("/site/a.html?sid=1&x=2", "/site/a.html?sid=2&x=2");
        data.ImageChecked = true;
        Image(data, "/site/a.html?sid=1&x=2", "/site/img/a.png?sid=3");
        var editor = Open(data);

        Ui.Click(editor, "excludeQueryToolStripMenuItem_Click");
        var dialog = Ui.WaitForm<ExcludeQueryDialog>();
        Ui.Do(() =>
        {
            Control<RadioButton>(dialog, "parametersRadioButton").Checked = true;
            dialog.parametersTextBox.Text = "sid";
        });
        Ui.Close(dialog, DialogResult.OK);
        Settle();
        // The image's own query goes too, so a.png?sid=3 becomes a.png and its page becomes
        // a.html?x=2.
        Assert.Equal(new[] { "/site/a.html?x=2|||", "/site/a.html?x=2|||" }, Rows(editor));
        Assert.Equal(new[] { "/site/a.html?x=2|/site/img/a.png||||" }, Rows(editor, "imageListView"));

        Ui.Click(editor, "excludeQueryToolStripMenuItem_Click");
        dialog = Ui.WaitForm<ExcludeQueryDialog>(d => d != dialog);
        Ui.Do(() => { dialog.allRadioButton.Checked = true; });
        Ui.Close(dialog, DialogResult.OK);
        Settle();
        // The all option removes every query, from pages and from images.
        Assert.Equal(new[] { "/site/a.html|||", "/site/a.html|||" }, Rows(editor));
        Assert.Equal(new[] { "/site/a.html|/site/img/a.png||||" }, Rows(editor, "imageListView"));

        // The two rows that now share a URL are written once, to the sitemap and to the saved file.
        var xml = Tmp(".xml");
        var sse = Tmp(".sse");
        Ui.Click(editor, "exportSitemapToolStripMenuItem_Click");
        Ui.AnswerFile(xml);
        Ui.Click(editor, "saveAsToolStripMenuItem_Click");
        Ui.AnswerFile(sse);
        Settle();
        Assert.Equal(new[] { "url(loc=/site/a.html image:image(image:loc=/site/img/a.png))" },
            XDocument.Load(xml).Root.Elements().Select(Describe));
        Assert.Equal(new[] { U("/site/a.html") }, SavedData.LoadBinaryFile(sse).WebAttributesCollection.Keys);
        Ui.CloseAll();
        File.Delete(xml);
        File.Delete(sse);
    }

    [Fact]
    public void RecheckReportsEveryKindOfProblemAndDeletesThem()
    {
        // Seven rows, and the report expects exactly one of each of five page problems, so only
        // index.html and a.html survive.
        var data = NewData("/site/img/a.png", "/outside.html", "/site/missing.html", "/site/private/secret.html",
            "/site/noindex.html", "/site/index.html", "/site/a.html");
        data.ImageChecked = true;
        Image(data, "/site/index.html", "/site/img/a.png");
        Image(data, "/site/a.html", "/site/img/b.png");
        // Two image problems are expected: one image that is broken and one that robots.txt
        // blocks.
        Image(data, "/site/a.html", "/site/img/a.png");          // not on a.html
        Image(data, "/site/index.html", "/site/img/blocked.png"); // Googlebot-Image disallowed
        var editor = Open(data);

        Ui.Click(editor, "recheckUrlToolStripMenuItem_Click");
        // Answering Yes deletes every reported row.
        var text = Ui.Answer(DialogResult.Yes);
        foreach (var line in new[] { "1個のURLはウェブページではありません。", "1個のURLは外部リンクです。",
            "1個のURLはリンク切れです。", "1個のURLはrobots.txtでブロックされています。", "1個のURLはNOINDEXでブロックされています。",
            "1個の画像のURLはリンク切れです。", "1個の画像のURLはrobots.txtでブロックされています。", "今すぐ削除しますか?" })
        {
            Assert.Contains(line, text);
        }
        Settle();
        Assert.Equal(new[] { "/site/a.html|||", "/site/index.html|||" }, Rows(editor));
        // Image rows keep their list order rather than URL order.
        Assert.Equal(new[] { "/site/index.html|/site/img/a.png||||", "/site/a.html|/site/img/b.png||||" }, Rows(editor, "imageListView"));
        Ui.CloseAll();
    }

    [Fact]
    public void RecheckAbortedWhileCheckingTheImagesReportsNothing()
    {
        Site.Shared.Add("/site/wrecheck.html", Site.Html("Recheck", "<img src=\"slow/i.png\">"));
        Site.Shared.Add("/site/slow/i.png", "image/png", "png");
        // The last page is downloaded, so the check goes on from the download; or it is not a page
        // and the check goes on at once.
        foreach (var last in new[] { "/site/wrecheck.html", "/site/img/a.png" })
        {
            var data = NewData(last);
            data.ImageChecked = true;
            Image(data, "/site/wrecheck.html", "/site/slow/i.png");
            var editor = Open(data);
            var heads = Site.Shared.Requests.Count(r => r == "HEAD /site/slow/i.png");
            Ui.Click(editor, "recheckUrlToolStripMenuItem_Click");
            var dialog = Ui.WaitForm<RecheckUrlDialog>();
            Ui.WaitFor(() => Site.Shared.Requests.Count(r => r == "HEAD /site/slow/i.png") > heads);
            Ui.Click(dialog, "abortButton_Click");
            Ui.WaitFor(() => !dialog.Visible);
            Settle();
            // A visible message box at this point would be the report, and aborting must leave
            // none.
            Assert.DoesNotContain(Ui.OpenForms(), f => f.GetType().Name == "MessageBoxForm" && Ui.Do(() => f.Visible));
            Ui.CloseAll();
        }
    }

    [Fact]
    public void AddNewPagesOffersTheNewPagesAndImagesOfTheSite()
    {
        var data = NewData("/site/index.html");
        data.ImageChecked = true;
        Image(data, "/site/index.html", "/site/img/a.png");
        var editor = Open(data);
        // Four pages and one image are offered; b.html keeps its query in the new row.
        Assert.Equal("4個のウェブページが追加できます。\r\n1個の画像が追加できます。\r\n追加しますか?", AddNewPages(editor));
        Settle();
        Assert.Equal(new[] { "/site/a.html|||", "/site/b.html?sid=1&x=2|||", "/site/c.html|||", "/site/index.html|||", "/site/nofollow.html|||" },
            Rows(editor).OrderBy(r => r, StringComparer.Ordinal));
        Assert.Equal(new[] { "/site/a.html|/site/img/b.png||||", "/site/index.html|/site/img/a.png||||" },
            Rows(editor, "imageListView").OrderBy(r => r, StringComparer.Ordinal));
        Ui.CloseAll();
    }

    [Fact]
    public void ReloadLastModifiedAsksOnAFailureThenIgnoreGoesOnAndAbortStops()
    {
        var data = NewData();
        data.LastmodChecked = true;
        foreach (var p in new[] { "/site/a.html", "/site/missing.html", "/site/noindex.html", "/site/x-missing.html" })
            data.WebAttributesCollection[U(p)] = new UrlOptions { Lastmod = "2000-01-01" };
        var editor = Open(data);
        // Built like the lastmod cell: the site's Last-Modified in local time with its offset.
        var got = new DateTime(1994, 11, 15, 12, 45, 26, DateTimeKind.Utc).ToLocalTime().ToString("yyyy-MM-ddTHH:mm:ssK");
        // Joins column 1, the lastmod, of each row in list order: a, missing, noindex, x-missing.
        Func<string> lastmods = () => string.Join(",", Rows(editor).Select(r => r.Split('|')[1]));

        // 無視 with 以降このメッセージを表示しない: the later failure is not asked about.
        Ui.Click(editor, "reloadLastModifiedToolStripMenuItem_Click");
        var dialog = Ui.WaitForm<ServerErrorDialog>();
        Assert.Contains(U("/site/missing.html"), Ui.Do(() => Control<Label>(dialog, "messageLabel").Text));
        Ui.Do(() => { dialog.notShowCheckBox.Checked = true; });
        Ui.Close(dialog, DialogResult.Ignore);
        Settle();
        Assert.DoesNotContain(Ui.OpenForms(), f => f is ServerErrorDialog && Ui.Do(() => f.Visible));
        // missing.html fails and keeps its old value, and noindex.html gets the date;
        // x-missing.html fails too, but with the box suppressed it is skipped without asking.
        Assert.Equal(got + ",2000-01-01," + got + ",2000-01-01", lastmods());

        // Every lastmod is reset so the second run starts from equal values.
        Ui.Do(() => { foreach (ListViewItem i in Control<ListView>(editor, "webListView").Items) i.SubItems[1].Text = "2000-01-01"; });
        Ui.Click(editor, "reloadLastModifiedToolStripMenuItem_Click");
        dialog = Ui.WaitForm<ServerErrorDialog>(d => d != dialog);
        Ui.Close(dialog, DialogResult.Abort);
        Settle();
        // Abort at the first failure stops the run there, so every row after a.html keeps
        // 2000-01-01.
        Assert.Equal(got + ",2000-01-01,2000-01-01,2000-01-01", lastmods());
        Ui.CloseAll();
    }
    [Fact]
    public void ImportReplacesTheRowsWithTheSitemapsAfterAskingForTheWebsiteUrl()
    {
        var path = Tmp(".xml");
        // A sitemap with one url element holding only loc and priority.
        File.WriteAllText(path, "<urlset xmlns=\"http://www.sitemaps.org/schemas/sitemap/0.9\"><url><loc>" + U("/site/c.html") +
            "</loc><priority>0.8</priority></url></urlset>");
        var editor = Open(NewData("/site/index.html", "/site/a.html"));
        Ui.Click(editor, "importToolStripMenuItem_Click");
        Ui.AnswerFile(path);
        // The website URL dialog is accepted as it stands, and the import then replaces both rows
        // with c.html.
        Ui.Close(Ui.WaitForm<InputUrlDialog>(), DialogResult.OK);
        Ui.WaitFor(() => Control<ListView>(editor, "webListView").Items.Count == 1);
        Assert.Equal(new[] { "/site/c.html|||0.8" }, Rows(editor));
        Ui.CloseAll();
        File.Delete(path);
    }

    [Fact]
    public void HelpMenuOpensTheManualAndTheAboutBox()
    {
        var editor = Open(NewData("/site/index.html"));
        // The help item is expected to open the manual's address.
        Assert.Equal("http://help.example/ssitemapeditor/manual.html", Ui.OpenedAddress(editor, "viewHelpToolStripMenuItem_Click"));
        Ui.Click(editor, "aboutToolStripMenuItem_Click");
        Ui.Close(Ui.WaitForm<AboutDialog>(), DialogResult.OK);
        Ui.CloseAll();
    }
}
