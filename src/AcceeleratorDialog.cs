/*
 * Lets the user narrow which images outside the website are examined. Two check boxes choose
 * filtering by image extension and by URL prefix, and a multiline box holds one prefix per line.
 * The caller sets the properties and prefixes before showing the dialog and reads them back after
 * OK. The text box starts disabled, and only the check-change handler enables it.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace sSitemapEditor
{
    /// <summary>
    /// 外部の画像を調べる範囲を制限して解析を高速化するダイアログ
    /// </summary>
    public class AcceeleratorDialog : Form
    {
        /// <summary>ウィンドウの初期化を行う</summary>
        public AcceeleratorDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>画像ファイルの拡張子による制限を取得または設定する</summary>
        public bool LimtedExtensions
        {
            get { return this.extensionsCheckBox.Checked; }
            set { this.extensionsCheckBox.Checked = value; }
        }

        /// <summary>画像の場所による制限を取得または設定する</summary>
        public bool LimitedLocations
        {
            get { return this.locationsCheckBox.Checked; }
            set { this.locationsCheckBox.Checked = value; }
        }

        /// <summary>ウェブサイトの場所を設定する</summary>
        public string WebsiteLocation
        {
            // Write-only: the label shows the value after a fixed prefix, and nothing reads it
            // back.
            set { this.websiteLabel.Text = "ウェブサイト: " + value; }
        }

        /// <summary>画像の場所のリストを設定する</summary>
        /// <param name="locations">スキームから始まるURLの前方部分の配列を指定する</param>
        public void setImageLocations(string[] locations)
        {
            // Lines are stored as given, so blank or padded lines stay visible until
            // getImageLocations filters them.
            this.locationsTextBox.Lines = locations;
        }

        /// <summary>空行を除き、前後の空白を取り除いた画像の場所のリストを取得する</summary>
        public string[] getImageLocations()
        {
            // For example, the lines "  x/ ", "" and "y/" give ["x/", "y/"], and an all-blank box
            // gives an empty array rather than null. The list is returned whether or not the
            // locations box is checked.
            return this.locationsTextBox.Lines
                .Select(line => line.Trim())
                .Where(line => line.Length > 0)
                .ToArray();
        }

        /// <summary>場所の制限を切り替えたときに実行するイベント</summary>
        /// <param name="sender">呼出し元</param>
        /// <param name="e">イベント引数</param>
        private void locationsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // 場所のリストはチェックしているときだけ編集できる
            this.locationsTextBox.Enabled = this.locationsCheckBox.Checked;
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
            this.websiteLabel = new System.Windows.Forms.Label();
            this.imageGroupBox = new System.Windows.Forms.GroupBox();
            this.extensionsCheckBox = new System.Windows.Forms.CheckBox();
            this.locationsCheckBox = new System.Windows.Forms.CheckBox();
            this.locationsTextBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.imageGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // websiteLabel
            // 
            this.websiteLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.websiteLabel.AutoSize = true;
            this.websiteLabel.Location = new System.Drawing.Point(12, 12);
            this.websiteLabel.Name = "websiteLabel";
            this.websiteLabel.Size = new System.Drawing.Size(360, 12);
            this.websiteLabel.TabIndex = 0;
            this.websiteLabel.Text = "ウェブサイト:";
            // 
            // imageGroupBox
            // 
            this.imageGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.imageGroupBox.Controls.Add(this.extensionsCheckBox);
            this.imageGroupBox.Controls.Add(this.locationsCheckBox);
            this.imageGroupBox.Controls.Add(this.locationsTextBox);
            this.imageGroupBox.Location = new System.Drawing.Point(12, 32);
            this.imageGroupBox.Name = "imageGroupBox";
            this.imageGroupBox.Size = new System.Drawing.Size(360, 170);
            this.imageGroupBox.TabIndex = 1;
            this.imageGroupBox.TabStop = false;
            this.imageGroupBox.Text = "ウェブサイト外の画像";
            // 
            // extensionsCheckBox
            // 
            this.extensionsCheckBox.AutoSize = true;
            this.extensionsCheckBox.Location = new System.Drawing.Point(6, 18);
            this.extensionsCheckBox.Name = "extensionsCheckBox";
            this.extensionsCheckBox.Size = new System.Drawing.Size(262, 16);
            this.extensionsCheckBox.TabIndex = 0;
            this.extensionsCheckBox.Text = "画像ファイルの拡張子を持つURLだけを調べる(&E)";
            this.extensionsCheckBox.UseVisualStyleBackColor = true;
            // 
            // locationsCheckBox
            // 
            this.locationsCheckBox.AutoSize = true;
            this.locationsCheckBox.Location = new System.Drawing.Point(6, 40);
            this.locationsCheckBox.Name = "locationsCheckBox";
            this.locationsCheckBox.Size = new System.Drawing.Size(262, 16);
            this.locationsCheckBox.TabIndex = 1;
            this.locationsCheckBox.Text = "次の場所から始まるURLだけを調べる(1行に1つ)(&L)";
            this.locationsCheckBox.UseVisualStyleBackColor = true;
            this.locationsCheckBox.CheckedChanged += new System.EventHandler(this.locationsCheckBox_CheckedChanged);
            // 
            // locationsTextBox
            // 
            this.locationsTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.locationsTextBox.Enabled = false;
            this.locationsTextBox.Location = new System.Drawing.Point(24, 62);
            this.locationsTextBox.Multiline = true;
            this.locationsTextBox.Name = "locationsTextBox";
            this.locationsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.locationsTextBox.Size = new System.Drawing.Size(330, 100);
            this.locationsTextBox.TabIndex = 2;
            this.locationsTextBox.WordWrap = false;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(216, 214);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(297, 214);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // AcceeleratorDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(384, 249);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.imageGroupBox);
            this.Controls.Add(this.websiteLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AcceeleratorDialog";
            this.ShowInTaskbar = false;
            this.Text = "高速化";
            this.imageGroupBox.ResumeLayout(false);
            this.imageGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private Label websiteLabel;
        private GroupBox imageGroupBox;
        private CheckBox extensionsCheckBox;
        private CheckBox locationsCheckBox;
        private TextBox locationsTextBox;
        private Button okButton;
        private Button cancelButton;
    }
}
