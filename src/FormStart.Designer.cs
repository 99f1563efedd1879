namespace sSitemapEditor
{
	partial class FormStart
	{
		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナーで生成されたコード

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディターで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.startButton = new System.Windows.Forms.Button();
			this.urlTextBox = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.abortButton = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lastmodDateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.pickerRadioButton = new System.Windows.Forms.RadioButton();
			this.priorityComboBox = new System.Windows.Forms.ComboBox();
			this.priorityCheckBox = new System.Windows.Forms.CheckBox();
			this.changefreqComboBox = new System.Windows.Forms.ComboBox();
			this.changefreqCheckBox = new System.Windows.Forms.CheckBox();
			this.lastmodCheckBox = new System.Windows.Forms.CheckBox();
			this.lastModifiedRadioButton = new System.Windows.Forms.RadioButton();
			this.errorTextBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.editButton = new System.Windows.Forms.Button();
			this.statusLabel = new System.Windows.Forms.Label();
			this.imageCheckBox = new System.Windows.Forms.CheckBox();
			this.imageGroupBox = new System.Windows.Forms.GroupBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.geoTextBox = new System.Windows.Forms.TextBox();
			this.geoTextRadioButton = new System.Windows.Forms.RadioButton();
			this.geo_locationAltRadioButton = new System.Windows.Forms.RadioButton();
			this.geoCheckBox = new System.Windows.Forms.CheckBox();
			this.panel3 = new System.Windows.Forms.Panel();
			this.titleTextBox = new System.Windows.Forms.TextBox();
			this.titleCheckBox = new System.Windows.Forms.CheckBox();
			this.titleAltRadioButton = new System.Windows.Forms.RadioButton();
			this.titleTextRadioButton = new System.Windows.Forms.RadioButton();
			this.licenseTextBox = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.captionTextBox = new System.Windows.Forms.TextBox();
			this.captionCheckBox = new System.Windows.Forms.CheckBox();
			this.captionAltRadioButton = new System.Windows.Forms.RadioButton();
			this.captionTextRadioButton = new System.Windows.Forms.RadioButton();
			this.licenseCheckBox = new System.Windows.Forms.CheckBox();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.ファイルFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ツールTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.acceleratorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ヘルプHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.importFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.imageGroupBox.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel1.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// startButton
			// 
			this.startButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.startButton.Location = new System.Drawing.Point(489, 33);
			this.startButton.Name = "startButton";
			this.startButton.Size = new System.Drawing.Size(75, 23);
			this.startButton.TabIndex = 4;
			this.startButton.Text = "開始(&S)";
			this.startButton.UseVisualStyleBackColor = true;
			this.startButton.Click += new System.EventHandler(this.startButton_Click);
			// 
			// urlTextBox
			// 
			this.urlTextBox.AllowDrop = true;
			this.urlTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.urlTextBox.Location = new System.Drawing.Point(43, 34);
			this.urlTextBox.Name = "urlTextBox";
			this.urlTextBox.Size = new System.Drawing.Size(440, 19);
			this.urlTextBox.TabIndex = 2;
			this.urlTextBox.Text = "http://";
			this.urlTextBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.urlTextBox_DragDrop);
			this.urlTextBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.urlTextBox_DragEnter);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 37);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(29, 12);
			this.label1.TabIndex = 1;
			this.label1.Text = "&URL:";
			// 
			// abortButton
			// 
			this.abortButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.abortButton.Enabled = false;
			this.abortButton.Location = new System.Drawing.Point(489, 59);
			this.abortButton.Name = "abortButton";
			this.abortButton.Size = new System.Drawing.Size(75, 23);
			this.abortButton.TabIndex = 5;
			this.abortButton.Text = "中断(&A)";
			this.abortButton.UseVisualStyleBackColor = true;
			this.abortButton.Click += new System.EventHandler(this.abortButton_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.lastmodDateTimePicker);
			this.groupBox1.Controls.Add(this.pickerRadioButton);
			this.groupBox1.Controls.Add(this.priorityComboBox);
			this.groupBox1.Controls.Add(this.priorityCheckBox);
			this.groupBox1.Controls.Add(this.changefreqComboBox);
			this.groupBox1.Controls.Add(this.changefreqCheckBox);
			this.groupBox1.Controls.Add(this.lastmodCheckBox);
			this.groupBox1.Controls.Add(this.lastModifiedRadioButton);
			this.groupBox1.Location = new System.Drawing.Point(10, 99);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(468, 96);
			this.groupBox1.TabIndex = 7;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "オプションと初期値";
			// 
			// lastmodDateTimePicker
			// 
			this.lastmodDateTimePicker.CustomFormat = "yyyy-MM-dd HH:mm:ss";
			this.lastmodDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.lastmodDateTimePicker.Location = new System.Drawing.Point(261, 15);
			this.lastmodDateTimePicker.Name = "lastmodDateTimePicker";
			this.lastmodDateTimePicker.ShowUpDown = true;
			this.lastmodDateTimePicker.Size = new System.Drawing.Size(140, 19);
			this.lastmodDateTimePicker.TabIndex = 3;
			this.lastmodDateTimePicker.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lastmodDateTimePicker_MouseUp);
			// 
			// pickerRadioButton
			// 
			this.pickerRadioButton.AutoSize = true;
			this.pickerRadioButton.Location = new System.Drawing.Point(236, 17);
			this.pickerRadioButton.Name = "pickerRadioButton";
			this.pickerRadioButton.Size = new System.Drawing.Size(25, 16);
			this.pickerRadioButton.TabIndex = 2;
			this.pickerRadioButton.Text = ":";
			this.pickerRadioButton.UseVisualStyleBackColor = true;
			// 
			// priorityComboBox
			// 
			this.priorityComboBox.FormattingEnabled = true;
			this.priorityComboBox.Items.AddRange(new object[] {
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
			this.priorityComboBox.Location = new System.Drawing.Point(102, 64);
			this.priorityComboBox.Name = "priorityComboBox";
			this.priorityComboBox.Size = new System.Drawing.Size(120, 20);
			this.priorityComboBox.TabIndex = 7;
			this.priorityComboBox.Text = "0.5";
			this.priorityComboBox.SelectedIndexChanged += new System.EventHandler(this.priorityComboBox_SelectedIndexChanged);
			// 
			// priorityCheckBox
			// 
			this.priorityCheckBox.AutoSize = true;
			this.priorityCheckBox.Checked = true;
			this.priorityCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.priorityCheckBox.Location = new System.Drawing.Point(5, 68);
			this.priorityCheckBox.Name = "priorityCheckBox";
			this.priorityCheckBox.Size = new System.Drawing.Size(62, 16);
			this.priorityCheckBox.TabIndex = 6;
			this.priorityCheckBox.Text = "優先度:";
			this.priorityCheckBox.UseVisualStyleBackColor = true;
			// 
			// changefreqComboBox
			// 
			this.changefreqComboBox.FormattingEnabled = true;
			this.changefreqComboBox.Items.AddRange(new object[] {
            "always",
            "hourly",
            "daily",
            "weekly",
            "monthly",
            "yearly",
            "never"});
			this.changefreqComboBox.Location = new System.Drawing.Point(102, 38);
			this.changefreqComboBox.Name = "changefreqComboBox";
			this.changefreqComboBox.Size = new System.Drawing.Size(120, 20);
			this.changefreqComboBox.TabIndex = 5;
			this.changefreqComboBox.Text = "weekly";
			this.changefreqComboBox.SelectedIndexChanged += new System.EventHandler(this.changefreqComboBox_SelectedIndexChanged);
			// 
			// changefreqCheckBox
			// 
			this.changefreqCheckBox.AutoSize = true;
			this.changefreqCheckBox.Checked = true;
			this.changefreqCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.changefreqCheckBox.Location = new System.Drawing.Point(6, 42);
			this.changefreqCheckBox.Name = "changefreqCheckBox";
			this.changefreqCheckBox.Size = new System.Drawing.Size(74, 16);
			this.changefreqCheckBox.TabIndex = 4;
			this.changefreqCheckBox.Text = "更新頻度:";
			this.changefreqCheckBox.UseVisualStyleBackColor = true;
			// 
			// lastmodCheckBox
			// 
			this.lastmodCheckBox.AutoSize = true;
			this.lastmodCheckBox.Checked = true;
			this.lastmodCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.lastmodCheckBox.Location = new System.Drawing.Point(6, 18);
			this.lastmodCheckBox.Name = "lastmodCheckBox";
			this.lastmodCheckBox.Size = new System.Drawing.Size(84, 16);
			this.lastmodCheckBox.TabIndex = 0;
			this.lastmodCheckBox.Text = "最終更新日";
			this.lastmodCheckBox.UseVisualStyleBackColor = true;
			// 
			// lastModifiedRadioButton
			// 
			this.lastModifiedRadioButton.AutoSize = true;
			this.lastModifiedRadioButton.Checked = true;
			this.lastModifiedRadioButton.Location = new System.Drawing.Point(110, 17);
			this.lastModifiedRadioButton.Name = "lastModifiedRadioButton";
			this.lastModifiedRadioButton.Size = new System.Drawing.Size(105, 16);
			this.lastModifiedRadioButton.TabIndex = 1;
			this.lastModifiedRadioButton.TabStop = true;
			this.lastModifiedRadioButton.Text = "サーバーから取得";
			this.lastModifiedRadioButton.UseVisualStyleBackColor = true;
			this.lastModifiedRadioButton.Click += new System.EventHandler(this.lastModifiedRadioButton_Click);
			// 
			// errorTextBox
			// 
			this.errorTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.errorTextBox.Location = new System.Drawing.Point(52, 354);
			this.errorTextBox.Multiline = true;
			this.errorTextBox.Name = "errorTextBox";
			this.errorTextBox.ReadOnly = true;
			this.errorTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.errorTextBox.Size = new System.Drawing.Size(512, 37);
			this.errorTextBox.TabIndex = 11;
			this.errorTextBox.TabStop = false;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 354);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(34, 12);
			this.label2.TabIndex = 10;
			this.label2.Text = "エラー:";
			// 
			// editButton
			// 
			this.editButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.editButton.Location = new System.Drawing.Point(484, 113);
			this.editButton.Name = "editButton";
			this.editButton.Size = new System.Drawing.Size(80, 23);
			this.editButton.TabIndex = 6;
			this.editButton.Text = "編集開始(&E)";
			this.editButton.UseVisualStyleBackColor = true;
			this.editButton.Click += new System.EventHandler(this.editButton_Click);
			// 
			// statusLabel
			// 
			this.statusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.statusLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.statusLabel.Location = new System.Drawing.Point(12, 59);
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new System.Drawing.Size(471, 23);
			this.statusLabel.TabIndex = 3;
			// 
			// imageCheckBox
			// 
			this.imageCheckBox.AutoSize = true;
			this.imageCheckBox.Location = new System.Drawing.Point(14, 201);
			this.imageCheckBox.Name = "imageCheckBox";
			this.imageCheckBox.Size = new System.Drawing.Size(106, 16);
			this.imageCheckBox.TabIndex = 8;
			this.imageCheckBox.Text = "画像情報の追加";
			this.imageCheckBox.UseVisualStyleBackColor = true;
			this.imageCheckBox.CheckedChanged += new System.EventHandler(this.imageCheckBox_CheckedChanged);
			// 
			// imageGroupBox
			// 
			this.imageGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.imageGroupBox.Controls.Add(this.panel2);
			this.imageGroupBox.Controls.Add(this.panel3);
			this.imageGroupBox.Controls.Add(this.licenseTextBox);
			this.imageGroupBox.Controls.Add(this.panel1);
			this.imageGroupBox.Controls.Add(this.licenseCheckBox);
			this.imageGroupBox.Enabled = false;
			this.imageGroupBox.Location = new System.Drawing.Point(10, 223);
			this.imageGroupBox.Name = "imageGroupBox";
			this.imageGroupBox.Size = new System.Drawing.Size(548, 117);
			this.imageGroupBox.TabIndex = 9;
			this.imageGroupBox.TabStop = false;
			this.imageGroupBox.Text = "オプションと初期値";
			// 
			// panel2
			// 
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel2.Controls.Add(this.geoTextBox);
			this.panel2.Controls.Add(this.geoTextRadioButton);
			this.panel2.Controls.Add(this.geo_locationAltRadioButton);
			this.panel2.Controls.Add(this.geoCheckBox);
			this.panel2.Location = new System.Drawing.Point(4, 40);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(538, 22);
			this.panel2.TabIndex = 1;
			// 
			// geoTextBox
			// 
			this.geoTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.geoTextBox.Location = new System.Drawing.Point(313, 2);
			this.geoTextBox.Name = "geoTextBox";
			this.geoTextBox.Size = new System.Drawing.Size(210, 19);
			this.geoTextBox.TabIndex = 3;
			this.geoTextBox.Click += new System.EventHandler(this.geoTextBox_Click);
			this.geoTextBox.TextChanged += new System.EventHandler(this.geoTextBox_TextChanged);
			// 
			// geoTextRadioButton
			// 
			this.geoTextRadioButton.AutoSize = true;
			this.geoTextRadioButton.Checked = true;
			this.geoTextRadioButton.Location = new System.Drawing.Point(288, 3);
			this.geoTextRadioButton.Name = "geoTextRadioButton";
			this.geoTextRadioButton.Size = new System.Drawing.Size(25, 16);
			this.geoTextRadioButton.TabIndex = 2;
			this.geoTextRadioButton.TabStop = true;
			this.geoTextRadioButton.Text = ":";
			this.geoTextRadioButton.UseVisualStyleBackColor = true;
			// 
			// geo_locationAltRadioButton
			// 
			this.geo_locationAltRadioButton.AutoSize = true;
			this.geo_locationAltRadioButton.Location = new System.Drawing.Point(120, 3);
			this.geo_locationAltRadioButton.Name = "geo_locationAltRadioButton";
			this.geo_locationAltRadioButton.Size = new System.Drawing.Size(139, 16);
			this.geo_locationAltRadioButton.TabIndex = 1;
			this.geo_locationAltRadioButton.Text = "alt属性・アンカーテキスト";
			this.geo_locationAltRadioButton.UseVisualStyleBackColor = true;
			this.geo_locationAltRadioButton.Click += new System.EventHandler(this.geoAltRadioButton_Click);
			// 
			// geoCheckBox
			// 
			this.geoCheckBox.AutoSize = true;
			this.geoCheckBox.Location = new System.Drawing.Point(0, 3);
			this.geoCheckBox.Name = "geoCheckBox";
			this.geoCheckBox.Size = new System.Drawing.Size(84, 16);
			this.geoCheckBox.TabIndex = 0;
			this.geoCheckBox.Text = "地理的位置";
			this.geoCheckBox.UseVisualStyleBackColor = true;
			// 
			// panel3
			// 
			this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel3.Controls.Add(this.titleTextBox);
			this.panel3.Controls.Add(this.titleCheckBox);
			this.panel3.Controls.Add(this.titleAltRadioButton);
			this.panel3.Controls.Add(this.titleTextRadioButton);
			this.panel3.Location = new System.Drawing.Point(4, 64);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(538, 22);
			this.panel3.TabIndex = 2;
			// 
			// titleTextBox
			// 
			this.titleTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.titleTextBox.Location = new System.Drawing.Point(313, 2);
			this.titleTextBox.Name = "titleTextBox";
			this.titleTextBox.Size = new System.Drawing.Size(210, 19);
			this.titleTextBox.TabIndex = 3;
			this.titleTextBox.Click += new System.EventHandler(this.titleTextBox_Click);
			this.titleTextBox.TextChanged += new System.EventHandler(this.titleTextBox_TextChanged);
			// 
			// titleCheckBox
			// 
			this.titleCheckBox.AutoSize = true;
			this.titleCheckBox.Location = new System.Drawing.Point(0, 3);
			this.titleCheckBox.Name = "titleCheckBox";
			this.titleCheckBox.Size = new System.Drawing.Size(59, 16);
			this.titleCheckBox.TabIndex = 0;
			this.titleCheckBox.Text = "タイトル";
			this.titleCheckBox.UseVisualStyleBackColor = true;
			// 
			// titleAltRadioButton
			// 
			this.titleAltRadioButton.AutoSize = true;
			this.titleAltRadioButton.Location = new System.Drawing.Point(120, 3);
			this.titleAltRadioButton.Name = "titleAltRadioButton";
			this.titleAltRadioButton.Size = new System.Drawing.Size(139, 16);
			this.titleAltRadioButton.TabIndex = 1;
			this.titleAltRadioButton.Text = "alt属性・アンカーテキスト";
			this.titleAltRadioButton.UseVisualStyleBackColor = true;
			this.titleAltRadioButton.Click += new System.EventHandler(this.titleAltRadioButton_Click);
			// 
			// titleTextRadioButton
			// 
			this.titleTextRadioButton.AutoSize = true;
			this.titleTextRadioButton.Checked = true;
			this.titleTextRadioButton.Location = new System.Drawing.Point(288, 3);
			this.titleTextRadioButton.Name = "titleTextRadioButton";
			this.titleTextRadioButton.Size = new System.Drawing.Size(25, 16);
			this.titleTextRadioButton.TabIndex = 2;
			this.titleTextRadioButton.TabStop = true;
			this.titleTextRadioButton.Text = ":";
			this.titleTextRadioButton.UseVisualStyleBackColor = true;
			// 
			// licenseTextBox
			// 
			this.licenseTextBox.AllowDrop = true;
			this.licenseTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.licenseTextBox.Location = new System.Drawing.Point(137, 90);
			this.licenseTextBox.Name = "licenseTextBox";
			this.licenseTextBox.Size = new System.Drawing.Size(390, 19);
			this.licenseTextBox.TabIndex = 4;
			this.licenseTextBox.TextChanged += new System.EventHandler(this.licenseTextBox_TextChanged);
			this.licenseTextBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.licenseTextBox_DragDrop);
			this.licenseTextBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.licenseTextBox_DragEnter);
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.Controls.Add(this.captionTextBox);
			this.panel1.Controls.Add(this.captionCheckBox);
			this.panel1.Controls.Add(this.captionAltRadioButton);
			this.panel1.Controls.Add(this.captionTextRadioButton);
			this.panel1.Location = new System.Drawing.Point(4, 16);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(538, 22);
			this.panel1.TabIndex = 0;
			// 
			// captionTextBox
			// 
			this.captionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.captionTextBox.Location = new System.Drawing.Point(313, 2);
			this.captionTextBox.Name = "captionTextBox";
			this.captionTextBox.Size = new System.Drawing.Size(210, 19);
			this.captionTextBox.TabIndex = 3;
			this.captionTextBox.Click += new System.EventHandler(this.captionTextBox_Click);
			this.captionTextBox.TextChanged += new System.EventHandler(this.captionTextBox_TextChanged);
			// 
			// captionCheckBox
			// 
			this.captionCheckBox.AutoSize = true;
			this.captionCheckBox.Checked = true;
			this.captionCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.captionCheckBox.Location = new System.Drawing.Point(0, 3);
			this.captionCheckBox.Name = "captionCheckBox";
			this.captionCheckBox.Size = new System.Drawing.Size(48, 16);
			this.captionCheckBox.TabIndex = 0;
			this.captionCheckBox.Text = "説明";
			this.captionCheckBox.UseVisualStyleBackColor = true;
			// 
			// captionAltRadioButton
			// 
			this.captionAltRadioButton.AutoSize = true;
			this.captionAltRadioButton.Checked = true;
			this.captionAltRadioButton.Location = new System.Drawing.Point(120, 3);
			this.captionAltRadioButton.Name = "captionAltRadioButton";
			this.captionAltRadioButton.Size = new System.Drawing.Size(139, 16);
			this.captionAltRadioButton.TabIndex = 1;
			this.captionAltRadioButton.TabStop = true;
			this.captionAltRadioButton.Text = "alt属性・アンカーテキスト";
			this.captionAltRadioButton.UseVisualStyleBackColor = true;
			this.captionAltRadioButton.Click += new System.EventHandler(this.captionAltRadioButton_Click);
			// 
			// captionTextRadioButton
			// 
			this.captionTextRadioButton.AutoSize = true;
			this.captionTextRadioButton.Location = new System.Drawing.Point(288, 3);
			this.captionTextRadioButton.Name = "captionTextRadioButton";
			this.captionTextRadioButton.Size = new System.Drawing.Size(25, 16);
			this.captionTextRadioButton.TabIndex = 2;
			this.captionTextRadioButton.Text = ":";
			this.captionTextRadioButton.UseVisualStyleBackColor = true;
			// 
			// licenseCheckBox
			// 
			this.licenseCheckBox.AutoSize = true;
			this.licenseCheckBox.Location = new System.Drawing.Point(4, 92);
			this.licenseCheckBox.Name = "licenseCheckBox";
			this.licenseCheckBox.Size = new System.Drawing.Size(113, 16);
			this.licenseCheckBox.TabIndex = 3;
			this.licenseCheckBox.Text = "ライセンスへのURL:";
			this.licenseCheckBox.UseVisualStyleBackColor = true;
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルFToolStripMenuItem,
            this.ツールTToolStripMenuItem,
            this.ヘルプHToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(570, 26);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// ファイルFToolStripMenuItem
			// 
			this.ファイルFToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.importToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
			this.ファイルFToolStripMenuItem.Name = "ファイルFToolStripMenuItem";
			this.ファイルFToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt)));
			this.ファイルFToolStripMenuItem.Size = new System.Drawing.Size(85, 22);
			this.ファイルFToolStripMenuItem.Text = "ファイル(&F)";
			// 
			// openToolStripMenuItem
			// 
			this.openToolStripMenuItem.Name = "openToolStripMenuItem";
			this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control)));
			this.openToolStripMenuItem.Size = new System.Drawing.Size(275, 22);
			this.openToolStripMenuItem.Text = "保存したデータを開く(&O)...";
			this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
			// 
			// importToolStripMenuItem
			// 
			this.importToolStripMenuItem.Name = "importToolStripMenuItem";
			this.importToolStripMenuItem.Size = new System.Drawing.Size(275, 22);
			this.importToolStripMenuItem.Text = "XMLサイトマップを読み込み(&I)...";
			this.importToolStripMenuItem.Click += new System.EventHandler(this.importToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(272, 6);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt)));
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(275, 22);
			this.exitToolStripMenuItem.Text = "終了(&X)";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// ツールTToolStripMenuItem
			// 
			this.ツールTToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.acceleratorToolStripMenuItem});
			this.ツールTToolStripMenuItem.Name = "ツールTToolStripMenuItem";
			this.ツールTToolStripMenuItem.Size = new System.Drawing.Size(74, 22);
			this.ツールTToolStripMenuItem.Text = "ツール(&T)";
			// 
			// acceleratorToolStripMenuItem
			// 
			this.acceleratorToolStripMenuItem.Name = "acceleratorToolStripMenuItem";
			this.acceleratorToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
			this.acceleratorToolStripMenuItem.Text = "高速化(&A)...";
			this.acceleratorToolStripMenuItem.Click += new System.EventHandler(this.acceleratorToolStripMenuItem_Click);
			// 
			// ヘルプHToolStripMenuItem
			// 
			this.ヘルプHToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewHelpToolStripMenuItem,
            this.aboutToolStripMenuItem});
			this.ヘルプHToolStripMenuItem.Name = "ヘルプHToolStripMenuItem";
			this.ヘルプHToolStripMenuItem.Size = new System.Drawing.Size(75, 22);
			this.ヘルプHToolStripMenuItem.Text = "ヘルプ(&H)";
			// 
			// viewHelpToolStripMenuItem
			// 
			this.viewHelpToolStripMenuItem.Name = "viewHelpToolStripMenuItem";
			this.viewHelpToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
			this.viewHelpToolStripMenuItem.Text = "ヘルプの表示(&V)";
			this.viewHelpToolStripMenuItem.Click += new System.EventHandler(this.viewHelpToolStripMenuItem_Click);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
			this.aboutToolStripMenuItem.Text = "について(&A)";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Title = "保存したデータを開く";
			// 
			// importFileDialog
			// 
			this.importFileDialog.FileName = "sitemap.xml";
			this.importFileDialog.Filter = "XMLファイル (*.xml)|*.xml|すべてのファイル (*.*)|*.*";
			this.importFileDialog.Title = "XMLサイトマップを読み込み";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(308, 2);
			this.textBox1.MaxLength = 259;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(200, 19);
			this.textBox1.TabIndex = 9;
			// 
			// radioButton1
			// 
			this.radioButton1.AutoSize = true;
			this.radioButton1.Checked = true;
			this.radioButton1.Location = new System.Drawing.Point(288, 3);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(27, 16);
			this.radioButton1.TabIndex = 8;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = " ";
			this.radioButton1.UseVisualStyleBackColor = true;
			// 
			// radioButton2
			// 
			this.radioButton2.AutoSize = true;
			this.radioButton2.Location = new System.Drawing.Point(120, 3);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(139, 16);
			this.radioButton2.TabIndex = 7;
			this.radioButton2.Text = "alt属性・アンカーテキスト";
			this.radioButton2.UseVisualStyleBackColor = true;
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.Location = new System.Drawing.Point(0, 3);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(86, 16);
			this.checkBox1.TabIndex = 2;
			this.checkBox1.Text = "地理的位置:";
			this.checkBox1.UseVisualStyleBackColor = true;
			// 
			// FormStart
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(570, 403);
			this.Controls.Add(this.imageGroupBox);
			this.Controls.Add(this.imageCheckBox);
			this.Controls.Add(this.statusLabel);
			this.Controls.Add(this.editButton);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.errorTextBox);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.abortButton);
			this.Controls.Add(this.urlTextBox);
			this.Controls.Add(this.startButton);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "FormStart";
			this.Load += new System.EventHandler(this.FormStart_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.imageGroupBox.ResumeLayout(false);
			this.imageGroupBox.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button startButton;
		private System.Windows.Forms.TextBox urlTextBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button abortButton;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox errorTextBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button editButton;
		private System.Windows.Forms.Label statusLabel;
		private System.Windows.Forms.CheckBox imageCheckBox;
		private System.Windows.Forms.GroupBox imageGroupBox;
		private System.Windows.Forms.CheckBox licenseCheckBox;
		private System.Windows.Forms.TextBox licenseTextBox;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.TextBox titleTextBox;
		private System.Windows.Forms.CheckBox titleCheckBox;
		private System.Windows.Forms.RadioButton titleAltRadioButton;
		private System.Windows.Forms.RadioButton titleTextRadioButton;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox captionTextBox;
		private System.Windows.Forms.CheckBox captionCheckBox;
		private System.Windows.Forms.RadioButton captionAltRadioButton;
		private System.Windows.Forms.RadioButton captionTextRadioButton;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem ファイルFToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ヘルプHToolStripMenuItem;
		private System.Windows.Forms.ComboBox priorityComboBox;
		private System.Windows.Forms.CheckBox priorityCheckBox;
		private System.Windows.Forms.ComboBox changefreqComboBox;
		private System.Windows.Forms.CheckBox changefreqCheckBox;
		private System.Windows.Forms.DateTimePicker lastmodDateTimePicker;
		private System.Windows.Forms.CheckBox lastmodCheckBox;
		private System.Windows.Forms.RadioButton lastModifiedRadioButton;
		private System.Windows.Forms.RadioButton pickerRadioButton;
		private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewHelpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;
		private System.Windows.Forms.OpenFileDialog importFileDialog;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.TextBox geoTextBox;
		private System.Windows.Forms.RadioButton geoTextRadioButton;
		private System.Windows.Forms.RadioButton geo_locationAltRadioButton;
		private System.Windows.Forms.CheckBox geoCheckBox;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem ツールTToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem acceleratorToolStripMenuItem;
	}
}
