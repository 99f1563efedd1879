/*
 * Edits the defaults given to new pages and images: last-modified date, change frequency, priority
 * and four image fields. Each property reads or writes its control, and changefreq, priority and
 * license pass through Sitemap's normalizers when read. OK has no DialogResult of its own, so the
 * dialog closes with OK only after okButton_Click accepts the normalized values. Cancel closes it
 * at once.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace sSitemapEditor
{
	/// <summary>オプション属性の初期値の変更を行うダイアログ</summary>
	public class InitialValueDialog : Form
	{
		private IContainer components = null;
		private GroupBox webGroupBox;
		private Label lastmodLabel;
		private RadioButton addedRadioButton;
		private RadioButton pickerRadioButton;
		private DateTimePicker lastmodDateTimePicker;
		private Label changefreqLabel;
		private ComboBox changefreqComboBox;
		private Label priorityLabel;
		private ComboBox priorityComboBox;
		private GroupBox imageGroupBox;
		private Label captionLabel;
		private TextBox captionTextBox;
		private Label geo_locationLabel;
		private TextBox geo_locationTextBox;
		private Label titleLabel;
		private TextBox titleTextBox;
		private Label licenseLabel;
		private TextBox licenseTextBox;
		private Button okButton;
		private Button cancelButton;

		public InitialValueDialog()
		{
			InitializeComponent();
		}

		/// <summary>最終更新日の初期値。nullのときはページを追加した日時</summary>
		public DateTime? Lastmod
		{
			get
			{
				if (addedRadioButton.Checked)
				{
					return null;
				}
				// The picker value is marked Local, so callers get a local time rather than an
				// unspecified one.
				return DateTime.SpecifyKind(lastmodDateTimePicker.Value, DateTimeKind.Local);
			}
			set
			{
				if (value.HasValue)
				{
					lastmodDateTimePicker.Value = value.Value;
					// This is checked explicitly because ValueChanged, which also checks it, does
					// not fire when the new value equals the current one.
					pickerRadioButton.Checked = true;
				}
				else
				{
					addedRadioButton.Checked = true;
				}
			}
		}

		/// <summary>更新頻度の初期値</summary>
		public string Changefreq
		{
			get { return Sitemap.NormalizeChangefreq(changefreqComboBox.Text); }
			set { changefreqComboBox.Text = value; }
		}

		/// <summary>優先度の初期値</summary>
		public string Priority
		{
			get { return Sitemap.NormalizePriority(priorityComboBox.Text); }
			set { priorityComboBox.Text = value; }
		}

		/// <summary>画像の説明の初期値</summary>
		public string Caption
		{
			get { return captionTextBox.Text; }
			set { captionTextBox.Text = value; }
		}

		/// <summary>画像の地理的位置の初期値</summary>
		public string Geo_location
		{
			get { return geo_locationTextBox.Text; }
			set { geo_locationTextBox.Text = value; }
		}

		/// <summary>画像のタイトルの初期値</summary>
		public string Title
		{
			get { return titleTextBox.Text; }
			set { titleTextBox.Text = value; }
		}

		/// <summary>画像のライセンスへのURLの初期値。空のときは指定なし</summary>
		public string License
		{
			get
			{
				// An empty box means no license and skips normalizing; the OK check relies on this
				// to tell an empty box from an unusable URL.
				if (licenseTextBox.Text.Length == 0)
				{
					return "";
				}
				return Sitemap.NormalizeImageLoc(licenseTextBox.Text);
			}
			set { licenseTextBox.Text = value; }
		}

		/// <summary>日時の変更で日時指定を選択する</summary>
		private void lastmodDateTimePicker_ValueChanged(object sender, EventArgs e)
		{
			pickerRadioButton.Checked = true;
		}

		/// <summary>入力値を確認し、正しいときだけダイアログを閉じる</summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			// An empty normalized result counts as invalid: focus moves to the offending control
			// and the dialog stays open.
			if (Changefreq.Length == 0)
			{
				MessageBox.Show("更新頻度の値が正しくありません", Text);
				changefreqComboBox.Select();
				return;
			}
			if (Priority.Length == 0)
			{
				MessageBox.Show("優先度の値が正しくありません", Text);
				priorityComboBox.Select();
				return;
			}
			// Only text that normalizes to nothing is rejected, so an empty license box is
			// allowed.
			if (licenseTextBox.Text.Length > 0 && License.Length == 0)
			{
				MessageBox.Show("画像のライセンスへのURLを入力してください", Text);
				licenseTextBox.Select();
				return;
			}
			DialogResult = DialogResult.OK;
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
			lastmodLabel = new Label();
			addedRadioButton = new RadioButton();
			pickerRadioButton = new RadioButton();
			lastmodDateTimePicker = new DateTimePicker();
			changefreqLabel = new Label();
			changefreqComboBox = new ComboBox();
			priorityLabel = new Label();
			priorityComboBox = new ComboBox();
			imageGroupBox = new GroupBox();
			captionLabel = new Label();
			captionTextBox = new TextBox();
			geo_locationLabel = new Label();
			geo_locationTextBox = new TextBox();
			titleLabel = new Label();
			titleTextBox = new TextBox();
			licenseLabel = new Label();
			licenseTextBox = new TextBox();
			okButton = new Button();
			cancelButton = new Button();
			webGroupBox.SuspendLayout();
			imageGroupBox.SuspendLayout();
			SuspendLayout();
			// 
			// webGroupBox
			// 
			webGroupBox.Controls.Add(lastmodLabel);
			webGroupBox.Controls.Add(addedRadioButton);
			webGroupBox.Controls.Add(pickerRadioButton);
			webGroupBox.Controls.Add(lastmodDateTimePicker);
			webGroupBox.Controls.Add(changefreqLabel);
			webGroupBox.Controls.Add(changefreqComboBox);
			webGroupBox.Controls.Add(priorityLabel);
			webGroupBox.Controls.Add(priorityComboBox);
			webGroupBox.Location = new System.Drawing.Point(12, 12);
			webGroupBox.Name = "webGroupBox";
			webGroupBox.Size = new System.Drawing.Size(396, 98);
			webGroupBox.TabIndex = 0;
			webGroupBox.TabStop = false;
			webGroupBox.Text = "ページの初期値";
			// 
			// lastmodLabel
			// 
			lastmodLabel.AutoSize = true;
			lastmodLabel.Location = new System.Drawing.Point(6, 20);
			lastmodLabel.Name = "lastmodLabel";
			lastmodLabel.Size = new System.Drawing.Size(65, 12);
			lastmodLabel.TabIndex = 0;
			lastmodLabel.Text = "最終更新日:";
			// 
			// addedRadioButton
			// 
			addedRadioButton.AutoSize = true;
			addedRadioButton.Checked = true;
			addedRadioButton.Location = new System.Drawing.Point(110, 18);
			addedRadioButton.Name = "addedRadioButton";
			addedRadioButton.Size = new System.Drawing.Size(95, 16);
			addedRadioButton.TabIndex = 1;
			addedRadioButton.TabStop = true;
			addedRadioButton.Text = "追加した日時";
			addedRadioButton.UseVisualStyleBackColor = true;
			// 
			// pickerRadioButton
			// 
			pickerRadioButton.AutoSize = true;
			pickerRadioButton.Location = new System.Drawing.Point(212, 18);
			pickerRadioButton.Name = "pickerRadioButton";
			pickerRadioButton.Size = new System.Drawing.Size(25, 16);
			pickerRadioButton.TabIndex = 2;
			pickerRadioButton.Text = ":";
			pickerRadioButton.UseVisualStyleBackColor = true;
			// 
			// lastmodDateTimePicker
			// 
			lastmodDateTimePicker.CustomFormat = "yyyy-MM-dd HH:mm:ss";
			lastmodDateTimePicker.Format = DateTimePickerFormat.Custom;
			lastmodDateTimePicker.Location = new System.Drawing.Point(246, 16);
			lastmodDateTimePicker.Name = "lastmodDateTimePicker";
			lastmodDateTimePicker.Size = new System.Drawing.Size(140, 19);
			lastmodDateTimePicker.TabIndex = 3;
			lastmodDateTimePicker.ValueChanged += new EventHandler(lastmodDateTimePicker_ValueChanged);
			// 
			// changefreqLabel
			// 
			changefreqLabel.AutoSize = true;
			changefreqLabel.Location = new System.Drawing.Point(6, 47);
			changefreqLabel.Name = "changefreqLabel";
			changefreqLabel.Size = new System.Drawing.Size(53, 12);
			changefreqLabel.TabIndex = 4;
			changefreqLabel.Text = "更新頻度:";
			// 
			// changefreqComboBox
			// 
			changefreqComboBox.FormattingEnabled = true;
			changefreqComboBox.Items.AddRange(new object[] {
			"always",
			"hourly",
			"daily",
			"weekly",
			"monthly",
			"yearly",
			"never"});
			changefreqComboBox.Location = new System.Drawing.Point(110, 44);
			changefreqComboBox.Name = "changefreqComboBox";
			changefreqComboBox.Size = new System.Drawing.Size(120, 20);
			changefreqComboBox.TabIndex = 5;
			// 
			// priorityLabel
			// 
			priorityLabel.AutoSize = true;
			priorityLabel.Location = new System.Drawing.Point(6, 73);
			priorityLabel.Name = "priorityLabel";
			priorityLabel.Size = new System.Drawing.Size(41, 12);
			priorityLabel.TabIndex = 6;
			priorityLabel.Text = "優先度:";
			// 
			// priorityComboBox
			// 
			priorityComboBox.FormattingEnabled = true;
			priorityComboBox.Items.AddRange(new object[] {
			"0.0",
			"0.1",
			"0.2",
			"0.3",
			"0.4",
			"0.5",
			"0.6",
			"0.7",
			"0.8",
			"0.9",
			"1.0"});
			priorityComboBox.Location = new System.Drawing.Point(110, 70);
			priorityComboBox.Name = "priorityComboBox";
			priorityComboBox.Size = new System.Drawing.Size(120, 20);
			priorityComboBox.TabIndex = 7;
			// 
			// imageGroupBox
			// 
			imageGroupBox.Controls.Add(captionLabel);
			imageGroupBox.Controls.Add(captionTextBox);
			imageGroupBox.Controls.Add(geo_locationLabel);
			imageGroupBox.Controls.Add(geo_locationTextBox);
			imageGroupBox.Controls.Add(titleLabel);
			imageGroupBox.Controls.Add(titleTextBox);
			imageGroupBox.Controls.Add(licenseLabel);
			imageGroupBox.Controls.Add(licenseTextBox);
			imageGroupBox.Location = new System.Drawing.Point(12, 120);
			imageGroupBox.Name = "imageGroupBox";
			imageGroupBox.Size = new System.Drawing.Size(396, 120);
			imageGroupBox.TabIndex = 1;
			imageGroupBox.TabStop = false;
			imageGroupBox.Text = "画像の初期値";
			// 
			// captionLabel
			// 
			captionLabel.AutoSize = true;
			captionLabel.Location = new System.Drawing.Point(6, 21);
			captionLabel.Name = "captionLabel";
			captionLabel.Size = new System.Drawing.Size(29, 12);
			captionLabel.TabIndex = 0;
			captionLabel.Text = "説明:";
			// 
			// captionTextBox
			// 
			captionTextBox.Location = new System.Drawing.Point(110, 18);
			captionTextBox.Name = "captionTextBox";
			captionTextBox.Size = new System.Drawing.Size(276, 19);
			captionTextBox.TabIndex = 1;
			// 
			// geo_locationLabel
			// 
			geo_locationLabel.AutoSize = true;
			geo_locationLabel.Location = new System.Drawing.Point(6, 46);
			geo_locationLabel.Name = "geo_locationLabel";
			geo_locationLabel.Size = new System.Drawing.Size(65, 12);
			geo_locationLabel.TabIndex = 2;
			geo_locationLabel.Text = "地理的位置:";
			// 
			// geo_locationTextBox
			// 
			geo_locationTextBox.Location = new System.Drawing.Point(110, 43);
			geo_locationTextBox.Name = "geo_locationTextBox";
			geo_locationTextBox.Size = new System.Drawing.Size(276, 19);
			geo_locationTextBox.TabIndex = 3;
			// 
			// titleLabel
			// 
			titleLabel.AutoSize = true;
			titleLabel.Location = new System.Drawing.Point(6, 71);
			titleLabel.Name = "titleLabel";
			titleLabel.Size = new System.Drawing.Size(40, 12);
			titleLabel.TabIndex = 4;
			titleLabel.Text = "タイトル:";
			// 
			// titleTextBox
			// 
			titleTextBox.Location = new System.Drawing.Point(110, 68);
			titleTextBox.Name = "titleTextBox";
			titleTextBox.Size = new System.Drawing.Size(276, 19);
			titleTextBox.TabIndex = 5;
			// 
			// licenseLabel
			// 
			licenseLabel.AutoSize = true;
			licenseLabel.Location = new System.Drawing.Point(6, 96);
			licenseLabel.Name = "licenseLabel";
			licenseLabel.Size = new System.Drawing.Size(95, 12);
			licenseLabel.TabIndex = 6;
			licenseLabel.Text = "ライセンスへのURL:";
			// 
			// licenseTextBox
			// 
			licenseTextBox.Location = new System.Drawing.Point(110, 93);
			licenseTextBox.Name = "licenseTextBox";
			licenseTextBox.Size = new System.Drawing.Size(276, 19);
			licenseTextBox.TabIndex = 7;
			// 
			// okButton
			// 
			okButton.Location = new System.Drawing.Point(252, 252);
			okButton.Name = "okButton";
			okButton.Size = new System.Drawing.Size(75, 23);
			okButton.TabIndex = 2;
			okButton.Text = "OK";
			okButton.UseVisualStyleBackColor = true;
			okButton.Click += new EventHandler(okButton_Click);
			// 
			// cancelButton
			// 
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new System.Drawing.Point(333, 252);
			cancelButton.Name = "cancelButton";
			cancelButton.Size = new System.Drawing.Size(75, 23);
			cancelButton.TabIndex = 3;
			cancelButton.Text = "キャンセル";
			cancelButton.UseVisualStyleBackColor = true;
			// 
			// InitialValueDialog
			// 
			AcceptButton = okButton;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = cancelButton;
			ClientSize = new System.Drawing.Size(420, 287);
			Controls.Add(webGroupBox);
			Controls.Add(imageGroupBox);
			Controls.Add(okButton);
			Controls.Add(cancelButton);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "InitialValueDialog";
			ShowInTaskbar = false;
			Text = "初期値の変更";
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
