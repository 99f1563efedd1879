/*
 * Runs the main editing window for a sitemap. It pairs a page list (URL, lastmod, changefreq,
 * priority) and an image list (display page, image URL, caption, geo_location, title, license)
 * with an embedded browser that shows the selected row, and side panels that edit the selected
 * rows. setControls copies Data's collections into the lists and then empties them. From then on
 * the rows are the working copy, and saveBinaryFile and the export handler rebuild records from
 * them. Each browser navigation sets the shared reason field, which the insert buttons read to
 * accept or refuse the shown address. Long cell texts are cut to MAXLENGTH for display with the
 * full string kept in Tag, so reads and writes go through GetListViewString and
 * setListViewItemString.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace sSitemapEditor
{
	/// <summary>
	/// 編集メインウィンドウ
	/// </summary>
	public partial class FormMain : Form
	{
		#region フィールド

		// LastmodをW3C DATETIMEの日付書式に変換するときに使用する書式
		private const string W3CDATETIME = "yyyy-MM-ddTHH:mm:ssK";

		// 初期状態のブラウザ
		private const string BLANK = "about:blank";

		// リストビューに表示する最大文字数
		private const int MAXLENGTH = 259;

		// ウェブ項目の並び順を管理するオーダー
		private ListViewSorter webSorter;

		// 画像項目の並び順を管理するオーダー
		private ListViewSorter imageSorter;

		// アプリケーションが開いているデータを編集したかどうか
		private bool isModified;

		// 登録不可の理由
		private NoRegistrationReason reason;

		// 更新頻度コンボボックスの初期値を保持
		private string defaultChangefreq;

		// 優先度コンボボックスの初期値を保持
		private string defaultPrioryty;

		// NAVIGATINGされる前のページを表すパース済みのHTML文書
		private HtmlText previousHtml;
		#endregion フィールド

		#region 列挙型

		/// <summary>
		/// 登録できない理由
		/// </summary>
		private enum NoRegistrationReason
		{
			/// <summary>
			/// Busy is 0, so the reason field starts as Busy before any page has been checked.
			/// Until the first navigation check finishes, both insert buttons refuse with the
			/// "checking" message.
			/// </summary>
			Busy = 0,
			Registered = 1,
			ExternalLink = 2,
			InvalidURL = 3,
			ImageDisabled = 4,
			UnknownContentType = 5,
			NoIndex = 6,
			Disallow = 7,
			DeletedImage = 8,
			/// <summary>
			/// Non is the only value that lets webInsertButton_Click and imageInsertButton_Click go
			/// on. setStatusLabel handles it in its default branch, turning the NEW label red and
			/// showing the addable text.
			/// </summary>
			Non = 9,
		}

		#endregion 列挙型

		#region プロパティ

		/// <summary>
		/// サイトマップデータを取得、設定する
		/// </summary>
		public SavedData Data { private get; set; }

		/// <summary>
		/// robots.txtの設定を取得、設定する
		/// </summary>
		public RobotsExclusion RobotsExclusion { get; set; }

		/// <summary>
		/// サイトマップデータを保存するときのファイル名を取得、設定する
		/// </summary>
		public string SaveFileName { private get; set; }

		/// <summary>
		/// プロトコルを除いたウェブサイトのURLを取得する
		/// </summary>
		public string WebsiteLocation { get; private set; }

		/// <summary>
		/// クエリ文字列の除外条件を取得する
		/// </summary>
		public URLQuery Query { get; private set; }

		#endregion プロパティ

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FormMain()
		{
			// 初期化メソッド
			InitializeComponent();

			// アイコンとウィンドウサイズ、状態を設定
			this.Icon = global::sSitemapEditor.Properties.Resources.sSitmapEditor;
			// Size and state come from the user settings that saveSettings writes on close. A
			// window closed while maximized is stored as Maximized with its restore size, and one
			// closed while minimized is stored as Normal.
			this.Size = global::sSitemapEditor.Properties.Settings.Default.FormSize;
			this.WindowState = global::sSitemapEditor.Properties.Settings.Default.WindowState;

			// XMLサイトマップ書き出しの保存ダイアログの初期値は[ドキュメント]
			exportFileDialog.InitialDirectory = System.Environment.GetFolderPath(
				System.Environment.SpecialFolder.Personal);

			// 保存したデータを開くダイアログのフィルター
			string filter = Application.ProductName +
				"データファイル(*.sse)|*.sse|すべてのファイル(*.*)|*.*";
			
			// 編集済みデータを開くダイアログの初期値は[ドキュメント]
			openFileDialog1.Filter = filter;
			// The same filter string is given to the open dialog and the save-as dialog, so the
			// data-file extension offered matches in both directions.
			openFileDialog1.InitialDirectory = System.Environment.GetFolderPath(
				System.Environment.SpecialFolder.Personal);

			// XMLサイトマップ読み込みダイアログの初期値は[ドキュメント]
			importFileDialog.InitialDirectory = System.Environment.GetFolderPath(
				System.Environment.SpecialFolder.Personal);

			// 編集済みデータを保存するときの初期値は[ドキュメント]
			saveAsFileDialog.Filter = filter;
			// All four file dialogs start in the user's Documents folder; only the export and
			// import dialogs carry a default file name, set in the designer.
			saveAsFileDialog.InitialDirectory = System.Environment.GetFolderPath(
				System.Environment.SpecialFolder.Personal);

			// このアプリケーションについて、バージョン表示
			this.aboutToolStripMenuItem.Text = Application.ProductName + "について(&A)";

			// スプリッターの位置を変更
			this.splitContainer2.SplitterDistance =
				global::sSitemapEditor.Properties.Settings.Default.SplitterDistance2;

			// ハンドラーを追加しておく
			this.extendedWebBrowser1.CanGoBackChanged +=
				new System.EventHandler(this.extendedWebBrowser1_CanGoBackChanged);
			// These browser events are wired here in code. They keep the back and forward buttons'
			// Enabled state and the title label in step with the browser's history and document.
			this.extendedWebBrowser1.CanGoForwardChanged +=
				new System.EventHandler(this.extendedWebBrowser1_CanGoForwardChanged);
			this.extendedWebBrowser1.DocumentTitleChanged +=
				new System.EventHandler(this.extendedWebBrowser1_DocumentTitleChanged);

			// 除外条件を新規作成
			this.Query = new URLQuery();
		}

		#endregion コンストラクタ

		#region メソッド

		/// <summary>
		/// ウェブページのURLの配列を取得
		/// </summary>
		/// <returns>ウェブページのURLの配列</returns>
		public string[] GetWebUrlArray()
		{
			// Column 0 is read through GetListViewString, so URLs of MAXLENGTH characters or more
			// come back whole from the item's Tag instead of as the cut display text.
			return this.webListView.Items.Cast<ListViewItem>()
				.Select(item => FormMain.GetListViewString(item, 0)).ToArray();
		}

		/// <summary>
		/// 画像の表示ページのURLの配列を取得
		/// </summary>
		/// <returns>URLの配列</returns>
		public string[] GetDisplayPageUrlArray()
		{
			// With images off the image list counts as empty, whatever rows it still holds.
			if (!Data.ImageChecked)
			{
				return new string[0];
			}

			// One entry per image row, so a display page holding three images appears three times
			// in the result.
			return this.imageListView.Items.Cast<ListViewItem>()
				.Select(item => FormMain.GetListViewString(item, 0))
				.ToArray();
		}

		/// <summary>
		/// ウェブページの画像(img要素)のURLの配列を取得
		/// </summary>
		/// <returns>URLの配列</returns>
		public string[] GetImageUrlArray()
		{
			if (!Data.ImageChecked)
			{
				return new string[0];
			}

			// Column 1 is the image URL. The same image listed under two display pages appears
			// twice.
			return this.imageListView.Items.Cast<ListViewItem>()
				.Select(item => FormMain.GetListViewString(item, 1))
				.ToArray();
		}

		/// <summary>
		/// URLに移動する
		/// </summary>
		/// <param name="address">移動先のURL</param>
		public void Navigate(string address)
		{
			// Navigation is asynchronous. The Navigating handler then records previousHtml, and
			// the Navigated handler rewrites the address box and sets the reason field.
			this.extendedWebBrowser1.Navigate(address);
		}

		/// <summary>
		/// [読み込み中|load]
		/// </summary>
		private void FormMain_Load(object sender, EventArgs e)
		{
			// Windows XP以前では表示モードはシステムで固定
			if (Environment.OSVersion.Version.Major < 6)
			{
				// RenderMode is a static setting of ToolStripManager, so it affects every tool
				// strip in the process, not only this form's.
				ToolStripManager.RenderMode = ToolStripManagerRenderMode.System;
			}

			// 並び替えのための比較実行クラスを生成
			webSorter = new ListViewSorter(webListView);
			// The sorters are built in Load, once the list views and their columns exist. The open
			// and import handlers build new ones when the loaded data belongs to a different site.
			imageSorter = new ListViewSorter(imageListView);

			// コンボボックスの初期値を保持
			defaultChangefreq = changefreqComboBox.Text;
			// The designer's initial texts ("weekly" and "0.5") are kept here. initializeControls
			// and changeOptionToolStripMenuItem_Click restore them when new data is loaded or an
			// attribute is switched off.
			defaultPrioryty = priorityComboBox.Text;

			// ロードされたデータで画面を更新する
			setControls();
		}

		/// <summary>
		/// [ウィンドウがクローズ中|FormClosing]
		/// </summary>
		private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The prompt appears only for unsaved edits. Editing paths set isModified, and a
			// successful save, open, import or export clears it.
			if (isModified)
			{
				DialogResult result = MessageBox.Show("データを保存しますか。",
					Application.ProductName, MessageBoxButtons.YesNoCancel);

				if (result == DialogResult.Yes)
				{
					// A null SaveFileName, as after an import or a failed save, makes
					// saveBinaryFile show the save-as dialog. Cancelling that dialog also returns
					// null, which keeps the window open here.
					string fileName = saveBinaryFile(this.SaveFileName);
					if (fileName == null)
					{
						// データの保存が失敗した場合、ウィンドウを閉じるのをキャンセルする
						e.Cancel = true;
						return;
					}
				}
				else if (result == DialogResult.Cancel)
				{
					// ウィンドウを閉じるのをキャンセルする
					e.Cancel = true;
					return;
				}
			}

			// ウィンドウサイズと各種設定を保存する
			saveSettings();
		}

		/// <summary>
		/// [ファイル][XMLサイトマップを書き出し|export]
		/// </summary>
		private void exportSitemapToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// 50000 is the per-file URL limit. The check runs before anything else, so an
			// oversized list is refused without opening the file dialog.
			if (webListView.Items.Count > 50000)
			{
				MessageBox.Show("URLの数が多すぎます。50000個以下に減らしてください。",
					exportFileDialog.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);

				return;
			}

			// 画像URLの集合をグループ化
			var imageUrlGroups = this.imageListView.Items.Cast<ListViewItem>()
				.GroupBy(
					item => FormMain.GetListViewString(item, 0),
					item => FormMain.GetListViewString(item, 1));

			// サイトマップの出力前に画像のURLを一定件数以下に制限する
			foreach (IGrouping<string, string> group in imageUrlGroups)
			{
				// Count() enumerates each group. 1000 images per display page is the cap. Groups
				// come in order of first appearance, so only the first page over the limit is
				// reported and its rows are selected before returning.
				if (group.Count() > 1000)
				{
					string message = "URL:" + group.Key + "に含まれる画像の数が多すぎます。" +
						"1000個以下に減らしてください。";

					MessageBox.Show(message, exportFileDialog.Title,
						MessageBoxButtons.OK, MessageBoxIcon.Warning);

					// Column 0 is the display page, so every image row of the offending page is
					// selected, ready to be trimmed or deleted.
					List<int> indices = findListViewItems(this.imageListView, 0, group.Key);
					this.selectImageListViewItem(indices);

					return;
				}
			}

			if (exportFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
			{
				return;
			}

			// 保存場所
			string path = exportFileDialog.FileName;

			// The cursor is reset on each exit path below, including the early return for an
			// overlong URL.
			this.Cursor = Cursors.WaitCursor;

			// URLをキーにしてウェブページの属性を分類する
			SortedDictionary<string, UrlOptions> webAttributesCollection =
				new SortedDictionary<string, UrlOptions>();

			// Pages go into a SortedDictionary keyed by URL, so the file lists url elements in the
			// keys' default string order rather than in on-screen order. If two rows share a URL,
			// the later row's attributes win.
			foreach (ListViewItem item in this.webListView.Items)
			{
				UrlOptions option = new UrlOptions();

				string url = FormMain.GetListViewString(item, 0);
				// 2048 characters is the per-URL cap. The first row over it stops the export
				// before the output file is created, so no partial file is left behind.
				if (url.Length > 2048)
				{
					string message = "URL:" + url + "は文字数が多すぎます。";

					MessageBox.Show(message, this.exportFileDialog.Title,
						MessageBoxButtons.OK, MessageBoxIcon.Warning);

					// URLをWebListViewから探して全部選択し、該当項目を表示
					List<int> indices = this.findListViewItems(this.webListView, 0, url);
					this.selectWebListViewItem(indices);

					// カーソルを戻し処理を中止する
					this.Cursor = Cursors.Default;
					return;
				}

				// SubItems 1 to 3 are read through Text. An empty text means that attribute is
				// left out of the file below.
				option.Lastmod = item.SubItems[1].Text;
				option.Changefreq = item.SubItems[2].Text;
				option.Priority = item.SubItems[3].Text;

				webAttributesCollection[url] = option;
			}

			// URLをキーにして画像の属性を分類する
			SortedSet<ImageOptions> imageAttributesCollection = new SortedSet<ImageOptions>();

			// Image rows are collected only while the image list is enabled, which setControls and
			// changeOptionToolStripMenuItem_Click keep equal to Data.ImageChecked. SortedSet.Add
			// keeps only one of any rows that ImageOptions' comparison treats as equal.
			if (this.imageListView.Enabled)
			{
				foreach (ListViewItem item in this.imageListView.Items)
				{
					ImageOptions option = new ImageOptions();

					option.Loc = FormMain.GetListViewString(item, 0);
					option.ImageLoc = FormMain.GetListViewString(item, 1);
					option.Caption = FormMain.GetListViewString(item, 2);
					option.Geo_location = FormMain.GetListViewString(item, 3);
					option.Title = FormMain.GetListViewString(item, 4);
					option.License = FormMain.GetListViewString(item, 5);

					imageAttributesCollection.Add(option);
				}
			}

			// The writer is declared outside the try so that finally can close it even when the
			// constructor or a later write throws.
			XmlTextWriter xtw = null;
			try
			{
				xtw = new XmlTextWriter(path, Encoding.UTF8);

				// The declaration is written as a processing instruction by hand. The writer has
				// no Formatting set, so every newline and indentation space in the output is
				// written explicitly below.
				xtw.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
				xtw.WriteWhitespace("\r\n");

				// 名前空間 : http://www.sitemaps.org/schemas/sitemap/0.9
				xtw.WriteStartElement("urlset");
				xtw.WriteAttributeString("xmlns", "http://www.sitemaps.org/schemas/sitemap/0.9");

				// The image namespace is declared on urlset with the prefix image only when images
				// are enabled. Image elements written later in that namespace reuse this prefix.
				if (Data.ImageChecked)
				{
					// 名前空間の追加 : http://www.google.com/schemas/sitemap-image/1.1
					xtw.WriteAttributeString("xmlns", "image", null,
						"http://www.google.com/schemas/sitemap-image/1.1");
				}

				xtw.WriteWhitespace("\r\n");

				// Iteration follows the sorted keys, so the output order does not depend on how
				// the list is sorted on screen.
				foreach (KeyValuePair<string, UrlOptions> pair in webAttributesCollection)
				{
					string loc = pair.Key;
					UrlOptions option = pair.Value;

					xtw.WriteWhitespace("  ");
					xtw.WriteStartElement("url");
					xtw.WriteWhitespace("\r\n");

					xtw.WriteWhitespace("    ");
					xtw.WriteElementString("loc", loc);
					xtw.WriteWhitespace("\r\n");

					// An attribute element is written only when its option is on and the row's
					// text is not empty. Rows filled while an option was off carry empty text and
					// are skipped.
					if (Data.LastmodChecked && option.Lastmod.Length > 0)
					{
						xtw.WriteWhitespace("    ");
						xtw.WriteElementString("lastmod", option.Lastmod);
						xtw.WriteWhitespace("\r\n");
					}

					if (Data.ChangefreqChecked && option.Changefreq.Length > 0)
					{
						xtw.WriteWhitespace("    ");
						xtw.WriteElementString("changefreq", option.Changefreq);
						xtw.WriteWhitespace("\r\n");
					}

					if (Data.PriorityChecked && option.Priority.Length > 0)
					{
						xtw.WriteWhitespace("    ");
						xtw.WriteElementString("priority", option.Priority);
						xtw.WriteWhitespace("\r\n");
					}

					// The image records for each page are found by a linear scan of the whole set,
					// so the cost grows as pages times images; 100 pages with 1000 images take
					// 100000 comparisons.
					if (Data.ImageChecked)
					{
						// キーと一致する画像情報を探す
						ImageOptions[] images = imageAttributesCollection.Where(
							i => i.Loc == loc).ToArray();

						if (images.Length > 0)
						{
							foreach (ImageOptions image in images)
							{
								xtw.WriteWhitespace("    ");
								// WriteStartElement with a namespace and no prefix looks up the
								// prefix declared on urlset, so the element comes out as
								// image:image.
								xtw.WriteStartElement(
									"image", "http://www.google.com/schemas/sitemap-image/1.1");
								xtw.WriteWhitespace("\r\n");

								xtw.WriteWhitespace("      ");
								xtw.WriteElementString(
									"loc", "http://www.google.com/schemas/sitemap-image/1.1",
									image.ImageLoc);
								xtw.WriteWhitespace("\r\n");

								if (Data.CaptionChecked && image.Caption.Length > 0)
								{
									xtw.WriteWhitespace("      ");
									xtw.WriteElementString(
										"caption", "http://www.google.com/schemas/sitemap-image/1.1",
										image.Caption);
									xtw.WriteWhitespace("\r\n");
								}

								if (Data.Geo_locationChecked && image.Geo_location.Length > 0)
								{
									xtw.WriteWhitespace("      ");
									xtw.WriteElementString(
										"geo_location", "http://www.google.com/schemas/sitemap-image/1.1",
										image.Geo_location);
									xtw.WriteWhitespace("\r\n");
								}

								if (Data.TitleChecked && image.Title.Length > 0)
								{
									xtw.WriteWhitespace("      ");
									xtw.WriteElementString(
										"title", "http://www.google.com/schemas/sitemap-image/1.1",
										image.Title);
									xtw.WriteWhitespace("\r\n");
								}

								if (Data.LicenseChecked && image.License.Length > 0)
								{
									xtw.WriteWhitespace("      ");
									xtw.WriteElementString(
										"license", "http://www.google.com/schemas/sitemap-image/1.1",
										image.License);
									xtw.WriteWhitespace("\r\n");
								}

								xtw.WriteWhitespace("    ");
								xtw.WriteEndElement();
								xtw.WriteWhitespace("\r\n");
							}
						}
					}

					xtw.WriteWhitespace("  ");
					xtw.WriteEndElement();
					xtw.WriteWhitespace("\r\n");
				}

				xtw.WriteEndElement();
				xtw.WriteWhitespace("\r\n");

				// A completed export also clears isModified, even though the data file itself was
				// not written, so closing afterwards does not prompt.
				isModified = false;
			}
			catch (Exception)
			{
				// Any exception from creating or writing the file produces this single message,
				// and isModified keeps its previous value.
				MessageBox.Show("書き込み中にエラーが発生しました。", exportFileDialog.Title,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if (xtw != null)
				{
					xtw.Close();
				}
			}

			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// [ファイル][ページ情報の再読み込み|Reload attributes of the webpages]
		/// </summary>
		private void reloadToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Reloading rebuilds everything through the start window. Current edits are discarded,
			// not saved, once the user confirms.
			string message = "インターネットにアクセスして、サイトマップ属性を再読み込みします。" +
				"編集結果は破棄されます。";
			DialogResult result = MessageBox.Show(message,
				Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
			if (result == DialogResult.Cancel)
			{
				// キャンセルされた場合は再読み込みしない
				return;
			}

			// ウィンドウサイズと各種設定を保存する
			this.saveSettings();

			// 保存を確認するハンドラを外して閉じる
			this.FormClosing -= new FormClosingEventHandler(this.FormMain_FormClosing);

			// 開始ウィンドウを作成してメインフォームにする
			FormStart formStart = new FormStart(this.Data.WebsiteUrl);
			// The application context's MainForm is switched to the start window before this form
			// closes, so closing this form does not end the message loop. The closing handler was
			// detached just above so that no save prompt appears.
			Program.mainApplicationContext.MainForm = formStart;
			formStart.Show();
			this.Close();
		}

		/// <summary>
		/// [ファイル][保存したデータを開く|Open]
		/// </summary>
		private void openToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DialogResult result = openFileDialog1.ShowDialog();
			if (result != DialogResult.OK)
			{
				return;
			}

			string fileName = openFileDialog1.FileName;
			this.Cursor = Cursors.WaitCursor;
			// FileMenu.Open returns null when it cannot load the file. The lists have not been
			// cleared yet, so the current data stays on screen in that case.
			SavedData data = FileMenu.Open(fileName);
			if (data == null)
			{
				this.Cursor = Cursors.Default;
				return;
			}

			this.Data = data;
			this.SaveFileName = fileName;
			// initializeControls empties both lists and resets the editors. setControls then fills
			// them from the new Data at the end of this method.
			initializeControls();

			// robots.txtの内容を再取得
			if (DownloadUri.ToLocation(this.Data.WebsiteUrl) != this.WebsiteLocation)
			{
				// robots.txt and the sorters are renewed only when the new data belongs to a
				// different site. WebsiteLocation still holds the old site here, because
				// setControls updates it only afterwards.
				string domain = DownloadUri.ToDomain(this.Data.WebsiteUrl);
				string text = RobotsExclusion.ReadRobotsTxt(domain);

				this.RobotsExclusion = new RobotsExclusion(domain, text);

				// 並び替えのための比較実行クラスを再生成
				this.webSorter = new ListViewSorter(this.webListView);
				this.imageSorter = new ListViewSorter(this.imageListView);
			}

			// Freshly loaded data counts as unmodified.
			this.isModified = false;
			this.Cursor = Cursors.Default;
			setControls();
		}

		/// <summary>
		/// [ファイル][XMLサイトマップを読み込み|import]
		/// </summary>
		private void importToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DialogResult result = importFileDialog.ShowDialog();
			if (result != DialogResult.OK)
			{
				return;
			}

			string fileName = importFileDialog.FileName;
			this.Cursor = Cursors.WaitCursor;
			SavedData data = FileMenu.Import(fileName);
			if (data == null)
			{
				this.Cursor = Cursors.Default;
				return;
			}
			// An imported sitemap has no data file yet, so SaveFileName is cleared and the next
			// Save asks for a file name.
			this.SaveFileName = null;

			this.Data = data;
			initializeControls();

			// robots.txtの内容を再取得
			if (DownloadUri.ToLocation(this.Data.WebsiteUrl) != this.WebsiteLocation)
			{
				string domain = DownloadUri.ToDomain(this.Data.WebsiteUrl);
				string text = RobotsExclusion.ReadRobotsTxt(domain);

				this.RobotsExclusion = new RobotsExclusion(domain, text);

				// 並び替えのための比較実行クラスを再生成
				this.webSorter = new ListViewSorter(this.webListView);
				this.imageSorter = new ListViewSorter(this.imageListView);
			}

			this.isModified = false;
			this.Cursor = Cursors.Default;
			setControls();
		}

		/// <summary>
		/// [ファイル][編集中のデータを保存|Save]
		/// </summary>
		private void saveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// saveBinaryFile returns null on cancel or failure, and that null is stored, so after
			// a failed Save the next Save shows the file dialog again.
			this.SaveFileName = saveBinaryFile(this.SaveFileName);
		}

		/// <summary>
		/// [ファイル][名前を付けて編集中のデータを保存|Save As...]
		/// </summary>
		private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Passing null always shows the save-as dialog. On success, the chosen path becomes
			// the file that Save reuses.
			this.SaveFileName = saveBinaryFile(null);
		}

		/// <summary>
		/// 編集中のデータを保存する
		/// </summary>
		private string saveBinaryFile(string path)
		{
			// Without a path the dialog decides. Cancelling it returns null before any data is
			// touched.
			if (path == null)
			{
				DialogResult result = saveAsFileDialog.ShowDialog();
				if (result != DialogResult.OK)
				{
					return null;
				}

				path = saveAsFileDialog.FileName;
			}

			this.Cursor = Cursors.WaitCursor;

			// The lists own the rows while editing. Data's collections are rebuilt from them just
			// before the save. Of rows sharing a URL, e.g. after excluding a query, the last is kept.
			Data.WebAttributesCollection.Clear();
			foreach (ListViewItem item in webListView.Items)
			{
				string loc = FormMain.GetListViewString(item, 0);

				UrlOptions option = new UrlOptions();
				option.Lastmod = item.SubItems[1].Text;
				option.Changefreq = item.SubItems[2].Text;
				option.Priority = item.SubItems[3].Text;

				Data.WebAttributesCollection[loc] = option;
			}

			// Image records are kept only while images are on. With them off, the saved data holds
			// no image rows at all.
			Data.ImageAttributesCollection.Clear();
			if (Data.ImageChecked)
			{
				foreach (ListViewItem item in imageListView.Items)
				{
					ImageOptions option = new ImageOptions();

					option.Loc = FormMain.GetListViewString(item, 0);
					option.ImageLoc = FormMain.GetListViewString(item, 1);
					option.Caption = FormMain.GetListViewString(item, 2);
					option.Geo_location = FormMain.GetListViewString(item, 3);
					option.Title = FormMain.GetListViewString(item, 4);
					option.License = FormMain.GetListViewString(item, 5);

					Data.ImageAttributesCollection.Add(option);
				}
			}

			// The query-exclusion settings live on the form while editing and are copied back into
			// Data only here.
			Data.QueryAllParameters = this.Query.All;
			Data.QueryParameters = this.Query.Parameters;

			try
			{
				// On any write failure the method reports it and returns null. isModified stays
				// set, so the close prompt still appears later.
				SavedData.SaveBinaryFile(Data, path);
			}
			catch (Exception)
			{
				MessageBox.Show(
					"書き込み中にエラーが発生しました。", "編集中のデータを保存",
					MessageBoxButtons.OK, MessageBoxIcon.Error);

				this.Cursor = Cursors.Default;
				return null;
			}

			this.isModified = false;
			this.Cursor = Cursors.Default;

			return path;
		}

		/// <summary>
		/// [ファイル][終了|Exit]
		/// </summary>
		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// [表示][ウェブ|Web]
		/// </summary>
		private void webToolStripMenuItem_Click(object sender, EventArgs e)
		{
			showListViewItem(webListView);
		}

		/// <summary>
		/// [表示][画像|Image]
		/// </summary>
		private void imageToolStripMenuItem_Click(object sender, EventArgs e)
		{
			showListViewItem(imageListView);
		}

		/// <summary>
		/// [表示][並び順|Sort]
		/// </summary>
		private void sortToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
		{
			// Column-header clicks do not touch this menu, so each time it opens its checks are
			// rebuilt from the sorter of the visible tab.
			if (this.urlTabControl.SelectedIndex == 0)
			{
				// ウェブの並び順をメニューに反映する
				if (this.webSorter.URLSort == URLSortOrder.Extension)
				{
					this.extensionToolStripOptionMenuItem.Checked = true;
				}
				else
				{
					// A column index outside 0 to 3 leaves the current checks unchanged.
					switch (this.webSorter.Column)
					{
						case 0:
							this.urlToolStripOptionMenuItem.Checked = true;
							break;
						case 1:
							this.lastmodToolStripOptionMenuItem.Checked = true;
							break;
						case 2:
							this.changefreqToolStripOptionMenuItem.Checked = true;
							break;
						case 3:
							this.priorityToolStripOptionMenuItem.Checked = true;
							break;
					}
				}

				if (this.webSorter.Order == SortOrder.Ascending)
				{
					this.ascendingToolStripOptionMenuItem.Checked = true;
				}
				else
				{
					this.descendingToolStripOptionMenuItem.Checked = true;
				}
			}
			else if (this.imageListView.Enabled)
			{
				if (this.imageSorter.URLSort == URLSortOrder.Extension)
				{
					this.imageExtensionToolStripOptionMenuItem.Checked = true;
				}
				else
				{
					switch (this.imageSorter.Column)
					{
						case 0:
							this.locToolStripOptionMenuItem.Checked = true;
							break;
						case 1:
							this.imageLocToolStripOptionMenuItem.Checked = true;
							break;
						case 2:
							this.captionToolStripOptionMenuItem.Checked = true;
							break;
						case 3:
							this.geo_locationToolStripOptionMenuItem.Checked = true;
							break;
						case 4:
							this.titleToolStripOptionMenuItem.Checked = true;
							break;
						case 5:
							this.licenseToolStripOptionMenuItem.Checked = true;
							break;
					}
				}

				if (this.imageSorter.Order == SortOrder.Ascending)
				{
					this.ascendingToolStripOptionMenuItem.Checked = true;
				}
				else
				{
					this.descendingToolStripOptionMenuItem.Checked = true;
				}
			}

			// The image-side entries are enabled or disabled each time the menu opens, whichever
			// tab is showing.
			bool enabled = this.imageListView.Enabled;
			this.locToolStripOptionMenuItem.Enabled = enabled;
			this.imageLocToolStripOptionMenuItem.Enabled = enabled;
			this.imageExtensionToolStripOptionMenuItem.Enabled = enabled;
			this.captionToolStripOptionMenuItem.Enabled = enabled;
			this.geo_locationToolStripOptionMenuItem.Enabled = enabled;
			this.titleToolStripOptionMenuItem.Enabled = enabled;
			this.licenseToolStripOptionMenuItem.Enabled = enabled;
		}

		/// <summary>
		/// [表示][並び順][並び順][ページ|document order]
		/// [表示][並び順][並び順][URLのファイル名|filename in the URL]
		/// [表示][並び順][並び順][URLの拡張子|filename extensionin the URL]
		/// [表示][並び順][並び順][最終更新日|lastmod]
		/// [表示][並び順][並び順][更新頻度|changefreq]
		/// [表示][並び順][並び順][優先度|priority]
		/// [表示][並び順][並び順][画像のURLのファイル名|filename in the image's URL]
		/// [表示][並び順][並び順][画像のURLの拡張子|filename extensionin the image's URL]
		/// [表示][並び順][並び順][説明|image:caption]
		/// [表示][並び順][並び順][地理的位置|image:geo_location]
		/// [表示][並び順][並び順][タイトル|image:title]
		/// [表示][並び順][並び順][ライセンスへのURL|image:license]
		/// </summary>
		private void orderToolStripOptionMenuItem_Click(object sender, EventArgs e)
		{
			// The defaults describe the web URL item: tab 0, column 0, name order. Each other item
			// overrides one or two of them; for example, the caption item gives tab 1 and column
			// 2.
			int tabIndex = 0;
			int columnIndex = 0;
			URLSortOrder urlSortOrder = URLSortOrder.Name;

			// Menu items are identified by comparing references with sender.
			if (sender == this.extensionToolStripOptionMenuItem)
			{
				urlSortOrder = URLSortOrder.Extension;
			}
			else if (sender == this.lastmodToolStripOptionMenuItem)
			{
				columnIndex = 1;
			}
			else if (sender == this.changefreqToolStripOptionMenuItem)
			{
				columnIndex = 2;
			}
			else if (sender == this.priorityToolStripOptionMenuItem)
			{
				columnIndex = 3;
			}
			else if (sender == this.locToolStripOptionMenuItem)
			{
				tabIndex = 1;
			}
			else if (sender == this.imageLocToolStripOptionMenuItem)
			{
				tabIndex = 1;
				columnIndex = 1;
			}
			else if (sender == this.imageExtensionToolStripOptionMenuItem)
			{
				tabIndex = 1;
				urlSortOrder = URLSortOrder.Extension;
			}
			else if (sender == this.captionToolStripOptionMenuItem)
			{
				tabIndex = 1;
				columnIndex = 2;
			}
			else if (sender == this.geo_locationToolStripOptionMenuItem)
			{
				tabIndex = 1;
				columnIndex = 3;
			}
			else if (sender == this.titleToolStripOptionMenuItem)
			{
				tabIndex = 1;
				columnIndex = 4;
			}
			else if (sender == this.licenseToolStripOptionMenuItem)
			{
				tabIndex = 1;
				columnIndex = 5;
			}

			SortOrder order;
			// The direction comes from the menu's current check, so choosing a new key keeps the
			// direction last chosen.
			if (this.ascendingToolStripOptionMenuItem.Checked)
			{
				order = SortOrder.Ascending;
			}
			else
			{
				order = SortOrder.Descending;
			}

			// Sorting runs between BeginUpdate and EndUpdate so the list repaints only once.
			if (tabIndex == 0)
			{
				this.webListView.BeginUpdate();
				if (urlSortOrder == URLSortOrder.Name)
				{
					this.webSorter.Execute(columnIndex, order);
				}
				else
				{
					// ファイルの種類による並び替え
					this.webSorter.Execute(urlSortOrder, order);
				}

				this.webListView.EndUpdate();
			}
			else if (this.imageListView.Enabled)
			{
				this.imageListView.BeginUpdate();
				if (urlSortOrder == URLSortOrder.Name)
				{
					this.imageSorter.Execute(columnIndex, order);
				}
				else
				{
					// ファイルの種類による並び替え
					this.imageSorter.Execute(urlSortOrder, order);
				}

				this.imageListView.EndUpdate();
			}

			// タブの表示項目
			if (this.urlTabControl.SelectedIndex != tabIndex)
			{
				if (tabIndex == 0)
				{
					this.showListViewItem(this.webListView);
				}
				else
				{
					this.showListViewItem(this.imageListView);
				}
			}
		}

		/// <summary>
		/// [表示][並び順][並べ替え方向][↓昇順|ascending][↑降順|descending]
		/// </summary>
		private void directionToolStripOptionMenuItem_Click(object sender, EventArgs e)
		{
			// The key is taken from whichever sort item is checked. With none checked, the web URL
			// name order applies.
			SortOrder order = SortOrder.Ascending;

			// ソート順
			if (sender == this.descendingToolStripOptionMenuItem)
			{
				order = SortOrder.Descending;
			}

			int tabIndex = 0;
			int columnIndex = 0;
			URLSortOrder urlSortOrder = URLSortOrder.Name;

			if (this.extensionToolStripOptionMenuItem.Checked)
			{
				urlSortOrder = URLSortOrder.Extension;
			}
			else if (this.lastmodToolStripOptionMenuItem.Checked)
			{
				columnIndex = 1;
			}
			else if (this.changefreqToolStripOptionMenuItem.Checked)
			{
				columnIndex = 2;
			}
			else if (this.priorityToolStripOptionMenuItem.Checked)
			{
				columnIndex = 3;
			}
			else if (this.locToolStripOptionMenuItem.Checked)
			{
				tabIndex = 1;
			}
			else if (this.imageLocToolStripOptionMenuItem.Checked)
			{
				tabIndex = 1;
				columnIndex = 1;
			}
			else if (this.imageExtensionToolStripOptionMenuItem.Checked)
			{
				tabIndex = 1;
				urlSortOrder = URLSortOrder.Extension;
			}
			else if (this.captionToolStripOptionMenuItem.Checked)
			{
				tabIndex = 1;
				columnIndex = 2;
			}
			else if (this.geo_locationToolStripOptionMenuItem.Checked)
			{
				tabIndex = 1;
				columnIndex = 3;
			}
			else if (this.titleToolStripOptionMenuItem.Checked)
			{
				tabIndex = 1;
				columnIndex = 4;
			}
			else if (this.licenseToolStripOptionMenuItem.Checked)
			{
				tabIndex = 1;
				columnIndex = 5;
			}

			// タブの表示項目
			if (this.urlTabControl.SelectedIndex != tabIndex)
			{
				if (tabIndex == 0)
				{
					this.showListViewItem(this.webListView);
				}
				else
				{
					this.showListViewItem(this.imageListView);
				}
			}

			if (tabIndex == 0)
			{
				// 指定された方向で並び替える
				this.webListView.BeginUpdate();

				if (urlSortOrder == URLSortOrder.Name)
				{
					this.webSorter.Execute(columnIndex, order);
				}
				else
				{
					// ファイルの種類による並び替え
					this.webSorter.Execute(urlSortOrder, order);
				}

				this.webListView.EndUpdate();
			}
			else if (this.imageListView.Enabled)
			{
				this.imageListView.BeginUpdate();

				if (urlSortOrder == URLSortOrder.Name)
				{
					this.imageSorter.Execute(columnIndex, order);
				}
				else
				{
					// ファイルの種類による並び替え
					this.imageSorter.Execute(urlSortOrder, order);
				}

				this.imageListView.EndUpdate();
			}
		}

		/// <summary>
		/// [表示][このページの画像を選択|Select Images at the Current Page]
		/// </summary>
		private void selectImagesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string productName = Application.ProductName;

			if (!this.imageListView.Enabled)
			{
				MessageBox.Show("画像オプションは選択されていません。", productName);
				return;
			}

			// The images are looked up by the address box, so a page must be shown on the web tab;
			// the blank page and a missing document are refused.
			if (this.urlTabControl.SelectedIndex == 1 ||
				this.extendedWebBrowser1.Document == null ||
				this.urlToolStripSpringTextBox.Text == BLANK)
			{
				MessageBox.Show("HTMLドキュメントを指定してください。", productName);
				return;
			}

			string displayPage = this.urlToolStripSpringTextBox.Text;

			// Column 0 of the image list is the display page, which is matched exactly against the
			// query-stripped address.
			List<int> indices = this.findListViewItems(this.imageListView, 0, displayPage);

			if (indices.Count == 0)
			{
				MessageBox.Show("画像は登録されていません。", productName);
				return;
			}

			this.selectImageListViewItem(indices);
			this.setImageSelectedItemsLabel();
			this.setImageInputControls();
			showListViewItem(this.imageListView);
		}

		/// <summary>
		/// [表示][画像の表示ページを開く|Open the Display Page of the Image]
		/// </summary>
		private void openDisplayPageToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string productName = Application.ProductName;

			if (!this.imageListView.Enabled)
			{
				MessageBox.Show("画像オプションは選択されていません。", productName);
				return;
			}

			if (this.urlTabControl.SelectedIndex == 0 || this.imageListView.SelectedItems.Count == 0)
			{
				MessageBox.Show("画像を選択してください。", productName);
				return;
			}

			// Only the first selected image's display page is opened, in a separate browser window
			// owned by this form.
			string displayPage = FormMain.GetListViewString(this.imageListView.SelectedItems[0], 0);

			FormSubBrowser subBrowser = new FormSubBrowser(displayPage);
			subBrowser.Show(this);
		}

		/// <summary>
		/// [ツール][オプション属性の変更|Change the optional attributes]
		/// </summary>
		private void changeOptionToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The dialog is built with the current image flag, and its ImageChecked result is read
			// back below.
			OptionsDialog optionsDialog = new OptionsDialog(Data.ImageChecked);

			optionsDialog.LastmodChecked = Data.LastmodChecked;
			optionsDialog.ChangefreqChecked = Data.ChangefreqChecked;
			optionsDialog.PriorityChecked = Data.PriorityChecked;
			optionsDialog.CaptionChecked = Data.CaptionChecked;
			optionsDialog.Geo_locationChecked = Data.Geo_locationChecked;
			optionsDialog.TitleChecked = Data.TitleChecked;
			optionsDialog.LicenseChecked = Data.LicenseChecked;

			if (optionsDialog.ShowDialog() == DialogResult.Cancel)
			{
				optionsDialog.Dispose();
				return;
			}

			// 変更の前に一時的に保存しておく
			bool lastmodChanged = (optionsDialog.LastmodChecked != Data.LastmodChecked);
			bool changefreqChanged = (optionsDialog.ChangefreqChecked != Data.ChangefreqChecked);
			bool priorityChanged = (optionsDialog.PriorityChecked != Data.PriorityChecked);

			bool imageChanged = (optionsDialog.ImageChecked != Data.ImageChecked);

			Data.LastmodChecked = optionsDialog.LastmodChecked;
			Data.ChangefreqChecked = optionsDialog.ChangefreqChecked;
			Data.PriorityChecked = optionsDialog.PriorityChecked;

			Data.ImageChecked = optionsDialog.ImageChecked;

			bool captionChanged;
			bool geo_locationChanged;
			bool titleChanged;
			bool licenseChanged;
			// Image field changes are tracked only while images end up enabled. When images are
			// turned off here, the image rows are removed below instead.
			if (Data.ImageChecked)
			{
				captionChanged = (optionsDialog.CaptionChecked != Data.CaptionChecked);
				geo_locationChanged =
					(optionsDialog.Geo_locationChecked != Data.Geo_locationChecked);
				titleChanged = (optionsDialog.TitleChecked != Data.TitleChecked);
				licenseChanged = (optionsDialog.LicenseChecked != Data.LicenseChecked);
			}
			else
			{
				captionChanged = false;
				geo_locationChanged = false;
				titleChanged = false;
				licenseChanged = false;
			}

			Data.CaptionChecked = optionsDialog.CaptionChecked;
			Data.Geo_locationChecked = optionsDialog.Geo_locationChecked;
			Data.TitleChecked = optionsDialog.TitleChecked;
			Data.LicenseChecked = optionsDialog.LicenseChecked;

			optionsDialog.Dispose();

			if (lastmodChanged || changefreqChanged || priorityChanged)
			{
				// Switching an attribute on fills every row with its default; for lastmod that is
				// Data.Lastmod, or the current time when none is set, in W3C form. Switching it
				// off blanks every row. Per-row values are overwritten either way.
				for (int i = 0; i < webListView.Items.Count; i++)
				{
					ListViewItem.ListViewSubItemCollection items = webListView.Items[i].SubItems;

					if (lastmodChanged)
					{
						items[1].Text =
							Data.LastmodChecked ? (Data.Lastmod ?? DateTime.Now).ToString(W3CDATETIME) : "";
					}

					if (changefreqChanged)
					{
						items[2].Text = Data.ChangefreqChecked ? Data.Changefreq : "";
					}

					if (priorityChanged)
					{
						items[3].Text = Data.PriorityChecked ? Data.Priority : "";
					}
				}

				// The editors then show the first selected row's new value, or the default when
				// nothing is selected.
				ListViewItem.ListViewSubItemCollection selectedItems = null;
				if (this.webListView.SelectedItems.Count > 0)
				{
					selectedItems = this.webListView.SelectedItems[0].SubItems;
				}

				if (lastmodChanged)
				{
					lastmodDateTimePicker.Enabled = Data.LastmodChecked;
					lastModifiedButton.Enabled = Data.LastmodChecked;
					if (Data.LastmodChecked)
					{
						if (selectedItems != null)
						{
							this.setDateTimePicker(selectedItems[1].Text);
						}
						else
						{
							this.setDateTimePicker(Data.Lastmod ?? DateTime.Now);
						}
					}
					else
					{
						// When lastmod is switched off, the picker is reset to the current time
						// without raising ValueChanged, so no row is rewritten.
						this.setDateTimePicker(DateTime.Now);
					}
				}

				if (changefreqChanged)
				{
					changefreqComboBox.Enabled = Data.ChangefreqChecked;
					if (Data.ChangefreqChecked)
					{
						changefreqComboBox.Text = ((selectedItems != null) ?
							selectedItems[2].Text : Data.Changefreq);
					}
					else
					{
						changefreqComboBox.Text = defaultChangefreq;
					}
				}

				if (priorityChanged)
				{
					priorityComboBox.Enabled = Data.PriorityChecked;
					if (Data.PriorityChecked)
					{
						priorityComboBox.Text = ((selectedItems != null) ?
							selectedItems[3].Text : Data.Priority);
					}
					else
					{
						priorityComboBox.Text = defaultPrioryty;
					}
				}

				isModified = true;
			}

			// 画像オプションが変更された場合
			if (imageChanged)
			{
				imageListView.Enabled = Data.ImageChecked;
				imageInsertButton.Enabled = Data.ImageChecked;
				imageDeleteButton.Enabled = Data.ImageChecked;

				if (Data.ImageChecked)
				{
					captionTextBox.Enabled = Data.CaptionChecked;
					geo_locationTextBox.Enabled = Data.Geo_locationChecked;
					titleTextBox.Enabled = Data.TitleChecked;
					licenseTextBox.Enabled = Data.LicenseChecked;

					// 選択項目を表示を更新する
					this.setImageSelectedItemsLabel();
					this.setImageInputControls();
				}
				else
				{
					// All image rows are deleted, not hidden, and turning images back on does not
					// bring them back.
					this.removeImageItems(this.imageListView.Items);

					this.imageSelectedItemsLabel.Text = "画像オプションは選択されていません。";

					captionTextBox.Clear();
					captionTextBox.Enabled = false;

					geo_locationTextBox.Clear();
					geo_locationTextBox.Enabled = false;

					titleTextBox.Clear();
					titleTextBox.Enabled = false;

					licenseTextBox.Clear();
					licenseTextBox.Enabled = false;

					// 再表示
					if (urlTabControl.SelectedIndex == 1)
					{
						// The browser is blanked only when the image tab is showing, since it
						// would be displaying one of the removed images.
						extendedWebBrowser1.Navigate(BLANK);
					}
				}

				isModified = true;
			}

			// After an image on/off change, the per-field updates below are skipped. The text
			// boxes' Enabled state was already set from the new flags above.
			if (imageChanged)
			{
				return;
			}

			// 画像オプションの表示項目が変わった場合
			if (!Data.ImageChecked)
			{
				return;
			}

			if (!(captionChanged || geo_locationChanged || titleChanged ||
				licenseChanged))
			{
				return;
			}

			// Same rule as for the web columns: a newly enabled image field gets the default in
			// every row, and a disabled field is blanked in every row.
			for (int i = 0; i < this.imageListView.Items.Count; i++)
			{
				ListViewItem item = this.imageListView.Items[i];

				if (captionChanged)
				{
					string caption = Data.CaptionChecked ? Data.Caption : "";
					FormMain.setListViewItemString(item, 2, caption);
				}

				if (geo_locationChanged)
				{
					string geo_location = Data.Geo_locationChecked ? Data.Geo_location : "";
					FormMain.setListViewItemString(item, 3, geo_location);
				}

				if (titleChanged)
				{
					string title = Data.TitleChecked ? Data.Title : "";
					FormMain.setListViewItemString(item, 4, title);
				}

				if (licenseChanged)
				{
					string license = Data.LicenseChecked ? Data.License : "";
					FormMain.setListViewItemString(item, 5, license);
				}
			}

			ListViewItem imageSelectedItem = null;
			if (this.imageListView.SelectedItems.Count > 0)
			{
				imageSelectedItem = this.imageListView.SelectedItems[0];
			}

			if (captionChanged)
			{
				this.captionTextBox.Enabled = Data.CaptionChecked;
				if (Data.CaptionChecked)
				{
					this.captionTextBox.Text = ((imageSelectedItem != null) ?
						FormMain.GetListViewString(imageSelectedItem, 2) : Data.Caption);
				}
				else
				{
					this.captionTextBox.Clear();
				}
			}

			if (geo_locationChanged)
			{
				this.geo_locationTextBox.Enabled = Data.Geo_locationChecked;
				if (Data.Geo_locationChecked)
				{
					this.geo_locationTextBox.Text = ((imageSelectedItem != null) ?
						FormMain.GetListViewString(imageSelectedItem, 3) : Data.Geo_location);
				}
				else
				{
					this.geo_locationTextBox.Clear();
				}
			}

			if (titleChanged)
			{
				this.titleTextBox.Enabled = Data.TitleChecked;
				if (Data.TitleChecked)
				{
					this.titleTextBox.Text = ((imageSelectedItem != null) ?
						FormMain.GetListViewString(imageSelectedItem, 4) : Data.Title);
				}
				else
				{
					this.titleTextBox.Clear();
				}
			}

			if (licenseChanged)
			{
				this.licenseTextBox.Enabled = Data.LicenseChecked;
				if (Data.LicenseChecked)
				{
					this.licenseTextBox.Text = ((imageSelectedItem != null) ?
						FormMain.GetListViewString(imageSelectedItem, 5) : Data.License);
				}
				else
				{
					this.licenseTextBox.Clear();
				}
			}

			isModified = true;
		}

		/// <summary>
		/// [ツール][初期値の変更|Change the default values of the optional attributes]
		/// </summary>
		private void initialValueToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// ダイアログを表示
			InitialValueDialog initialValueDialog = new InitialValueDialog();

			initialValueDialog.Lastmod = Data.Lastmod;
			initialValueDialog.Changefreq = Data.Changefreq;
			initialValueDialog.Priority = Data.Priority;
			initialValueDialog.Caption = Data.Caption;
			initialValueDialog.Geo_location = Data.Geo_location;
			initialValueDialog.Title = Data.Title;
			initialValueDialog.License = Data.License;

			// The new defaults apply to rows added later and to fields switched on later. Existing
			// rows keep their values, and isModified is not set.
			if (initialValueDialog.ShowDialog() == DialogResult.OK)
			{
				Data.Lastmod = initialValueDialog.Lastmod;
				Data.Changefreq = initialValueDialog.Changefreq;
				Data.Priority = initialValueDialog.Priority;
				Data.Caption = initialValueDialog.Caption;
				Data.Geo_location = initialValueDialog.Geo_location;
				Data.Title = initialValueDialog.Title;
				Data.License = initialValueDialog.License;
			}

			initialValueDialog.Dispose();
		}

		/// <summary>
		/// [ツール][高速化|Accelerator]
		/// </summary>
		private void acceeleratoToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// The SavedData returned by ToolMenu.Accelerator replaces Data as it stands.
			Data = ToolMenu.Accelerator(Data);
		}

		/// <summary>
		/// [ツール][URLクエリを除外する|Exclude query]
		/// </summary>
		private void excludeQueryToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// ダイアログを表示
			ExcludeQueryDialog excludeQueryDialog = new ExcludeQueryDialog(Query.All, Query.Parameters);
			DialogResult dialogResult = excludeQueryDialog.ShowDialog();
			if (dialogResult == DialogResult.Cancel)
			{
				excludeQueryDialog.Dispose();
				return;
			}

			// The dialog's controls are read before Dispose.
			this.Query.All = excludeQueryDialog.allRadioButton.Checked;
			this.Query.Parameters = excludeQueryDialog.parametersTextBox.Text;

			excludeQueryDialog.Dispose();

			isModified = true;

			this.Cursor = Cursors.WaitCursor;

			ListView.ListViewItemCollection webItems = this.webListView.Items;

			// Every web URL is rewritten by Query.Exclude. Rows whose text does not parse as an
			// absolute URI are left as they are. Duplicate URLs produced by the rewrite are not
			// merged here.
			for (int i = 0; i < webItems.Count; i++)
			{
				string url = FormMain.GetListViewString(webItems[i], 0);

				Uri excludedUri;
				try
				{
					excludedUri = new Uri(url);
				}
				catch (UriFormatException)
				{
					excludedUri = null;
				}

				if (excludedUri != null)
				{
					FormMain.setListViewItemString(webItems[i], 0, this.Query.Exclude(excludedUri));
				}
			}

			// Both image columns are rewritten so that display pages keep matching the rewritten
			// web URLs.
			if (this.imageListView.Enabled)
			{
				ListView.ListViewItemCollection imageItems = this.imageListView.Items;

				for (int i = 0; i < imageItems.Count; i++)
				{
					string displayPage = FormMain.GetListViewString(imageItems[i], 0);

					Uri excludedDisplayPage;
					try
					{
						excludedDisplayPage = new Uri(displayPage);
					}
					catch (UriFormatException)
					{
						excludedDisplayPage = null;
					}

					if (excludedDisplayPage != null)
					{
						FormMain.setListViewItemString(
							imageItems[i], 0, this.Query.Exclude(excludedDisplayPage));
					}

					string imageLoc = FormMain.GetListViewString(imageItems[i], 1);

					Uri excludedImageLoc;
					try
					{
						excludedImageLoc = new Uri(imageLoc);
					}
					catch (UriFormatException)
					{
						excludedImageLoc = null;
					}

					if (excludedImageLoc != null)
					{
						FormMain.setListViewItemString(
							imageItems[i], 1, this.Query.Exclude(excludedImageLoc));
					}
				}
			}

			this.Cursor = Cursors.Default;

			// The current tab is shown again so the browser follows the rewritten URL of the
			// selected row.
			if (urlTabControl.SelectedIndex == 0)
			{
				this.showListViewItem(this.webListView);
			}
			else
			{
				this.showListViewItem(this.imageListView);
			}
		}

		/// <summary>
		/// [ツール][URLの再チェック|Double-checking URLs]
		/// </summary>
		private void recheckUrlToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RecheckUrlDialog recheckUrlDialog = new RecheckUrlDialog();
			recheckUrlDialog.Text = "URLの再チェック";
			DialogResult dialogResult = recheckUrlDialog.ShowDialog(this);

			if (dialogResult != DialogResult.OK)
			{
				recheckUrlDialog.Dispose();
				return;
			}

			// The dialog reports row indices grouped by problem. They are copied out before
			// Dispose.
			List<int> noWebPageIndices = recheckUrlDialog.NoWebPageIndices;
			List<int> externalLinkIndices = recheckUrlDialog.ExternalLinkIndices;
			List<int> webBrokenLinkIndices = recheckUrlDialog.WebBrokenLinkIndices;
			List<int> webRobotsExclusionIndices = recheckUrlDialog.WebRobotsExclusionIndices;
			List<int> webNoIndexIndices = recheckUrlDialog.WebNoIndexIndices;
			List<int> noImageIndices = recheckUrlDialog.NoImageIndices;
			List<int> imageBrokenLinkIndices = recheckUrlDialog.ImageBrokenLinkIndices;
			List<int> imageRobotsExclusionIndices = recheckUrlDialog.ImageRobotsExclusionIndices;
			List<int> imageNoIndexIndices = recheckUrlDialog.ImageNoIndexIndices;
			recheckUrlDialog.Dispose();

			// The message grows one line per non-empty category. An empty message means nothing
			// was found.
			string message = "";
			if (noWebPageIndices.Count > 0)
			{
				message += string.Format(
					"{0}個のURLはウェブページではありません。\r\n",
					noWebPageIndices.Count);
			}

			if (externalLinkIndices.Count > 0)
			{
				message += string.Format(
					"{0}個のURLは外部リンクです。\r\n",
					externalLinkIndices.Count);
			}

			if (webBrokenLinkIndices.Count > 0)
			{
				message += string.Format(
					"{0}個のURLはリンク切れです。\r\n",
					webBrokenLinkIndices.Count);
			}

			if (webRobotsExclusionIndices.Count > 0)
			{
				message += string.Format(
					"{0}個のURLはrobots.txtでブロックされています。\r\n",
					webRobotsExclusionIndices.Count);
			}

			if (webNoIndexIndices.Count > 0)
			{
				message += string.Format(
					"{0}個のURLはNOINDEXでブロックされています。\r\n",
					webNoIndexIndices.Count);
			}

			if (noImageIndices.Count > 0)
			{
				message += string.Format(
					"{0}個のURLは画像ではありません。\r\n",
					noImageIndices.Count);
			}

			if (imageBrokenLinkIndices.Count > 0)
			{
				message += string.Format(
					"{0}個の画像のURLはリンク切れです。\r\n",
					imageBrokenLinkIndices.Count);
			}

			if (imageRobotsExclusionIndices.Count > 0)
			{
				message += string.Format(
					"{0}個の画像のURLはrobots.txtでブロックされています。\r\n",
					imageRobotsExclusionIndices.Count);
			}

			if (imageNoIndexIndices.Count > 0)
			{
				message += string.Format(
					"{0}個の画像のURLはNOINDEXでブロックされています。\r\n",
					imageNoIndexIndices.Count);
			}

			if (message.Length == 0)
			{
				MessageBox.Show("URLの再チェックが終了しました。問題点はありません。",
					"URLの再チェック");
				return;
			}

			message += "今すぐ削除しますか?";

			// 選択ダイアログを表示する
			dialogResult = MessageBox.Show(
				message, "URLの再チェック", MessageBoxButtons.YesNoCancel);

			// Cancel changes nothing. No selects the problem rows without deleting them. Yes
			// selects them and then deletes them.
			if (dialogResult == DialogResult.Cancel)
			{
				return;
			}

			// The tab shown beforehand is remembered, because selecting web and image rows below
			// switches both tab controls.
			int selectedIndex = this.urlTabControl.SelectedIndex;

			// 問題がある項目をすべて選択
			List<int> webIndices = noWebPageIndices
				.Concat(externalLinkIndices)
				.Concat(webBrokenLinkIndices)
				.Concat(webRobotsExclusionIndices)
				.Concat(webNoIndexIndices)
				.ToList();
			if (webIndices.Count > 0)
			{
				selectWebListViewItem(webIndices);
				setWebSelectedItemsLabel();
				setWebSelectionControls();
			}

			// 問題がある項目をすべて選択
			List<int> imageIndices = noImageIndices
				.Concat(imageBrokenLinkIndices)
				.Concat(imageRobotsExclusionIndices)
				.Concat(imageNoIndexIndices)
				.ToList();
			if (imageIndices.Count > 0)
			{
				selectImageListViewItem(imageIndices);
				setImageSelectedItemsLabel();
				setImageInputControls();
			}

			if (dialogResult == DialogResult.No)
			{
				if (selectedIndex == 0)
				{
					showListViewItem(this.webListView);
				}
				else
				{
					showListViewItem(this.imageListView);
				}
				return;
			}

			// Image rows are removed by their current selection first. removeWebSelectedItems then
			// deletes each selected page together with any images still listed under it.
			if (dialogResult == DialogResult.Yes)
			{
				// 削除対象がある場合
				if (imageIndices.Count > 0)
				{
					removeImageItems(this.imageListView.SelectedItems);
				}

				if (webIndices.Count > 0)
				{
					this.removeWebSelectedItems();
				}

				this.isModified = true;

				if (selectedIndex == 0)
				{
					this.showListViewItem(this.webListView);
				}
				else
				{
					this.showListViewItem(this.imageListView);
				}
			}
		}

		/// <summary>
		/// [ツール][新しいページ・画像の追加|Add new Pages and Imeges]
		/// </summary>
		private void addNewPageToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The dialog gets the site URL, the image filters and which image fields are enabled.
			// It hands back the page URLs and image records that are not yet listed.
			AddNewPageDialog addNewPageDialog = new AddNewPageDialog();
			addNewPageDialog.WebsiteUrl = this.Data.WebsiteUrl;
			addNewPageDialog.LimitedImageExstension = this.Data.LimitedImageExtensions;
			addNewPageDialog.LimitedImageLocation = this.Data.LimitedImageLocations;
			addNewPageDialog.ImageLocations = this.Data.ImageLocations;
			addNewPageDialog.ImageEnabled = this.Data.ImageChecked;
			addNewPageDialog.CaptionEnabled = this.Data.CaptionChecked;
			addNewPageDialog.Geo_locationEnabled = this.Data.Geo_locationChecked;
			addNewPageDialog.TitleEnabled = this.Data.TitleChecked;

			if (addNewPageDialog.ShowDialog(this) != DialogResult.OK)
			{
				addNewPageDialog.Dispose();
				return;
			}

			// The result collections and checkbox states are copied out before the dialog is
			// disposed.
			SortedSet<string> newWebUrlCollection = addNewPageDialog.NewWebUrlCollection;
			SortedSet<ImageOptions> newImageUrlCollection = addNewPageDialog.NewImageUrlCollection;

			// チェックボックスの値を保存しておく
			bool captionChecked = addNewPageDialog.CaptionChecked;
			bool geo_locationChecked = addNewPageDialog.Geo_locationChecked;
			bool titleChecked = addNewPageDialog.TitleChecked;

			addNewPageDialog.Dispose();

			// With nothing new, the user is told so and no confirmation is asked.
			if (newWebUrlCollection.Count == 0 && newImageUrlCollection.Count == 0)
			{
				MessageBox.Show("新しいページ・画像はありません。", "新しいページ・画像の追加");
				return;
			}

			string message = "";
			if (newWebUrlCollection.Count > 0)
			{
				message = string.Format(
					"{0}個のウェブページが追加できます。\r\n", newWebUrlCollection.Count);
			}

			if (newImageUrlCollection.Count > 0)
			{
				message += string.Format(
					"{0}個の画像が追加できます。\r\n", newImageUrlCollection.Count);
			}

			message += "追加しますか?";

			DialogResult result = MessageBox.Show(message, "新しいページ・画像の追加",
				MessageBoxButtons.YesNo);
			if (result != DialogResult.Yes)
			{
				return;
			}

			if (newWebUrlCollection.Count > 0)
			{
				// 選択変更イベントハンドラを一時的に外す
				this.webListView.SelectedIndexChanged -= this.webListView_SelectedIndexChanged;

				// リストビューにフォーカスを移動する
				this.focusListView(this.webListView);

				// ページ情報の選択を解除
				webListView.SelectedItems.Clear();

				// ページ情報リストを再描画させない
				webListView.BeginUpdate();

				// ウェブページURLコレクションに追加する
				foreach (string url in newWebUrlCollection)
				{
					ListViewItem item = new ListViewItem();

					FormMain.setListViewItemString(item, 0, url);

					// Each new page gets the current defaults for its enabled attributes. Lastmod
					// falls back to the current time when no default date is set.
					DateTime value = Data.Lastmod ?? DateTime.Now;

					// ウェブ全体のLastmodオプションが選択されていたら新規追加するページに現在
					// または初期値の日付を入れる
					string lastmod = Data.LastmodChecked ? value.ToString(W3CDATETIME) : "";
					item.SubItems.Add(lastmod);

					// ページ情報のためのオプションを入れて追加する
					string changefreq = Data.ChangefreqChecked ? Data.Changefreq : "";
					item.SubItems.Add(changefreq);

					string priority = Data.PriorityChecked ? Data.Priority : "";
					item.SubItems.Add(priority);

					ListViewItem listItem = webListView.Items.Add(item);

					// Each added row is selected, so after the loop the selection is exactly the
					// new pages.
					listItem.Selected = true;
				}

				// ページ情報を再描画させる
				webListView.EndUpdate();

				// ハンドラーを戻す
				webListView.SelectedIndexChanged += this.webListView_SelectedIndexChanged;

				// 選択状態を表示する
				this.setWebSelectedItemsLabel();
				this.setWebSelectionControls();
			}

			if (newImageUrlCollection.Count > 0)
			{
				// 選択変更イベントハンドラを一時的に外す
				this.imageListView.SelectedIndexChanged -= this.imageListView_SelectedIndexChanged;

				// リストビューにフォーカスを移動する
				this.focusListView(this.imageListView);

				// 選択を解除する
				imageListView.SelectedItems.Clear();

				// ページ情報リストを再描画させない
				imageListView.BeginUpdate();

				foreach (ImageOptions option in newImageUrlCollection)
				{
					ListViewItem item = new ListViewItem();

					// 6列にする
					for (int i = 1; i < imageListView.Columns.Count; i++)
					{
						item.SubItems.Add("");
					}

					FormMain.setListViewItemString(item, 0, option.Loc);
					FormMain.setListViewItemString(item, 1, option.ImageLoc);

					// For each enabled field, the value gathered by the dialog is used when its
					// checkbox for that field was ticked, otherwise the default. License always
					// takes the default.
					if (Data.CaptionChecked)
					{
						// 個別オプションの説明オプションが選択されていたら取得した説明を書き込む
						string caption = captionChecked ? option.Caption : Data.Caption;
						FormMain.setListViewItemString(item, 2, caption);
					}

					if (Data.Geo_locationChecked)
					{
						// 個別オプションの地理的位置オプションが選択されていたら取得した
						// 地理的位置を書き込む
						string geo_location = geo_locationChecked ? option.Geo_location : Data.Geo_location;
						FormMain.setListViewItemString(item, 3, geo_location);
					}

					if (Data.TitleChecked)
					{
						// 個別オプションのタイトルオプションが選択されていたら取得した
						// タイトルを書き込む
						string title = titleChecked ? option.Title : Data.Title;
						FormMain.setListViewItemString(item, 4, title);
					}

					if (Data.LicenseChecked)
					{
						// ページ全体のライセンスへのURLオプションが選択されていたら空欄にしない
						FormMain.setListViewItemString(item, 5, Data.License);
					}

					ListViewItem listItem = imageListView.Items.Add(item);

					listItem.Selected = true;
				}

				imageListView.EndUpdate();

				// ハンドラーを戻す
				imageListView.SelectedIndexChanged +=
					this.imageListView_SelectedIndexChanged;

				// 選択状態を表示する
				this.setImageSelectedItemsLabel();
				this.setImageInputControls();
			}

			// The web tab is shown when any pages were added; otherwise the image tab with the new
			// images is shown.
			if (newWebUrlCollection.Count > 0)
			{
				this.showListViewItem(webListView);
			}
			else
			{
				this.showListViewItem(imageListView);
			}
		}

		/// <summary>
		/// [ツール][最終更新日を再取得|Recheck lastmod]
		/// </summary>
		private void reloadLastModifiedToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The picker's Enabled state mirrors Data.LastmodChecked, so it stands in for the
			// option check.
			if (!lastmodDateTimePicker.Enabled)
			{
				MessageBox.Show("最終更新日オプションが選択されていません",
					Application.ProductName);
				return;
			}

			this.Cursor = Cursors.WaitCursor;

			// ボタンのイベント処理中にスレッドを使用しないで直接チェック
			getLastModifiedItems(webListView.Items);

			this.Cursor = Cursors.Default;

			// isModified is set even if every request failed and no row changed.
			this.isModified = true;

			// With rows selected, the picker shows the first selected row's refreshed date.
			// Without a selection, the shown page is queried once more directly.
			if (this.urlTabControl.SelectedIndex == 0)
			{
				ListView.SelectedListViewItemCollection items = this.webListView.SelectedItems;
				if (items.Count > 0)
				{
					// 選択項目の最終更新日を表示する
					string firstSelected = items[0].SubItems[1].Text;
					setDateTimePicker(firstSelected);
				}
				else
				{
					// 直接サーバーにアクセスする
					string url = this.urlToolStripSpringTextBox.Text;

					// getLastModified returns an empty string for non-HTTP addresses and failures,
					// and the picker is then left unchanged.
					string lastModified = getLastModified(url);
					if (lastModified.Length > 0)
					{
						setDateTimePicker(lastModified);
					}
				}
			}
		}

		/// <summary>
		/// [ツール][img要素の抽出][alt属性を説明・地理的位置・タイトルにする|Add alt attributes to Caption,
		/// Geo_Location or Title]
		/// [ツール][img要素の抽出][alt属性を読み込まない|Don't use alt attributes]
		/// </summary>
		private void extractImgToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string productName = Application.ProductName;

			if (!imageListView.Enabled)
			{
				string message = "画像オプションは選択されていません。";
				MessageBox.Show(message, productName);
				return;
			}

			// The images come from the browser's live document, so a page must be open on the web
			// tab; the blank page is refused.
			if (urlTabControl.SelectedIndex == 1 ||
				this.extendedWebBrowser1.Document == null ||
				this.urlToolStripSpringTextBox.Text == BLANK)
			{
				string message = "HTMLドキュメントを指定してください。";
				MessageBox.Show(message, productName);
				return;
			}

			// The field chosen to receive the alt text must be enabled. The text boxes' Enabled
			// state mirrors the Data flags.
			if (sender == this.altToCaptionToolStripMenuItem && !captionTextBox.Enabled)
			{
				string message = "説明オプションは選択されていません。";
				MessageBox.Show(message, productName);
				return;
			}

			if (sender == this.altToGeo_locationToolStripMenuItem && !geo_locationTextBox.Enabled)
			{
				string message = "地理的位置オプションは選択されていません。";
				MessageBox.Show(message, productName);
				return;
			}

			if (sender == this.altToTitleToolStripMenuItem && !titleTextBox.Enabled)
			{
				string message = "タイトルオプションは選択されていません。";
				MessageBox.Show(message, productName);
				return;
			}

			// 表示ページのURL
			string displayPage = urlToolStripSpringTextBox.Text;

			// すでにウェブページに登録されているかを確認する
			if (!listViewItemContains(webListView, 0, displayPage))
			{
				string message =
					"先にWebページ" + displayPage + "を登録する必要があります。";
				MessageBox.Show(message, productName);
				return;
			}

			HtmlDocument document = extendedWebBrowser1.Document;

			// HTML文書のbase要素
			HtmlElementCollection baseElements = document.GetElementsByTagName("base");
			// The first base element with a non-empty href wins. Relative, non-HTTP or unparsable
			// base hrefs fall back to the browser's URL.
			string base_href = "";
			foreach (HtmlElement element in baseElements)
			{
				base_href = element.GetAttribute("href");
				if (base_href.Length > 0)
				{
					break;
				}
			}

			Uri documentBaseUri;
			if (base_href.Length == 0)
			{
				documentBaseUri = extendedWebBrowser1.Url;
			}
			else if (!base_href.StartsWith("http://", StringComparison.OrdinalIgnoreCase) &&
				!base_href.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
			{
				documentBaseUri = extendedWebBrowser1.Url;
			}
			else
			{
				try
				{
					documentBaseUri = new Uri(base_href);
				}
				catch (UriFormatException)
				{
					documentBaseUri = extendedWebBrowser1.Url;
				}
			}

			// img要素全部
			HtmlElementCollection imgElements = document.GetElementsByTagName("img");
			if (imgElements.Count == 0)
			{
				string message = "img要素はありません";
				MessageBox.Show(message, productName);
				return;
			}

			// 一つずつ見ていく
			int insertedCount = 0;
			int disallowCount = 0;
			int noindexCount = 0;

			// 選択変更イベントハンドラを一時的に外しておく
			imageListView.SelectedIndexChanged -= this.imageListView_SelectedIndexChanged;

			// リストビューにフォーカスを移動する
			focusListView(imageListView);

			// 選択を解除する
			imageListView.SelectedItems.Clear();

			// ページ情報リストを再描画させない
			imageListView.BeginUpdate();

			// For each img, src is resolved against the base and stripped by Query. Unresolvable,
			// unreachable, non-image and already-listed images are skipped without counting.
			// Blocks by robots.txt or X-Robots-Tag are counted. Header requests are made one per
			// image on the UI thread.
			foreach (HtmlElement element in imgElements)
			{
				// imgのsrc属性を取り出す
				string img_src = element.GetAttribute("src");

				// 絶対URLにする
				// 画像の URL のクエリを除外
				string imageLoc = Sitemap.CreateLoc(documentBaseUri, img_src, Query);

				if (imageLoc == null)
				{
					continue;
				}

				// ヘッダを取得する
				WebHeaders imageHeaders;
				try
				{
					imageHeaders = WebHeaders.GetHeaders(new Uri(imageLoc));
				}
				catch (Exception)
				{
					continue;
				}

				// listViewItemContains checks column 1 across all display pages, so an image
				// already listed under another page is not added again.
				if (!ContentTypes.ContainsImage(imageHeaders.ContentType) ||
					listViewItemContains(imageListView, 1, imageLoc))
				{
					// コンテント種類が画像でなかった場合、または画像が
					// すでに存在していた場合
					continue;
				}

				if (!RobotsExclusion.CheckImageUrl(imageLoc))
				{
					// robots.txtでブロックされている場合
					disallowCount++;
					continue;
				}

				if (HtmlText.RobotsIsNoindex(imageHeaders.XRobotsTag))
				{
					// NOINDEXでブロックされている場合
					noindexCount++;
					continue;
				}

				// altの値を取り出す
				string imageAlt = element.GetAttribute("alt");

				// 説明オプション
				string caption = "";
				// The alt text goes only into the field chosen by the menu item, and the other
				// enabled fields take their defaults. The "don't read alt" item gives defaults
				// everywhere.
				if (Data.CaptionChecked)
				{
					caption = (sender == this.altToCaptionToolStripMenuItem) ? imageAlt : Data.Caption;
				}

				// 地理的位置オプション
				string geo_location = "";
				if (Data.Geo_locationChecked)
				{
					geo_location = ((sender == this.altToGeo_locationToolStripMenuItem) ?
						imageAlt : Data.Geo_location);
				}

				// タイトルオプション
				string title = "";
				if (Data.TitleChecked)
				{
					title = (sender == this.altToTitleToolStripMenuItem) ? imageAlt : Data.Title;
				}

				// ライセンスオプション
				string license = Data.LicenseChecked ? Data.License : "";

				// リストビューの項目を作成
				ListViewItem item = new ListViewItem();

				// 6列にする
				for (int i = 1; i < imageListView.Columns.Count; ++i)
				{
					item.SubItems.Add("");
				}

				FormMain.setListViewItemString(item, 0, displayPage);
				FormMain.setListViewItemString(item, 1, imageLoc);
				FormMain.setListViewItemString(item, 2, caption);
				FormMain.setListViewItemString(item, 3, geo_location);
				FormMain.setListViewItemString(item, 4, title);
				FormMain.setListViewItemString(item, 5, license);

				// Each added row is selected while the handler is detached, so the selection ends
				// up as exactly the new images.
				ListViewItem listItem = imageListView.Items.Add(item);

				listItem.Selected = true;

				insertedCount++;
			}

			// 再描画を再開して選択変更イベントハンドラを元に戻す
			imageListView.EndUpdate();
			imageListView.SelectedIndexChanged += this.imageListView_SelectedIndexChanged;

			// メッセージ
			string resultMessage = "";
			if (insertedCount > 0)
			{
				resultMessage = string.Format(
					"{0} 件の画像を追加しました。", insertedCount);
			}

			if (disallowCount > 0)
			{
				resultMessage += string.Format(
					"{0} 件の画像がrobots.txtでブロックされました。", disallowCount);
			}

			if (noindexCount > 0)
			{
				resultMessage += string.Format(
					"{0} 件の画像がNOINDEXでブロックされました。", noindexCount);
			}

			if (resultMessage.Length > 0)
			{
				MessageBox.Show(
					resultMessage, productName);
			}
			else
			{
				// When there is nothing to report, the web tab is shown before the message
				// appears.
				this.showListViewItem(webListView);
				MessageBox.Show("追加できる画像はありません。", productName);
			}

			// データが変更されていたら
			if (insertedCount > 0)
			{
				isModified = true;

				// 選択時の更新
				this.setImageSelectedItemsLabel();
				this.setImageInputControls();

				// 表示
				showListViewItem(imageListView);
			}
		}

		/// <summary>
		/// [ヘルプ][ヘルプの表示|View Help]
		/// </summary>
		private void viewHelpToolStripMenuItem_Click(object sender, EventArgs e)
		{
			HelpMenu.ViewHelp();
		}

		/// <summary>
		/// [ヘルプ][について|about]
		/// </summary>
		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			HelpMenu.ShowAbout();
		}

		/// <summary>
		/// [タブ][ウェブ・画像表示オプション]
		/// </summary>
		private void urlTabControl_Click(object sender, EventArgs e)
		{
			// Clicking either tab control shows the matching list and navigates to its selected
			// row. focusListView keeps both tab controls on the same side.
			if (urlTabControl.SelectedIndex == 0)
			{
				showListViewItem(webListView);
			}
			else
			{
				showListViewItem(imageListView);
			}
		}

		/// <summary>
		/// [タブ][ウェブ・画像編集オプション]
		/// </summary>
		private void attributesTabControl_Click(object sender, EventArgs e)
		{
			if (attributesTabControl.SelectedIndex == 0)
			{
				showListViewItem(webListView);
			}
			else
			{
				showListViewItem(imageListView);
			}
		}

		/// <summary>
		/// ウェブリストビューイベント：[列がクリック|ColumnClick]
		/// </summary>
		private void webListView_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			int column = e.Column;
			webListView.BeginUpdate();
			// A click on the current key column calls Execute with the column only. A click on any
			// other column sorts that column ascending.
			if (this.webSorter.Column == column)
			{
				// キー項目をもう一度クリック
				this.webSorter.Execute(column);
			}
			else
			{
				this.webSorter.Execute(column, SortOrder.Ascending);
			}

			webListView.EndUpdate();
		}

		/// <summary>
		/// ウェブリストビューイベント：[項目選択の状態が変化した|SelectedIndexChanged]
		/// </summary>
		private void webListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Deselection events with no rows selected are ignored, so clearing the selection
			// leaves the editors and the browser as they were.
			if (webListView.SelectedItems.Count == 0)
			{
				return;
			}

			// 選択時の更新
			this.setWebSelectedItemsLabel();
			this.setWebSelectionControls();
			this.navigateWebSelectedItem();
		}

		/// <summary>
		/// 画像リストビューイベント：[列がクリック|ColumnClick]
		/// </summary>
		private void imageListView_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			int column = e.Column;

			imageListView.BeginUpdate();

			if (this.imageSorter.Column == column)
			{
				// キー項目をもう一度クリック
				this.imageSorter.Execute(column);
			}
			else
			{
				this.imageSorter.Execute(column, SortOrder.Ascending);
			}

			imageListView.EndUpdate();
		}

		/// <summary>
		/// 画像リストビューイベント：[項目選択の状態が変化した|SelectedIndexChanged]
		/// </summary>
		private void imageListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (imageListView.SelectedItems.Count == 0)
			{
				return;
			}

			// 選択時の更新
			this.setImageSelectedItemsLabel();
			this.setImageInputControls();
			this.navigateSelectedImageItem();
		}

		/// <summary>
		/// 右クリックメニュー：[すべて選択|Select All]
		/// Ctrl + A
		/// </summary>
		private void allToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The visible tab decides which list is affected. The handler is detached while every
			// row is selected, so the label, editors and browser update once at the end.
			if (this.urlTabControl.SelectedIndex == 0)
			{
				ListView.ListViewItemCollection items = this.webListView.Items;

				if (items.Count == 0)
				{
					return;
				}

				// 選択変更のたびに処理しないように、ハンドラを一時的に外す
				this.webListView.SelectedIndexChanged -= this.webListView_SelectedIndexChanged;

				// リストビューにフォーカスを移動する
				this.webListView.Focus();

				for (int i = 0; i < items.Count; i++)
				{
					items[i].Selected = true;
				}

				// 選択が終わったので変更時イベントを復元
				this.webListView.SelectedIndexChanged += this.webListView_SelectedIndexChanged;

				// ラベルに選択項目数を表示する
				this.setWebSelectedItemsLabel();

				// コントロールに編集データを反映する
				this.setWebSelectionControls();

				// ブラウザを更新
				this.navigateWebSelectedItem();

				return;
			}

			// With images disabled the image list holds no rows, so this branch returns at the
			// count check.
			ListView.ListViewItemCollection imageItems = this.imageListView.Items;

			if (imageItems.Count == 0)
			{
				return;
			}

			// 選択変更のたびに処理しないように、ハンドラを一時的に外す
			this.imageListView.SelectedIndexChanged -=
				this.imageListView_SelectedIndexChanged;

			// リストビューにフォーカスを移動する
			this.imageListView.Focus();

			for (int i = 0; i < imageItems.Count; i++)
			{
				imageItems[i].Selected = true;
			}

			// 選択が終わったので変更時イベントを復元
			this.imageListView.SelectedIndexChanged +=
				this.imageListView_SelectedIndexChanged;

			// ラベルに選択項目数を表示する
			this.setImageSelectedItemsLabel();

			// コントロールに編集データを反映する
			this.setImageInputControls();

			// ブラウザを更新
			this.navigateSelectedImageItem();
		}

		/// <summary>
		/// 右クリックメニュー：[拡張子の種類毎に並べ替え|Sort by Extensions]
		/// </summary>
		private void extensionToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// 拡張子順で並び替える
			if (this.urlTabControl.SelectedIndex == 0)
			{
				webListView.BeginUpdate();

				// すでに拡張子順なら並べ替え方向を切り替える
				if (webSorter.Column == 0 && webSorter.URLSort == URLSortOrder.Extension)
				{
					webSorter.Execute(URLSortOrder.Extension);
				}
				else
				{
					this.webSorter.Execute(URLSortOrder.Extension, SortOrder.Ascending);
				}

				webListView.EndUpdate();

				this.extensionToolStripOptionMenuItem.Checked = true;
				if (this.webSorter.Order == SortOrder.Ascending)
				{
					this.ascendingToolStripOptionMenuItem.Checked = true;
				}
				else
				{
					this.descendingToolStripOptionMenuItem.Checked = true;
				}

				return;
			}

			// 画像拡張子の種類順で並び替える
			if (this.imageListView.Enabled)
			{
				imageListView.BeginUpdate();

				// すでに拡張子順なら並べ替え方向を切り替える
				if (this.imageSorter.Column == 1 &&
					this.imageSorter.URLSort == URLSortOrder.Extension)
				{
					this.imageSorter.Execute(URLSortOrder.Extension);
				}
				else
				{
					this.imageSorter.Execute(URLSortOrder.Extension, SortOrder.Ascending);
				}

				imageListView.EndUpdate();

				this.imageExtensionToolStripOptionMenuItem.Checked = true;
				if (this.imageSorter.Order == SortOrder.Ascending)
				{
					this.ascendingToolStripOptionMenuItem.Checked = true;
				}
				else
				{
					this.descendingToolStripOptionMenuItem.Checked = true;
				}
			}
		}

		/// <summary>
		/// 右クリックメニュー：[削除|Delete or &Del]
		/// </summary>
		private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The Delete shortcut goes to the visible tab's delete-button handler, including its
			// confirmation prompt.
			if (this.urlTabControl.SelectedIndex == 0)
			{
				webDeleteButton_Click(sender, e);
				return;
			}

			imageDeleteButton_Click(sender, e);
		}

		/// <summary>
		/// [ウェブページ][追加|Insert]
		/// </summary>
		private void webInsertButton_Click(object sender, EventArgs e)
		{
			string productName = Application.ProductName;

			// 「ページ URL」に入力できない理由があるなら断る
			if (reason != NoRegistrationReason.Non)
			{
				switch (reason)
				{
					case NoRegistrationReason.Busy:
						MessageBox.Show("追加可能か判定中です。", productName);
						break;
					case NoRegistrationReason.Registered:
						MessageBox.Show("すでに登録されています。", productName);
						break;
					case NoRegistrationReason.ExternalLink:
						MessageBox.Show("外部リンクです。", productName);
						break;
					case NoRegistrationReason.InvalidURL:
						MessageBox.Show("無効なURLです。", productName);
						break;
					case NoRegistrationReason.UnknownContentType:
						MessageBox.Show("ドキュメントの種類が不明です。", productName);
						break;
					case NoRegistrationReason.NoIndex:
						MessageBox.Show("NOINDEXメタタグでブロックされています。", productName);
						break;
					case NoRegistrationReason.Disallow:
						MessageBox.Show("robots.txtでブロックされています。", productName);
						break;
					default:
						break;
				}

				return;
			}

			// 更新頻度
			string changefreq = "";
			if (changefreqComboBox.Enabled)
			{
				// Normalization returns an empty string for text it does not accept. Only enabled
				// attributes are validated, and disabled ones are stored as empty text.
				changefreq = Sitemap.NormalizeChangefreq(changefreqComboBox.Text);
				if (changefreq.Length == 0)
				{
					MessageBox.Show("更新頻度の値が正しくありません", productName);
					changefreqComboBox.Select();
					return;
				}
			}

			// 優先度
			string priority = "";
			if (priorityComboBox.Enabled)
			{
				priority = Sitemap.NormalizePriority(priorityComboBox.Text);
				if (priority.Length == 0)
				{
					MessageBox.Show("優先度の値が正しくありません", productName);
					priorityComboBox.Select();
					return;
				}
			}

			// ページのURL
			string url = urlToolStripSpringTextBox.Text;

			ListViewItem item = new ListViewItem();

			// URL
			FormMain.setListViewItemString(item, 0, url);

			// 最終更新時刻
			if (lastmodDateTimePicker.Enabled)
			{
				// Setting the kind to Local makes the K specifier write the local UTC offset; a
				// picker time of 12:00 in a zone at UTC+9 yields a text ending in 12:00:00+09:00.
				DateTime dateTime = DateTime.SpecifyKind(
					lastmodDateTimePicker.Value, DateTimeKind.Local);

				// W3C DATETIMEで保存
				item.SubItems.Add(dateTime.ToString(W3CDATETIME));
			}
			else
			{
				item.SubItems.Add("");
			}

			// 更新頻度
			item.SubItems.Add(changefreq);

			// 優先度
			item.SubItems.Add(priority);

			// The new row is appended at the end whatever the current sort is.
			// selectWebListViewItem then selects it with the handler detached, so the browser does
			// not reload.
			ListViewItem listViewItem = this.webListView.Items.Add(item);
			this.selectWebListViewItem(listViewItem.Index);
			this.setWebSelectedItemsLabel();
			this.isModified = true;

			// Marking the shown address Registered makes a second click refuse it.
			reason = NoRegistrationReason.Registered;
			this.setStatusLabel();
		}

		/// <summary>
		/// [ウェブページ][削除|Delete]
		/// </summary>
		private void webDeleteButton_Click(object sender, EventArgs e)
		{
			string productName = Application.ProductName;

			// 選択されていない場合は断る
			if (webListView.SelectedItems.Count == 0)
			{
				MessageBox.Show("選択された項目はありません", productName);
				return;
			}

			string message = "選択項目を削除します。このページに含まれる画像も削除します。";
			DialogResult result = MessageBox.Show(
				message, productName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

			if (result == DialogResult.Cancel)
			{
				return;
			}

			// 削除後に選択する項目番号
			int index = this.webListView.SelectedItems[0].Index;

			removeWebSelectedItems();

			isModified = true;

			// URLエリアにフォーカスがあるとアイテムの選択解除が選択変更イベントを起こさないので
			// フォーカスを移動する
			focusListView(this.webListView);

			ListView.ListViewItemCollection items = this.webListView.Items;

			// After removal, the row now at the old index is selected, or the last row if the list
			// became shorter. Deleting rows 3 and 4 of 6 leaves 4 rows and selects index 3,
			// formerly row 5. This selection fires the handler and navigates.
			if (items.Count == 0)
			{
				this.extendedWebBrowser1.Navigate(BLANK);
				this.setWebSelectedItemsLabel();
				this.setWebSelectionControls();
			}
			else
			{
				if (index < items.Count)
				{
					items[index].Selected = true;
				}
				else
				{
					items[items.Count - 1].Selected = true;
				}
			}
		}

		/// <summary>
		/// [ウェブページ][サーバーから取得|Get the last modified date from the server]
		/// </summary>
		private void lastModifiedButton_Click(object sender, EventArgs e)
		{
			ListView.SelectedListViewItemCollection selectedItems = this.webListView.SelectedItems;

			string productName = Application.ProductName;

			// 選択項目がなければ表示中のページの最終更新日を取得する
			if (selectedItems.Count == 0)
			{
				// ページのURL
				string url = this.urlToolStripSpringTextBox.Text;

				// 空白ページなら処理をスキップ
				if (url == BLANK)
				{
					return;
				}

				// サーバーにアクセスする
				this.Cursor = Cursors.WaitCursor;
				string lastModified = getLastModified(url);
				this.Cursor = Cursors.Default;

				// 失敗したら処理をスキップ
				if (lastModified.Length == 0)
				{
					MessageBox.Show("最終更新日をサーバーから取得できませんでした。", productName);
					return;
				}

				setDateTimePicker(lastModified);
				return;
			}

			// リストビューの項目が選択されていたら処理する
			if (selectedItems.Count == 1)
			{
				// URLを取り出して
				string url = FormMain.GetListViewString(selectedItems[0], 0);

				this.Cursor = Cursors.WaitCursor;

				string lastModified = getLastModified(url);

				this.Cursor = Cursors.Default;

				// 失敗したら処理をスキップ
				if (lastModified.Length == 0)
				{
					MessageBox.Show("最終更新日をサーバーから取得できませんでした。", productName);
					return;
				}

				setDateTimePicker(lastModified);
				selectedItems[0].SubItems[1].Text = lastModified;

				isModified = true;
				return;
			}

			this.Cursor = Cursors.WaitCursor;

			// ボタンのイベント処理中にスレッドを使用しないで直接チェック
			this.getLastModifiedItems(selectedItems);

			this.Cursor = Cursors.Default;

			isModified = true;

			// The picker then shows the first selected row's date, which keeps its old value if
			// its query failed.
			setDateTimePicker(selectedItems[0].SubItems[1].Text);
		}

		/// <summary>
		/// [ページの画像][追加|Insert]
		/// </summary>
		private void imageInsertButton_Click(object sender, EventArgs e)
		{
			string productName = Application.ProductName;

			// 「ページ URL」に入力できない理由があるなら断る
			if (reason != NoRegistrationReason.Non)
			{
				switch (reason)
				{
					case NoRegistrationReason.Busy:
						MessageBox.Show("追加可能か判定中です。", productName);
						break;
					case NoRegistrationReason.Registered:
						MessageBox.Show("すでに登録されています。", productName);
						break;
					case NoRegistrationReason.DeletedImage:
						MessageBox.Show("削除された画像です。", productName);
						break;
					case NoRegistrationReason.ExternalLink:
						MessageBox.Show("外部リンクです。", productName);
						break;
					case NoRegistrationReason.InvalidURL:
						MessageBox.Show("無効なURLです。", productName);
						break;
					case NoRegistrationReason.ImageDisabled:
						MessageBox.Show("画像オプションは選択されていません。", productName);
						break;
					case NoRegistrationReason.UnknownContentType:
						MessageBox.Show("ドキュメントの種類が不明です。", productName);
						break;
					case NoRegistrationReason.Disallow:
						MessageBox.Show("robots.txtでブロックされています。", productName);
						break;
					default:
						break;
				}

				return;
			}

			// ページのURL
			string displayPage = Query.Exclude(previousHtml.Uri);

			// すでにウェブページに登録されているかを確認する
			if (!listViewItemContains(webListView, 0, displayPage))
			{
				string message = "先にWebページ" + displayPage + "を登録する必要があります。";
				MessageBox.Show(message, productName);
				extendedWebBrowser1.GoBack();
				return;
			}

			// ライセンスへのURL
			string license = "";
			// An empty license is allowed. Non-empty text must normalize to a URL, or the insert
			// stops with focus on the box.
			if (licenseTextBox.Enabled && licenseTextBox.Text.Length > 0)
			{
				license = Sitemap.NormalizeImageLoc(licenseTextBox.Text);
				if (license.Length == 0)
				{
					MessageBox.Show("画像のライセンスへのURLを入力してください。", productName);
					licenseTextBox.Select();
					return;
				}
			}

			// 画像のURL
			string imageLoc = urlToolStripSpringTextBox.Text;

			ListViewItem item = new ListViewItem();

			// 先に6列にする
			for (int i = 1; i < imageListView.Columns.Count; ++i)
			{
				item.SubItems.Add("");
			}

			// 表示ページ
			FormMain.setListViewItemString(item, 0, displayPage);

			// 画像のURL
			FormMain.setListViewItemString(item, 1, imageLoc);

			// Enabled fields take the text box contents; disabled ones stay empty.
			if (captionTextBox.Enabled)
			{
				FormMain.setListViewItemString(item, 2, captionTextBox.Text);
			}

			if (geo_locationTextBox.Enabled)
			{
				FormMain.setListViewItemString(item, 3, geo_locationTextBox.Text);
			}

			if (titleTextBox.Enabled)
			{
				FormMain.setListViewItemString(item, 4, titleTextBox.Text);
			}

			if (licenseTextBox.Enabled)
			{
				FormMain.setListViewItemString(item, 5, license);
			}
			ListViewItem listViewItem = this.imageListView.Items.Add(item);
			this.selectImageListViewItem(listViewItem.Index);
			this.setImageSelectedItemsLabel();
			this.isModified = true;

			reason = NoRegistrationReason.Registered;
			this.setStatusLabel();
		}

		/// <summary>
		/// [ページの画像][削除|Delete]
		/// </summary>
		private void imageDeleteButton_Click(object sender, EventArgs e)
		{
			string productName = Application.ProductName;

			// 編集オプションが選択されていないなら断る
			if (!this.imageListView.Enabled)
			{
				MessageBox.Show("画像オプションは選択されていません", productName);
				return;
			}

			// 選択されていない場合は断る
			if (imageListView.SelectedItems.Count == 0)
			{
				MessageBox.Show("選択された項目はありません", productName);
				return;
			}

			// 削除してよいか聞く
			string message =
				"選択項目を削除します";
			DialogResult result = MessageBox.Show(
				message, productName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

			if (result == DialogResult.Cancel)
			{
				return;
			}

			// 削除後に選択する項目番号
			int index = this.imageListView.SelectedItems[0].Index;

			removeImageItems(this.imageListView.SelectedItems);

			isModified = true;

			ListView.ListViewItemCollection items = this.imageListView.Items;

			if (items.Count == 0)
			{
				this.extendedWebBrowser1.Navigate(BLANK);
				this.setImageSelectedItemsLabel();
				this.setImageInputControls();
			}
			else
			{
				if (index < items.Count)
				{
					items[index].Selected = true;
				}
				else
				{
					items[items.Count - 1].Selected = true;
				}
			}
		}

		/// <summary>
		/// [ウェブページ][最終更新日][最終更新日入力を修正する|Date time picker convert text when value is changed]
		/// </summary>
		private void lastmodDateTimePicker_ValueChanged(object sender, EventArgs e)
		{
			getLastmodDateTimePickerChangedValue();
		}

		/// <summary>
		/// [ウェブページ][最終更新日][最終更新日入力を修正する|Date time picker convert text when value is changed]
		/// </summary>
		private void lastmodDateTimePicker_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				getLastmodDateTimePickerChangedValue();

				// キー入力を処理済みにする
				e.Handled = true;
			}
		}

		/// <summary>
		/// [ウェブページ][最終更新日][最終更新日入力を修正する|Date time picker convert text when value is changed]
		/// </summary>
		private void getLastmodDateTimePickerChangedValue()
		{
			// 選択アイテムのチェック
			ListView.SelectedListViewItemCollection items = this.webListView.SelectedItems;
			// Every selected row receives the picker value. setDateTimePicker detaches this path,
			// so setting the picker in code does not rewrite rows.
			if (items.Count == 0)
			{
				return;
			}

			// 日付入力
			DateTime dateTime = DateTime.SpecifyKind(
				lastmodDateTimePicker.Value, DateTimeKind.Local);

			// 選択項目を更新する
			for (int i = 0; i < items.Count; i++)
			{
				// W3C DATETIMEで保存
				items[i].SubItems[1].Text = dateTime.ToString(W3CDATETIME);
			}

			this.isModified = true;
		}

		/// <summary>
		/// [ウェブページ][最終更新日][現在の日時|Now]
		/// </summary>
		private void nowToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Assigning Value raises ValueChanged when the value differs, so the selected rows are
			// set to the current time as well.
			lastmodDateTimePicker.Value = DateTime.Now;
		}

		/// <summary>
		/// [ウェブページ][更新頻度入力を修正する|Update the selected item on ComboBox changed.]
		/// </summary>
		private void changefreqComboBox_SelectionChangeCommitted(object sender, EventArgs e)
		{
			// 選択アイテムのチェック
			ListView.SelectedListViewItemCollection items = this.webListView.SelectedItems;
			if (items.Count == 0)
			{
				return;
			}

			// SelectionChangeCommitted fires for picks from the drop-down, so the value is one of
			// the designer's seven entries and needs no normalization.
			string value = changefreqComboBox.SelectedItem.ToString();

			// 選択項目を更新する
			for (int i = 0; i < items.Count; i++)
			{
				items[i].SubItems[2].Text = value;
			}

			this.isModified = true;
		}

		/// <summary>
		/// [ウェブページ][更新頻度入力を修正する|Update the selected item on ComboBox changed.]
		/// </summary>
		private void changefreqComboBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				// 選択アイテムのチェック
				ListView.SelectedListViewItemCollection items =
					this.webListView.SelectedItems;
				if (items.Count == 0)
				{
					e.Handled = true;
					return;
				}

				// テキストボックスのチェック
				string value = Sitemap.NormalizeChangefreq(changefreqComboBox.Text);
				if (value.Length > 0)
				{
					// 選択項目を更新する
					for (int i = 0; i < items.Count; i++)
					{
						items[i].SubItems[2].Text = value;
					}

					this.isModified = true;
				}

				// キー入力を処理済みにする
				e.Handled = true;
			}
		}

		/// <summary>
		/// [ウェブページ][更新頻度入力を修正する|Update the selected item on ComboBox changed.]
		/// </summary>
		private void getChangefreqComboBoxChangedItem()
		{
			// 選択アイテムのチェック
			ListView.SelectedListViewItemCollection items = this.webListView.SelectedItems;
			if (items.Count == 0)
			{
				return;
			}

			string value = changefreqComboBox.SelectedItem.ToString();

			// 選択項目を更新する
			for (int i = 0; i < items.Count; i++)
			{
				items[i].SubItems[2].Text = value;
			}

			this.isModified = true;
		}

		/// <summary>
		/// [ウェブページ][優先度入力を修正する|Update the selected item on ComboBox changed.]
		/// </summary>
		private void priorityComboBox_SelectionChangeCommitted(object sender, EventArgs e)
		{
			// 選択アイテムのチェック
			ListView.SelectedListViewItemCollection items = this.webListView.SelectedItems;
			if (items.Count == 0)
			{
				return;
			}

			// Same as the changefreq path, with values taken from the designer's eleven entries
			// from 0.0 to 1.0.
			string value = priorityComboBox.SelectedItem.ToString();

			// 選択項目を更新する
			for (int i = 0; i < items.Count; i++)
			{
				items[i].SubItems[3].Text = value;
			}

			this.isModified = true;
		}

		/// <summary>
		/// [ウェブページ][優先度入力を修正する|Update the selected item on ComboBox changed.]
		/// </summary>
		private void priorityComboBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				// 選択アイテムのチェック
				ListView.SelectedListViewItemCollection items = this.webListView.SelectedItems;
				if (items.Count == 0)
				{
					e.Handled = true;
					return;
				}

				// Typed priority text goes through NormalizePriority. Anything it does not accept
				// leaves the rows untouched.
				string value = Sitemap.NormalizePriority(priorityComboBox.Text);
				if (value.Length > 0)
				{
					// 選択項目を更新する
					for (int i = 0; i < items.Count; i++)
					{
						items[i].SubItems[3].Text = value;
					}

					this.isModified = true;
				}

				// キー入力を処理済みにする
				e.Handled = true;
			}
		}

		/// <summary>
		/// [ページの画像][説明入力を修正する|Update items on Caption TextBox changed.]
		/// </summary>
		private void captionTextBox_ModifiedChanged(object sender, EventArgs e)
		{
			// ModifiedChanged fires when a user edit sets Modified to true. Resetting Modified
			// raises the event once more, which writes the same text again; the next edit then
			// fires it anew.
			getCaptionTextBoxChangedText();

			// 一回だけ処理するようにリセット
			captionTextBox.Modified = false;
		}

		/// <summary>
		/// [ページの画像][説明入力を修正する|Update items on Caption TextBox changed.]
		/// </summary>
		private void captionTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Enter writes the text at once and is swallowed.
			if (e.KeyChar == '\r')
			{
				getCaptionTextBoxChangedText();

				// キー入力を処理済みにする
				e.Handled = true;
			}
		}

		/// <summary>
		/// [ページの画像][説明入力を修正する|Update items on Caption TextBox changed.]
		/// </summary>
		private void getCaptionTextBoxChangedText()
		{
			// 選択アイテムのチェック
			ListView.SelectedListViewItemCollection items = imageListView.SelectedItems;
			if (items.Count == 0)
			{
				return;
			}

			string text = captionTextBox.Text;

			// 選択項目を更新する
			for (int i = 0; i < items.Count; i++)
			{
				// Writing goes through setListViewItemString, so a caption of MAXLENGTH characters
				// or more keeps its full text in Tag.
				FormMain.setListViewItemString(items[i], 2, text);
			}

			this.isModified = true;
		}

		/// <summary>
		/// [ページの画像][地理的位置入力を修正する|Update items on Geo_Location TextBox changed.]
		/// </summary>
		private void geoTextBox_ModifiedChanged(object sender, EventArgs e)
		{
			// Same reset pattern as the caption box, for column 3.
			getGeoTextBoxChangedText();

			// 一回だけ処理するようにリセット
			geo_locationTextBox.Modified = false;
		}

		/// <summary>
		/// [ページの画像][地理的位置入力を修正する|Update items on Geo_Location TextBox changed.]
		/// </summary>
		private void geoTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				getGeoTextBoxChangedText();

				// キー入力を処理済みにする
				e.Handled = true;
			}
		}

		/// <summary>
		/// [ページの画像][地理的位置入力を修正する|Update items on Geo_Location TextBox changed.]
		/// </summary>
		private void getGeoTextBoxChangedText()
		{
			// 選択アイテムのチェック
			ListView.SelectedListViewItemCollection items = imageListView.SelectedItems;
			if (items.Count == 0)
			{
				return;
			}

			string text = geo_locationTextBox.Text;

			// 選択項目を更新する
			for (int i = 0; i < items.Count; i++)
			{
				// Column 3 holds geo_location; the text is stored as typed, without normalization.
				FormMain.setListViewItemString(items[i], 3, text);
			}

			this.isModified = true;
		}

		/// <summary>
		/// [ページの画像][タイトル入力を修正する|Update items on Title TextBox changed.]
		/// </summary>
		private void titleTextBox_ModifiedChanged(object sender, EventArgs e)
		{
			// Same reset pattern as the caption box, for column 4.
			getTitleTextBoxChangedText();

			// 一回だけ処理するようにリセット
			titleTextBox.Modified = false;
		}

		/// <summary>
		/// [ページの画像][タイトル入力を修正する|Update items on Title TextBox changed.]
		/// </summary>
		private void titleTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				getTitleTextBoxChangedText();

				// キー入力を処理済みにする
				e.Handled = true;
			}
		}

		/// <summary>
		/// [ページの画像][タイトル入力を修正する|Update items on Title TextBox changed.]
		/// </summary>
		private void getTitleTextBoxChangedText()
		{
			// 選択アイテムのチェック
			ListView.SelectedListViewItemCollection items = imageListView.SelectedItems;
			if (items.Count == 0)
			{
				return;
			}

			string text = titleTextBox.Text;

			// 選択項目を更新する
			for (int i = 0; i < items.Count; i++)
			{
				// Column 4 holds the title, stored as typed.
				FormMain.setListViewItemString(items[i], 4, text);
			}

			this.isModified = true;
		}

		/// <summary>
		/// [ページの画像][ライセンスへのURL入力を修正する|Update items on license URL TextBox changed.]
		/// </summary>
		private void licenseTextBox_ModifiedChanged(object sender, EventArgs e)
		{
			// Same reset pattern as the caption box, for column 5.
			getLicenseTextBoxChangedText();

			// 一回だけ処理するようにリセット
			licenseTextBox.Modified = false;
		}

		/// <summary>
		/// [ページの画像][ライセンスへのURL入力を修正する|Update items on license URL TextBox changed.]
		/// </summary>
		private void licenseTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				getLicenseTextBoxChangedText();

				// キー入力を処理済みにする
				e.Handled = true;
			}
		}

		/// <summary>
		/// [ページの画像][ライセンスへのURLのドラッグ|URL dragged onto the license TextBox]
		/// </summary>
		private void licenseTextBox_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Mono's X11 drop target offers a dragged URL as text only.
			if (e.Data.GetDataPresent("UniformResourceLocator") ||
				(Environment.OSVersion.Platform == PlatformID.Unix && e.Data.GetDataPresent(DataFormats.Text)))
			{
				// UniformResourceLocator is the format a dragged link usually offers on Windows.
				// Choosing the Link effect allows the drop.
				e.Effect = DragDropEffects.Link;
				return;
			}

			e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// [ページの画像][ライセンスへのURLのドロップ|URL dropped onto the license TextBox]
		/// </summary>
		private void licenseTextBox_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// The dropped text replaces the box content and is written to the selected rows right
			// away.
			licenseTextBox.Text = e.Data.GetData(DataFormats.Text).ToString();
			getLicenseTextBoxChangedText();
		}

		/// <summary>
		/// [ページの画像][ライセンスへのURL入力を修正する|Update items on license URL TextBox changed.]
		/// </summary>
		private void getLicenseTextBoxChangedText()
		{
			// 選択アイテムのチェック
			ListView.SelectedListViewItemCollection items = this.imageListView.SelectedItems;
			if (items.Count == 0)
			{
				return;
			}

			// ライセンスへのURL
			string license = Sitemap.NormalizeImageLoc(licenseTextBox.Text);

			// 選択項目を更新する
			for (int i = 0; i < items.Count; i++)
			{
				FormMain.setListViewItemString(items[i], 5, license);
			}

			this.isModified = true;
		}

		/// <summary>
		/// アドレスのテキストボックス入力
		/// </summary>
		private void urlToolStripSpringTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// The typed text is navigated as is. The Navigated handler then puts the
				// query-stripped address back into the box.
				extendedWebBrowser1.Navigate(urlToolStripSpringTextBox.Text);

				// キー入力を処理済みにする
				e.Handled = true;
			}
		}

		/// <summary>
		/// [CanGoForwardChanged|ウェブブラウザ]
		/// </summary>
		private void extendedWebBrowser1_CanGoForwardChanged(object sender, EventArgs e)
		{
			// The history-changed events keep the back and forward buttons in step with the
			// browser.
			this.forwardToolStripButton.Enabled = this.extendedWebBrowser1.CanGoForward;
		}

		/// <summary>
		/// [CanGoBackChanged|ウェブブラウザ]
		/// </summary>
		private void extendedWebBrowser1_CanGoBackChanged(object sender, EventArgs e)
		{
			this.backToolStripButton.Enabled = this.extendedWebBrowser1.CanGoBack;
		}

		/// <summary>
		/// [戻る|Back]
		/// </summary>
		private void backToolStripButton_Click(object sender, EventArgs e)
		{
			this.extendedWebBrowser1.GoBack();
		}

		/// <summary>
		/// [進む|Forward]
		/// </summary>
		private void forwardToolStripButton_Click(object sender, EventArgs e)
		{
			this.extendedWebBrowser1.GoForward();
		}

		/// <summary>
		/// [中止|Stop]
		/// </summary>
		private void stopToolStripButton_Click(object sender, EventArgs e)
		{
			this.extendedWebBrowser1.Stop();
		}

		/// <summary>
		/// [最新の情報に更新|Refresh]
		/// </summary>
		private void reloadToolStripButton_Click(object sender, EventArgs e)
		{
			// The browser URL is compared with the about:blank string; before the first load there is none.
			if (this.extendedWebBrowser1.Url != null && !this.extendedWebBrowser1.Url.Equals(BLANK))
			{
				this.extendedWebBrowser1.Refresh();
			}
		}

		/// <summary>
		/// [DocumentTitleChanged|ウェブブラウザ]
		/// </summary>
		private void extendedWebBrowser1_DocumentTitleChanged(object sender, EventArgs e)
		{
			// The label follows the browser's document title as it changes.
			this.titleLabel.Text = this.extendedWebBrowser1.DocumentTitle;
		}

		/// <summary>
		/// [BeforeNewWindow|ExtendedWebBrowser]
		/// 移動時に [クエリを除外する|record the URL without the parameters] を反映する
		/// </summary>
		private void extendedWebBrowser1_BeforeNewWindow(object sender, EventArgs e)
		{
			// The cast relies on ExtendedWebBrowser raising BeforeNewWindow with
			// WebBrowserExtendedNavigatingEventArgs.
			WebBrowserExtendedNavigatingEventArgs navigating =
				(WebBrowserExtendedNavigatingEventArgs)e;

			// サブウィンドウは開かない
			navigating.Cancel = true;

			string currentAddress = Query.Exclude(this.extendedWebBrowser1.Url);

			Uri newUri = null;
			try
			{
				newUri = new Uri(navigating.Url);
			}
			catch (Exception)
			{
				return;
			}

			string newAddress = Query.Exclude(newUri);

			// A new window whose address differs only by excluded query parameters is dropped. Any
			// other address opens in this browser with those parameters removed.
			if (currentAddress == newAddress)
			{
				return;
			}

			this.extendedWebBrowser1.Navigate(newAddress);
		}

		/// <summary>
		/// ウェブブラウザ：文書が読み込み前
		/// </summary>
		private void extendedWebBrowser1_Navigating(
			object sender, WebBrowserNavigatingEventArgs e)
		{
			// 開いていたページ
			previousHtml = new HtmlText(
				this.extendedWebBrowser1.Url, this.extendedWebBrowser1.DocumentText);
		}

		/// <summary>
		/// ウェブブラウザ：文書が読み込み後
		/// </summary>
		private async void extendedWebBrowser1_Navigated(
			object sender, WebBrowserNavigatedEventArgs e)
		{
			// 開いているページ
			Uri uri = this.extendedWebBrowser1.Url;

			// URLのクエリを除外
			string address = this.Query.Exclude(uri);
			// The address box always holds the query-stripped address, which later comparisons and
			// both insert buttons rely on.
			this.urlToolStripSpringTextBox.Text = address;

			// 判定中
			reason = NoRegistrationReason.Busy;
			// Busy is shown first, so the insert buttons refuse while the check below runs.
			this.setStatusLabel();

			// 空白ページの場合
			if (address == BLANK)
			{
				reason = NoRegistrationReason.InvalidURL;
				this.setStatusLabel();
				return;
			}

			// 選択中の項目と同じ場合
			if (this.urlTabControl.SelectedIndex == 0)
			{
				// Arriving at the selected row's own address, the usual case after picking a row,
				// is settled as Registered without touching the selection.
				string selectedItemUrl = "";
				if (this.webListView.SelectedItems.Count > 0)
				{
					selectedItemUrl = FormMain.GetListViewString(this.webListView.SelectedItems[0], 0);
				}

				if (selectedItemUrl == address)
				{
					reason = NoRegistrationReason.Registered;
					this.setStatusLabel();
					return;
				}
			}
			else if (this.imageListView.Enabled)
			{
				string selectedItemUrl = "";
				if (this.imageListView.SelectedItems.Count > 0)
				{
					selectedItemUrl = FormMain.GetListViewString(this.imageListView.SelectedItems[0], 1);
				}

				if (selectedItemUrl == address)
				{
					reason = NoRegistrationReason.Registered;
					this.setStatusLabel();
					return;
				}
			}

			// ページ・画像が既にリストに含まれるかを確認する
			List<int> webIndices = findListViewItems(this.webListView, 0, address);
			// Otherwise every exact match in the lists is selected and marked Registered. Pages
			// are looked up before images.
			if (webIndices.Count > 0)
			{
				this.selectWebListViewItem(webIndices);
				this.setWebSelectedItemsLabel();
				this.setWebSelectionControls();
				reason = NoRegistrationReason.Registered;
				this.setStatusLabel();
				return;
			}

			if (this.imageListView.Enabled)
			{
				List<int> imageIndices = findListViewItems(this.imageListView, 1, address);

				if (imageIndices.Count > 0)
				{
					this.selectImageListViewItem(imageIndices);
					this.setImageSelectedItemsLabel();
					this.setImageInputControls();
					reason = NoRegistrationReason.Registered;
					this.setStatusLabel();
					return;
				}
			}

			// HTTP(S)でなかった場合
			if (uri.Scheme != "http" && uri.Scheme != "https")
			{
				// Schemes other than http and https are refused without any header request.
				this.clearWebSelectedItems();

				reason = NoRegistrationReason.InvalidURL;
				this.setStatusLabel();
				return;
			}

			// ヘッダを取得する
			WebHeaders headers = null;
			this.Cursor = Cursors.WaitCursor;

			try
			{
				// The handler awaits here, so the user can keep working, and the page may change
				// before the check resumes. The reason is set only after the await returns, and
				// only while the same page is shown.
				headers = await WebHeaders.GetHeadersAsync(new Uri(address));
			}
			catch (Exception)
			{
				// Uri overloads != to compare addresses, so a failure for a page that is no longer
				// shown is dropped.
				if (this.extendedWebBrowser1.Url != uri)
				{
					return;
				}
				this.clearWebSelectedItems();

				reason = NoRegistrationReason.InvalidURL;
				this.setStatusLabel();
				return;
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}

			// 判定中に別のページへ移った場合は、そのページの判定に任せる
			if (this.extendedWebBrowser1.Url != uri)
			{
				return;
			}

			// コンテント種類がテキストのページならウェブページ
			if (ContentTypes.ContainsWeb(headers.ContentType))
			{
				// For web content the web selection is cleared first. External link, NOINDEX (meta
				// tags or X-Robots-Tag) and robots.txt are then tested in that order, and the
				// first hit decides.
				this.clearWebSelectedItems();

				// もし外部リンクなら
				if (Sitemap.IsExternalLink(this.WebsiteLocation, address))
				{
					reason = NoRegistrationReason.ExternalLink;
					this.setStatusLabel();
					return;
				}

				// Either the page's meta tags or the response header can block the page.
				if (FormMain.robotsIsNoindex(extendedWebBrowser1.Document) ||
					HtmlText.RobotsIsNoindex(headers.XRobotsTag))
				{
					reason = NoRegistrationReason.NoIndex;
					this.setStatusLabel();
					return;
				}

				if (!RobotsExclusion.CheckWebPageUrl(address))
				{
					reason = NoRegistrationReason.Disallow;
					this.setStatusLabel();
					return;
				}

				//----- 未登録でテキスト型 -----
				reason = NoRegistrationReason.Non;
				this.setStatusLabel();
			}
			else if (ContentTypes.ContainsImage(headers.ContentType))
			{
				//----- 画像ファイル -----
				this.clearImageSelectedItems();

				// For image content the tests are, in order: images enabled, the image referenced
				// by the previous page, that page internal, no X-Robots NOINDEX, and robots.txt
				// allowing it.
				if (!this.imageListView.Enabled)
				{
					reason = NoRegistrationReason.ImageDisabled;
					this.setStatusLabel();
					return;
				}

				// isContainedInPreviousPage ties the image to the page shown just before it, which
				// later becomes the image row's display page.
				if (!this.isContainedInPreviousPage(address))
				{
					reason = NoRegistrationReason.DeletedImage;
					this.setStatusLabel();
					return;
				}

				// The external-link test uses the previous page's address, since the image itself
				// may be hosted anywhere.
				if (Sitemap.IsExternalLink(this.WebsiteLocation, Query.Exclude(previousHtml.Uri)))
				{
					reason = NoRegistrationReason.ExternalLink;
					this.setStatusLabel();
					return;
				}

				if (HtmlText.RobotsIsNoindex(headers.XRobotsTag))
				{
					reason = NoRegistrationReason.NoIndex;
					this.setStatusLabel();
					return;
				}

				// robots.txt is checked asynchronously for the image address.
				if (!await this.RobotsExclusion.CheckImageUrlAsync(address))
				{
					reason = NoRegistrationReason.Disallow;
					this.setStatusLabel();
					return;
				}

				reason = NoRegistrationReason.Non;
				this.setStatusLabel();
			}
			else
			{
				// Content that is neither web nor image is refused, and the web selection is
				// cleared.
				reason = NoRegistrationReason.UnknownContentType;

				this.clearWebSelectedItems();

				this.setStatusLabel();
			}
		}

		/// <summary>
		/// HTMLを解析してノーインデックスか確認する
		/// </summary>
		private static bool robotsIsNoindex(HtmlDocument document)
		{
			// Without a document, the page is treated as indexable.
			if (document == null)
			{
				return false;
			}

			HtmlElementCollection metaElements = document.GetElementsByTagName("meta");
			string robots = "";
			string googlebot = "";
			// Only the first non-empty content of the robots meta name and of the googlebot meta
			// name is used, compared without regard to case. Either one containing noindex blocks
			// the page.
			foreach (HtmlElement element in metaElements)
			{
				string name = element.GetAttribute("name");
				if (name.Equals("robots", StringComparison.OrdinalIgnoreCase) && robots.Length == 0)
				{
					robots = element.GetAttribute("content");
				}

				if (name.Equals("googlebot", StringComparison.OrdinalIgnoreCase) && googlebot.Length == 0)
				{
					googlebot = element.GetAttribute("content");
				}
			}

			return (HtmlText.RobotsIsNoindex(robots) || HtmlText.RobotsIsNoindex(googlebot));
		}

		/// <summary>
		/// 指定された画像が開いていたページに存在するかを判定する
		/// </summary>
		private bool isContainedInPreviousPage(string imageLoc)
		{
			// 以前に開いていたページがなければ、存在しないとみなす
			if (previousHtml.Uri == null || previousHtml.Document.Length == 0)
			{
				// Without a previous address or document text, no page can have referenced the
				// image.
				return false;
			}

			// ベースURL
			Uri baseUri = previousHtml.GetBaseUri();

			// img要素
			foreach (string imgTag in this.previousHtml.GetImg())
			{
				// img src, a href, area href and frame src are all accepted. Each is resolved
				// against the previous page's base and query-stripped the same way as the address
				// box, so equal strings mean the same target.
				string src = HtmlText.GetSrc(imgTag);
				string loc = Sitemap.CreateLoc(baseUri, src, this.Query);
				if (loc != null && loc == imageLoc)
				{
					return true;
				}
			}

			// a要素
			foreach (string aTag in this.previousHtml.GetA())
			{
				string href = HtmlText.GetHref(aTag);
				string loc = Sitemap.CreateLoc(baseUri, href, this.Query);
				if (loc != null && loc == imageLoc)
				{
					return true;
				}
			}

			// area要素
			foreach (string areaTag in this.previousHtml.GetArea())
			{
				string href = HtmlText.GetHref(areaTag);
				string loc = Sitemap.CreateLoc(baseUri, href, this.Query);
				if (loc != null && loc == imageLoc)
				{
					return true;
				}
			}

			// frame要素
			foreach (string frameTag in this.previousHtml.GetFrame())
			{
				string src = HtmlText.GetSrc(frameTag);
				string loc = Sitemap.CreateLoc(baseUri, src, this.Query);
				if (loc != null && loc == imageLoc)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// ウェブブラウザ：ドキュメントが読み込み完了
		/// </summary>
		private void extendedWebBrowser1_DocumentCompleted(
			object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			// ブラウザ以外のコントロールにフォーカスを移動する
			if (this.urlTabControl.SelectedIndex == 0)
			{
				// Focus returns to the visible list after each load, so keyboard input goes to the
				// list instead of the browser.
				this.webListView.Select();
			}
			else
			{
				this.imageListView.Select();
			}
		}

		/// <summary>
		/// コントロールにデータを反映する
		/// </summary>
		private void setControls()
		{
			// WebsiteLocation is taken from Data here. The open and import handlers compare the
			// new site with the old value before this runs.
			this.WebsiteLocation = DownloadUri.ToLocation(this.Data.WebsiteUrl);

			// ウィンドウのタイトルを設定
			this.Text = this.WebsiteLocation + " - " + Application.ProductName;

			// The query-exclusion settings are loaded from Data onto the form's Query.
			this.Query.All = Data.QueryAllParameters;
			this.Query.Parameters = Data.QueryParameters;

			// 更新状況を示すコントロールの値設定
			lastmodDateTimePicker.Enabled = Data.LastmodChecked;
			lastModifiedButton.Enabled = Data.LastmodChecked;
			changefreqComboBox.Enabled = Data.ChangefreqChecked;
			priorityComboBox.Enabled = Data.PriorityChecked;

			// ウェブ項目
			if (Data.WebAttributesCollection.Count > 0)
			{
				webListView.BeginUpdate();
				foreach (KeyValuePair<string, UrlOptions> pair
					in Data.WebAttributesCollection)
				{
					ListViewItem item = new ListViewItem();

					// URL
					string url = pair.Key;
					FormMain.setListViewItemString(item, 0, url);

					UrlOptions option = pair.Value;

					// Lastmod
					item.SubItems.Add(option.Lastmod);

					// Changefreq
					item.SubItems.Add(option.Changefreq);

					// Priority
					item.SubItems.Add(option.Priority);

					webListView.Items.Add(item);
				}

				webListView.EndUpdate();

				Data.WebAttributesCollection.Clear();
			}

			// The image list and buttons follow Data.ImageChecked, and each text box follows its
			// own field flag.
			imageListView.Enabled = Data.ImageChecked;
			imageInsertButton.Enabled = Data.ImageChecked;
			imageDeleteButton.Enabled = Data.ImageChecked;

			captionTextBox.Enabled = Data.CaptionChecked;
			geo_locationTextBox.Enabled = Data.Geo_locationChecked;
			titleTextBox.Enabled = Data.TitleChecked;
			licenseTextBox.Enabled = Data.LicenseChecked;

			// Image rows are loaded only while images are on. Otherwise Data's image records stay
			// unused until saveBinaryFile clears the collection.
			if (imageListView.Enabled)
			{
				// 画像項目
				if (Data.ImageAttributesCollection.Count > 0)
				{
					imageListView.BeginUpdate();

					foreach (ImageOptions option in Data.ImageAttributesCollection)
					{
						ListViewItem item = new ListViewItem();

						// 6列にする
						for (int i = 1; i < imageListView.Columns.Count; ++i)
						{
							item.SubItems.Add("");
						}

						// Loc
						FormMain.setListViewItemString(item, 0, option.Loc);

						// ImageLoc
						FormMain.setListViewItemString(item, 1, option.ImageLoc);

						// Caption
						FormMain.setListViewItemString(item, 2, option.Caption);

						// Geo_location
						FormMain.setListViewItemString(item, 3, option.Geo_location);

						// Title
						FormMain.setListViewItemString(item, 4, option.Title);

						// License
						FormMain.setListViewItemString(item, 5, option.License);

						imageListView.Items.Add(item);
					}
				}

				imageListView.EndUpdate();

				Data.ImageAttributesCollection.Clear();
			}
			else
			{
				imageSelectedItemsLabel.Text = "画像オプションは選択されていません。";
			}

			// Showing the web list selects its first row when nothing is selected, and that row's
			// handler navigates the browser.
			this.showListViewItem(this.webListView);
		}

		/// <summary>
		/// コントロールを初期化
		/// </summary>
		private void initializeControls()
		{
			// Runs before setControls when new data replaces the old. It leaves reason and the
			// browser alone; the next navigation resets them.
			webListView.Items.Clear();

			this.setDateTimePicker(DateTime.Now);
			changefreqComboBox.Text = defaultChangefreq;
			priorityComboBox.Text = defaultPrioryty;

			imageListView.Items.Clear();
			captionTextBox.Clear();
			geo_locationTextBox.Clear();
			titleTextBox.Clear();
			licenseTextBox.Clear();
			urlToolStripSpringTextBox.Clear();
		}

		/// <summary>
		/// タブを指定してリストビュー項目を表示する
		/// </summary>
		private void showListViewItem(ListView listView)
		{
			// With a selection the browser goes to the first selected row. With none, the first
			// row is selected and its handler navigates. With an empty list the browser goes
			// blank.
			this.focusListView(listView);

			if (listView == webListView)
			{
				if (webListView.SelectedItems.Count > 0)
				{
					navigateWebSelectedItem();
					return;
				}

				if (webListView.Items.Count > 0)
				{
					webListView.EnsureVisible(0);
					webListView.Items[0].Selected = true;
				}
				else
				{
					extendedWebBrowser1.Navigate(BLANK);
				}
			}
			else
			{
				// With images disabled, focusListView has already switched the tabs, and nothing
				// else happens.
				if (!imageListView.Enabled)
				{
					return;
				}

				if (imageListView.SelectedItems.Count > 0)
				{
					navigateSelectedImageItem();
					return;
				}

				if (imageListView.Items.Count > 0)
				{
					imageListView.EnsureVisible(0);
					imageListView.Items[0].Selected = true;
				}
				else
				{
					extendedWebBrowser1.Navigate(BLANK);
				}
			}
		}

		/// <summary>
		/// タブを指定してリストビュー項目にフォーカスを移動する
		/// </summary>
		private void focusListView(ListView listView)
		{
			// Both tab controls are kept on the same index. For images, the focus move is skipped
			// while the list is disabled.
			if (listView == webListView)
			{
				this.urlTabControl.SelectedIndex = 0;
				this.attributesTabControl.SelectedIndex = 0;
				this.webListView.Focus();
			}
			else
			{
				this.urlTabControl.SelectedIndex = 1;
				this.attributesTabControl.SelectedIndex = 1;
				if (imageListView.Enabled)
				{
					this.imageListView.Focus();
				}
			}
		}

		/// <summary>
		/// リストビュー項目の文字列を取得する
		/// </summary>
		private static string GetListViewString(ListViewItem item, int columnIndex)
		{
			// 最初の列はTextプロパティ
			if (columnIndex == 0)
			{
				// Text shorter than MAXLENGTH is the whole value. From 259 characters on, the
				// display text is cut and the full string sits in Tag: a URL of exactly 259
				// characters shows all 259 but is still read from Tag.
				string str = item.Text;

				if (str.Length < MAXLENGTH)
				{
					// 通常テキスト
					return str;
				}

				// Tag holds the full string only when setListViewItemString stored one.
				return (string)item.Tag;
			}
			else
			{
				// 二列目以降はSubItemのTextプロパティ

				string str = item.SubItems[columnIndex].Text;

				if (str.Length < MAXLENGTH)
				{
					// 通常テキスト
					return str;
				}

				return (string)item.SubItems[columnIndex].Tag;
			}
		}

		/// <summary>
		/// リストビュー項目の文字列を設定する
		/// </summary>
		/// <param name="item">リストビュー項目</param>
		/// <param name="columnIndex">書き込む列番号</param>
		/// <param name="text">文字列</param>
		private static void setListViewItemString(ListViewItem item, int columnIndex, string text)
		{
			// 最初の列はTextプロパティ
			if (columnIndex == 0)
			{
				// For short text, Tag is reset to null so a previous long value does not linger.
				if (text.Length < MAXLENGTH)
				{
					item.Text = text;
					item.Tag = null;
				}
				else
				{
					// A 300-character text shows its first 259 characters, and all 300 are kept in
					// Tag.
					item.Text = text.Substring(0, MAXLENGTH);
					item.Tag = text;
				}
			}
			else
			{
				if (text.Length < MAXLENGTH)
				{
					item.SubItems[columnIndex].Text = text;
					item.SubItems[columnIndex].Tag = null;
				}
				else
				{
					item.SubItems[columnIndex].Text = text.Substring(0, MAXLENGTH);
					item.SubItems[columnIndex].Tag = text;
				}
			}
		}

		/// <summary>
		/// ウェブページ編集項目を選択項目に反映する
		/// </summary>
		private void setWebSelectionControls()
		{
			// ウェブ項目を選択しているか
			if (this.webListView.SelectedItems.Count > 0)
			{
				// The enabled editors show the first selected row's values. With no selection they
				// show Data's defaults.
				ListViewItem.ListViewSubItemCollection items =
					this.webListView.SelectedItems[0].SubItems;

				// 選択項目が選択時にコントロールに反映する
				if (lastmodDateTimePicker.Enabled)
				{
					// setDateTimePicker(string) ignores empty or unparsable text, leaving the
					// picker's previous value.
					setDateTimePicker(items[1].Text);
				}

				if (changefreqComboBox.Enabled)
				{
					changefreqComboBox.Text = items[2].Text;
				}

				if (priorityComboBox.Enabled)
				{
					priorityComboBox.Text = items[3].Text;
				}
			}
			else
			{
				if (lastmodDateTimePicker.Enabled)
				{
					setDateTimePicker(Data.Lastmod ?? DateTime.Now);
				}

				if (changefreqComboBox.Enabled)
				{
					changefreqComboBox.Text = Data.Changefreq;
				}

				if (priorityComboBox.Enabled)
				{
					priorityComboBox.Text = Data.Priority;
				}
			}
		}

		/// <summary>
		/// ウェブページ情報選択
		/// </summary>
		private void setWebSelectedItemsLabel()
		{
			int count = this.webListView.SelectedItems.Count;
			if (count > 0)
			{
				webSelectedItemsLabel.Text = string.Format("{0} 個の項目を選択", count);
			}
			else
			{
				webSelectedItemsLabel.Text = "選択項目はありません。";
			}
		}

		/// <summary>
		/// 選択中のウェブページを表示する
		/// </summary>
		private void navigateWebSelectedItem()
		{
			// 選択中の項目がある場合は
			if (this.webListView.SelectedItems.Count > 0)
			{
				ListViewItem item = this.webListView.SelectedItems[0];

				// 選択中の項目のurl
				string selectedItemUrl = FormMain.GetListViewString(item, 0);

				string address = urlToolStripSpringTextBox.Text;

				// 選択項目と違ったら
				if (address != selectedItemUrl)
				{
					this.extendedWebBrowser1.Navigate(selectedItemUrl);
				}
			}
		}

		/// <summary>
		/// 画像入力テキストボックスを設定する
		/// </summary>
		private void setImageInputControls()
		{
			// 画像項目を選択しているか
			if (imageListView.SelectedItems.Count > 0)
			{
				// The enabled image text boxes show the first selected row's fields. With no
				// selection they show Data's defaults.
				ListViewItem item = imageListView.SelectedItems[0];

				if (captionTextBox.Enabled)
				{
					// 説明
					captionTextBox.Text = FormMain.GetListViewString(item, 2);
				}

				if (geo_locationTextBox.Enabled)
				{
					// 地理的位置
					geo_locationTextBox.Text = FormMain.GetListViewString(item, 3);
				}

				if (titleTextBox.Enabled)
				{
					// タイトル
					titleTextBox.Text = FormMain.GetListViewString(item, 4);
				}

				if (licenseTextBox.Enabled)
				{
					// ライセンスへのURL
					licenseTextBox.Text = FormMain.GetListViewString(item, 5);
				}
			}
			else
			{
				if (captionTextBox.Enabled)
				{
					captionTextBox.Text = Data.Caption;
				}

				if (geo_locationTextBox.Enabled)
				{
					geo_locationTextBox.Text = Data.Geo_location;
				}

				if (titleTextBox.Enabled)
				{
					titleTextBox.Text = Data.Title;
				}

				if (licenseTextBox.Enabled)
				{
					licenseTextBox.Text = Data.License;
				}
			}
		}

		/// <summary>
		/// ページの画像項目の状態を更新する
		/// </summary>
		private void setImageSelectedItemsLabel()
		{
			int count = this.imageListView.SelectedItems.Count;
			if (count > 0)
			{
				// The label shows the number of selected image rows, or a "no selection" text when
				// the count is zero.
				imageSelectedItemsLabel.Text = string.Format(
					"{0} 個の項目を選択", count);
			}
			else
			{
				imageSelectedItemsLabel.Text = "選択項目はありません。";
			}
		}

		/// <summary>
		/// 選択中の画像を表示する
		/// </summary>
		private void navigateSelectedImageItem()
		{
			// 項目を選択中ならここへ
			if (this.imageListView.SelectedItems.Count > 0)
			{
				ListViewItem item = imageListView.SelectedItems[0];

				// 選択中のアドレス
				string selectedItemUrl = FormMain.GetListViewString(item, 1);
				// Column 1 is the image URL, which the browser shows directly.
				string address = urlToolStripSpringTextBox.Text;

				// 選択項目と違ったら
				if (address != selectedItemUrl)
				{
					extendedWebBrowser1.Navigate(selectedItemUrl);
				}
			}
		}

		/// <summary>
		/// ページ情報リストを指定する
		/// </summary>
		private void selectWebListViewItem(int index)
		{
			// アイテムの選択変更を通知するハンドラを外す
			webListView.SelectedIndexChanged -= this.webListView_SelectedIndexChanged;

			// URLエリアにフォーカスがあるとアイテムの選択解除が選択変更イベントを起こさないので
			// フォーカスを移動
			focusListView(this.webListView);

			// アイテムの選択を全解除する
			webListView.SelectedItems.Clear();

			// アイテムを選択する
			webListView.Items[index].Selected = true;

			// アイテムの選択変更を通知するハンドラを戻す
			webListView.SelectedIndexChanged += this.webListView_SelectedIndexChanged;

			// アイテムを表示する
			webListView.EnsureVisible(index);
		}

		/// <summary>
		/// ページ情報リストを指定する
		/// </summary>
		private void selectWebListViewItem(List<int> indices)
		{
			// Selects several rows with the handler detached, so neither the browser nor the
			// editors change. indices must not be empty, since EnsureVisible reads its first
			// element.
			webListView.SelectedIndexChanged -= this.webListView_SelectedIndexChanged;
			focusListView(this.webListView);

			webListView.SelectedItems.Clear();
			foreach (int index in indices)
			{
				webListView.Items[index].Selected = true;
			}

			webListView.SelectedIndexChanged += this.webListView_SelectedIndexChanged;
			// Scrolls to the first index in the list, which is not necessarily the topmost row.
			webListView.EnsureVisible(indices[0]);
		}

		/// <summary>
		/// 画像情報リストを指定する
		/// </summary>
		private void selectImageListViewItem(int index)
		{
			// Selects one image row with the handler detached, so the browser is not navigated.
			// Callers update the label and editors themselves as needed.
			imageListView.SelectedIndexChanged -= this.imageListView_SelectedIndexChanged;
			focusListView(this.imageListView);

			imageListView.SelectedItems.Clear();
			imageListView.Items[index].Selected = true;

			imageListView.SelectedIndexChanged += this.imageListView_SelectedIndexChanged;
			imageListView.EnsureVisible(index);
		}

		/// <summary>
		/// 画像情報リストを指定する
		/// </summary>
		private void selectImageListViewItem(List<int> indices)
		{
			// Same pattern as the web overload; indices must not be empty.
			imageListView.SelectedIndexChanged -= this.imageListView_SelectedIndexChanged;
			focusListView(this.imageListView);

			imageListView.SelectedItems.Clear();
			foreach (int index in indices)
			{
				imageListView.Items[index].Selected = true;
			}

			imageListView.SelectedIndexChanged += this.imageListView_SelectedIndexChanged;
			imageListView.EnsureVisible(indices[0]);
		}

		/// <summary>
		/// ウェブページ情報リストの選択を解除
		/// </summary>
		private void clearWebSelectedItems()
		{
			// Also switches both tab controls to the web side. The label and editors are then
			// refreshed to the no-selection state, which shows Data's defaults.
			focusListView(this.webListView);

			this.webListView.SelectedIndexChanged -= this.webListView_SelectedIndexChanged;
			this.webListView.SelectedItems.Clear();
			this.webListView.SelectedIndexChanged += this.webListView_SelectedIndexChanged;

			setWebSelectedItemsLabel();
			setWebSelectionControls();
		}

		/// <summary>
		/// ページの画像情報リストの選択を解除
		/// </summary>
		private void clearImageSelectedItems()
		{
			// Switches both tab controls to the image side even when images are disabled. The
			// selection itself is cleared only while the list is enabled.
			focusListView(this.imageListView);

			if (this.imageListView.Enabled)
			{
				this.imageListView.SelectedIndexChanged -=
					this.imageListView_SelectedIndexChanged;
				this.imageListView.SelectedItems.Clear();
				this.imageListView.SelectedIndexChanged +=
					this.imageListView_SelectedIndexChanged;

				setImageSelectedItemsLabel();
				setImageInputControls();
			}
		}

		/// <summary>
		/// 選択されているウェブページを削除する
		/// </summary>
		private void removeWebSelectedItems()
		{
			//--- このページに含まれる全ての画像情報を削除する---
			// ウェブページを順番に取り出す
			webListView.SelectedIndexChanged -= this.webListView_SelectedIndexChanged;
			// Loops on SelectedItems[0] because each removal shrinks the selected collection.
			// Before removing each page, all its image rows are selected and removed, which
			// replaces the image selection.
			while (webListView.SelectedItems.Count > 0)
			{
				// 画像情報も削除
				if (imageListView.Enabled)
				{
					string displayPage = FormMain.GetListViewString(webListView.SelectedItems[0], 0);

					// 削除前にインデックス検索
					List<int> webIndices = findListViewItems(this.imageListView, 0, displayPage);

					// 画像項目を選択して削除する
					if (webIndices.Count > 0)
					{
						// findListViewItems returned at least one index here, as
						// selectImageListViewItem requires.
						selectImageListViewItem(webIndices);
						removeImageItems(this.imageListView.SelectedItems);
					}
				}

				// 削除
				webListView.SelectedItems[0].Remove();
			}

			webListView.SelectedIndexChanged += this.webListView_SelectedIndexChanged;
		}

		/// <summary>
		/// 指定されたページの画像を削除する
		/// </summary>
		private void removeImageItems(System.Collections.IList listViewItems)
		{
			// 画像情報を削除
			imageListView.SelectedIndexChanged -= this.imageListView_SelectedIndexChanged;
			// Each removal drops the item from whichever collection was passed, so the loop keeps
			// taking element 0 until it is empty. Passing imageListView.Items therefore clears the
			// whole list.
			while (listViewItems.Count > 0)
			{
				var item = listViewItems[0] as ListViewItem;

				if (item == null)
				{
					// The IList parameter accepts both the full item collection and the selected
					// collection, and any entry that is not a ListViewItem is rejected.
					throw new ArgumentException();
				}

				string imageLoc = FormMain.GetListViewString(item, 1);

				item.Remove();

				// 同じ画像のURLを持つ項目が残っているかを調べる
				this.listViewItemContains(imageListView, 1, imageLoc);
			}

			imageListView.SelectedIndexChanged += this.imageListView_SelectedIndexChanged;
		}

		/// <summary>
		/// リストビューの項目を対象に最終更新時刻の取得する
		/// </summary>
		private void getLastModifiedItems(System.Collections.IList webListViewItems)
		{
			// ダイアログ表示の有無
			bool notShow = false;

			// Requests run one by one on the UI thread. On a failure, ServerErrorDialog asks how
			// to go on. Any answer but Ignore stops the loop, keeping the rows updated so far.
			// Ticking its checkbox hides further dialogs, and failed rows keep their old dates.
			for (int i = 0; i < webListViewItems.Count; i++)
			{
				ListViewItem item = (ListViewItem)webListViewItems[i];

				string url = FormMain.GetListViewString(item, 0);

				string lastModified = getLastModified(url);

				// 失敗したら
				if (lastModified.Length == 0)
				{
					// エラー表示
					if (!notShow)
					{
						ServerErrorDialog dialog = new ServerErrorDialog(url);
						var result = dialog.ShowDialog();

						if (result != DialogResult.Ignore)
						{
							dialog.Dispose();
							return;
						}

						notShow = dialog.notShowCheckBox.Checked;
						dialog.Dispose();
					}
				}
				else
				{
					// リストビューに反映
					item.SubItems[1].Text = lastModified;
				}
			}
		}

		/// <summary>
		/// 最終更新日をサーバーから取得する
		/// </summary>
		private string getLastModified(string url)
		{
			// HTTP(S)でなかった場合
			if (!url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) &&
				!url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
			{
				// Non-HTTP addresses return an empty string without any request.
				return "";
			}

			// ヘッダを取得する
			WebHeaders headers = null;
			try
			{
				// Any exception, from a bad URI or a failed request, gives an empty string, which
				// callers treat as failure.
				headers = WebHeaders.GetHeaders(new Uri(url));
			}
			catch (Exception)
			{
				return "";
			}

			// Last-ModifiedをW3C DATETIMEの日付書式に変えて返す
			return headers.LastModifiedToW3C();
		}

		/// <summary>
		/// リストビューに指定された値が存在するかを検査する
		/// </summary>
		private bool listViewItemContains(
			ListView listView, int columnIndex, string text)
		{
			ListView.ListViewItemCollection items = listView.Items;
			for (int i = 0; i < items.Count; i++)
			{
				// The match is exact and case-sensitive against the full text from
				// GetListViewString.
				if (FormMain.GetListViewString(items[i], columnIndex) == text)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// リストビューに指定された値のインデックスのリストを取得する
		/// </summary>
		private List<int> findListViewItems(
			ListView listView, int columnIndex, string text)
		{
			ListView.ListViewItemCollection items = listView.Items;

			List<int> indices = new List<int>();

			// Indices are returned in list order, so the first is the topmost match.
			for (int i = 0; i < items.Count; i++)
			{
				if (FormMain.GetListViewString(items[i], columnIndex) == text)
				{
					indices.Add(i);
				}
			}

			return indices;
		}

		/// <summary>
		/// 日付・時刻入力フィールドを更新する
		/// </summary>
		private void setDateTimePicker(string value)
		{
			DateTime dateTime;
			// Empty or unparsable text, such as rows whose lastmod is off, leaves the picker as it
			// was. A W3C text with an offset is converted to local time by TryParse.
			if (DateTime.TryParse(value, out dateTime))
			{
				// ValueChanged is detached so that showing a row's date does not write it back to
				// every selected row.
				lastmodDateTimePicker.ValueChanged -= this.lastmodDateTimePicker_ValueChanged;

				lastmodDateTimePicker.Value = dateTime;

				lastmodDateTimePicker.ValueChanged += this.lastmodDateTimePicker_ValueChanged;
			}
		}

		/// <summary>
		/// 日付・時刻入力フィールドを更新する
		/// </summary>
		private void setDateTimePicker(DateTime value)
		{
			// Same detach as the string overload, so setting the picker in code never writes rows.
			lastmodDateTimePicker.ValueChanged -= this.lastmodDateTimePicker_ValueChanged;

			lastmodDateTimePicker.Value = value;

			lastmodDateTimePicker.ValueChanged += this.lastmodDateTimePicker_ValueChanged;
		}

		/// <summary>
		/// 判定結果メッセージをラベルに表示する
		/// </summary>
		private void setStatusLabel()
		{
			switch (reason)
			{
				// Busy clears the status text but leaves the NEW label's color as it was.
				case NoRegistrationReason.Busy:
					statusLabel.Text = "";
					return;
				case NoRegistrationReason.Registered:
					newToolStripLabel.ForeColor = Color.Gray;
					statusLabel.Text = "登録済み";
					return;
				case NoRegistrationReason.ExternalLink:
					newToolStripLabel.ForeColor = Color.Gray;
					statusLabel.Text = "外部リンク";
					return;
				case NoRegistrationReason.InvalidURL:
					newToolStripLabel.ForeColor = Color.Gray;
					statusLabel.Text = "無効なURL";
					return;
				case NoRegistrationReason.ImageDisabled:
					newToolStripLabel.ForeColor = Color.Gray;
					statusLabel.Text = "画像無効";
					return;
				case NoRegistrationReason.UnknownContentType:
					newToolStripLabel.ForeColor = Color.Gray;
					statusLabel.Text = "種類が不明なドキュメント";
					return;
				case NoRegistrationReason.NoIndex:
					newToolStripLabel.ForeColor = Color.Gray;
					statusLabel.Text = "NOINDEXでブロック";
					return;
				case NoRegistrationReason.Disallow:
					newToolStripLabel.ForeColor = Color.Gray;
					statusLabel.Text = "robots.txtでブロック";
					return;
				case NoRegistrationReason.DeletedImage:
					newToolStripLabel.ForeColor = Color.Gray;
					statusLabel.Text = "削除された画像";
					return;
				default:
					// Reached for Non, the only registrable state, and shown in red.
					newToolStripLabel.ForeColor = Color.Red;
					statusLabel.Text = "追加可能";
					return;
			}
		}

		/// <summary>
		/// このアプリケーションの設定を保存する。
		/// </summary>
		private void saveSettings()
		{
			//-----ウィンドウサイズと状態-----
			switch (this.WindowState)
			{
				// Maximized, the form is wider than its restore size, and Panel2 is the fixed
				// panel, so the distance is reduced by the width difference. With a width of 1400,
				// restore width 734 and distance 1210, the saved distance is 1210 - 666 = 544.
				case FormWindowState.Maximized:
					// 最大化中は復元時のサイズとしてRestoreBounds.Sizeを使用する
					Properties.Settings.Default.WindowState = FormWindowState.Maximized;
					Properties.Settings.Default.FormSize = this.RestoreBounds.Size;
					Properties.Settings.Default.SplitterDistance2 =
						this.splitContainer2.SplitterDistance -
						(this.Size.Width - this.RestoreBounds.Size.Width);
					break;
				case FormWindowState.Minimized:
					// タスクバー縮小中は復元時のサイズを使用する
					Properties.Settings.Default.WindowState = FormWindowState.Normal;
					Properties.Settings.Default.FormSize = this.RestoreBounds.Size;
					Properties.Settings.Default.SplitterDistance2 =
						this.splitContainer2.SplitterDistance;
					break;
				case FormWindowState.Normal:
					Properties.Settings.Default.WindowState = FormWindowState.Normal;
					Properties.Settings.Default.FormSize = this.Size;
					Properties.Settings.Default.SplitterDistance2 =
						this.splitContainer2.SplitterDistance;
					break;
			}
			// The designer also binds this distance to the same setting with OnPropertyChanged,
			// and it is assigned here as well before saving.
			Properties.Settings.Default.SplitterDistance1 = this.splitContainer1.SplitterDistance;

			//-----リストビュー項目の列の幅を保存-----
			Properties.Settings.Default.WebColumnWidth0 = this.webListView.Columns[0].Width;
			// Column widths are saved in column order, matching how InitializeComponent reads them
			// back.
			Properties.Settings.Default.WebColumnWidth1 = this.webListView.Columns[1].Width;
			Properties.Settings.Default.WebColumnWidth2 = this.webListView.Columns[2].Width;
			Properties.Settings.Default.WebColumnWidth3 = this.webListView.Columns[3].Width;

			Properties.Settings.Default.ImageColumnWidth0 = this.imageListView.Columns[0].Width;
			Properties.Settings.Default.ImageColumnWidth1 = this.imageListView.Columns[1].Width;
			Properties.Settings.Default.ImageColumnWidth2 = this.imageListView.Columns[2].Width;
			Properties.Settings.Default.ImageColumnWidth3 = this.imageListView.Columns[3].Width;
			Properties.Settings.Default.ImageColumnWidth4 = this.imageListView.Columns[4].Width;
			Properties.Settings.Default.ImageColumnWidth5 = this.imageListView.Columns[5].Width;

			// Save()メソッドでアプリケーションデータとして設定を保存
			Properties.Settings.Default.Save();
		}
		#endregion メソッド
	}
}
