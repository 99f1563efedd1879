/*
 * Asks for a web site URL in a modal dialog, and only the OK path checks the text, through
 * Sitemap.CreateLoc. Enter runs that check because okButton is the AcceptButton. Escape or Cancel
 * closes the dialog with DialogResult.Cancel and skips the check. After an OK result the caller
 * reads Url.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace sSitemapEditor
{
    /// <summary>
    /// ウェブサイトのURLを入力するダイアログ
    /// </summary>
    public class InputUrlDialog : Form
    {
        /// <summary>ウィンドウの初期化を行う</summary>
        public InputUrlDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>ウェブサイトのURLを取得または設定する</summary>
        public string Url
        {
            // Url runs the text through Sitemap.CreateLoc on every read, which is the same call
            // okButton_Click uses as its check. After an OK close it therefore gives the value
            // that passed; on other text it gives whatever CreateLoc returns, null included.
            get { return Sitemap.CreateLoc(this.urlTextBox.Text); }
            set { this.urlTextBox.Text = value; }
        }

        /// <summary>OKボタンをクリックしたときに実行するイベント</summary>
        /// <param name="sender">呼出し元</param>
        /// <param name="e">イベント引数</param>
        private void okButton_Click(object sender, EventArgs e)
        {
            // URLが正しいときだけダイアログを閉じる
            var urlText = this.urlTextBox.Text;
            if (urlText.Length == 0 || urlText == "http://")
            {
                this.showErrorMessage("URLを入力してください");
                return;
            }
            if (Sitemap.CreateLoc(urlText) == null)
            {
                this.showErrorMessage("URLが正しくありません。");
                return;
            }
            // okButton has no DialogResult of its own, unlike cancelButton, so the dialog closes
            // only here and each early return keeps it open.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>エラーメッセージを表示してテキストボックスを選択する</summary>
        /// <param name="message">メッセージを指定する</param>
        private void showErrorMessage(string message)
        {
            // The message box takes the dialog's caption as its title, and the text box is
            // selected afterwards so the user can retype at once.
            MessageBox.Show(message, this.Text);
            this.urlTextBox.Select();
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
            base.Dispose(disposing);
        }

        /// <summary>このメソッドの内容をコード エディターで変更しないでください。
        /// デザイナのサポートに必要なコードです。</summary>
        private void InitializeComponent()
        {
            this.urlLabel = new System.Windows.Forms.Label();
            this.urlTextBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // urlLabel
            // 
            this.urlLabel.AutoSize = true;
            this.urlLabel.Location = new System.Drawing.Point(12, 15);
            this.urlLabel.Name = "urlLabel";
            this.urlLabel.Size = new System.Drawing.Size(119, 12);
            this.urlLabel.TabIndex = 0;
            this.urlLabel.Text = "ウェブサイトのURL(&U):";
            // 
            // urlTextBox
            // 
            this.urlTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.urlTextBox.Location = new System.Drawing.Point(12, 33);
            this.urlTextBox.Name = "urlTextBox";
            this.urlTextBox.Size = new System.Drawing.Size(360, 19);
            this.urlTextBox.TabIndex = 1;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(216, 67);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(297, 67);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // InputUrlDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(384, 102);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.urlTextBox);
            this.Controls.Add(this.urlLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputUrlDialog";
            this.ShowInTaskbar = false;
            this.Text = "XMLサイトマップを読み込み";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private Label urlLabel;
        private TextBox urlTextBox;
        private Button okButton;
        private Button cancelButton;
    }
}
