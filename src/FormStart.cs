/*
 * Drives the start window. It checks the entered start URL, then crawls the site breadth-first,
 * collecting page entries and, optionally, image entries for a sitemap before handing them to
 * FormMain. The start button reads robots.txt and the start page's headers, registers that page
 * and, for HTML, begins a download chain. In that chain each finished page is parsed by
 * extractLinkAsync, whose links are checked by header requests, sorted into the registered or
 * rejected sets, and queued when they are followable HTML. The completion handler then downloads
 * the next queued page, so only one download runs at a time, and the crawl ends when the queue is
 * empty. Opening saved data, importing an XML sitemap or pressing the edit button replaces this
 * form with FormMain as the application's main form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace sSitemapEditor
{
	public partial class FormStart : Form
	{
		/// <summary>
		/// Lastmod output format; K writes the offset of a Local DateTime, so a value in a UTC+9
		/// zone ends in +09:00.
		/// </summary>
		private const string W3CDATETIME = "yyyy-MM-ddTHH:mm:ssK";
		private const string NL = "\r\n";
		/// <summary>
		/// Caption of this window and of every message box shown through showErrorMessage.
		/// </summary>
		private const string TITLE = "ページ情報読み込み";

		/// <summary>
		/// Normalized start URL, assigned as a side effect of validateUrlTextBox and used later for
		/// the domain lookup and the external-link test.
		/// </summary>
		private string websiteUrl;
		private RobotsExclusion robotsExclusion;
		/// <summary>
		/// Created on the first download and reused for every page, so that one completion handler
		/// drives the whole queue.
		/// </summary>
		private WebClient downloadClient;

		/// <summary>
		/// Set by abort when no download is running; polled before each header request and after
		/// each page, and cleared by setControlCanceled and at every start.
		/// </summary>
		private bool canceled = false;

		/// <summary>
		/// Current options, created in FormStart_Load and replaced by each successful option read;
		/// its image limit settings are carried into the next read.
		/// </summary>
		private SavedData data;

		public FormStart()
			: this(null)
		{ }

		/// <summary>
		/// Registered pages keyed by URL; Add throws on a duplicate key, so new URLs pass isNewUrl
		/// first, and the start page is added right after the collections are cleared.
		/// </summary>
		private SortedDictionary<string, UrlOptions> webAttributesCollection = new SortedDictionary<string, UrlOptions>();
		private SortedSet<ImageOptions> imageAttributesCollection = new SortedSet<ImageOptions>();
		/// <summary>
		/// Pages waiting to be downloaded, in discovery order, which makes the crawl breadth-first.
		/// </summary>
		private Queue<WebHeaders> headersCollection = new Queue<WebHeaders>();
		/// <summary>
		/// URLs already rejected or failed, so later checks skip them during this run.
		/// </summary>
		private SortedSet<string> unregisterHrefCollection = new SortedSet<string>();
		/// <summary>
		/// Images already accepted; a later link to one is attached to the current page without a
		/// new header request.
		/// </summary>
		private SortedSet<string> registeredImageUrlColection = new SortedSet<string>();

		public FormStart(string url)
		{
			InitializeComponent();

			Text = TITLE + " - " + Application.ProductName;
			Icon = Properties.Resources.sSitmapEditor;
			aboutToolStripMenuItem.Text = Application.ProductName + "について(&A)";

			var myDocuments = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			openFileDialog1.InitialDirectory = myDocuments;
			openFileDialog1.Filter = Application.ProductName + "データファイル(*.sse)|*.sse|すべてのファイル(*.*)|*.*";
			importFileDialog.InitialDirectory = myDocuments;

			lastmodDateTimePicker.Value = DateTime.Now;
			// The handler is attached only after the initial value is set, so that assignment
			// neither ticks the lastmod box nor switches to picker mode.
			lastmodDateTimePicker.ValueChanged += new EventHandler(lastmodDateTimePicker_ValueChanged);

			if (!string.IsNullOrEmpty(url))
			{
				urlTextBox.Text = url;
			}
		}

		private void FormStart_Load(object sender, EventArgs e)
		{
			if (Environment.OSVersion.Version.Major < 6)
			{
				ToolStripManager.RenderMode = ToolStripManagerRenderMode.System;
			}
			// Later handlers read data, so they rely on this having run before any menu or button
			// is used.
			data = new SavedData();
		}

		/// <summary>
		/// Loads a saved file and opens it in FormMain; a null result leaves this form as it is.
		/// </summary>
		private void openToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var result = openFileDialog1.ShowDialog();
			if (result != DialogResult.OK)
			{
				return;
			}

			var filePath = openFileDialog1.FileName;

			this.Cursor = Cursors.WaitCursor;
			var data = FileMenu.Open(filePath);
			if (data == null)
			{
				this.Cursor = Cursors.Default;
				return;
			}

			// robots.txt of the saved site's domain is fetched synchronously, holding the UI
			// thread under a wait cursor.
			var domain = DownloadUri.ToDomain(data.WebsiteUrl);
			var robotsExclusionText = RobotsExclusion.ReadRobotsTxt(domain);
			robotsExclusion = new RobotsExclusion(domain, robotsExclusionText);

			this.Cursor = Cursors.Default;

			var formMain = new FormMain();
			formMain.Data = data;
			formMain.RobotsExclusion = robotsExclusion;
			// Only this path passes a file name; import leaves it unset.
			formMain.SaveFileName = filePath;
			// Making FormMain the application context's main form before Close keeps the
			// application running when this form closes.
			sSitemapEditor.Program.mainApplicationContext.MainForm = formMain;
			formMain.Show();
			Close();
		}

		/// <summary>
		/// Same hand-over as opening saved data, but starting from an XML sitemap and without a
		/// save file name.
		/// </summary>
		private void importToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var result = importFileDialog.ShowDialog();
			if (result != DialogResult.OK)
			{
				return;
			}

			var filePath = importFileDialog.FileName;

			this.Cursor = Cursors.WaitCursor;
			var data = FileMenu.Import(filePath);
			if (data == null)
			{
				this.Cursor = Cursors.Default;
				return;
			}

			var domain = DownloadUri.ToDomain(data.WebsiteUrl);
			var robotsExclusionText = RobotsExclusion.ReadRobotsTxt(domain);
			robotsExclusion = new RobotsExclusion(domain, robotsExclusionText);

			this.Cursor = Cursors.Default;

			var formMain = new FormMain();
			formMain.Data = data;
			formMain.RobotsExclusion = robotsExclusion;
			sSitemapEditor.Program.mainApplicationContext.MainForm = formMain;
			formMain.Show();
			this.Close();
		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Validates the URL first; the settings Accelerator returns are kept in data and copied
		/// into the options of the next crawl.
		/// </summary>
		private void acceleratorToolStripMenuItem_Click(object sender, EventArgs e)
		{
			websiteUrl = validateUrlTextBox();
			if (websiteUrl == null)
			{
				return;
			}
			// The raw text box value is stored here, not the normalized websiteUrl.
			data.WebsiteUrl = urlTextBox.Text;
			data = ToolMenu.Accelerator(data);
		}

		private void viewHelpToolStripMenuItem_Click(object sender, EventArgs e)
		{
			HelpMenu.ViewHelp();
		}

		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			HelpMenu.ShowAbout();
		}

		/// <summary>
		/// Starts a crawl. Buttons are set and every collection and the cancel flag are reset
		/// before options are read, so results of an earlier run never mix in; an option error
		/// re-enables the buttons through showErrorMessage.
		/// </summary>
		private async void startButton_Click(object sender, EventArgs e)
		{
			startButton.Enabled = false;
			abortButton.Enabled = true;
			editButton.Enabled = false;

			statusLabel.Text = "";
			errorTextBox.Clear();
			webAttributesCollection.Clear();
			imageAttributesCollection.Clear();
			headersCollection.Clear();
			unregisterHrefCollection.Clear();
			registeredImageUrlColection.Clear();
			canceled = false;

			var options = getOptionsAndInithialValues();
			if (options == null)
			{
				return;
			}
			data = options;

			var authority = DownloadUri.ToDomain(websiteUrl);
			this.Cursor = Cursors.AppStarting;

			statusLabel.Text = "読み込み中 : " + authority + "/robots.txt";

			// Awaiting keeps the UI responsive; an abort during this wait only sets canceled,
			// which is checked right after.
			var robotsExclusionText = await RobotsExclusion.ReadRobotsTxtAsync(authority);
			robotsExclusion = new RobotsExclusion(authority, robotsExclusionText);

			statusLabel.Text = "読み込み中 : " + websiteUrl;
			if (canceled)
			{
				setControlCanceled();
				return;
			}
			WebHeaders headers = null;
			try
			{
				// Header request for the start page; any failure, including a malformed URI, ends
				// the run here, with the cursor restored in finally.
				headers = await WebHeaders.GetHeadersAsync(new Uri(websiteUrl));
			}
			catch (Exception ex)
			{
				showErrorMessage(ex.Message);
				urlTextBox.Select();
				statusLabel.Text = "";
				return;
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}

			if (!ContentTypes.ContainsWeb(headers.ContentType))
			{
				showErrorMessage("URLはウェブページでありません。");
				urlTextBox.Select();
				statusLabel.Text = "";
				return;
			}

			// The start page is listed only if robots.txt allows it and its X-Robots-Tag is not
			// noindex; it may still be crawled for links.
			if (robotsExclusion.CheckWebPageUrl(websiteUrl) && !HtmlText.RobotsIsNoindex(headers.XRobotsTag))
			{
				registerWebUrlAttributes(websiteUrl, headers.LastModifiedToW3C());
			}
			else
			{
				unregisterHrefCollection.Add(websiteUrl);
			}

			// Non-HTML or nofollow start pages finish at once, leaving only the start entry.
			if (!ContentTypes.ContainsHtml(headers.ContentType) || HtmlText.RobotsIsNofollow(headers.XRobotsTag))
			{
				statusLabel.Text = "終了。編集開始ボタンを押してください。";
				downloadClient = null;

				startButton.Enabled = true;
				abortButton.Enabled = false;
				editButton.Enabled = true;
				return;
			}

			// From here the run continues in downloadClient_DownloadDataCompleted.
			downloadData(headers);
		}

		/// <summary>
		/// Builds a fresh SavedData from the form and returns null after a message for the first
		/// invalid field; fields whose box is unticked keep the SavedData defaults.
		/// </summary>
		private SavedData getOptionsAndInithialValues()
		{
			var data = new SavedData();
			// Image limit settings chosen through the accelerator survive because they are copied
			// from the current data.
			data.LimitedImageExtensions = this.data.LimitedImageExtensions;
			data.LimitedImageLocations = this.data.LimitedImageLocations;
			data.ImageLocations = this.data.ImageLocations;

			data.WebsiteUrl = validateUrlTextBox();
			if (data.WebsiteUrl == null)
			{
				return null;
			}

			data.LastmodChecked = lastmodCheckBox.Checked;
			if (lastmodCheckBox.Checked && pickerRadioButton.Checked)
			{
				// SpecifyKind marks the picker value as local, so the W3C format later writes the
				// local offset.
				var dateTime = DateTime.SpecifyKind(lastmodDateTimePicker.Value, DateTimeKind.Local);
				data.Lastmod = dateTime;
			}

			data.ChangefreqChecked = changefreqCheckBox.Checked;
			if (changefreqCheckBox.Checked)
			{
				data.Changefreq = Sitemap.NormalizeChangefreq(changefreqComboBox.Text);
				// An empty normalized value is treated as invalid input.
				if (data.Changefreq.Length == 0)
				{
					showErrorMessage("更新頻度の値が正しくありません");
					changefreqComboBox.Select();
					return null;
				}
			}

			data.PriorityChecked = priorityCheckBox.Checked;
			if (priorityCheckBox.Checked)
			{
				data.Priority = Sitemap.NormalizePriority(priorityComboBox.Text);
				if (data.Priority.Length == 0)
				{
					showErrorMessage("優先度の値が正しくありません");
					priorityComboBox.Select();
					return null;
				}
			}

			// Caption, geo location and title keep a fixed text only when their text radio button
			// is chosen; otherwise the link label or alt text is used per image.
			data.ImageChecked = imageCheckBox.Checked;
			if (data.ImageChecked)
			{
				data.CaptionChecked = captionCheckBox.Checked;
				if (captionCheckBox.Checked && captionTextRadioButton.Checked)
				{
					data.Caption = captionTextBox.Text;
				}

				data.Geo_locationChecked = geoCheckBox.Checked;
				if (geoCheckBox.Checked && geoTextRadioButton.Checked)
				{
					data.Geo_location = geoTextBox.Text;
				}

				data.TitleChecked = titleCheckBox.Checked;
				if (titleCheckBox.Checked && titleTextRadioButton.Checked)
				{
					data.Title = titleTextBox.Text;
				}

				data.LicenseChecked = licenseCheckBox.Checked;
				if (licenseCheckBox.Checked)
				{
					data.License = Sitemap.NormalizeImageLoc(licenseTextBox.Text);
					if (data.License.Length == 0)
					{
						showErrorMessage("画像のライセンスへのURLを入力してください");
						licenseTextBox.Select();
						return null;
					}
				}
			}

			return data;
		}

		/// <summary>
		/// Each message shown through here is followed by a return to the idle button state.
		/// </summary>
		private void showErrorMessage(string message)
		{
			MessageBox.Show(message, TITLE);
			initializeButtom();
		}

		/// <summary>
		/// headers travels as UserState, so the completion handler knows which page the bytes
		/// belong to. Downloads start only from the start button and from the completion handler
		/// after the previous one ends.
		/// </summary>
		private void downloadData(WebHeaders headers)
		{
			if (downloadClient == null)
			{
				downloadClient = new WebClient();
				downloadClient.Headers.Add("User-Agent", DownloadUri.UserAgent);
				downloadClient.DownloadDataCompleted += new DownloadDataCompletedEventHandler(downloadClient_DownloadDataCompleted);
			}
			downloadClient.DownloadDataAsync(headers.Uri, headers);
		}

		/// <summary>
		/// Runs after each page download: handles a cancel, logs a failure and moves on, parses a
		/// success, then starts the next queued page or finishes.
		/// </summary>
		private async void downloadClient_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
		{
			if (e.Cancelled)
			{
				this.Cursor = Cursors.Default;
				statusLabel.Text = "中断しました。";
				initializeButtom();
				return;
			}

			// A failed page is only logged; the crawl continues with the queue.
			if (e.Error != null)
			{
				var headers = (WebHeaders)e.UserState;
				errorTextBox.Text += headers.Uri.AbsoluteUri + " : " + e.Error.Message + NL;
			}
			else
			{
				var source = e.Result;
				var headers = (WebHeaders)e.UserState;

				// False means a cancel was already handled inside extraction, so nothing more is
				// done.
				if (!await extractLinkAsync(headers, source))
				{
					return;
				}
			}

			// Abort pressed after the page's last check has only set the flag.
			if (canceled)
			{
				setControlCanceled();
				return;
			}

			if (headersCollection.Count > 0)
			{
				var headers = headersCollection.Dequeue();
				statusLabel.Text = "読み込み中 : " + headers.Uri.AbsoluteUri;
				downloadData(headers);
				return;
			}

			// Always true here, since a non-empty queue returned above.
			if (headersCollection.Count == 0)
			{
				this.Cursor = Cursors.Default;
				statusLabel.Text = "終了。編集開始ボタンを押してください。";
				startButton.Enabled = true;
				abortButton.Enabled = false;
				editButton.Enabled = true;
			}
		}

		/// <summary>
		/// Clearing the flag lets the next start run without being stopped at once.
		/// </summary>
		private void setControlCanceled()
		{
			this.Cursor = Cursors.Default;
			statusLabel.Text = "中断しました。";
			initializeButtom();
			canceled = false;
		}

		/// <summary>
		/// Parses one downloaded page and checks its links, returning false only when a cancel
		/// stopped it. Anchors, areas and frames may yield pages or images; img tags yield images
		/// only.
		/// </summary>
		private async Task<bool> extractLinkAsync(WebHeaders headers, byte[] source)
		{
			// The charset from Content-Type is passed when the header gave one.
			var htmlText = (headers.Charset.Length > 0)
				? new HtmlText(headers.Uri, source, headers.Charset)
				: new HtmlText(headers.Uri, source);
			var robots = htmlText.GetRobots();
			var googlebot = htmlText.GetGooglebot();
			var pageAddress = headers.Uri.AbsoluteUri;
			// A meta noindex removes the entry that was registered from the headers alone, and
			// marks the page rejected.
			if (HtmlText.RobotsIsNoindex(robots) || HtmlText.RobotsIsNoindex(googlebot))
			{
				webAttributesCollection.Remove(pageAddress);
				unregisterHrefCollection.Add(pageAddress);
			}
			// Nofollow stops link extraction but still counts as success, so the queue carries on.
			if (HtmlText.RobotsIsNofollow(robots) || HtmlText.RobotsIsNofollow(googlebot))
			{
				return true;
			}

			var baseUri = htmlText.GetBaseUri();

			var aTagCollection = htmlText.GetA();
			for (int j = 0; j < aTagCollection.Length; j++)
			{
				var tag = aTagCollection[j];

				var rel = HtmlText.GetRel(tag);
				if (HtmlText.RelIsNofollow(rel))
				{
					continue;
				}

				var href = HtmlText.GetHref(tag);				
				// CreateLoc may give null for an unusable href; isNewUrl rejects that.
				var loc = Sitemap.CreateLoc(baseUri, href);
				var label = HtmlText.GetAnchorText(tag);
				if (!isNewUrl(pageAddress, loc, label))
				{
					continue;
				}

				// The cancel check precedes each header request, the slow step.
				if (canceled)
				{
					setControlCanceled();
					return false;
				}

				var newHeaders = await getLinkHeadersAsync(loc);
				// Null means the request failed; the URL is already logged and rejected.
				if (newHeaders == null)
				{
					continue;
				}

				if (ContentTypes.ContainsWeb(newHeaders.ContentType))
				{
					addLocInCollections(loc, newHeaders);
				}
				else if (imageCheckBox.Checked && ContentTypes.ContainsImage(newHeaders.ContentType))
				{
					// Images found through links are attached to this page only when the page
					// itself is registered.
					await addImageLocInCollectionAsync(pageAddress, loc, label, newHeaders.XRobotsTag);

				}
				else
				{
					unregisterHrefCollection.Add(loc);
				}
			}

			var areaTagCollection = htmlText.GetArea();
			for (int j = 0; j < areaTagCollection.Length; j++)
			{
				var tag = areaTagCollection[j];

				var href = HtmlText.GetHref(tag);
				var loc = Sitemap.CreateLoc(baseUri, href);
				var alt = HtmlText.GetAlt(tag);
				if (!isNewUrl(pageAddress, loc, alt))
				{
					continue;
				}

				if (canceled)
				{
					setControlCanceled();
					return false;
				}

				var newHeaders = await getLinkHeadersAsync(loc);
				if (newHeaders == null)
				{
					continue;
				}

				if (ContentTypes.ContainsWeb(newHeaders.ContentType))
				{
					addLocInCollections(loc, newHeaders);
				}
				else if (imageCheckBox.Checked && ContentTypes.ContainsImage(newHeaders.ContentType))
				{
					if (canceled)
					{
						setControlCanceled();
						return false;
					}
					await addImageLocInCollectionAsync(pageAddress, loc, alt, newHeaders.XRobotsTag);
				}
				else
				{
					unregisterHrefCollection.Add(loc);
				}
			}


			var frameTagCollection = htmlText.GetFrame();
			for (int j = 0; j < frameTagCollection.Length; j++)
			{
				var tag = frameTagCollection[j];

				var src = HtmlText.GetSrc(tag);
				var loc = Sitemap.CreateLoc(baseUri, src);
				// Frames carry no text, so images found there get an empty label.
				if (!isNewUrl(pageAddress, loc, ""))
				{
					continue;
				}

				if (canceled)
				{
					setControlCanceled();
					return false;
				}

				var newHeaders = await getLinkHeadersAsync(loc);
				if (newHeaders == null)
				{
					continue;
				}

				if (ContentTypes.ContainsWeb(newHeaders.ContentType))
				{
					addLocInCollections(loc, newHeaders);
				}
				else if (imageCheckBox.Checked && ContentTypes.ContainsImage(newHeaders.ContentType))
				{
					await addImageLocInCollectionAsync(pageAddress, loc, "", newHeaders.XRobotsTag);
				}
				else
				{
					unregisterHrefCollection.Add(loc);
				}
			}
			// img tags are read only with image collection on and only for a registered page,
			// since images need a page entry to attach to.
			if (!imageCheckBox.Checked || !webAttributesCollection.ContainsKey(pageAddress))
				return true;

			var imgTagCollection = htmlText.GetImg();
			for (int j = 0; j < imgTagCollection.Length; j++)
			{
				var tag = imgTagCollection[j];

				var src = HtmlText.GetSrc(tag);
				var loc = Sitemap.CreateLoc(baseUri, src);
				var alt = HtmlText.GetAlt(tag);
				// img sources bypass isNewUrl, so the external extension and location limits are
				// not applied here.
				if (loc == null || unregisterHrefCollection.Contains(loc))
				{
					continue;
				}

				// An image already accepted is attached again with this tag's alt, without another
				// request.
				if (registeredImageUrlColection.Contains(loc))
				{
					registerImageAttributes(pageAddress, loc, alt);
					continue;
				}

				if (canceled)
				{
					setControlCanceled();
					return false;
				}

				var newHeaders = await getLinkHeadersAsync(loc);
				// A src that turns out to be a web page is skipped without being rejected, so a
				// link to it can still register it.
				if (newHeaders == null || ContentTypes.ContainsWeb(newHeaders.ContentType))
				{
					continue;
				}

				if (!ContentTypes.ContainsImage(newHeaders.ContentType))
				{
					unregisterHrefCollection.Add(loc);
					continue;
				}

				if (canceled)
				{
					setControlCanceled();
					return false;
				}
				if (await robotsExclusion.CheckImageUrlAsync(loc) && !HtmlText.RobotsIsNoindex(newHeaders.XRobotsTag))
				{
					registerImageAttributes(pageAddress, loc, alt);
					registeredImageUrlColection.Add(loc);
				}
				else
				{
					unregisterHrefCollection.Add(loc);
				}
			}
			return true;
		}

		/// <summary>
		/// Decides whether loc needs a header request; as a side effect it attaches an already
		/// accepted image to the page.
		/// </summary>
		private bool isNewUrl(string pageAddress, string loc, string label)
		{
			if (loc == null)
				return false;

			if (webAttributesCollection.ContainsKey(loc))
			{
				return false;
			}
			if (unregisterHrefCollection.Contains(loc))
			{
				return false;
			}

			var websiteLocation = DownloadUri.ToLocation(websiteUrl);
			// External URLs pass only as possible images: image collection must be on and the
			// optional extension and prefix limits must hold.
			if (Sitemap.IsExternalLink(websiteLocation, loc))
			{
				if (!imageCheckBox.Checked)
				{
					return false;
				}
				if (data.LimitedImageExtensions && !FileExtensions.ContainsImage(loc))
				{
					return false;
				}
				if (data.LimitedImageLocations)
				{
					// With location limits on but no prefixes listed, every external URL is
					// refused.
					if (data.ImageLocations.Length == 0)
					{
						return false;
					}
					// A match is a plain StartsWith against each listed prefix.
					if (!Array.Exists(data.ImageLocations, delegate(string d) { return loc.StartsWith(d); }))
					{
						return false;
					}
				}
			}

			if (registeredImageUrlColection.Contains(loc))
			{
				if (webAttributesCollection.ContainsKey(pageAddress))
				{
					registerImageAttributes(pageAddress, loc, label);
				}
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns null on any failure, after logging the URL and rejecting it so it is not tried
		/// again.
		/// </summary>
		private async Task<WebHeaders> getLinkHeadersAsync(string loc)
		{
			WebHeaders newHeaders = null;
			try
			{
				newHeaders = await WebHeaders.GetHeadersAsync(new Uri(loc));
			}
			catch (Exception ex)
			{
				errorTextBox.Text += loc + " : " + ex.Message + NL;
				unregisterHrefCollection.Add(loc);
			}
			return newHeaders;
		}

		/// <summary>
		/// External URLs reach here only after passing isNewUrl's image limits; if they turn out to
		/// be pages they are rejected.
		/// </summary>
		private void addLocInCollections(string loc, WebHeaders headers)
		{
			var websiteLocation = DownloadUri.ToLocation(websiteUrl);
			if (Sitemap.IsExternalLink(websiteLocation, loc))
			{
				unregisterHrefCollection.Add(loc);
				return;
			}

			if (robotsExclusion.CheckWebPageUrl(loc) && !HtmlText.RobotsIsNoindex(headers.XRobotsTag))
			{
				registerWebUrlAttributes(loc, headers.LastModifiedToW3C());
			}
			else
			{
				unregisterHrefCollection.Add(loc);
			}

			// Queueing depends only on content type and X-Robots-Tag nofollow, so a page left out
			// of the sitemap can still be crawled for its links.
			if (ContentTypes.ContainsHtml(headers.ContentType) && !HtmlText.RobotsIsNofollow(headers.XRobotsTag))
			{
				headersCollection.Enqueue(headers);
			}
		}

		/// <summary>
		/// lastmod comes from the Last-Modified value, from the current time when that is empty, or
		/// from the picker.
		/// </summary>
		private void registerWebUrlAttributes(string loc, string lastModified)
		{
			var attributes = new UrlOptions();

			if (lastmodCheckBox.Checked)
			{
				if (lastModifiedRadioButton.Checked)
				{
					if (lastModified.Length > 0)
					{
						attributes.Lastmod = lastModified;
					}
					else
					{
						var dateTime = DateTime.Now;
						attributes.Lastmod = dateTime.ToString(W3CDATETIME);
					}
				}
				else
				{
					var dateTime = DateTime.SpecifyKind(lastmodDateTimePicker.Value, DateTimeKind.Local);
					attributes.Lastmod = dateTime.ToString(W3CDATETIME);
				}
			}

			// These are the normalized values stored by getOptionsAndInithialValues; unticked
			// boxes give empty strings.
			attributes.Changefreq = changefreqCheckBox.Checked ? data.Changefreq : "";
			attributes.Priority = priorityCheckBox.Checked ? data.Priority : "";

			webAttributesCollection.Add(loc, attributes);
		}

		/// <summary>
		/// loc is the page address; nothing is stored if that page is not registered.
		/// </summary>
		private async Task addImageLocInCollectionAsync(string loc, string imageLoc, string label, string xRobotsTag)
		{
			if (!webAttributesCollection.ContainsKey(loc))
			{
				return;
			}

			if (await robotsExclusion.CheckImageUrlAsync(imageLoc) && !HtmlText.RobotsIsNoindex(xRobotsTag))
			{
				registerImageAttributes(loc, imageLoc, label);
				registeredImageUrlColection.Add(imageLoc);
			}
			else
			{
				unregisterHrefCollection.Add(imageLoc);
			}
		}

		/// <summary>
		/// Builds one page-image entry and merges it with entries already held for the same pair.
		/// Example: with caption taken from the label, an image first reached through a frame gets
		/// an entry with an empty caption; a later img with alt Logo on that page adds a second
		/// entry with caption Logo, and the first is removed because it lacks that caption.
		/// </summary>
		private void registerImageAttributes(string loc, string imageLoc, string label)
		{
			var attributes = new ImageOptions();

			attributes.Loc = loc;
			attributes.ImageLoc = imageLoc;

			if (captionCheckBox.Checked)
			{
				attributes.Caption = captionAltRadioButton.Checked ? label : captionTextBox.Text;
			}

			if (geoCheckBox.Checked)
			{
				attributes.Geo_location = geo_locationAltRadioButton.Checked ? label : geoTextBox.Text;
			}

			if (titleCheckBox.Checked)
			{
				attributes.Title = titleAltRadioButton.Checked ? label : titleTextBox.Text;
			}

			// The license is taken from the text box as typed.
			attributes.License = licenseCheckBox.Checked ? licenseTextBox.Text : "";

			// Entries the set already holds, by its own comparison, are not added twice.
			if (imageAttributesCollection.Contains(attributes))
			{
				return;
			}

			// A snapshot array, so entries can be removed from the set inside the loop below.
			var imageAttribuesArray = imageAttributesCollection
				.Where(image => image.Loc == loc && image.ImageLoc == imageLoc)
				.ToArray();

			if (imageAttribuesArray.Length == 0)
			{
				imageAttributesCollection.Add(attributes);
				return;
			}

			// With an empty label the existing entry is kept and no second one is added.
			if (label.Length == 0)
			{
				return;
			}

			imageAttributesCollection.Add(attributes);
			foreach (var x in imageAttribuesArray)
			{
				if ((x.Caption.Length == 0 && attributes.Caption.Length > 0)
					|| (x.Geo_location.Length == 0 && attributes.Geo_location.Length > 0)
					|| (x.Title.Length == 0 && attributes.Title.Length > 0))
				{
					imageAttributesCollection.Remove(x);
				}
			}
		}

		/// <summary>
		/// A running download is cancelled through the client, which reports Cancelled to the
		/// completion handler; otherwise the flag waits for the next check point.
		/// </summary>
		private void abortButton_Click(object sender, EventArgs e)
		{
			if (downloadClient != null && downloadClient.IsBusy)
			{
				downloadClient.CancelAsync();
			}
			else
			{
				canceled = true;
			}
			abortButton.Enabled = false;
		}

		/// <summary>
		/// If nothing has been crawled, builds a single entry for the start URL with blocking
		/// requests, reading robots.txt only if none is loaded. With crawled results, the options
		/// of that crawl are used as they are.
		/// </summary>
		private void editButton_Click(object sender, EventArgs e)
		{
			if (webAttributesCollection.Count == 0)
			{
				var options = getOptionsAndInithialValues();
				if (options == null)
				{
					return;
				}
				data = options;

				var authority = DownloadUri.ToDomain(websiteUrl);
				if (robotsExclusion == null)
				{
					this.Cursor = Cursors.AppStarting;
					var robotsExclusionText = RobotsExclusion.ReadRobotsTxt(authority);
					robotsExclusion = new RobotsExclusion(authority, robotsExclusionText);
				}

				WebHeaders headers = null;
				try
				{
					headers = WebHeaders.GetHeaders(new Uri(websiteUrl));
				}
				catch (Exception ex)
				{
					showErrorMessage(ex.Message);
					urlTextBox.Select();
					return;
				}
				finally
				{
					this.Cursor = Cursors.Default;
				}

				if (!ContentTypes.ContainsWeb(headers.ContentType))
				{
					showErrorMessage("URLはウェブページでありません。");
					urlTextBox.Select();
					return;
				}

				// If robots.txt or X-Robots-Tag excludes the start page, FormMain receives an
				// empty collection.
				if (robotsExclusion.CheckWebPageUrl(websiteUrl) && !HtmlText.RobotsIsNoindex(headers.XRobotsTag))
				{
					registerWebUrlAttributes(websiteUrl, headers.LastModifiedToW3C());
				}
			}

			// The crawl's collections are handed over as they are before this form gives way to
			// FormMain.
			data.WebAttributesCollection = webAttributesCollection;
			data.ImageAttributesCollection = imageAttributesCollection;

			var formMain = new FormMain();
			formMain.Data = data;
			formMain.RobotsExclusion = robotsExclusion;
			sSitemapEditor.Program.mainApplicationContext.MainForm = formMain;
			formMain.Show();
			Close();
		}

		private void urlTextBox_DragEnter(object sender, DragEventArgs e)
		{
			// Mono's X11 drop target offers a dragged URL as text only.
			if (e.Data.GetDataPresent("UniformResourceLocator") ||
				(Environment.OSVersion.Platform == PlatformID.Unix && e.Data.GetDataPresent(DataFormats.Text)))
			{
				e.Effect = DragDropEffects.Link;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		private void urlTextBox_DragDrop(object sender, DragEventArgs e)
		{
			// The text form of the dropped data becomes the URL.
			urlTextBox.Text = e.Data.GetData(DataFormats.Text).ToString();
		}

		private void lastModifiedRadioButton_Click(object sender, EventArgs e)
		{
			lastmodCheckBox.Checked = true;
		}

		private void lastmodDateTimePicker_MouseUp(object sender, MouseEventArgs e)
		{
			// A left click in the picker selects picker mode even when the value does not change.
			if (e.Button == MouseButtons.Left)
			{
				lastModifiedRadioButton.Checked = false;
				pickerRadioButton.Checked = true;
			}
		}

		private void lastmodDateTimePicker_ValueChanged(object sender, EventArgs e)
		{
			// Changing the date ticks lastmod and switches to picker mode.
			lastmodCheckBox.Checked = true;
			lastModifiedRadioButton.Checked = false;
			pickerRadioButton.Checked = true;
		}

		private void changefreqComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			changefreqCheckBox.Checked = true;
		}

		private void priorityComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			priorityCheckBox.Checked = true;
		}

		private void imageCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			imageGroupBox.Enabled = imageCheckBox.Checked;
		}

		private void captionAltRadioButton_Click(object sender, EventArgs e)
		{
			captionCheckBox.Checked = true;
		}

		/// <summary>
		/// Clicking the text box selects fixed-text mode; typing in it also ticks the caption box.
		/// </summary>
		private void captionTextBox_Click(object sender, EventArgs e)
		{
			captionAltRadioButton.Checked = false;
			captionTextRadioButton.Checked = true;
		}

		private void captionTextBox_TextChanged(object sender, EventArgs e)
		{
			captionCheckBox.Checked = true;
			captionAltRadioButton.Checked = false;
			captionTextRadioButton.Checked = true;
		}

		private void geoAltRadioButton_Click(object sender, EventArgs e)
		{
			geoCheckBox.Checked = true;
		}

		/// <summary>
		/// Same pairing as caption: click selects fixed text, typing also ticks the geo box.
		/// </summary>
		private void geoTextBox_Click(object sender, EventArgs e)
		{
			geo_locationAltRadioButton.Checked = false;
			geoTextRadioButton.Checked = true;
		}

		private void geoTextBox_TextChanged(object sender, EventArgs e)
		{
			geoCheckBox.Checked = true;
			geo_locationAltRadioButton.Checked = false;
			geoTextRadioButton.Checked = true;
		}

		private void titleAltRadioButton_Click(object sender, EventArgs e)
		{
			titleCheckBox.Checked = true;
		}

		/// <summary>
		/// Same pairing as caption: click selects fixed text, typing also ticks the title box.
		/// </summary>
		private void titleTextBox_Click(object sender, EventArgs e)
		{
			titleAltRadioButton.Checked = false;
			titleTextRadioButton.Checked = true;
		}

		private void titleTextBox_TextChanged(object sender, EventArgs e)
		{
			titleCheckBox.Checked = true;
			titleAltRadioButton.Checked = false;
			titleTextRadioButton.Checked = true;
		}

		private void licenseTextBox_TextChanged(object sender, EventArgs e)
		{
			licenseCheckBox.Checked = true;
		}

		private void licenseTextBox_DragEnter(object sender, DragEventArgs e)
		{
			// Mono's X11 drop target offers a dragged URL as text only.
			if (e.Data.GetDataPresent("UniformResourceLocator") ||
				(Environment.OSVersion.Platform == PlatformID.Unix && e.Data.GetDataPresent(DataFormats.Text)))
			{
				e.Effect = DragDropEffects.Link;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		private void licenseTextBox_DragDrop(object sender, DragEventArgs e)
		{
			licenseTextBox.Text = e.Data.GetData(DataFormats.Text).ToString();
		}

		/// <summary>
		/// Idle state: start and edit enabled, abort disabled.
		/// </summary>
		private void initializeButtom()
		{
			startButton.Enabled = true;
			abortButton.Enabled = false;
			editButton.Enabled = true;
		}

		/// <summary>
		/// Rejects empty input and the untouched default prefix, then normalizes with
		/// Sitemap.CreateLoc; websiteUrl is assigned even when that gives null.
		/// </summary>
		private string validateUrlTextBox()
		{
			var urlText = urlTextBox.Text;
			if (urlText.Length == 0 || urlText == "http://")
			{
				showErrorMessage("URLを入力してください");
				urlTextBox.Select();
				return null;
			}
			websiteUrl = Sitemap.CreateLoc(urlText);
			if (websiteUrl == null)
			{
				showErrorMessage("URLが正しくありません。");
				urlTextBox.Select();
				return null;
			}
			return websiteUrl;
		}
	}
}
