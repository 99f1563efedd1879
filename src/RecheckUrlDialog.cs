/*
 * Rechecks every page URL and image URL taken from the owning main form, sorting the index of each
 * failing entry into public lists by reason. Page URLs are walked one at a time through the shared
 * counter webUrlCount. For each URL, checkWebLocAsync either moves on through
 * recursiveCheckWebLocAsync or, for HTML, starts a WebClient download; the download's completion
 * handler inspects the page and then resumes the walk. After the last page, checkImageLocAsync
 * requests each distinct image URL that was not already found missing from its page. The abort
 * button cancels a running download or sets a flag read before network requests, and the dialog
 * result ends as Abort or OK.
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
	/// <summary>URLの再チェックを行うダイアログ</summary>
	public class RecheckUrlDialog : Form
	{
		/// <summary>
		/// Ties one image entry's position in the owner's arrays to the page that shows it, so
		/// every image result can be reported by that position.
		/// </summary>
		private class ImageUrlSet
		{
			/// <summary>画像のインデックス</summary>
			public int Index;

			/// <summary>画像を表示するページのURL</summary>
			public string Loc;

			/// <summary>image locの値</summary>
			public string ImageLoc;
		}

		#region グローバル変数
		/// <summary>
		/// Created on the first HTML download and reused for later ones; its completion event
		/// drives the page walk forward.
		/// </summary>
		private WebClient downloadClient;
		private string websiteLocation;
		private string[] webUrlArray;
		private ImageUrlSet[] imageUrlSetArray;
		private URLQuery query;
		private RobotsExclusion robotsExclusion;
		/// <summary>
		/// Index of the page URL being checked; every page result list records this value, so it
		/// advances only after the current URL's result is added.
		/// </summary>
		private int webUrlCount;
		/// <summary>
		/// Set by the abort button when no download is running, and read only just before network
		/// requests.
		/// </summary>
		private bool canceled;
		#endregion

		private IContainer components;
		private Label urlLabel;
		private Label label2;
		private Button abortButton;
		private ProgressBar progressBar1;

		public RecheckUrlDialog()
		{
			InitializeComponent();
			NoWebPageIndices = new List<int>();
			ExternalLinkIndices = new List<int>();
			WebBrokenLinkIndices = new List<int>();
			WebRobotsExclusionIndices = new List<int>();
			WebNoIndexIndices = new List<int>();

			NoImageIndices = new List<int>();
			ImageBrokenLinkIndices = new List<int>();
			ImageRobotsExclusionIndices = new List<int>();
			ImageNoIndexIndices = new List<int>();
		}

		/// <summary>
		/// web locでのエラー
		/// </summary>
		public List<int> NoWebPageIndices { get; private set; }

		/// <summary>
		/// webでの外部サイトリンク
		/// </summary>
		public List<int> ExternalLinkIndices { get; private set; }

		/// <summary>
		/// webでの壊れているページ
		/// </summary>
		public List<int> WebBrokenLinkIndices { get; private set; }

		/// <summary>
		/// robots.txt
		/// </summary>
		public List<int> WebRobotsExclusionIndices { get; private set; }

		/// <summary>
		/// ページでのnoindex
		/// </summary>
		public List<int> WebNoIndexIndices { get; private set; }

		/// <summary>
		/// imageでのエラー
		/// </summary>
		public List<int> NoImageIndices { get; private set; }

		/// <summary>
		/// imageでの壊れた画像
		/// </summary>
		public List<int> ImageBrokenLinkIndices { get; private set; }

		/// <summary>
		/// imageのrobots.txt
		/// </summary>
		public List<int> ImageRobotsExclusionIndices { get; private set; }

		/// <summary>
		/// imageでのページのnoindex
		/// </summary>
		public List<int> ImageNoIndexIndices { get; private set; }


		/// <summary>再チェック開始</summary>
		private async void RecheckUrlDialog_Shown(object sender, EventArgs e)
		{
			//オーナーから情報取得
			var mainForm = (FormMain)Owner;
			websiteLocation = mainForm.WebsiteLocation;
			webUrlArray = mainForm.GetWebUrlArray();
			var displayPageUrlArray = mainForm.GetDisplayPageUrlArray();
			var imageUrlArray = mainForm.GetImageUrlArray();
			// Builds one set per image entry, paired by index with the page URL at the same
			// position, so displayPageUrlArray must be at least as long as imageUrlArray.
			imageUrlSetArray = new ImageUrlSet[imageUrlArray.Length];
			for (var i = 0; i < imageUrlArray.Length; i++)
			{
				var set = new ImageUrlSet();
				set.Index = i;
				set.Loc = displayPageUrlArray[i];
				set.ImageLoc = imageUrlArray[i];
				imageUrlSetArray[i] = set;
			}
			query = mainForm.Query;
			robotsExclusion = mainForm.RobotsExclusion;

			//進捗gauge
			progressBar1.Maximum = webUrlArray.Length * 10 + imageUrlArray.Length;
			webUrlCount = 0;

			await checkWebLocAsync();
		}

		private void downloadData(WebHeaders headers)
		{
			if (downloadClient == null)
			{
				downloadClient = new WebClient();
				downloadClient.Headers.Add("User-Agent", DownloadUri.UserAgent);
				downloadClient.DownloadDataCompleted += downloadClient_DownloadDataCompleted;
			}
			// Passes the headers as user state so the completion handler knows which page the
			// bytes belong to.
			downloadClient.DownloadDataAsync(headers.Uri, headers);
		}

		private async void downloadClient_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
		{
			// A cancelled download ends the run as Abort without advancing to further pages or
			// images.
			if (e.Cancelled)
			{
				DialogResult = DialogResult.Abort;
				return;
			}
			if (e.Error != null)
			{
				// A failed download files the current page as broken, and the walk still
				// continues.
				WebBrokenLinkIndices.Add(webUrlCount);
			}
			else
			{
				var source = e.Result;
				var headers = (WebHeaders)e.UserState;
				checkHtml(headers, source);
			}

			// Advancing here is what resumes the walk after a download, since checkWebLocAsync
			// returns as soon as the download starts.
			webUrlCount++;
			if (webUrlCount < webUrlArray.Length)
			{
				await checkWebLocAsync();
				return;
			}

			//作成したhtmlにimage locの画像があるかどうかの確認
			if (imageUrlSetArray.Length > 0)
			{
				await checkImageLocAsync();
			}

			// 画像の確認中に中断された場合は中断のまま
			if (DialogResult != DialogResult.Abort)
			{
				DialogResult = DialogResult.OK;
			}
		}

		/// <summary>
		/// web loc確認
		/// </summary>
		private async Task checkWebLocAsync()
		{
			//URLの表示
			var url = webUrlArray[webUrlCount];
			urlLabel.Text = "URL: " + url;
			progressBar1.Value = webUrlCount * 10;

			// The tests run in a fixed order, and the first that fails files the page under that
			// one list; the two offline tests come before the cancel check, so after abort they
			// keep running until a URL needs a request.
			if (Sitemap.CreateLoc(url) == null)
			{
				NoWebPageIndices.Add(webUrlCount);
				await recursiveCheckWebLocAsync();
				return;
			}

			if (Sitemap.IsExternalLink(websiteLocation, url))
			{
				ExternalLinkIndices.Add(webUrlCount);
				await recursiveCheckWebLocAsync();
				return;
			}

			if (canceled)
			{
				DialogResult = DialogResult.Abort;
				return;
			}

			WebHeaders headers;
			var isError = false;
			try
			{
				// Any exception, including one from the Uri constructor on a malformed URL, files
				// the page as broken.
				headers = await WebHeaders.GetHeadersAsync(new Uri(url));
			}
			catch (Exception)
			{
				isError = true;
				headers = null;
			}
			if (isError)
			{
				WebBrokenLinkIndices.Add(webUrlCount);
				await recursiveCheckWebLocAsync();
				return;
			}

			if (!ContentTypes.ContainsWeb(headers.ContentType))
			{
				NoWebPageIndices.Add(webUrlCount);
				await recursiveCheckWebLocAsync();
				return;
			}
			if (HtmlText.RobotsIsNoindex(headers.XRobotsTag))
			{
				WebNoIndexIndices.Add(webUrlCount);
				await recursiveCheckWebLocAsync();
				return;
			}

			//robots.txtで確認
			if (!robotsExclusion.CheckWebPageUrl(url))
			{
				WebRobotsExclusionIndices.Add(webUrlCount);
				await recursiveCheckWebLocAsync();
				return;
			}

			//htmlのとき、downloadする
			if (!ContentTypes.ContainsHtml(headers.ContentType))
			{
				// Web content that is not HTML passes without a download.
				await recursiveCheckWebLocAsync();
				return;
			}
			// Returns at once; the completion handler takes over and continues the walk.
			downloadData(headers);
		}

		/// <summary>
		/// 次のweb locへ進む。最後まで終わったらimage locを確認する
		/// </summary>
		private async Task recursiveCheckWebLocAsync()
		{
			// Shared by every path of checkWebLocAsync that ends without a download.
			webUrlCount++;
			if (webUrlCount < webUrlArray.Length)
			{
				await checkWebLocAsync();
				return;
			}

			// Reached after the last page, either here or in the completion handler, which repeats
			// the same ending.
			if (imageUrlSetArray.Length > 0)
			{
				await checkImageLocAsync();
			}

			// 画像の確認中に中断された場合は中断のまま
			if (DialogResult != DialogResult.Abort)
			{
				DialogResult = DialogResult.OK;
			}
		}

		private void checkHtml(WebHeaders headers, byte[] source)
		{
			// Uses the charset from the response headers when one was given; otherwise HtmlText is
			// built without one.
			var html = headers.Charset.Length > 0 ? new HtmlText(headers.Uri, source, headers.Charset) : new HtmlText(headers.Uri, source);

			//noindex
			var robots = html.GetRobots();
			var googlebot = html.GetGooglebot();
			// A noindex page is recorded but its images are still matched; for an indexable page
			// with no image entries there is nothing more to do.
			if (HtmlText.RobotsIsNoindex(robots) || HtmlText.RobotsIsNoindex(googlebot))
			{
				WebNoIndexIndices.Add(webUrlCount);
			}
			else if (imageUrlSetArray.Length == 0)
			{
				return;
			}

			// Picks the image entries whose page URL equals this page's URL string exactly and
			// groups them by image URL, so each distinct image is searched once and all indices of
			// a missing one are marked broken together.
			var selectedImageList = imageUrlSetArray.Where(set => set.Loc == headers.Uri.OriginalString);
			var groupImages = selectedImageList.GroupBy(set => set.ImageLoc, set => set.Index);
			foreach (var indices in groupImages)
			{
				var imageLoc = indices.Key;
				if (!containsImage(html, imageLoc, query))
				{
					ImageBrokenLinkIndices.AddRange(indices);
				}
			}
		}

		/// <summary>
		/// image url: image locの確認
		/// </summary>
		private async Task checkImageLocAsync()
		{
			//web locの分だけ進める
			var webLocCount = webUrlArray.Length * 10;
			var imgCount = 0;
			// Skips entries that checkHtml already marked broken, and groups the rest by image URL
			// so each URL is requested once and its result is added to all its indices.
			var selectedList = imageUrlSetArray.Where(set => !ImageBrokenLinkIndices.Contains(set.Index));
			var groupImages = selectedList.GroupBy(set => set.ImageLoc, set => set.Index);
			foreach (var indices in groupImages)
			{
				var imageLoc = indices.Key;
				imgCount++;
				urlLabel.Text = imageLoc;
				// Progress counts groups, not entries, on top of the 10 steps per page.
				progressBar1.Value = webLocCount + imgCount;

				if (Sitemap.CreateLoc(imageLoc) == null)
				{
					NoImageIndices.AddRange(indices);
					continue;
				}

				// Cancel is checked after the offline URL test and again before the robots.txt
				// request, so both network requests in an iteration are guarded.
				if (canceled)
				{
					DialogResult = DialogResult.Abort;
					return;
				}

				WebHeaders headers;
				try
				{
					headers = await WebHeaders.GetHeadersAsync(new Uri(imageLoc));
				}
				catch (Exception)
				{
					ImageBrokenLinkIndices.AddRange(indices);
					continue;
				}

				if (!ContentTypes.ContainsImage(headers.ContentType))
				{
					NoImageIndices.AddRange(indices);
					continue;
				}
				if (HtmlText.RobotsIsNoindex(headers.XRobotsTag))
				{
					ImageNoIndexIndices.AddRange(indices);
					continue;
				}

				//robots.txtで確認
				if (canceled)
				{
					DialogResult = DialogResult.Abort;
					return;
				}
				var isAllowed = await robotsExclusion.CheckImageUrlAsync(imageLoc);
				if (!isAllowed)
				{
					ImageRobotsExclusionIndices.AddRange(indices);
				}
			}
		}

		/// <summary>
		/// htmlのimg, a, area, frameにimage locが含まれているかどうか
		/// </summary>
		private static bool containsImage(HtmlText html, string imageLoc, URLQuery query)
		{
			// Every img and frame src and every a and area href is resolved against the base URI
			// and compared as an exact string with imageLoc; the first match returns true, so an
			// image that is only linked also counts as present.
			var baseUri = html.GetBaseUri();
			foreach (var img in html.GetImg())
			{
				var src = HtmlText.GetSrc(img);
				var loc = Sitemap.CreateLoc(baseUri, src, query);
				if (loc != null && loc == imageLoc)
				{
					return true;
				}
			}
			foreach (var a in html.GetA())
			{
				var href = HtmlText.GetHref(a);
				var loc = Sitemap.CreateLoc(baseUri, href, query);
				if (loc != null && loc == imageLoc)
				{
					return true;
				}
			}
			foreach (var area in html.GetArea())
			{
				var href = HtmlText.GetHref(area);
				var loc = Sitemap.CreateLoc(baseUri, href, query);
				if (loc != null && loc == imageLoc)
				{
					return true;
				}
			}
			foreach (var frame in html.GetFrame())
			{
				var src = HtmlText.GetSrc(frame);
				var loc = Sitemap.CreateLoc(baseUri, src, query);
				if (loc != null && loc == imageLoc)
				{
					return true;
				}
			}
			return false;
		}

		#region Dialogの処理

		/// <summary>abortボタンのクリック</summary>
		private void abortButton_Click(object sender, EventArgs e)
		{
			// While a download runs, cancelling it makes the completion handler set Abort;
			// otherwise the flag waits for the next check in the walk.
			if (downloadClient != null && downloadClient.IsBusy)
			{
				downloadClient.CancelAsync();	//中断した場合、<see cref="downloadClient_DownloadDataCompleted"/>が呼ばれる
			}
			else
			{
				canceled = true;
			}
			// Disabling the button leaves one abort request per run.
			abortButton.Enabled = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// The client exists only if an HTML page was downloaded, hence the null test.
			if (disposing && downloadClient != null)
			{
				downloadClient.DownloadDataCompleted -= downloadClient_DownloadDataCompleted;
				downloadClient.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the fixed layout and wires Shown, which starts the recheck, and the abort
		/// button's click.
		/// </summary>
		private void InitializeComponent()
		{
			urlLabel = new Label();
			label2 = new Label();
			abortButton = new Button();
			progressBar1 = new ProgressBar();
			SuspendLayout();
			// 
			// urlLabel
			// 
			urlLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			urlLabel.AutoEllipsis = true;
			urlLabel.Location = new System.Drawing.Point(10, 31);
			urlLabel.Name = "urlLabel";
			urlLabel.Size = new System.Drawing.Size(372, 16);
			urlLabel.TabIndex = 0;
			urlLabel.Text = "URL: ";
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(12, 60);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(98, 12);
			label2.TabIndex = 1;
			label2.Text = "URLの再チェック中...";
			// 
			// abortButton
			// 
			abortButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			abortButton.Location = new System.Drawing.Point(307, 137);
			abortButton.Name = "abortButton";
			abortButton.Size = new System.Drawing.Size(75, 23);
			abortButton.TabIndex = 3;
			abortButton.Text = "中止(&A)";
			abortButton.UseVisualStyleBackColor = true;
			abortButton.Click += new EventHandler(abortButton_Click);
			// 
			// progressBar1
			// 
			progressBar1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			progressBar1.Location = new System.Drawing.Point(12, 97);
			progressBar1.Name = "progressBar1";
			progressBar1.Size = new System.Drawing.Size(370, 23);
			progressBar1.TabIndex = 2;
			// 
			// RecheckUrlDialog
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(394, 172);
			Controls.Add(abortButton);
			Controls.Add(progressBar1);
			Controls.Add(label2);
			Controls.Add(urlLabel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "RecheckUrlDialog";
			ShowInTaskbar = false;
			Shown += new EventHandler(RecheckUrlDialog_Shown);
			ResumeLayout(false);
			PerformLayout();

		}
		#endregion
	}
}
