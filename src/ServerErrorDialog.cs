/*
 * Tells the user that a URL's last-modified date could not be fetched and closes with Ignore,
 * which Enter also gives, or Abort, which Escape gives. The caller can read the public
 * notShowCheckBox afterwards.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace sSitemapEditor
{
	/// <summary>最終更新日をサーバーから取得できなかったことを知らせるダイアログ</summary>
	public class ServerErrorDialog : Form
	{
		private IContainer components = null;
		private Label messageLabel;

		/// <summary>以降このメッセージを表示しない</summary>
		public CheckBox notShowCheckBox;

		private Button ignoreButton;
		private Button abortButton;

		/// <param name="url">最終更新日を取得できなかったURLを指定する</param>
		public ServerErrorDialog(string url)
		{
			InitializeComponent();
			// messageLabel has UseMnemonic turned off, so an ampersand in the URL shows as
			// written.
			messageLabel.Text = url + " の最終更新日をサーバーから取得できませんでした。";
		}

		#region Dialogの処理

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			messageLabel = new Label();
			notShowCheckBox = new CheckBox();
			ignoreButton = new Button();
			abortButton = new Button();
			SuspendLayout();
			// 
			// messageLabel
			// 
			messageLabel.Location = new System.Drawing.Point(12, 12);
			messageLabel.Name = "messageLabel";
			messageLabel.Size = new System.Drawing.Size(376, 48);
			messageLabel.TabIndex = 0;
			messageLabel.UseMnemonic = false;
			messageLabel.Text = "の最終更新日をサーバーから取得できませんでした。";
			// 
			// notShowCheckBox
			// 
			notShowCheckBox.AutoSize = true;
			notShowCheckBox.Location = new System.Drawing.Point(14, 68);
			notShowCheckBox.Name = "notShowCheckBox";
			notShowCheckBox.Size = new System.Drawing.Size(203, 16);
			notShowCheckBox.TabIndex = 1;
			notShowCheckBox.Text = "以降このメッセージを表示しない(&N)";
			notShowCheckBox.UseVisualStyleBackColor = true;
			// 
			// ignoreButton
			// 
			ignoreButton.DialogResult = DialogResult.Ignore;
			ignoreButton.Location = new System.Drawing.Point(232, 94);
			ignoreButton.Name = "ignoreButton";
			ignoreButton.Size = new System.Drawing.Size(75, 23);
			ignoreButton.TabIndex = 2;
			ignoreButton.Text = "無視(&I)";
			ignoreButton.UseVisualStyleBackColor = true;
			// 
			// abortButton
			// 
			abortButton.DialogResult = DialogResult.Abort;
			abortButton.Location = new System.Drawing.Point(313, 94);
			abortButton.Name = "abortButton";
			abortButton.Size = new System.Drawing.Size(75, 23);
			abortButton.TabIndex = 3;
			abortButton.Text = "中止(&A)";
			abortButton.UseVisualStyleBackColor = true;
			// 
			// ServerErrorDialog
			// 
			AcceptButton = ignoreButton;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = abortButton;
			ClientSize = new System.Drawing.Size(400, 129);
			Controls.Add(messageLabel);
			Controls.Add(notShowCheckBox);
			Controls.Add(ignoreButton);
			Controls.Add(abortButton);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "ServerErrorDialog";
			ShowInTaskbar = false;
			Text = "最終更新日の取得";
			ResumeLayout(false);
			PerformLayout();

		}
		#endregion
	}
}
