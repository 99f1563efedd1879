/*
 * Checks that the editor's window size, splitter position and list column widths, set before
 * closing, come back on a new editor for the same website, with the window in the normal state.
 */
using System.Drawing;
using System.Windows.Forms;
using sSitemapEditor;
using Xunit;

public class SettingsTests
{
    [Fact]
    public void WindowSizeStateAndColumnWidthsAreKeptForTheNextStart()
    {
        var data = new SavedData { WebsiteUrl = Site.Shared.Url("/site/index.html") };
        var editor = Ui.OpenEditor(data);
        Ui.Do(() =>
        {
            editor.Size = new Size(811, 633);
            Ui.Get<SplitContainer>(editor, "splitContainer1").SplitterDistance = 222;
            Ui.Get<ListView>(editor, "webListView").Columns[0].Width = 123;
            Ui.Get<ListView>(editor, "imageListView").Columns[5].Width = 77;
            editor.Close();
        });
        // Reloading the settings first makes the second editor read what closing the first one
        // stored, not values left in memory.
        Ui.Do(() => sSitemapEditor.Properties.Settings.Default.Reload());

        var next = Ui.OpenEditor(new SavedData { WebsiteUrl = data.WebsiteUrl });
        Assert.Equal(new Size(811, 633), Ui.Do(() => next.Size));
        Assert.Equal(FormWindowState.Normal, Ui.Do(() => next.WindowState));
        Assert.Equal(222, Ui.Do(() => Ui.Get<SplitContainer>(next, "splitContainer1").SplitterDistance));
        Assert.Equal(123, Ui.Do(() => Ui.Get<ListView>(next, "webListView").Columns[0].Width));
        Assert.Equal(77, Ui.Do(() => Ui.Get<ListView>(next, "imageListView").Columns[5].Width));
        Ui.CloseAll();
    }
}
