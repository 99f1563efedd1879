/*
 * Shows a page in a secondary browser window with back, forward, stop and reload buttons and an
 * address box, and can pass the address box's URL to the owning FormMain. The constructor restores
 * the icon, size and window state from application settings, wires the history and title events,
 * and stores the start URL that Load then opens. Closing writes the size and window state back to
 * the same settings, so the next sub browser opens the same way.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace sSitemapEditor
{
    public partial class FormSubBrowser : Form
    {
        /// <summary>
        /// Start address passed to the constructor; it is navigated to only once, when the form
        /// loads.
        /// </summary>
        private string url;

        public FormSubBrowser(string url)
        {
            InitializeComponent();
            this.Icon = global::sSitemapEditor.Properties.Resources.sSitmapEditor;
            this.Size = global::sSitemapEditor.Properties.Settings.Default.SubFormSize;
            this.Text = Application.ProductName;
            this.WindowState = global::sSitemapEditor.Properties.Settings.Default.SubWindowState;

            // The back and forward buttons start disabled in the designer and are switched on and
            // off only by these history events.
            extendedWebBrowser1.CanGoBackChanged += new EventHandler(extendedWebBrowser1_CanGoBackChanged);
            extendedWebBrowser1.CanGoForwardChanged += new EventHandler(extendedWebBrowser1_CanGoForwardChanged);
            extendedWebBrowser1.DocumentTitleChanged += new EventHandler(extendedWebBrowser1_DocumentTitleChanged);

            this.url = url;
        }

        private void SubBrowser_Load(object sender, EventArgs e)
        {
            extendedWebBrowser1.Navigate(url);
        }

        /// <summary>
        /// A normal-state size is always saved: when maximized or minimized, Size is that state's
        /// frame, so RestoreBounds.Size is stored instead.
        /// </summary>
        private void SubBrowser_FormClosing(object sender, FormClosingEventArgs e)
        {
            switch (this.WindowState)
            {
                case FormWindowState.Maximized:
                    global::sSitemapEditor.Properties.Settings.Default.SubWindowState = FormWindowState.Maximized;
                    global::sSitemapEditor.Properties.Settings.Default.SubFormSize = this.RestoreBounds.Size;
                    break;

                case FormWindowState.Normal:
                    global::sSitemapEditor.Properties.Settings.Default.SubWindowState = FormWindowState.Normal;
                    global::sSitemapEditor.Properties.Settings.Default.SubFormSize = this.Size;
                    break;

                // A minimized window is recorded as Normal so the next sub browser does not open
                // minimized.
                case FormWindowState.Minimized:
                    global::sSitemapEditor.Properties.Settings.Default.SubWindowState = FormWindowState.Normal;
                    global::sSitemapEditor.Properties.Settings.Default.SubFormSize = this.RestoreBounds.Size;
                    break;
            }
        }
        
        private void urlToolStripSpringTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Return navigates, and the typed text is passed to Navigate unchanged.
            if (e.KeyCode == Keys.Return)
            {
                extendedWebBrowser1.Navigate(this.toolStripSpringTextBox1.Text);
            }
        }

        private void extendedWebBrowser1_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {        
            // GetLeftPart(UriPartial.Query) keeps the address up to and including the query and
            // drops any fragment, e.g. .../a?b=1#top is shown as .../a?b=1.
            this.toolStripSpringTextBox1.Text = this.extendedWebBrowser1.Url.GetLeftPart(UriPartial.Query);
        }

        private void backToolStripButton_Click(object sender, EventArgs e)
        {
            extendedWebBrowser1.GoBack();
        }

        private void extendedWebBrowser1_CanGoBackChanged(object sender, EventArgs e)
        {
            backToolStripButton.Enabled = extendedWebBrowser1.CanGoBack;        
        }

        private void forwardToolStripButton_Click(object sender, EventArgs e)
        {
            extendedWebBrowser1.GoForward();
        }

        private void extendedWebBrowser1_CanGoForwardChanged(object sender, EventArgs e)
        {
            forwardToolStripButton.Enabled = extendedWebBrowser1.CanGoForward;
        }

        private void mainToolStripButton_Click(object sender, EventArgs e)
        {
            // Expects Owner to be the FormMain that opened this window; the box's current text is
            // sent even if it was edited without pressing Return.
            FormMain f = (FormMain)Owner;
            f.Navigate(toolStripSpringTextBox1.Text);
        }

        private void stopToolStripButton_Click(object sender, EventArgs e)
        {
            extendedWebBrowser1.Stop();
        }

        private void reloadToolStripButton_Click(object sender, EventArgs e)
        {
            // A blank page, or none before the first load, is not reloaded.
            if (extendedWebBrowser1.Url != null && !extendedWebBrowser1.Url.Equals("about:blank"))
            {
                extendedWebBrowser1.Refresh();
            }
        }

        private void extendedWebBrowser1_DocumentTitleChanged(object sender, EventArgs e)
        {
            this.titleLabel.Text = extendedWebBrowser1.DocumentTitle;
        }

        private void extendedWebBrowser1_BeforeNewWindow(object sender, EventArgs e)
        {
            // The cast relies on ExtendedWebBrowser raising BeforeNewWindow with
            // WebBrowserExtendedNavigatingEventArgs.
            WebBrowserExtendedNavigatingEventArgs navigating = (WebBrowserExtendedNavigatingEventArgs)e;
            // Cancelling the new window and navigating this control instead keeps links meant for
            // a new window inside this sub browser.
            navigating.Cancel = true;

            extendedWebBrowser1.Navigate(navigating.Url);
        }
    }
}
