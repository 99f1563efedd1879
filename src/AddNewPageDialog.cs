/*
 * Crawls a website from a start URL to find pages and images that the owning FormMain's sitemap
 * data does not list yet, and returns them through NewWebUrlCollection and NewImageUrlCollection
 * when the dialog closes with OK. A start click fetches the start URL's headers, then one
 * WebClient downloads one HTML page at a time. Each completed download has its a, area, frame and
 * img references parsed, their headers fetched, and each URL sorted into the new, already-listed
 * or unregistered sets, with HTML pages queued. The completion handler then starts the next queued
 * page, so the crawl runs as a breadth-first chain and ends with OK when the queue is empty. Abort
 * either cancels the running download or sets a flag that is checked between header requests.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace sSitemapEditor
{
    /// <summary>
    /// 新しいウェブページの登録情報を解析し、結果を保持するウィンドウクラス
    /// </summary>
    public class AddNewPageDialog : Form
    {
        /// <summary>ウィンドウタイトルを取得する</summary>
        public const string WINDOW_TITLE = "新しいページ・画像の追加";

        /// <summary>ウェブサイトのURLを取得または設定する</summary>
        public string WebsiteUrl { private get; set; }

        /// <summary>画像拡張子制限を取得または設定する</summary>
        public bool LimitedImageExstension { private get; set; }

        /// <summary>画像位置制限を取得または設定する</summary>
        public bool LimitedImageLocation { private get; set; }

        /// <summary>制限する画像のディレクトリのリストを取得または設定する</summary>
        public string[] ImageLocations { private get; set; }

        /// <summary>登録済みのウェブページURLのソート済み配列を取得する</summary>
        private string[] webUrlArray;

        /// <summary>画像URLごとに表示ページURLのリストを保持する辞書を取得する</summary>
        private SortedDictionary<string, List<string>> imageUrlCollection;

        /// <summary>クローラー制御を取得するクラスを取得する</summary>
        private RobotsExclusion robotsExclusion;

        /// <summary>クエリー付きURLの指定を取得するクラスを取得する</summary>
        private URLQuery query;

        /// <summary>画像の登録が有効かどうかを記録するフラグを取得する</summary>
        private bool imageEnabled;

        /// <summary>画像の説明の有効状態を記録するフラグを取得する</summary>
        private bool captionChecked;

        /// <summary>画像の地理的位置の有効状態を記録するフラグを取得する</summary>
        private bool geo_loctionChecked;

        /// <summary>画像のタイトルの有効状態を記録するフラグを取得する</summary>
        private bool titleChecked;

        /// <summary>解析済みのウェブURLのリストを取得する</summary>
        private SortedSet<string> parsedWebUrlCollection;

        /// <summary>登録された画像URLのリストを取得する</summary>
        private SortedSet<string> registeredImageUrlCollection;

        /// <summary>サイト外リンクまたは保存されないURLのリストを取得する</summary>
        private SortedSet<string> unregisteredUrlCollection;

        /// <summary>解析候補のURLを記録したウェブヘッダーのキューを取得する</summary>
        private Queue<WebHeaders> headersCollection;

        /// <summary>Webダウンロードクライアントを取得する</summary>
        private WebClient downloadClient;

        /// <summary>ウィンドウの初期化を行う</summary>
        public AddNewPageDialog()
        {
            this.InitializeComponent();

            this.Text = WINDOW_TITLE;

            this.urlLabel.Text = "";
            this.progressLabel.Text = "";

            // The working sets are created once and emptied at each start click, so the same
            // dialog can run again after an abort. Between them, parsedWebUrlCollection,
            // NewWebUrlCollection and unregisteredUrlCollection record every URL already
            // classified in a run, which is what stops a page from being fetched or queued twice.
            this.parsedWebUrlCollection = new SortedSet<string>();
            this.registeredImageUrlCollection = new SortedSet<string>();
            this.unregisteredUrlCollection = new SortedSet<string>();
            this.headersCollection = new Queue<WebHeaders>();

            // The result sets are also cleared at each start click, so the caller should read them
            // only after the dialog returns OK.
            this.NewWebUrlCollection = new SortedSet<string>();
            this.NewImageUrlCollection = new SortedSet<ImageOptions>();
        }

        /// <summary>画像を設定するグループの有効状態を設定する</summary>
        public bool ImageEnabled
        {
            // The three child setters below AND their value with the group box's current state, so
            // this setter must run before them; setting it afterwards does not recompute the
            // checkboxes. Load copies this state into imageEnabled, so it also has to be set
            // before the dialog is shown.
            set { this.imageGroupBox.Enabled = value; }
        }

        /// <summary>画像の説明を設定する編集の有効状態を設定する</summary>
        public bool CaptionEnabled
        {
            // Example: with the group box disabled, CaptionEnabled = true still leaves the
            // checkbox disabled.
            set { this.captionCheckBox.Enabled = this.imageGroupBox.Enabled && value; }
        }

        /// <summary>画像の地理的位置を設定する編集の有効状態を設定する</summary>
        public bool Geo_locationEnabled
        {
            set { this.geo_locationCheckBox.Enabled = this.imageGroupBox.Enabled && value; }
        }

        /// <summary>画像のタイトルを設定する編集の有効状態を設定する</summary>
        public bool TitleEnabled
        {
            set { this.titleCheckBox.Enabled = this.imageGroupBox.Enabled && value; }
        }

        /// <summary>画像の説明を設定するかどうかを取得する</summary>
        public bool CaptionChecked
        {
            // These getters read the checkboxes live, whereas the analysis uses the copies taken
            // in Load.
            get { return this.captionCheckBox.Checked; }
        }

        /// <summary>画像の地理的位置を設定するかどうかを取得する</summary>
        public bool Geo_locationChecked
        {
            get { return this.geo_locationCheckBox.Checked; }
        }

        /// <summary>画像のタイトルを設定するかどうかを取得する</summary>
        public bool TitleChecked
        {
            get { return this.titleCheckBox.Checked; }
        }

        /// <summary>解析により検索されたウェブページのURL集合を取得する</summary>
        public SortedSet<string> NewWebUrlCollection { get; private set; }

        /// <summary>解析により検索された画像親ウェブページURLと画像URLからなるリストを取得する</summary>
        public SortedSet<ImageOptions> NewImageUrlCollection { get; private set; }

        /// <summary>ウィンドウが初めて表示されるときに発生するイベント</summary>
        /// <param name="sender">呼出し元</param>
        /// <param name="e">イベント引数</param>
        private void AddNewPageDialog_Load(object sender, EventArgs e)
        {
            // The cast requires the dialog to be shown with a FormMain as its owner; any other
            // owner throws here.
            var fm = (FormMain)Owner;

            // The two arrays are read as parallel: entry i of the image array belongs to the page
            // at entry i of the display-page array.
            string[] displayPageArray = fm.GetDisplayPageUrlArray();
            string[] imageArray = fm.GetImageUrlArray();
            // Groups those pairs into image URL → pages showing it; e.g. pairs (a.png, p1) and
            // (a.png, p2) give a.png → [p1, p2]. isNewUrl uses the keys to avoid header requests
            // for known images, and registerNewImageUrl uses the lists to skip images already
            // listed on a page.
            this.imageUrlCollection = new SortedDictionary<string, List<String>>();
            for (int i = 0; i < imageArray.Length; i++)
            {
                string img = imageArray[i];
                string page = displayPageArray[i];
                if (this.imageUrlCollection.ContainsKey(img))
                {
                    this.imageUrlCollection[img].Add(page);
                }
                else
                {
                    var pages = new List<string> { page };
                    this.imageUrlCollection.Add(img, pages);
                }
            }

            this.query = fm.Query;

            // These flags are snapshots taken at load; later changes, including ticking checkboxes
            // during a crawl, do not change which images are collected or which fields receive the
            // label.
            this.imageEnabled = this.imageGroupBox.Enabled;

            this.webUrlArray = fm.GetWebUrlArray();
            this.robotsExclusion = fm.RobotsExclusion;
            this.captionChecked = this.captionCheckBox.Checked;
            this.geo_loctionChecked = this.geo_locationCheckBox.Checked;
            this.titleChecked = this.titleCheckBox.Checked;
            // arrayContains binary-searches this array with the ordinal comparer, so it must be
            // sorted with that same comparer before any lookup.
            Array.Sort(this.webUrlArray, StringComparer.Ordinal);
        }

        /// <summary>解析開始ボタンをクリックしたときに発生するイベント</summary>
        /// <param name="sender">呼出し元</param>
        /// <param name="e">イベント引数</param>
        private async void startButton_Click(object sender, EventArgs e)
        {
            this.parsedWebUrlCollection.Clear();
            this.registeredImageUrlCollection.Clear();
            this.unregisteredUrlCollection.Clear();
            this.headersCollection.Clear();
            this.NewWebUrlCollection.Clear();
            this.NewImageUrlCollection.Clear();

            // While the crawl runs, the cancel button is disabled so the dialog cannot be closed
            // through it, and abort becomes available.
            this.progressLabel.Text = "解析中...";
            this.progressBar1.Style = ProgressBarStyle.Marquee;
            this.startButton.Enabled = false;
            this.abortButton.Enabled = true;
            this.cancelButton.Enabled = false;
            this.urlLabel.Text = this.WebsiteUrl;

            WebHeaders headers = null;
            try
            {
                // Both a malformed URL (thrown by the Uri constructor) and a failed header request
                // land in the catch; setting DialogResult then closes the modal dialog as
                // cancelled.
                headers = await WebHeaders.GetHeadersAsync(new Uri(this.WebsiteUrl));
            }
            catch (Exception)
            {
                showErrorMessage();
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            // A start URL whose content type is not a web type is treated as the same invalid-URL
            // error.
            if (!ContentTypes.ContainsWeb(headers.ContentType))
            {
                showErrorMessage();
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            // The start page counts as new only if the sitemap does not list it, robots rules
            // allow it and its X-Robots-Tag has no noindex. Otherwise it goes into the parsed set,
            // which still keeps links back to it from being queued again.
            if (!arrayContains(this.webUrlArray, this.WebsiteUrl)
                && this.robotsExclusion.CheckWebPageUrl(this.WebsiteUrl)
                && !HtmlText.RobotsIsNoindex(headers.XRobotsTag))
            {
                this.NewWebUrlCollection.Add(this.WebsiteUrl);
            }
            else
            {
                this.parsedWebUrlCollection.Add(this.WebsiteUrl);
            }

            // Only HTML without a nofollow header is downloaded to follow its links; any other web
            // resource ends the run at once with OK.
            if (ContentTypes.ContainsHtml(headers.ContentType) && !HtmlText.RobotsIsNofollow(headers.XRobotsTag))
            {
                downloadData(headers);
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>解析するウェブURLのHTMLデータをダウンロードを開始する</summary>
        /// <param name="headers">ウェブリソースのヘッダー情報</param>
        private void downloadData(WebHeaders headers)
        {
            if (this.downloadClient == null)
            {
                // The client is created on first use and reused for every page, so the completion
                // handler is attached exactly once and the User-Agent header stays set across
                // requests.
                this.downloadClient = new WebClient();
                this.downloadClient.Headers.Add("User-Agent", DownloadUri.UserAgent);
                this.downloadClient.DownloadDataCompleted += downloadClient_DownloadDataCompleted;
            }

            // The headers travel as the user state so the completion handler knows which page the
            // bytes belong to. Pages are downloaded strictly one after another, because the next
            // download starts only from the completion handler.
            this.downloadClient.DownloadDataAsync(headers.Uri, headers);
        }

        /// <summary>ダウンロードが完了したときに発生するイベント</summary>
        /// <param name="sender">呼出し元</param>
        /// <param name="e">イベント引数</param>
        private async void downloadClient_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            // Cancelled is set when abortButton_Click called CancelAsync on a running download.
            if (e.Cancelled)
            {
                this.setControlCanceled();
                return;
            }

            // A download that failed (Error set) is skipped without a message, and the crawl moves
            // on to the next queued page.
            if (e.Error == null)
            {
                byte[] result = e.Result;
                var headers = (WebHeaders)e.UserState;
                // false means extraction hit the abort flag and has already reset the controls, so
                // nothing further is done for this run.
                if (!await extractLinkAsync(headers, result))
                {
                    return;
                }
            }

            // 最後の確認の後に中断された場合
            if (this.canceled)
            {
                this.setControlCanceled();
                return;
            }

            if (this.headersCollection.Count > 0)
            {
                // Starting the next download makes this handler run again on its completion, so
                // the queue drains one page per completion. Setting OK on an empty queue closes
                // the dialog with the results left in the New collections.
                WebHeaders nextHeaders = this.headersCollection.Dequeue();
                this.urlLabel.Text = nextHeaders.Uri.AbsoluteUri;
                downloadData(nextHeaders);
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>解析がキャンセルされたときにコントロールを制御する</summary>
        private void setControlCanceled()
        {
            // Returns the dialog to idle so start or cancel can be used again. Abort stays
            // disabled until the next start click enables it. Clearing the flag lets the next run
            // begin unaborted, and the sets keep partial results until that run clears them.
            this.urlLabel.Text = "";
            this.progressLabel.Text = "中止";
            this.progressBar1.Style = ProgressBarStyle.Blocks;
            this.startButton.Enabled = true;
            this.cancelButton.Enabled = true;
            canceled = false;
        }

        /// <summary>ダウンロードしたデータからページリンクと画像リンクを抽出する</summary>
        /// <param name="headers">ウェブリソースのヘッダー情報</param>
        /// <param name="source">解析するウェブURLのHTMLデータ</param>
        /// <returns>ページリンクと画像リンクの抽出完了でtrueを返す</returns>
        private async System.Threading.Tasks.Task<bool> extractLinkAsync(WebHeaders headers, byte[] source)
        {
            string pageAddress = headers.Uri.AbsoluteUri;

            // The charset from the response headers is passed on when there is one; otherwise
            // HtmlText is built without it.
            var htmlText = headers.Charset.Length > 0 ? new HtmlText(headers.Uri, source, headers.Charset) : new HtmlText(headers.Uri, source);
            string robots = htmlText.GetRobots();
            string googlebot = htmlText.GetGooglebot();
            // A noindex in the robots or googlebot meta tag removes the page from the new set,
            // where its headers may have placed it. A page in parsedWebUrlCollection stays there.
            if (HtmlText.RobotsIsNoindex(robots) || HtmlText.RobotsIsNoindex(googlebot))
            {
                this.NewWebUrlCollection.Remove(pageAddress);
            }
            // With nofollow, no links or images are read from this page. The method still returns
            // true, because only an abort should stop the crawl.
            if (HtmlText.RobotsIsNofollow(robots) || HtmlText.RobotsIsNofollow(googlebot))
            {
                return true;
            }

            // Relative href and src values are resolved against this base when Sitemap.CreateLoc
            // builds each URL.
            Uri baseUri = htmlText.GetBaseUri();

            string[] aTags = htmlText.GetA();

            // The a, area and frame passes share one pattern: filter with isNewUrl, check the
            // abort flag before each network request, fetch headers, then sort by content type. A
            // link whose header request throws is put in no set, so another page linking to it
            // will make it be tried again.
            foreach (string aTag in aTags)
            {
                string rel = HtmlText.GetRel(aTag);
                // Links marked rel nofollow are ignored entirely and are not even recorded.
                if (HtmlText.RelIsNofollow(rel))
                {
                    continue;
                }
                string href = HtmlText.GetHref(aTag);
                string loc = Sitemap.CreateLoc(baseUri, href, this.query);
                string anchorText = HtmlText.GetAnchorText(aTag);
                if (!this.isNewUrl(pageAddress, loc, anchorText))
                {
                    continue;
                }

                if (this.canceled)
                {
                    setControlCanceled();
                    return false;
                }

                WebHeaders hd = null;
                try
                {
                    hd = await WebHeaders.GetHeadersAsync(new Uri(loc));
                }
                catch (Exception) { continue; }

                // Web resources go through addLocInCollections, which also queues HTML pages for
                // download.
                if (ContentTypes.ContainsWeb(hd.ContentType))
                {
                    this.addLocInCollections(loc, hd);
                    continue;
                }

                // A link to an image is recorded only when image collection is on. Otherwise, as
                // with any other content type, it goes to the unregistered set so it is not
                // fetched again.
                if (this.imageEnabled && ContentTypes.ContainsImage(hd.ContentType))
                {
                    if (this.canceled)
                    {
                        setControlCanceled();
                        return false;
                    }
                    await this.addImageLocInCollectionAsync(pageAddress, loc, anchorText, hd.XRobotsTag);
                }
                else
                {
                    this.unregisteredUrlCollection.Add(loc);
                }
            }

            // Image-map areas use their alt text as the label for any image they point to.
            string[] areaTags = htmlText.GetArea();
            foreach (string areaTag in areaTags)
            {
                string href = HtmlText.GetHref(areaTag);
                string loc = Sitemap.CreateLoc(baseUri, href, this.query);
                string alt = HtmlText.GetAlt(areaTag);
                if (!this.isNewUrl(pageAddress, loc, alt))
                {
                    continue;
                }

                if (this.canceled)
                {
                    setControlCanceled();
                    return false;
                }

                WebHeaders hd = null;
                try
                {
                    hd = await WebHeaders.GetHeadersAsync(new Uri(loc));
                }
                catch (Exception) { continue; }

                if (ContentTypes.ContainsWeb(hd.ContentType))
                {
                    this.addLocInCollections(loc, hd);
                    continue;
                }

                if (this.imageEnabled && ContentTypes.ContainsImage(hd.ContentType))
                {
                    if (this.canceled)
                    {
                        setControlCanceled();
                        return false;
                    }
                    await this.addImageLocInCollectionAsync(pageAddress, loc, alt, hd.XRobotsTag);
                }
                else
                {
                    this.unregisteredUrlCollection.Add(loc);
                }
            }

            // Frames carry no label, so an image reached through a frame src gets empty caption,
            // location and title fields.
            string[] frameTags = htmlText.GetFrame();
            foreach (string frameTag in frameTags)
            {
                string src = HtmlText.GetSrc(frameTag);
                string loc = Sitemap.CreateLoc(baseUri, src, this.query);
                if (!this.isNewUrl(pageAddress, loc, ""))
                {
                    continue;
                }

                if (this.canceled)
                {
                    setControlCanceled();
                    return false;
                }

                WebHeaders hd = null;
                try
                {
                    hd = await WebHeaders.GetHeadersAsync(new Uri(loc));
                }
                catch (Exception) { continue; }

                if (ContentTypes.ContainsWeb(hd.ContentType))
                {
                    this.addLocInCollections(loc, hd);
                    continue;
                }

                if (this.imageEnabled && ContentTypes.ContainsImage(hd.ContentType))
                {
                    if (this.canceled)
                    {
                        setControlCanceled();
                        return false;
                    }
                    await this.addImageLocInCollectionAsync(pageAddress, loc, "", hd.XRobotsTag);
                }
                else
                {
                    this.unregisteredUrlCollection.Add(loc);
                }
            }

            if (!this.imageEnabled)
            {
                return true;
            }

            // Images are gathered only on pages the sitemap lists or the crawl found as new. A
            // page dropped by its noindex meta tag above fails this test.
            if (!arrayContains(this.webUrlArray, pageAddress) && !this.NewWebUrlCollection.Contains(pageAddress))
            {
                return true;
            }

            string[] imageTags = htmlText.GetImg();
            foreach (string imageTag in imageTags)
            {
                string src = HtmlText.GetSrc(imageTag);
                string loc = Sitemap.CreateLoc(baseUri, src, this.query);
                string alt = HtmlText.GetAlt(imageTag);
                // Unlike links, img sources do not pass through isNewUrl, so the external-host,
                // extension and location limits are not applied to them here.
                if (loc == null || this.parsedWebUrlCollection.Contains(loc) || this.NewWebUrlCollection.Contains(loc) || this.unregisteredUrlCollection.Contains(loc))
                {
                    continue;
                }

                // An image already known, from the sitemap data or from this run, is attached to
                // this page without another header request.
                if (this.imageUrlCollection.ContainsKey(loc) || this.registeredImageUrlCollection.Contains(loc))
                {
                    this.registerNewImageUrl(pageAddress, loc, alt);
                    continue;
                }

                if (this.canceled)
                {
                    setControlCanceled();
                    return false;
                }

                WebHeaders hd = null;
                try
                {
                    hd = await WebHeaders.GetHeadersAsync(new Uri(loc));
                }
                catch (Exception) { continue; }

                // Only non-web content types are handled in this block. An image that the robots
                // rules allow and whose header has no noindex is registered and remembered, and
                // every other result goes to the unregistered set.
                if (!ContentTypes.ContainsWeb(hd.ContentType))
                {
                    if (ContentTypes.ContainsImage(hd.ContentType))
                    {
                        if (this.canceled)
                        {
                            setControlCanceled();
                            return false;
                        }

                        if (await this.robotsExclusion.CheckImageUrlAsync(loc) && !HtmlText.RobotsIsNoindex(hd.XRobotsTag))
                        {
                            this.registerNewImageUrl(pageAddress, loc, alt);
                            this.registeredImageUrlCollection.Add(loc);
                        }
                        else
                        {
                            this.unregisteredUrlCollection.Add(loc);
                        }
                    }
                    else
                    {
                        this.unregisteredUrlCollection.Add(loc);
                    }
                }
            }

            return true;
        }

        /// <summary>指定したURLが新規のURLであった場合にtrueを返す</summary>
        private bool isNewUrl(string pageAddress, string loc, string label)
        {
            // A null loc means CreateLoc produced no URL for the reference.
            if (loc == null)
            {
                return false;
            }
            if (this.parsedWebUrlCollection.Contains(loc) || this.NewWebUrlCollection.Contains(loc) || this.unregisteredUrlCollection.Contains(loc))
            {
                return false;
            }
            string hostUri = DownloadUri.ToLocation(WebsiteUrl);
            // An external URL can pass only as a candidate image: image collection must be on, and
            // with the limits set it needs an image file extension and must begin with one of
            // ImageLocations. An empty ImageLocations rejects every external URL. External web
            // pages that pass still end up unregistered in addLocInCollections.
            if (Sitemap.IsExternalLink(hostUri, loc))
            {
                if (!this.imageEnabled)
                {
                    return false;
                }
                if (this.LimitedImageExstension && !FileExtensions.ContainsImage(loc))
                {
                    return false;
                }
                if (this.LimitedImageLocation)
                {
                    if (this.ImageLocations.Length == 0)
                    {
                        return false;
                    }

                    if (!Array.Exists(this.ImageLocations, a => loc.StartsWith(a)))
                    {
                        return false;
                    }
                }
            }
            // A known image needs no header request. It is attached to the page when the page is
            // listed or new, and false stops the caller from fetching its headers.
            if (this.imageUrlCollection.ContainsKey(loc) || this.registeredImageUrlCollection.Contains(loc))
            {
                if (arrayContains(this.webUrlArray, pageAddress) || this.NewWebUrlCollection.Contains(pageAddress))
                {
                    this.registerNewImageUrl(pageAddress, loc, label);
                }
                return false;
            }

            return true;
        }

        /// <summary>指定したURLの情報をURLのコレクションに追加する</summary>
        /// <param name="loc">ページURLを指定する</param>
        /// <param name="headers">ヘッダー情報を指定する</param>
        private void addLocInCollections(string loc, WebHeaders headers)
        {
            string hostUri = DownloadUri.ToLocation(WebsiteUrl);
            // External pages are recorded as unregistered and never queued, which keeps the crawl
            // on the start site's host.
            if (Sitemap.IsExternalLink(hostUri, loc))
            {
                this.unregisteredUrlCollection.Add(loc);
                return;
            }

            // The three-way split: already in the sitemap goes to parsed, allowed by robots and
            // headers goes to new, and anything else goes to unregistered.
            if (arrayContains(this.webUrlArray, loc))
            {
                this.parsedWebUrlCollection.Add(loc);
            }
            else if (this.robotsExclusion.CheckWebPageUrl(loc) && !HtmlText.RobotsIsNoindex(headers.XRobotsTag))
            {
                this.NewWebUrlCollection.Add(loc);
            }
            else
            {
                this.unregisteredUrlCollection.Add(loc);
            }

            // Queuing does not depend on that split, so a page kept out of the sitemap by robots
            // rules is still downloaded and its links followed, unless its header says nofollow.
            // Each queued URL was also placed in a set, which stops it from being queued twice.
            if (ContentTypes.ContainsHtml(headers.ContentType) && !HtmlText.RobotsIsNofollow(headers.XRobotsTag))
            {
                this.headersCollection.Enqueue(headers);
            }
        }

        /// <summary>指定した画像URLの情報をURLのコレクションに追加する</summary>
        /// <param name="loc">ページURLを指定する</param>
        /// <param name="imageLoc">画像URLを指定する</param>
        /// <param name="label">画像の情報を指定する</param>
        /// <param name="xRobotsTag">X-Robots-Tagヘッダー情報を指定する</param>
        private async System.Threading.Tasks.Task addImageLocInCollectionAsync(string loc, string imageLoc, string label, string xRobotsTag)
        {
            // The image is recorded only for a listed or new page. Otherwise nothing is recorded,
            // so the same image URL can be checked again from another page.
            if (arrayContains(this.webUrlArray, loc) || this.NewWebUrlCollection.Contains(loc))
            {
                if (await this.robotsExclusion.CheckImageUrlAsync(imageLoc) && !HtmlText.RobotsIsNoindex(xRobotsTag))
                {
                    this.registerNewImageUrl(loc, imageLoc, label);
                    this.registeredImageUrlCollection.Add(imageLoc);
                }
                else
                {
                    this.unregisteredUrlCollection.Add(imageLoc);
                }
            }
        }

        /// <summary>ウェブページの画像URLの登録情報を新しい画像のコレクションに登録する</summary>
        /// <param name="loc">ページURLを指定する</param>
        /// <param name="imageLoc">画像URLを指定する</param>
        /// <param name="label">画像の情報を指定する</param>
        private void registerNewImageUrl(string loc, string imageLoc, string label)
        {
            List<string> pageCollection;
            // Existing sitemap data that already shows this image on this page wins, and nothing
            // is added.
            if (this.imageUrlCollection.ContainsKey(imageLoc))
            {
                pageCollection = this.imageUrlCollection[imageLoc];
                if (pageCollection.Contains(loc))
                {
                    return;
                }
            }

            var image = new ImageOptions();
            image.Loc = loc;
            image.ImageLoc = imageLoc;
            // The same label goes into each field whose checkbox was checked at load, and License
            // is always empty.
            image.Caption = this.captionChecked ? label : "";
            image.Geo_location = this.geo_loctionChecked ? label : "";
            image.Title = this.titleChecked ? label : "";
            image.License = "";
            // Contains relies on the SortedSet's comparison of ImageOptions, so an entry equal
            // under that comparison is not added twice.
            if (this.NewImageUrlCollection.Contains(image))
            {
                return;
            }

            // Example: an img with no alt first gives an entry with empty Caption. A later link to
            // the same image labelled "Logo", with caption checked, adds a new entry and removes
            // the empty-caption one. An empty label adds nothing once an entry exists, and two
            // different non-empty labels both stay. ToArray copies the matches so the set can be
            // changed inside the loop.
            var existingImages = this.NewImageUrlCollection.Where(existing => existing.Loc == loc && existing.ImageLoc == imageLoc).ToArray();
            if (existingImages.Length == 0)
            {
                this.NewImageUrlCollection.Add(image);
            }
            else if (label.Length != 0)
            {
                this.NewImageUrlCollection.Add(image);
                foreach (ImageOptions existingImage in existingImages)
                {
                    if ((existingImage.Caption.Length == 0 && image.Caption.Length > 0)
                        || (existingImage.Geo_location.Length == 0 && image.Geo_location.Length > 0)
                        || (existingImage.Title.Length == 0 && image.Title.Length > 0))
                    {
                        this.NewImageUrlCollection.Remove(existingImage);
                    }
                }
            }
        }

        /// <summary>指定したオブジェクトが昇順ソート済み配列の要素であった場合にtrueを取得する</summary>
        /// <param name="sortedArray">昇順にソートされている配列を指定する</param>
        /// <param name="value">検索するオブジェクトを指定する</param>
        private static bool arrayContains(string[] sortedArray, string value)
        {
            // BinarySearch returns the index when found and a negative complement otherwise, so >
            // -1 means found; an empty array gives -1. The result holds only for an array sorted
            // with the same ordinal comparer.
            return Array.BinarySearch(sortedArray, value, StringComparer.Ordinal) > -1;
        }

        /// <summary>ウェブサイトのURLが無効なときにエラーメッセージを表示する</summary>
        private static void showErrorMessage()
        {
            // This message covers both an unreachable start URL and one that is not a web page.
            MessageBox.Show("ウェブサイトのURLの指定が正しくありません。", AddNewPageDialog.WINDOW_TITLE);
        }

        /// <summary>プログレス変更時に発生するイベント</summary>
        /// <param name="sender">呼出し元</param>
        /// <param name="e">イベント引数</param>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Shows the user-state string with a "URL: " prefix.
            this.urlLabel.Text = "URL: " + (string)e.UserState;
        }

        /// <summary>解析中断ボタンをクリックしたときに実行するイベント</summary>
        /// <param name="sender">呼出し元</param>
        /// <param name="e">イベント引数</param>
        private void abortButton_Click(object sender, EventArgs e)
        {
            // During a download, CancelAsync leads to the completion handler seeing e.Cancelled.
            // Otherwise the crawl is awaiting a header request, so the flag is set instead;
            // extractLinkAsync checks it before its next header request, and the completion
            // handler checks it after extraction.
            if (this.downloadClient != null && this.downloadClient.IsBusy)
            {
                this.downloadClient.CancelAsync();
            }
            else
            {
                this.canceled = true;
            }
            // Disabled so abort cannot be requested twice; the next start click enables it again.
            this.abortButton.Enabled = false;
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>使用中のリソースをすべてクリーンアップします。</summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // 解析中に閉じられた場合も、ダウンロードを中止して解放する
            if (disposing && this.downloadClient != null)
            {
                // The handler is detached before CancelAsync so the completion raised by the
                // cancellation does not reach setControlCanceled and touch controls of a form that
                // is being disposed.
                this.downloadClient.DownloadDataCompleted -= downloadClient_DownloadDataCompleted;
                this.downloadClient.CancelAsync();
                this.downloadClient.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>このメソッドの内容をコード エディターで変更しないでください。
        /// デザイナのサポートに必要なコードです。</summary>
        private void InitializeComponent()
        {
            this.startButton = new System.Windows.Forms.Button();
            this.abortButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.urlLabel = new System.Windows.Forms.Label();
            this.progressLabel = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.imageGroupBox = new System.Windows.Forms.GroupBox();
            this.titleCheckBox = new System.Windows.Forms.CheckBox();
            this.geo_locationCheckBox = new System.Windows.Forms.CheckBox();
            this.captionCheckBox = new System.Windows.Forms.CheckBox();
            this.imageGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // startButton
            // 
            this.startButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.startButton.Location = new System.Drawing.Point(135, 157);
            this.startButton.Name = "startButton";
            this.startButton.Size = new System.Drawing.Size(75, 23);
            this.startButton.TabIndex = 4;
            this.startButton.Text = "開始(&S)";
            this.startButton.UseVisualStyleBackColor = true;
            this.startButton.Click += new System.EventHandler(this.startButton_Click);
            // 
            // abortButton
            // 
            this.abortButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.abortButton.Enabled = false;
            this.abortButton.Location = new System.Drawing.Point(216, 157);
            this.abortButton.Name = "abortButton";
            this.abortButton.Size = new System.Drawing.Size(75, 23);
            this.abortButton.TabIndex = 5;
            this.abortButton.Text = "中止(&A)";
            this.abortButton.UseVisualStyleBackColor = true;
            this.abortButton.Click += new System.EventHandler(this.abortButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(297, 157);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // urlLabel
            // 
            this.urlLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.urlLabel.AutoEllipsis = true;
            this.urlLabel.Location = new System.Drawing.Point(16, 70);
            this.urlLabel.Name = "urlLabel";
            this.urlLabel.Size = new System.Drawing.Size(356, 12);
            this.urlLabel.TabIndex = 1;
            this.urlLabel.Text = "URL:";
            // 
            // progressLabel
            // 
            this.progressLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.progressLabel.AutoSize = true;
            this.progressLabel.Location = new System.Drawing.Point(16, 92);
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Size = new System.Drawing.Size(47, 12);
            this.progressLabel.TabIndex = 2;
            this.progressLabel.Text = "解析中...";
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(12, 118);
            this.progressBar1.MarqueeAnimationSpeed = 20;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(360, 23);
            this.progressBar1.TabIndex = 3;
            // 
            // imageGroupBox
            // 
            this.imageGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.imageGroupBox.Controls.Add(this.titleCheckBox);
            this.imageGroupBox.Controls.Add(this.geo_locationCheckBox);
            this.imageGroupBox.Controls.Add(this.captionCheckBox);
            this.imageGroupBox.Location = new System.Drawing.Point(12, 12);
            this.imageGroupBox.Name = "imageGroupBox";
            this.imageGroupBox.Size = new System.Drawing.Size(360, 45);
            this.imageGroupBox.TabIndex = 0;
            this.imageGroupBox.TabStop = false;
            this.imageGroupBox.Text = "画像のalt属性・アンカーテキスト";
            // 
            // titleCheckBox
            // 
            this.titleCheckBox.AutoSize = true;
            this.titleCheckBox.Location = new System.Drawing.Point(230, 18);
            this.titleCheckBox.Name = "titleCheckBox";
            this.titleCheckBox.Size = new System.Drawing.Size(74, 16);
            this.titleCheckBox.TabIndex = 2;
            this.titleCheckBox.Text = "タイトル(&T)";
            this.titleCheckBox.UseVisualStyleBackColor = true;
            // 
            // geo_locationCheckBox
            // 
            this.geo_locationCheckBox.AutoSize = true;
            this.geo_locationCheckBox.Location = new System.Drawing.Point(98, 18);
            this.geo_locationCheckBox.Name = "geo_locationCheckBox";
            this.geo_locationCheckBox.Size = new System.Drawing.Size(100, 16);
            this.geo_locationCheckBox.TabIndex = 1;
            this.geo_locationCheckBox.Text = "地理的位置(&G)";
            this.geo_locationCheckBox.UseVisualStyleBackColor = true;
            // 
            // captionCheckBox
            // 
            this.captionCheckBox.AutoSize = true;
            this.captionCheckBox.Checked = true;
            this.captionCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.captionCheckBox.Location = new System.Drawing.Point(6, 18);
            this.captionCheckBox.Name = "captionCheckBox";
            this.captionCheckBox.Size = new System.Drawing.Size(64, 16);
            this.captionCheckBox.TabIndex = 0;
            this.captionCheckBox.Text = "説明(&C)";
            this.captionCheckBox.UseVisualStyleBackColor = true;
            // 
            // AddNewPageDialog
            // 
            this.AcceptButton = this.startButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(384, 192);
            this.Controls.Add(this.imageGroupBox);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.progressLabel);
            this.Controls.Add(this.urlLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.abortButton);
            this.Controls.Add(this.startButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddNewPageDialog";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.AddNewPageDialog_Load);
            this.imageGroupBox.ResumeLayout(false);
            this.imageGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
		private Button startButton;
		private Button abortButton;
		private Button cancelButton;
		private Label urlLabel;
		private Label progressLabel;
		private ProgressBar progressBar1;
		private GroupBox imageGroupBox;
		/// <summary>
		/// Set only by abortButton_Click when no download is busy, read at the checkpoints in the
		/// crawl, and cleared by setControlCanceled.
		/// </summary>
		private bool canceled;
		private CheckBox titleCheckBox;
		private CheckBox geo_locationCheckBox;
		private CheckBox captionCheckBox;
	}
}
