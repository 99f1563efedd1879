/*
 * Lets the user choose which optional sitemap attributes to use for pages and for images. The
 * caller sets the check boxes through the properties before showing the dialog and reads them back
 * after OK. The image options group is enabled only while imageCheckBox is ticked; the constructor
 * and the CheckedChanged handler keep the two in step. OK and Cancel close the dialog through
 * their DialogResult values, with no check.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace sSitemapEditor
{
	/// <summary>オプション属性の変更を行うダイアログ</summary>
	public class OptionsDialog : Form
	{
		private IContainer components = null;
		private GroupBox webGroupBox;
		private CheckBox lastmodCheckBox;
		private CheckBox changefreqCheckBox;
		private CheckBox priorityCheckBox;
		private CheckBox imageCheckBox;
		private GroupBox imageGroupBox;
		private CheckBox captionCheckBox;
		private CheckBox geo_locationCheckBox;
		private CheckBox titleCheckBox;
		private CheckBox licenseCheckBox;
		private Button okButton;
		private Button cancelButton;

		/// <param name="imageChecked">画像情報を追加しているかどうかを指定する</param>
		public OptionsDialog(bool imageChecked)
		{
			InitializeComponent();
			// The CheckedChanged handler is attached inside InitializeComponent, so passing true
			// raises it and enables the group. Passing false changes nothing and raises no event.
			imageCheckBox.Checked = imageChecked;
			// This line is needed for the false case: a GroupBox starts enabled, so without it the
			// image options would stay usable while images are off.
			imageGroupBox.Enabled = imageChecked;
		}

		/// <summary>最終更新日を使用するかどうか</summary>
		public bool LastmodChecked
		{
			get { return lastmodCheckBox.Checked; }
			set { lastmodCheckBox.Checked = value; }
		}

		/// <summary>更新頻度を使用するかどうか</summary>
		public bool ChangefreqChecked
		{
			get { return changefreqCheckBox.Checked; }
			set { changefreqCheckBox.Checked = value; }
		}

		/// <summary>優先度を使用するかどうか</summary>
		public bool PriorityChecked
		{
			get { return priorityCheckBox.Checked; }
			set { priorityCheckBox.Checked = value; }
		}

		/// <summary>画像情報を追加するかどうか</summary>
		public bool ImageChecked
		{
			// There is no setter, so the constructor argument is the only way to set this box
			// before the dialog is shown.
			get { return imageCheckBox.Checked; }
		}

		/// <summary>画像の説明を使用するかどうか</summary>
		public bool CaptionChecked
		{
			get { return captionCheckBox.Checked; }
			set { captionCheckBox.Checked = value; }
		}

		/// <summary>画像の地理的位置を使用するかどうか</summary>
		public bool Geo_locationChecked
		{
			get { return geo_locationCheckBox.Checked; }
			set { geo_locationCheckBox.Checked = value; }
		}

		/// <summary>画像のタイトルを使用するかどうか</summary>
		public bool TitleChecked
		{
			get { return titleCheckBox.Checked; }
			set { titleCheckBox.Checked = value; }
		}

		/// <summary>画像のライセンスへのURLを使用するかどうか</summary>
		public bool LicenseChecked
		{
			get { return licenseCheckBox.Checked; }
			set { licenseCheckBox.Checked = value; }
		}

		/// <summary>画像情報の追加のチェックで画像のオプションを有効・無効にする</summary>
		private void imageCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Disabling the group only greys out the boxes inside it; their Checked values stay as
			// they were, so CaptionChecked and the others still report earlier ticks while
			// ImageChecked is false.
			imageGroupBox.Enabled = imageCheckBox.Checked;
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
			webGroupBox = new GroupBox();
			lastmodCheckBox = new CheckBox();
			changefreqCheckBox = new CheckBox();
			priorityCheckBox = new CheckBox();
			imageCheckBox = new CheckBox();
			imageGroupBox = new GroupBox();
			captionCheckBox = new CheckBox();
			geo_locationCheckBox = new CheckBox();
			titleCheckBox = new CheckBox();
			licenseCheckBox = new CheckBox();
			okButton = new Button();
			cancelButton = new Button();
			webGroupBox.SuspendLayout();
			imageGroupBox.SuspendLayout();
			SuspendLayout();
			// 
			// webGroupBox
			// 
			webGroupBox.Controls.Add(lastmodCheckBox);
			webGroupBox.Controls.Add(changefreqCheckBox);
			webGroupBox.Controls.Add(priorityCheckBox);
			webGroupBox.Location = new System.Drawing.Point(12, 12);
			webGroupBox.Name = "webGroupBox";
			webGroupBox.Size = new System.Drawing.Size(336, 45);
			webGroupBox.TabIndex = 0;
			webGroupBox.TabStop = false;
			webGroupBox.Text = "ページのオプション属性";
			// 
			// lastmodCheckBox
			// 
			lastmodCheckBox.AutoSize = true;
			lastmodCheckBox.Location = new System.Drawing.Point(6, 18);
			lastmodCheckBox.Name = "lastmodCheckBox";
			lastmodCheckBox.Size = new System.Drawing.Size(84, 16);
			lastmodCheckBox.TabIndex = 0;
			lastmodCheckBox.Text = "最終更新日";
			lastmodCheckBox.UseVisualStyleBackColor = true;
			// 
			// changefreqCheckBox
			// 
			changefreqCheckBox.AutoSize = true;
			changefreqCheckBox.Location = new System.Drawing.Point(116, 18);
			changefreqCheckBox.Name = "changefreqCheckBox";
			changefreqCheckBox.Size = new System.Drawing.Size(72, 16);
			changefreqCheckBox.TabIndex = 1;
			changefreqCheckBox.Text = "更新頻度";
			changefreqCheckBox.UseVisualStyleBackColor = true;
			// 
			// priorityCheckBox
			// 
			priorityCheckBox.AutoSize = true;
			priorityCheckBox.Location = new System.Drawing.Point(226, 18);
			priorityCheckBox.Name = "priorityCheckBox";
			priorityCheckBox.Size = new System.Drawing.Size(60, 16);
			priorityCheckBox.TabIndex = 2;
			priorityCheckBox.Text = "優先度";
			priorityCheckBox.UseVisualStyleBackColor = true;
			// 
			// imageCheckBox
			// 
			imageCheckBox.AutoSize = true;
			imageCheckBox.Location = new System.Drawing.Point(14, 67);
			imageCheckBox.Name = "imageCheckBox";
			imageCheckBox.Size = new System.Drawing.Size(106, 16);
			imageCheckBox.TabIndex = 1;
			imageCheckBox.Text = "画像情報の追加";
			imageCheckBox.UseVisualStyleBackColor = true;
			imageCheckBox.CheckedChanged += new EventHandler(imageCheckBox_CheckedChanged);
			// 
			// imageGroupBox
			// 
			imageGroupBox.Controls.Add(captionCheckBox);
			imageGroupBox.Controls.Add(geo_locationCheckBox);
			imageGroupBox.Controls.Add(titleCheckBox);
			imageGroupBox.Controls.Add(licenseCheckBox);
			imageGroupBox.Location = new System.Drawing.Point(12, 89);
			imageGroupBox.Name = "imageGroupBox";
			imageGroupBox.Size = new System.Drawing.Size(336, 68);
			imageGroupBox.TabIndex = 2;
			imageGroupBox.TabStop = false;
			imageGroupBox.Text = "画像のオプション属性";
			// 
			// captionCheckBox
			// 
			captionCheckBox.AutoSize = true;
			captionCheckBox.Location = new System.Drawing.Point(6, 18);
			captionCheckBox.Name = "captionCheckBox";
			captionCheckBox.Size = new System.Drawing.Size(48, 16);
			captionCheckBox.TabIndex = 0;
			captionCheckBox.Text = "説明";
			captionCheckBox.UseVisualStyleBackColor = true;
			// 
			// geo_locationCheckBox
			// 
			geo_locationCheckBox.AutoSize = true;
			geo_locationCheckBox.Location = new System.Drawing.Point(116, 18);
			geo_locationCheckBox.Name = "geo_locationCheckBox";
			geo_locationCheckBox.Size = new System.Drawing.Size(84, 16);
			geo_locationCheckBox.TabIndex = 1;
			geo_locationCheckBox.Text = "地理的位置";
			geo_locationCheckBox.UseVisualStyleBackColor = true;
			// 
			// titleCheckBox
			// 
			titleCheckBox.AutoSize = true;
			titleCheckBox.Location = new System.Drawing.Point(226, 18);
			titleCheckBox.Name = "titleCheckBox";
			titleCheckBox.Size = new System.Drawing.Size(59, 16);
			titleCheckBox.TabIndex = 2;
			titleCheckBox.Text = "タイトル";
			titleCheckBox.UseVisualStyleBackColor = true;
			// 
			// licenseCheckBox
			// 
			licenseCheckBox.AutoSize = true;
			licenseCheckBox.Location = new System.Drawing.Point(6, 42);
			licenseCheckBox.Name = "licenseCheckBox";
			licenseCheckBox.Size = new System.Drawing.Size(107, 16);
			licenseCheckBox.TabIndex = 3;
			licenseCheckBox.Text = "ライセンスへのURL";
			licenseCheckBox.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			okButton.DialogResult = DialogResult.OK;
			okButton.Location = new System.Drawing.Point(192, 169);
			okButton.Name = "okButton";
			okButton.Size = new System.Drawing.Size(75, 23);
			okButton.TabIndex = 3;
			okButton.Text = "OK";
			okButton.UseVisualStyleBackColor = true;
			// 
			// cancelButton
			// 
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new System.Drawing.Point(273, 169);
			cancelButton.Name = "cancelButton";
			cancelButton.Size = new System.Drawing.Size(75, 23);
			cancelButton.TabIndex = 4;
			cancelButton.Text = "キャンセル";
			cancelButton.UseVisualStyleBackColor = true;
			// 
			// OptionsDialog
			// 
			AcceptButton = okButton;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = cancelButton;
			ClientSize = new System.Drawing.Size(360, 204);
			Controls.Add(webGroupBox);
			Controls.Add(imageCheckBox);
			Controls.Add(imageGroupBox);
			Controls.Add(okButton);
			Controls.Add(cancelButton);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "OptionsDialog";
			ShowInTaskbar = false;
			Text = "オプション属性の変更";
			webGroupBox.ResumeLayout(false);
			webGroupBox.PerformLayout();
			imageGroupBox.ResumeLayout(false);
			imageGroupBox.PerformLayout();
			ResumeLayout(false);
			PerformLayout();

		}
		#endregion
	}
}
