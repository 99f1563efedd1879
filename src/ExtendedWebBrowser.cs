/*
 * Makes the browser report events in a usable order: Navigated is held back until the document
 * finishes loading, then raised together with the back, forward and title notifications. It also
 * remembers the last status text, so a new-window request is first offered to BeforeNewWindow
 * subscribers with that address. It also blocks the page reload that a change of Enabled would
 * trigger.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace sSitemapEditor
{
    /// <summary>
    /// 新しいウィンドウを開く前にそのアドレスを通知するWebBrowser
    /// </summary>
    public class ExtendedWebBrowser : WebBrowser
    {
        // ステータスに最後に表示されたアドレス（新しいウィンドウのアドレス）
        private string statusAddress = "";

        // 有効・無効の切り替え中か（Monoはその再描画でRefreshを呼ぶ）
        private bool enabledChanging;

        // 読み込み完了まで通知を待たせているNavigatedの引数
        private WebBrowserNavigatedEventArgs navigated;

        /// <summary>
        /// 新しいウィンドウを開く前に<see cref="WebBrowserExtendedNavigatingEventArgs"/>で発生する。
        /// Cancelを設定するとウィンドウは開かない。
        /// </summary>
        public event EventHandler BeforeNewWindow;

        /// <summary>
        /// Monoのブラウザは読み込み完了までDocumentがnullなので、Navigatedは読み込み完了時に通知する
        /// </summary>
        protected override void OnNavigated(WebBrowserNavigatedEventArgs e)
        {
            // The base is not called here, so subscribers see Navigated only from
            // OnDocumentCompleted; a second navigation before completion replaces the held
            // arguments.
            navigated = e;
        }

        /// <summary>
        /// 待たせていたNavigatedを通知し、読み込み完了後に戻る・進む・タイトルの変更を通知する
        /// （Monoのブラウザはこれらの変更イベントを発生させないため）
        /// </summary>
        protected override void OnDocumentCompleted(WebBrowserDocumentCompletedEventArgs e)
        {
            if (navigated != null)
            {
                var args = navigated;
                // The field is cleared before raising the event, so a handler that causes another
                // completion cannot raise the same Navigated twice.
                navigated = null;
                base.OnNavigated(args);
            }
            base.OnDocumentCompleted(e);
            OnCanGoBackChanged(EventArgs.Empty);
            OnCanGoForwardChanged(EventArgs.Empty);
            // DocumentTitleはDocumentを取得した後に読める
            if (Document != null)
            {
                OnDocumentTitleChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// モーダルダイアログの表示で無効・有効が切り替わってもページを再読み込みしない
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            enabledChanging = true;
            try
            {
                base.OnEnabledChanged(e);
            }
            finally
            {
                enabledChanging = false;
            }
        }

        public override void Refresh()
        {
            if (!enabledChanging)
            {
                base.Refresh();
            }
        }

        protected override void OnStatusTextChanged(EventArgs e)
        {
            // Every status change overwrites the address, so OnNewWindow uses whatever text was
            // shown last.
            statusAddress = StatusText;
            base.OnStatusTextChanged(e);
        }

        protected override void OnNewWindow(CancelEventArgs e)
        {
            var args = new WebBrowserExtendedNavigatingEventArgs(statusAddress, "");
            if (BeforeNewWindow != null)
            {
                BeforeNewWindow(this, args);
            }
            // The subscriber's Cancel decides the outcome; the base handler runs only when the
            // request is not cancelled.
            e.Cancel = args.Cancel;
            if (!e.Cancel)
            {
                base.OnNewWindow(e);
            }
        }
    }
}
