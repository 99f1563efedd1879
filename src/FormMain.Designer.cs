namespace sSitemapEditor
{
	partial class FormMain
	{
		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
		/// デザイナー サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.ファイルFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.reloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.表示VToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.webToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.imageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.urlToolStripOptionMenuItem = new ToolStripOptionMenuItem();
			this.extensionToolStripOptionMenuItem = new ToolStripOptionMenuItem();
			this.lastmodToolStripOptionMenuItem = new ToolStripOptionMenuItem();
			this.changefreqToolStripOptionMenuItem = new ToolStripOptionMenuItem();
			this.priorityToolStripOptionMenuItem = new ToolStripOptionMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.locToolStripOptionMenuItem = new ToolStripOptionMenuItem();
			this.imageLocToolStripOptionMenuItem = new ToolStripOptionMenuItem();
			this.imageExtensionToolStripOptionMenuItem = new ToolStripOptionMenuItem();
			this.captionToolStripOptionMenuItem = new ToolStripOptionMenuItem();
			this.geo_locationToolStripOptionMenuItem = new ToolStripOptionMenuItem();
			this.titleToolStripOptionMenuItem = new ToolStripOptionMenuItem();
			this.licenseToolStripOptionMenuItem = new ToolStripOptionMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.ascendingToolStripOptionMenuItem = new ToolStripOptionMenuItem();
			this.descendingToolStripOptionMenuItem = new ToolStripOptionMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.selectImagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openDisplayPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ツールTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.chageOptionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.initialValueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.acceeleratoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.excludeQueryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.recheckUrlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addNewPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.reloadLastModifiedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.extractImgMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.altToCaptionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.altToGeo_locationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.altToTitleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.nonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ヘルプHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.urlTabControl = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.webListView = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.allToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.extensionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.webSelectedItemsLabel = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.imageListView = new System.Windows.Forms.ListView();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.imageSelectedItemsLabel = new System.Windows.Forms.Label();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.extendedWebBrowser1 = new ExtendedWebBrowser();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.backToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.forwardToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.urlToolStripSpringTextBox = new ToolStripSpringTextBox();
			this.stopToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.reloadToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.newToolStripLabel = new System.Windows.Forms.ToolStripLabel();
			this.titleLabel = new System.Windows.Forms.Label();
			this.statusLabel = new System.Windows.Forms.Label();
			this.attributesTabControl = new System.Windows.Forms.TabControl();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.lastModifiedButton = new System.Windows.Forms.Button();
			this.webInsertButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.webDeleteButton = new System.Windows.Forms.Button();
			this.priorityComboBox = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.lastmodDateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.dateTimeContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.nowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.changefreqComboBox = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.licenseTextBox = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.titleTextBox = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.geo_locationTextBox = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.captionTextBox = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.imageDeleteButton = new System.Windows.Forms.Button();
			this.imageInsertButton = new System.Windows.Forms.Button();
			this.exportFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.saveAsFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.importFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.menuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.urlTabControl.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.attributesTabControl.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.dateTimeContextMenuStrip.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ファイルFToolStripMenuItem,
				this.表示VToolStripMenuItem,
				this.ツールTToolStripMenuItem,
				this.ヘルプHToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(734, 26);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// ファイルFToolStripMenuItem
			// 
			this.ファイルFToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.exportToolStripMenuItem,
				this.toolStripSeparator1,
				this.reloadToolStripMenuItem,
				this.openToolStripMenuItem,
				this.importToolStripMenuItem,
				this.toolStripSeparator5,
				this.saveToolStripMenuItem,
				this.saveAsToolStripMenuItem,
				this.toolStripSeparator2,
				this.exitToolStripMenuItem});
			this.ファイルFToolStripMenuItem.Name = "ファイルFToolStripMenuItem";
			this.ファイルFToolStripMenuItem.Size = new System.Drawing.Size(85, 22);
			this.ファイルFToolStripMenuItem.Text = "ファイル(&F)";
			// 
			// exportToolStripMenuItem
			// 
			this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
			this.exportToolStripMenuItem.Size = new System.Drawing.Size(298, 22);
			this.exportToolStripMenuItem.Text = "XMLサイトマップを書き出し(&E)...";
			this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportSitemapToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(295, 6);
			// 
			// reloadToolStripMenuItem
			// 
			this.reloadToolStripMenuItem.Name = "reloadToolStripMenuItem";
			this.reloadToolStripMenuItem.Size = new System.Drawing.Size(298, 22);
			this.reloadToolStripMenuItem.Text = "ページ情報の再読み込み(&R)";
			this.reloadToolStripMenuItem.Click += new System.EventHandler(this.reloadToolStripMenuItem_Click);
			// 
			// openToolStripMenuItem
			// 
			this.openToolStripMenuItem.Name = "openToolStripMenuItem";
			this.openToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
			this.openToolStripMenuItem.Size = new System.Drawing.Size(298, 22);
			this.openToolStripMenuItem.Text = "保存したデータを開く(&O)...";
			this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
			// 
			// importToolStripMenuItem
			// 
			this.importToolStripMenuItem.Name = "importToolStripMenuItem";
			this.importToolStripMenuItem.Size = new System.Drawing.Size(298, 22);
			this.importToolStripMenuItem.Text = "XMLサイトマップを読み込み(&I)...";
			this.importToolStripMenuItem.Click += new System.EventHandler(this.importToolStripMenuItem_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(295, 6);
			// 
			// saveToolStripMenuItem
			// 
			this.saveToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			this.saveToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
			this.saveToolStripMenuItem.Size = new System.Drawing.Size(298, 22);
			this.saveToolStripMenuItem.Text = "編集中のデータを保存(&S)";
			this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
			// 
			// saveAsToolStripMenuItem
			// 
			this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
			this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(298, 22);
			this.saveAsToolStripMenuItem.Text = "名前を付けて編集中のデータを保存(&A)...";
			this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(295, 6);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4;
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(298, 22);
			this.exitToolStripMenuItem.Text = "終了(&X)";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// 表示VToolStripMenuItem
			// 
			this.表示VToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.webToolStripMenuItem,
				this.imageToolStripMenuItem,
				this.sortToolStripMenuItem,
				this.toolStripSeparator3,
				this.selectImagesToolStripMenuItem,
				this.openDisplayPageToolStripMenuItem});
			this.表示VToolStripMenuItem.Name = "表示VToolStripMenuItem";
			this.表示VToolStripMenuItem.Size = new System.Drawing.Size(62, 22);
			this.表示VToolStripMenuItem.Text = "表示(&V)";
			// 
			// webToolStripMenuItem
			// 
			this.webToolStripMenuItem.Name = "webToolStripMenuItem";
			this.webToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
			this.webToolStripMenuItem.Text = "ウェブ(&W)";
			this.webToolStripMenuItem.Click += new System.EventHandler(this.webToolStripMenuItem_Click);
			// 
			// imageToolStripMenuItem
			// 
			this.imageToolStripMenuItem.Name = "imageToolStripMenuItem";
			this.imageToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
			this.imageToolStripMenuItem.Text = "画像(&I)";
			this.imageToolStripMenuItem.Click += new System.EventHandler(this.imageToolStripMenuItem_Click);
			// 
			// sortToolStripMenuItem
			// 
			this.sortToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.urlToolStripOptionMenuItem,
				this.extensionToolStripOptionMenuItem,
				this.lastmodToolStripOptionMenuItem,
				this.changefreqToolStripOptionMenuItem,
				this.priorityToolStripOptionMenuItem,
				this.toolStripSeparator6,
				this.locToolStripOptionMenuItem,
				this.imageLocToolStripOptionMenuItem,
				this.imageExtensionToolStripOptionMenuItem,
				this.captionToolStripOptionMenuItem,
				this.geo_locationToolStripOptionMenuItem,
				this.titleToolStripOptionMenuItem,
				this.licenseToolStripOptionMenuItem,
				this.toolStripSeparator7,
				this.ascendingToolStripOptionMenuItem,
				this.descendingToolStripOptionMenuItem});
			this.sortToolStripMenuItem.Name = "sortToolStripMenuItem";
			this.sortToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
			this.sortToolStripMenuItem.Text = "並べ替え(&O)";
			this.sortToolStripMenuItem.DropDownOpening += new System.EventHandler(this.sortToolStripMenuItem_DropDownOpening);
			// 
			// urlToolStripOptionMenuItem
			// 
			this.urlToolStripOptionMenuItem.Checked = true;
			this.urlToolStripOptionMenuItem.CheckOnClick = true;
			this.urlToolStripOptionMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.urlToolStripOptionMenuItem.GroupIndex = 1;
			this.urlToolStripOptionMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("urlToolStripOptionMenuItem.Image")));
			this.urlToolStripOptionMenuItem.Name = "urlToolStripOptionMenuItem";
			this.urlToolStripOptionMenuItem.Size = new System.Drawing.Size(196, 22);
			this.urlToolStripOptionMenuItem.Text = "URL（名前)";
			this.urlToolStripOptionMenuItem.Click += new System.EventHandler(this.orderToolStripOptionMenuItem_Click);
			// 
			// extensionToolStripOptionMenuItem
			// 
			this.extensionToolStripOptionMenuItem.CheckOnClick = true;
			this.extensionToolStripOptionMenuItem.GroupIndex = 1;
			this.extensionToolStripOptionMenuItem.Name = "extensionToolStripOptionMenuItem";
			this.extensionToolStripOptionMenuItem.Size = new System.Drawing.Size(196, 22);
			this.extensionToolStripOptionMenuItem.Text = "URL（拡張子）";
			this.extensionToolStripOptionMenuItem.Click += new System.EventHandler(this.orderToolStripOptionMenuItem_Click);
			// 
			// lastmodToolStripOptionMenuItem
			// 
			this.lastmodToolStripOptionMenuItem.CheckOnClick = true;
			this.lastmodToolStripOptionMenuItem.GroupIndex = 1;
			this.lastmodToolStripOptionMenuItem.Name = "lastmodToolStripOptionMenuItem";
			this.lastmodToolStripOptionMenuItem.Size = new System.Drawing.Size(196, 22);
			this.lastmodToolStripOptionMenuItem.Text = "最終更新日";
			this.lastmodToolStripOptionMenuItem.Click += new System.EventHandler(this.orderToolStripOptionMenuItem_Click);
			// 
			// changefreqToolStripOptionMenuItem
			// 
			this.changefreqToolStripOptionMenuItem.CheckOnClick = true;
			this.changefreqToolStripOptionMenuItem.GroupIndex = 1;
			this.changefreqToolStripOptionMenuItem.Name = "changefreqToolStripOptionMenuItem";
			this.changefreqToolStripOptionMenuItem.Size = new System.Drawing.Size(196, 22);
			this.changefreqToolStripOptionMenuItem.Text = "更新頻度";
			this.changefreqToolStripOptionMenuItem.Click += new System.EventHandler(this.orderToolStripOptionMenuItem_Click);
			// 
			// priorityToolStripOptionMenuItem
			// 
			this.priorityToolStripOptionMenuItem.CheckOnClick = true;
			this.priorityToolStripOptionMenuItem.GroupIndex = 1;
			this.priorityToolStripOptionMenuItem.Name = "priorityToolStripOptionMenuItem";
			this.priorityToolStripOptionMenuItem.Size = new System.Drawing.Size(196, 22);
			this.priorityToolStripOptionMenuItem.Text = "優先度";
			this.priorityToolStripOptionMenuItem.Click += new System.EventHandler(this.orderToolStripOptionMenuItem_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(193, 6);
			// 
			// locToolStripOptionMenuItem
			// 
			this.locToolStripOptionMenuItem.CheckOnClick = true;
			this.locToolStripOptionMenuItem.GroupIndex = 1;
			this.locToolStripOptionMenuItem.Name = "locToolStripOptionMenuItem";
			this.locToolStripOptionMenuItem.Size = new System.Drawing.Size(196, 22);
			this.locToolStripOptionMenuItem.Text = "表示ページ";
			this.locToolStripOptionMenuItem.Click += new System.EventHandler(this.orderToolStripOptionMenuItem_Click);
			// 
			// imageLocToolStripOptionMenuItem
			// 
			this.imageLocToolStripOptionMenuItem.CheckOnClick = true;
			this.imageLocToolStripOptionMenuItem.GroupIndex = 1;
			this.imageLocToolStripOptionMenuItem.Name = "imageLocToolStripOptionMenuItem";
			this.imageLocToolStripOptionMenuItem.Size = new System.Drawing.Size(196, 22);
			this.imageLocToolStripOptionMenuItem.Text = "画像のURL（名前）";
			this.imageLocToolStripOptionMenuItem.Click += new System.EventHandler(this.orderToolStripOptionMenuItem_Click);
			// 
			// imageExtensionToolStripOptionMenuItem
			// 
			this.imageExtensionToolStripOptionMenuItem.CheckOnClick = true;
			this.imageExtensionToolStripOptionMenuItem.GroupIndex = 1;
			this.imageExtensionToolStripOptionMenuItem.Name = "imageExtensionToolStripOptionMenuItem";
			this.imageExtensionToolStripOptionMenuItem.Size = new System.Drawing.Size(196, 22);
			this.imageExtensionToolStripOptionMenuItem.Text = "画像のURL（拡張子）";
			this.imageExtensionToolStripOptionMenuItem.Click += new System.EventHandler(this.orderToolStripOptionMenuItem_Click);
			// 
			// captionToolStripOptionMenuItem
			// 
			this.captionToolStripOptionMenuItem.CheckOnClick = true;
			this.captionToolStripOptionMenuItem.GroupIndex = 1;
			this.captionToolStripOptionMenuItem.Name = "captionToolStripOptionMenuItem";
			this.captionToolStripOptionMenuItem.Size = new System.Drawing.Size(196, 22);
			this.captionToolStripOptionMenuItem.Text = "説明";
			this.captionToolStripOptionMenuItem.Click += new System.EventHandler(this.orderToolStripOptionMenuItem_Click);
			// 
			// geo_locationToolStripOptionMenuItem
			// 
			this.geo_locationToolStripOptionMenuItem.CheckOnClick = true;
			this.geo_locationToolStripOptionMenuItem.GroupIndex = 1;
			this.geo_locationToolStripOptionMenuItem.Name = "geo_locationToolStripOptionMenuItem";
			this.geo_locationToolStripOptionMenuItem.Size = new System.Drawing.Size(196, 22);
			this.geo_locationToolStripOptionMenuItem.Text = "地理的位置";
			this.geo_locationToolStripOptionMenuItem.Click += new System.EventHandler(this.orderToolStripOptionMenuItem_Click);
			// 
			// titleToolStripOptionMenuItem
			// 
			this.titleToolStripOptionMenuItem.CheckOnClick = true;
			this.titleToolStripOptionMenuItem.GroupIndex = 1;
			this.titleToolStripOptionMenuItem.Name = "titleToolStripOptionMenuItem";
			this.titleToolStripOptionMenuItem.Size = new System.Drawing.Size(196, 22);
			this.titleToolStripOptionMenuItem.Text = "タイトル";
			this.titleToolStripOptionMenuItem.Click += new System.EventHandler(this.orderToolStripOptionMenuItem_Click);
			// 
			// licenseToolStripOptionMenuItem
			// 
			this.licenseToolStripOptionMenuItem.CheckOnClick = true;
			this.licenseToolStripOptionMenuItem.GroupIndex = 1;
			this.licenseToolStripOptionMenuItem.Name = "licenseToolStripOptionMenuItem";
			this.licenseToolStripOptionMenuItem.Size = new System.Drawing.Size(196, 22);
			this.licenseToolStripOptionMenuItem.Text = "ライセンスへのURL";
			this.licenseToolStripOptionMenuItem.Click += new System.EventHandler(this.orderToolStripOptionMenuItem_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(193, 6);
			// 
			// ascendingToolStripOptionMenuItem
			// 
			this.ascendingToolStripOptionMenuItem.Checked = true;
			this.ascendingToolStripOptionMenuItem.CheckOnClick = true;
			this.ascendingToolStripOptionMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ascendingToolStripOptionMenuItem.GroupIndex = 2;
			this.ascendingToolStripOptionMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("ascendingToolStripOptionMenuItem.Image")));
			this.ascendingToolStripOptionMenuItem.Name = "ascendingToolStripOptionMenuItem";
			this.ascendingToolStripOptionMenuItem.Size = new System.Drawing.Size(196, 22);
			this.ascendingToolStripOptionMenuItem.Text = "昇順(&A)";
			this.ascendingToolStripOptionMenuItem.Click += new System.EventHandler(this.directionToolStripOptionMenuItem_Click);
			// 
			// descendingToolStripOptionMenuItem
			// 
			this.descendingToolStripOptionMenuItem.CheckOnClick = true;
			this.descendingToolStripOptionMenuItem.GroupIndex = 2;
			this.descendingToolStripOptionMenuItem.Name = "descendingToolStripOptionMenuItem";
			this.descendingToolStripOptionMenuItem.Size = new System.Drawing.Size(196, 22);
			this.descendingToolStripOptionMenuItem.Text = "降順(&D)";
			this.descendingToolStripOptionMenuItem.Click += new System.EventHandler(this.directionToolStripOptionMenuItem_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(224, 6);
			// 
			// selectImagesToolStripMenuItem
			// 
			this.selectImagesToolStripMenuItem.Name = "selectImagesToolStripMenuItem";
			this.selectImagesToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
			this.selectImagesToolStripMenuItem.Text = "このページの画像を選択(&S)";
			this.selectImagesToolStripMenuItem.Click += new System.EventHandler(this.selectImagesToolStripMenuItem_Click);
			// 
			// openDisplayPageToolStripMenuItem
			// 
			this.openDisplayPageToolStripMenuItem.Name = "openDisplayPageToolStripMenuItem";
			this.openDisplayPageToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
			this.openDisplayPageToolStripMenuItem.Text = "画像の表示ページを開く(&O)";
			this.openDisplayPageToolStripMenuItem.Click += new System.EventHandler(this.openDisplayPageToolStripMenuItem_Click);
			// 
			// ツールTToolStripMenuItem
			// 
			this.ツールTToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.chageOptionToolStripMenuItem,
				this.initialValueToolStripMenuItem,
				this.acceeleratoToolStripMenuItem,
				this.excludeQueryToolStripMenuItem,
				this.toolStripSeparator4,
				this.recheckUrlToolStripMenuItem,
				this.addNewPageToolStripMenuItem,
				this.reloadLastModifiedToolStripMenuItem,
				this.extractImgMenuItem});
			this.ツールTToolStripMenuItem.Name = "ツールTToolStripMenuItem";
			this.ツールTToolStripMenuItem.Size = new System.Drawing.Size(74, 22);
			this.ツールTToolStripMenuItem.Text = "ツール(&T)";
			// 
			// chageOptionToolStripMenuItem
			// 
			this.chageOptionToolStripMenuItem.Name = "chageOptionToolStripMenuItem";
			this.chageOptionToolStripMenuItem.Size = new System.Drawing.Size(309, 22);
			this.chageOptionToolStripMenuItem.Text = "オプション属性の変更(&O)...";
			this.chageOptionToolStripMenuItem.Click += new System.EventHandler(this.changeOptionToolStripMenuItem_Click);
			// 
			// initialValueToolStripMenuItem
			// 
			this.initialValueToolStripMenuItem.Name = "initialValueToolStripMenuItem";
			this.initialValueToolStripMenuItem.Size = new System.Drawing.Size(309, 22);
			this.initialValueToolStripMenuItem.Text = "初期値の変更(&V)...";
			this.initialValueToolStripMenuItem.Click += new System.EventHandler(this.initialValueToolStripMenuItem_Click);
			// 
			// acceeleratoToolStripMenuItem
			// 
			this.acceeleratoToolStripMenuItem.Name = "acceeleratoToolStripMenuItem";
			this.acceeleratoToolStripMenuItem.Size = new System.Drawing.Size(309, 22);
			this.acceeleratoToolStripMenuItem.Text = "高速化(&A)...";
			this.acceeleratoToolStripMenuItem.Click += new System.EventHandler(this.acceeleratoToolStripMenuItem_Click);
			// 
			// excludeQueryToolStripMenuItem
			// 
			this.excludeQueryToolStripMenuItem.Name = "excludeQueryToolStripMenuItem";
			this.excludeQueryToolStripMenuItem.Size = new System.Drawing.Size(309, 22);
			this.excludeQueryToolStripMenuItem.Text = "URLクエリパラメータを除外(&Q)...";
			this.excludeQueryToolStripMenuItem.Click += new System.EventHandler(this.excludeQueryToolStripMenuItem_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(306, 6);
			// 
			// recheckUrlToolStripMenuItem
			// 
			this.recheckUrlToolStripMenuItem.Name = "recheckUrlToolStripMenuItem";
			this.recheckUrlToolStripMenuItem.Size = new System.Drawing.Size(309, 22);
			this.recheckUrlToolStripMenuItem.Text = "URLの再チェック(&R)...";
			this.recheckUrlToolStripMenuItem.Click += new System.EventHandler(this.recheckUrlToolStripMenuItem_Click);
			// 
			// addNewPageToolStripMenuItem
			// 
			this.addNewPageToolStripMenuItem.Name = "addNewPageToolStripMenuItem";
			this.addNewPageToolStripMenuItem.Size = new System.Drawing.Size(309, 22);
			this.addNewPageToolStripMenuItem.Text = "新しいページ・画像の追加(&N)...";
			this.addNewPageToolStripMenuItem.Click += new System.EventHandler(this.addNewPageToolStripMenuItem_Click);
			// 
			// reloadLastModifiedToolStripMenuItem
			// 
			this.reloadLastModifiedToolStripMenuItem.Name = "reloadLastModifiedToolStripMenuItem";
			this.reloadLastModifiedToolStripMenuItem.Size = new System.Drawing.Size(309, 22);
			this.reloadLastModifiedToolStripMenuItem.Text = "すべての最終更新日をサーバーから取得(&L)";
			this.reloadLastModifiedToolStripMenuItem.Click += new System.EventHandler(this.reloadLastModifiedToolStripMenuItem_Click);
			// 
			// extractImgMenuItem
			// 
			this.extractImgMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.altToCaptionToolStripMenuItem,
				this.altToGeo_locationToolStripMenuItem,
				this.altToTitleToolStripMenuItem,
				this.nonToolStripMenuItem});
			this.extractImgMenuItem.Name = "extractImgMenuItem";
			this.extractImgMenuItem.Size = new System.Drawing.Size(309, 22);
			this.extractImgMenuItem.Text = "img要素の抽出(&I)";
			// 
			// altToCaptionToolStripMenuItem
			// 
			this.altToCaptionToolStripMenuItem.Name = "altToCaptionToolStripMenuItem";
			this.altToCaptionToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
			this.altToCaptionToolStripMenuItem.Text = "alt属性を説明にする(&C)";
			this.altToCaptionToolStripMenuItem.Click += new System.EventHandler(this.extractImgToolStripMenuItem_Click);
			// 
			// altToGeo_locationToolStripMenuItem
			// 
			this.altToGeo_locationToolStripMenuItem.Name = "altToGeo_locationToolStripMenuItem";
			this.altToGeo_locationToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
			this.altToGeo_locationToolStripMenuItem.Text = "alt属性を地理的位置にする(&G)";
			this.altToGeo_locationToolStripMenuItem.Click += new System.EventHandler(this.extractImgToolStripMenuItem_Click);
			// 
			// altToTitleToolStripMenuItem
			// 
			this.altToTitleToolStripMenuItem.Name = "altToTitleToolStripMenuItem";
			this.altToTitleToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
			this.altToTitleToolStripMenuItem.Text = "alt属性をタイトルにする(&T)";
			this.altToTitleToolStripMenuItem.Click += new System.EventHandler(this.extractImgToolStripMenuItem_Click);
			// 
			// nonToolStripMenuItem
			// 
			this.nonToolStripMenuItem.Name = "nonToolStripMenuItem";
			this.nonToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
			this.nonToolStripMenuItem.Text = "alt属性を読み込まない(&N)";
			this.nonToolStripMenuItem.Click += new System.EventHandler(this.extractImgToolStripMenuItem_Click);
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
			// splitContainer1
			// 
			this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitContainer1.DataBindings.Add(new System.Windows.Forms.Binding("SplitterDistance", global::sSitemapEditor.Properties.Settings.Default, "SplitterDistance1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Location = new System.Drawing.Point(0, 26);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.urlTabControl);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
			this.splitContainer1.Panel2.Padding = new System.Windows.Forms.Padding(2);
			this.splitContainer1.Size = new System.Drawing.Size(734, 536);
			this.splitContainer1.SplitterDistance = global::sSitemapEditor.Properties.Settings.Default.SplitterDistance1;
			this.splitContainer1.TabIndex = 1;
			// 
			// urlTabControl
			// 
			this.urlTabControl.Controls.Add(this.tabPage1);
			this.urlTabControl.Controls.Add(this.tabPage2);
			this.urlTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.urlTabControl.Location = new System.Drawing.Point(0, 0);
			this.urlTabControl.Name = "urlTabControl";
			this.urlTabControl.SelectedIndex = 0;
			this.urlTabControl.Size = new System.Drawing.Size(730, 167);
			this.urlTabControl.TabIndex = 0;
			this.urlTabControl.Click += new System.EventHandler(this.urlTabControl_Click);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.webListView);
			this.tabPage1.Controls.Add(this.webSelectedItemsLabel);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(722, 141);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "ウェブ";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// webListView
			// 
			this.webListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader1,
				this.columnHeader2,
				this.columnHeader3,
				this.columnHeader4});
			this.webListView.ContextMenuStrip = this.contextMenuStrip1;
			this.webListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webListView.FullRowSelect = true;
			this.webListView.HideSelection = false;
			this.webListView.Location = new System.Drawing.Point(3, 3);
			this.webListView.Name = "webListView";
			this.webListView.ShowItemToolTips = true;
			this.webListView.Size = new System.Drawing.Size(716, 113);
			this.webListView.TabIndex = 0;
			this.webListView.UseCompatibleStateImageBehavior = false;
			this.webListView.View = System.Windows.Forms.View.Details;
			this.webListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.webListView_ColumnClick);
			this.webListView.SelectedIndexChanged += new System.EventHandler(this.webListView_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "URL";
			this.columnHeader1.Width = global::sSitemapEditor.Properties.Settings.Default.WebColumnWidth0;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "最終更新日";
			this.columnHeader2.Width = global::sSitemapEditor.Properties.Settings.Default.WebColumnWidth1;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "更新頻度";
			this.columnHeader3.Width = global::sSitemapEditor.Properties.Settings.Default.WebColumnWidth2;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "優先度";
			this.columnHeader4.Width = global::sSitemapEditor.Properties.Settings.Default.WebColumnWidth3;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.allToolStripMenuItem,
				this.extensionToolStripMenuItem,
				this.deleteToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(238, 70);
			// 
			// allToolStripMenuItem
			// 
			this.allToolStripMenuItem.Name = "allToolStripMenuItem";
			this.allToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A;
			this.allToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
			this.allToolStripMenuItem.Text = "すべて選択(&A)";
			this.allToolStripMenuItem.Click += new System.EventHandler(this.allToolStripMenuItem_Click);
			// 
			// extensionToolStripMenuItem
			// 
			this.extensionToolStripMenuItem.Name = "extensionToolStripMenuItem";
			this.extensionToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
			this.extensionToolStripMenuItem.Text = "拡張子の種類毎に並べ替え(&E)";
			this.extensionToolStripMenuItem.Click += new System.EventHandler(this.extensionToolStripMenuItem_Click);
			// 
			// deleteToolStripMenuItem
			// 
			this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			this.deleteToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
			this.deleteToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
			this.deleteToolStripMenuItem.Text = "削除(&R)";
			this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
			// 
			// webSelectedItemsLabel
			// 
			this.webSelectedItemsLabel.AutoEllipsis = true;
			this.webSelectedItemsLabel.BackColor = System.Drawing.SystemColors.Control;
			this.webSelectedItemsLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.webSelectedItemsLabel.Location = new System.Drawing.Point(3, 116);
			this.webSelectedItemsLabel.Name = "webSelectedItemsLabel";
			this.webSelectedItemsLabel.Padding = new System.Windows.Forms.Padding(9, 0, 9, 0);
			this.webSelectedItemsLabel.Size = new System.Drawing.Size(716, 22);
			this.webSelectedItemsLabel.TabIndex = 1;
			this.webSelectedItemsLabel.Text = "選択項目はありません。";
			this.webSelectedItemsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.imageListView);
			this.tabPage2.Controls.Add(this.imageSelectedItemsLabel);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(722, 141);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "画像";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// imageListView
			// 
			this.imageListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader5,
				this.columnHeader6,
				this.columnHeader7,
				this.columnHeader8,
				this.columnHeader9,
				this.columnHeader10});
			this.imageListView.ContextMenuStrip = this.contextMenuStrip1;
			this.imageListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.imageListView.FullRowSelect = true;
			this.imageListView.HideSelection = false;
			this.imageListView.Location = new System.Drawing.Point(3, 3);
			this.imageListView.Name = "imageListView";
			this.imageListView.ShowItemToolTips = true;
			this.imageListView.Size = new System.Drawing.Size(716, 113);
			this.imageListView.TabIndex = 0;
			this.imageListView.UseCompatibleStateImageBehavior = false;
			this.imageListView.View = System.Windows.Forms.View.Details;
			this.imageListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.imageListView_ColumnClick);
			this.imageListView.SelectedIndexChanged += new System.EventHandler(this.imageListView_SelectedIndexChanged);
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "表示ページ";
			this.columnHeader5.Width = global::sSitemapEditor.Properties.Settings.Default.ImageColumnWidth0;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "画像のURL";
			this.columnHeader6.Width = global::sSitemapEditor.Properties.Settings.Default.ImageColumnWidth1;
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "説明";
			this.columnHeader7.Width = global::sSitemapEditor.Properties.Settings.Default.ImageColumnWidth2;
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "地理的位置";
			this.columnHeader8.Width = global::sSitemapEditor.Properties.Settings.Default.ImageColumnWidth3;
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "タイトル";
			this.columnHeader9.Width = global::sSitemapEditor.Properties.Settings.Default.ImageColumnWidth4;
			// 
			// columnHeader10
			// 
			this.columnHeader10.Text = "ライセンスへのURL";
			this.columnHeader10.Width = global::sSitemapEditor.Properties.Settings.Default.ImageColumnWidth5;
			// 
			// imageSelectedItemsLabel
			// 
			this.imageSelectedItemsLabel.AutoEllipsis = true;
			this.imageSelectedItemsLabel.BackColor = System.Drawing.SystemColors.Control;
			this.imageSelectedItemsLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.imageSelectedItemsLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.imageSelectedItemsLabel.Location = new System.Drawing.Point(3, 116);
			this.imageSelectedItemsLabel.Name = "imageSelectedItemsLabel";
			this.imageSelectedItemsLabel.Padding = new System.Windows.Forms.Padding(9, 0, 9, 0);
			this.imageSelectedItemsLabel.Size = new System.Drawing.Size(716, 22);
			this.imageSelectedItemsLabel.TabIndex = 1;
			this.imageSelectedItemsLabel.Text = "選択項目はありません。";
			this.imageSelectedItemsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// splitContainer2
			// 
			this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer2.Location = new System.Drawing.Point(2, 2);
			this.splitContainer2.Name = "splitContainer2";
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.extendedWebBrowser1);
			this.splitContainer2.Panel1.Controls.Add(this.toolStrip1);
			this.splitContainer2.Panel1.Controls.Add(this.titleLabel);
			this.splitContainer2.Panel1.Controls.Add(this.statusLabel);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.attributesTabControl);
			this.splitContainer2.Size = new System.Drawing.Size(730, 357);
			this.splitContainer2.SplitterDistance = 544;
			this.splitContainer2.TabIndex = 1;
			// 
			// extendedWebBrowser1
			// 
			this.extendedWebBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.extendedWebBrowser1.Location = new System.Drawing.Point(0, 51);
			this.extendedWebBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
			this.extendedWebBrowser1.Name = "extendedWebBrowser1";
			this.extendedWebBrowser1.Size = new System.Drawing.Size(540, 280);
			this.extendedWebBrowser1.TabIndex = 1;
			this.extendedWebBrowser1.BeforeNewWindow += new System.EventHandler(this.extendedWebBrowser1_BeforeNewWindow);
			this.extendedWebBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.extendedWebBrowser1_DocumentCompleted);
			this.extendedWebBrowser1.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.extendedWebBrowser1_Navigated);
			this.extendedWebBrowser1.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.extendedWebBrowser1_Navigating);
			// 
			// toolStrip1
			// 
			this.toolStrip1.AllowDrop = true;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.backToolStripButton,
				this.forwardToolStripButton,
				this.urlToolStripSpringTextBox,
				this.stopToolStripButton,
				this.reloadToolStripButton,
				this.newToolStripLabel});
			this.toolStrip1.Location = new System.Drawing.Point(0, 22);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(540, 29);
			this.toolStrip1.Stretch = true;
			this.toolStrip1.TabIndex = 3;
			this.toolStrip1.TabStop = true;
			// 
			// backToolStripButton
			// 
			this.backToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.backToolStripButton.Enabled = false;
			this.backToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("backToolStripButton.Image")));
			this.backToolStripButton.Name = "backToolStripButton";
			this.backToolStripButton.Size = new System.Drawing.Size(23, 26);
			this.backToolStripButton.Text = "戻る";
			this.backToolStripButton.Click += new System.EventHandler(this.backToolStripButton_Click);
			// 
			// forwardToolStripButton
			// 
			this.forwardToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.forwardToolStripButton.Enabled = false;
			this.forwardToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("forwardToolStripButton.Image")));
			this.forwardToolStripButton.Name = "forwardToolStripButton";
			this.forwardToolStripButton.Size = new System.Drawing.Size(23, 26);
			this.forwardToolStripButton.Text = "進む";
			this.forwardToolStripButton.Click += new System.EventHandler(this.forwardToolStripButton_Click);
			// 
			// urlToolStripSpringTextBox
			// 
			this.urlToolStripSpringTextBox.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
			this.urlToolStripSpringTextBox.Name = "urlToolStripSpringTextBox";
			this.urlToolStripSpringTextBox.Size = new System.Drawing.Size(369, 25);
			this.urlToolStripSpringTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.urlToolStripSpringTextBox_KeyDown);
			// 
			// stopToolStripButton
			// 
			this.stopToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.stopToolStripButton.Image = global::sSitemapEditor.Properties.Resources.stop;
			this.stopToolStripButton.Name = "stopToolStripButton";
			this.stopToolStripButton.Size = new System.Drawing.Size(23, 26);
			this.stopToolStripButton.Text = "中止";
			this.stopToolStripButton.Click += new System.EventHandler(this.stopToolStripButton_Click);
			// 
			// reloadToolStripButton
			// 
			this.reloadToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.reloadToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("reloadToolStripButton.Image")));
			this.reloadToolStripButton.Name = "reloadToolStripButton";
			this.reloadToolStripButton.Size = new System.Drawing.Size(23, 26);
			this.reloadToolStripButton.Text = "最新の情報に更新";
			this.reloadToolStripButton.Click += new System.EventHandler(this.reloadToolStripButton_Click);
			// 
			// newToolStripLabel
			// 
			this.newToolStripLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.newToolStripLabel.ForeColor = System.Drawing.Color.Gray;
			this.newToolStripLabel.Name = "newToolStripLabel";
			this.newToolStripLabel.Size = new System.Drawing.Size(36, 26);
			this.newToolStripLabel.Text = "NEW";
			// 
			// titleLabel
			// 
			this.titleLabel.AutoEllipsis = true;
			this.titleLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.titleLabel.Location = new System.Drawing.Point(0, 0);
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.Padding = new System.Windows.Forms.Padding(9, 0, 9, 0);
			this.titleLabel.Size = new System.Drawing.Size(540, 22);
			this.titleLabel.TabIndex = 0;
			this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// statusLabel
			// 
			this.statusLabel.AutoEllipsis = true;
			this.statusLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.statusLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.statusLabel.Location = new System.Drawing.Point(0, 331);
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Padding = new System.Windows.Forms.Padding(9, 0, 9, 0);
			this.statusLabel.Size = new System.Drawing.Size(540, 22);
			this.statusLabel.TabIndex = 2;
			this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// attributesTabControl
			// 
			this.attributesTabControl.Controls.Add(this.tabPage3);
			this.attributesTabControl.Controls.Add(this.tabPage4);
			this.attributesTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.attributesTabControl.Location = new System.Drawing.Point(0, 0);
			this.attributesTabControl.Name = "attributesTabControl";
			this.attributesTabControl.SelectedIndex = 0;
			this.attributesTabControl.Size = new System.Drawing.Size(178, 353);
			this.attributesTabControl.TabIndex = 0;
			this.attributesTabControl.Click += new System.EventHandler(this.attributesTabControl_Click);
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.lastModifiedButton);
			this.tabPage3.Controls.Add(this.webInsertButton);
			this.tabPage3.Controls.Add(this.label1);
			this.tabPage3.Controls.Add(this.webDeleteButton);
			this.tabPage3.Controls.Add(this.priorityComboBox);
			this.tabPage3.Controls.Add(this.label3);
			this.tabPage3.Controls.Add(this.lastmodDateTimePicker);
			this.tabPage3.Controls.Add(this.changefreqComboBox);
			this.tabPage3.Controls.Add(this.label2);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage3.Size = new System.Drawing.Size(170, 327);
			this.tabPage3.TabIndex = 0;
			this.tabPage3.Text = "ウェブ";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// lastModifiedButton
			// 
			this.lastModifiedButton.Location = new System.Drawing.Point(6, 97);
			this.lastModifiedButton.Name = "lastModifiedButton";
			this.lastModifiedButton.Size = new System.Drawing.Size(157, 23);
			this.lastModifiedButton.TabIndex = 4;
			this.lastModifiedButton.Text = "サーバーから取得(&S)";
			this.lastModifiedButton.UseVisualStyleBackColor = true;
			this.lastModifiedButton.Click += new System.EventHandler(this.lastModifiedButton_Click);
			// 
			// webInsertButton
			// 
			this.webInsertButton.Location = new System.Drawing.Point(6, 12);
			this.webInsertButton.Name = "webInsertButton";
			this.webInsertButton.Size = new System.Drawing.Size(75, 23);
			this.webInsertButton.TabIndex = 0;
			this.webInsertButton.Text = "追加(&A)";
			this.webInsertButton.UseVisualStyleBackColor = true;
			this.webInsertButton.Click += new System.EventHandler(this.webInsertButton_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 54);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(81, 12);
			this.label1.TabIndex = 2;
			this.label1.Text = "最終更新日(&L):";
			// 
			// webDeleteButton
			// 
			this.webDeleteButton.Location = new System.Drawing.Point(88, 12);
			this.webDeleteButton.Name = "webDeleteButton";
			this.webDeleteButton.Size = new System.Drawing.Size(75, 23);
			this.webDeleteButton.TabIndex = 1;
			this.webDeleteButton.Text = "削除(&R)";
			this.webDeleteButton.UseVisualStyleBackColor = true;
			this.webDeleteButton.Click += new System.EventHandler(this.webDeleteButton_Click);
			// 
			// priorityComboBox
			// 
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
			this.priorityComboBox.Location = new System.Drawing.Point(6, 203);
			this.priorityComboBox.Name = "priorityComboBox";
			this.priorityComboBox.Size = new System.Drawing.Size(155, 20);
			this.priorityComboBox.TabIndex = 8;
			this.priorityComboBox.Text = "0.5";
			this.priorityComboBox.SelectionChangeCommitted += new System.EventHandler(this.priorityComboBox_SelectionChangeCommitted);
			this.priorityComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.priorityComboBox_KeyPress);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 185);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(58, 12);
			this.label3.TabIndex = 7;
			this.label3.Text = "優先度(&P):";
			// 
			// lastmodDateTimePicker
			// 
			this.lastmodDateTimePicker.ContextMenuStrip = this.dateTimeContextMenuStrip;
			this.lastmodDateTimePicker.CustomFormat = "yyyy-MM-dd HH:mm:ss";
			this.lastmodDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.lastmodDateTimePicker.Location = new System.Drawing.Point(6, 72);
			this.lastmodDateTimePicker.Name = "lastmodDateTimePicker";
			this.lastmodDateTimePicker.ShowUpDown = true;
			this.lastmodDateTimePicker.Size = new System.Drawing.Size(157, 19);
			this.lastmodDateTimePicker.TabIndex = 3;
			this.lastmodDateTimePicker.ValueChanged += new System.EventHandler(this.lastmodDateTimePicker_ValueChanged);
			this.lastmodDateTimePicker.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lastmodDateTimePicker_KeyPress);
			// 
			// dateTimeContextMenuStrip
			// 
			this.dateTimeContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.nowToolStripMenuItem});
			this.dateTimeContextMenuStrip.Name = "dateTimeContextMenuStrip";
			this.dateTimeContextMenuStrip.Size = new System.Drawing.Size(156, 26);
			// 
			// nowToolStripMenuItem
			// 
			this.nowToolStripMenuItem.Name = "nowToolStripMenuItem";
			this.nowToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
			this.nowToolStripMenuItem.Text = "現在の日時(&N)";
			this.nowToolStripMenuItem.Click += new System.EventHandler(this.nowToolStripMenuItem_Click);
			// 
			// changefreqComboBox
			// 
			this.changefreqComboBox.Items.AddRange(new object[] {
				"always",
				"hourly",
				"daily",
				"weekly",
				"monthly",
				"yearly",
				"never"});
			this.changefreqComboBox.Location = new System.Drawing.Point(8, 151);
			this.changefreqComboBox.Name = "changefreqComboBox";
			this.changefreqComboBox.Size = new System.Drawing.Size(155, 20);
			this.changefreqComboBox.TabIndex = 6;
			this.changefreqComboBox.Text = "weekly";
			this.changefreqComboBox.SelectionChangeCommitted += new System.EventHandler(this.changefreqComboBox_SelectionChangeCommitted);
			this.changefreqComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.changefreqComboBox_KeyPress);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 133);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(71, 12);
			this.label2.TabIndex = 5;
			this.label2.Text = "更新頻度(&C):";
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.licenseTextBox);
			this.tabPage4.Controls.Add(this.label8);
			this.tabPage4.Controls.Add(this.titleTextBox);
			this.tabPage4.Controls.Add(this.label7);
			this.tabPage4.Controls.Add(this.geo_locationTextBox);
			this.tabPage4.Controls.Add(this.label6);
			this.tabPage4.Controls.Add(this.captionTextBox);
			this.tabPage4.Controls.Add(this.label4);
			this.tabPage4.Controls.Add(this.imageDeleteButton);
			this.tabPage4.Controls.Add(this.imageInsertButton);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage4.Size = new System.Drawing.Size(170, 327);
			this.tabPage4.TabIndex = 1;
			this.tabPage4.Text = "画像";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// licenseTextBox
			// 
			this.licenseTextBox.AllowDrop = true;
			this.licenseTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.licenseTextBox.Location = new System.Drawing.Point(6, 222);
			this.licenseTextBox.Name = "licenseTextBox";
			this.licenseTextBox.Size = new System.Drawing.Size(157, 19);
			this.licenseTextBox.TabIndex = 9;
			this.licenseTextBox.ModifiedChanged += new System.EventHandler(this.licenseTextBox_ModifiedChanged);
			this.licenseTextBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.licenseTextBox_DragDrop);
			this.licenseTextBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.licenseTextBox_DragEnter);
			this.licenseTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.licenseTextBox_KeyPress);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(4, 204);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(108, 12);
			this.label8.TabIndex = 8;
			this.label8.Text = "ライセンスへのURL(&L):";
			// 
			// titleTextBox
			// 
			this.titleTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.titleTextBox.Location = new System.Drawing.Point(6, 173);
			this.titleTextBox.Name = "titleTextBox";
			this.titleTextBox.Size = new System.Drawing.Size(157, 19);
			this.titleTextBox.TabIndex = 7;
			this.titleTextBox.ModifiedChanged += new System.EventHandler(this.titleTextBox_ModifiedChanged);
			this.titleTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.titleTextBox_KeyPress);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(6, 155);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(57, 12);
			this.label7.TabIndex = 6;
			this.label7.Text = "タイトル(&E):";
			// 
			// geo_locationTextBox
			// 
			this.geo_locationTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.geo_locationTextBox.Location = new System.Drawing.Point(6, 122);
			this.geo_locationTextBox.Name = "geo_locationTextBox";
			this.geo_locationTextBox.Size = new System.Drawing.Size(157, 19);
			this.geo_locationTextBox.TabIndex = 5;
			this.geo_locationTextBox.ModifiedChanged += new System.EventHandler(this.geoTextBox_ModifiedChanged);
			this.geo_locationTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.geoTextBox_KeyPress);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(4, 104);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(83, 12);
			this.label6.TabIndex = 4;
			this.label6.Text = "地理的位置(&G):";
			// 
			// captionTextBox
			// 
			this.captionTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.captionTextBox.Location = new System.Drawing.Point(6, 73);
			this.captionTextBox.Name = "captionTextBox";
			this.captionTextBox.Size = new System.Drawing.Size(157, 19);
			this.captionTextBox.TabIndex = 3;
			this.captionTextBox.ModifiedChanged += new System.EventHandler(this.captionTextBox_ModifiedChanged);
			this.captionTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.captionTextBox_KeyPress);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(4, 55);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(47, 12);
			this.label4.TabIndex = 2;
			this.label4.Text = "説明(&C):";
			// 
			// imageDeleteButton
			// 
			this.imageDeleteButton.Location = new System.Drawing.Point(88, 12);
			this.imageDeleteButton.Name = "imageDeleteButton";
			this.imageDeleteButton.Size = new System.Drawing.Size(75, 23);
			this.imageDeleteButton.TabIndex = 1;
			this.imageDeleteButton.Text = "削除(&R)";
			this.imageDeleteButton.UseVisualStyleBackColor = true;
			this.imageDeleteButton.Click += new System.EventHandler(this.imageDeleteButton_Click);
			// 
			// imageInsertButton
			// 
			this.imageInsertButton.Location = new System.Drawing.Point(6, 12);
			this.imageInsertButton.Name = "imageInsertButton";
			this.imageInsertButton.Size = new System.Drawing.Size(75, 23);
			this.imageInsertButton.TabIndex = 0;
			this.imageInsertButton.Text = "追加(&A)";
			this.imageInsertButton.UseVisualStyleBackColor = true;
			this.imageInsertButton.Click += new System.EventHandler(this.imageInsertButton_Click);
			// 
			// exportFileDialog
			// 
			this.exportFileDialog.FileName = "sitemap.xml";
			this.exportFileDialog.Filter = "XMLファイル (*.xml)|*.xml|すべてのファイル (*.*)|*.*";
			this.exportFileDialog.Title = "XMLサイトマップを書き出し";
			// 
			// saveAsFileDialog
			// 
			this.saveAsFileDialog.Title = "名前を付けて編集中のデータを保存";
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
			// FormMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(734, 562);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "FormMain";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.urlTabControl.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.contextMenuStrip1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel1.PerformLayout();
			this.splitContainer2.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.attributesTabControl.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.dateTimeContextMenuStrip.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.tabPage4.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.TabControl urlTabControl;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.ListView webListView;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton backToolStripButton;
		private System.Windows.Forms.ToolStripButton forwardToolStripButton;
		private System.Windows.Forms.ToolStripButton stopToolStripButton;
		private System.Windows.Forms.ToolStripButton reloadToolStripButton;
		private System.Windows.Forms.ToolStripLabel newToolStripLabel;
		private System.Windows.Forms.Label titleLabel;
		private System.Windows.Forms.TabControl attributesTabControl;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.Button lastModifiedButton;
		private System.Windows.Forms.Button webInsertButton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button webDeleteButton;
		private System.Windows.Forms.ComboBox priorityComboBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.DateTimePicker lastmodDateTimePicker;
		private System.Windows.Forms.ComboBox changefreqComboBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.ToolStripMenuItem ファイルFToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ヘルプHToolStripMenuItem;
		private System.Windows.Forms.ListView imageListView;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.TextBox licenseTextBox;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox titleTextBox;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox geo_locationTextBox;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox captionTextBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button imageDeleteButton;
		private System.Windows.Forms.Button imageInsertButton;
		private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
		private System.Windows.Forms.SaveFileDialog exportFileDialog;
		private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ToolStripMenuItem 表示VToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem webToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem imageToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.SaveFileDialog saveAsFileDialog;
		private ExtendedWebBrowser extendedWebBrowser1;
		private System.Windows.Forms.ToolStripMenuItem reloadToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.ToolStripMenuItem ツールTToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem chageOptionToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewHelpToolStripMenuItem;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem recheckUrlToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem reloadLastModifiedToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;
		private System.Windows.Forms.OpenFileDialog importFileDialog;
		private System.Windows.Forms.ToolStripMenuItem extractImgMenuItem;
		private System.Windows.Forms.ToolStripMenuItem altToCaptionToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem altToTitleToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem nonToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem altToGeo_locationToolStripMenuItem;
		private ToolStripSpringTextBox urlToolStripSpringTextBox;
		private System.Windows.Forms.ToolStripMenuItem excludeQueryToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem extensionToolStripMenuItem;
		private System.Windows.Forms.Label webSelectedItemsLabel;
		private System.Windows.Forms.Label imageSelectedItemsLabel;
		private System.Windows.Forms.ToolStripMenuItem sortToolStripMenuItem;
		private ToolStripOptionMenuItem urlToolStripOptionMenuItem;
		private ToolStripOptionMenuItem lastmodToolStripOptionMenuItem;
		private ToolStripOptionMenuItem locToolStripOptionMenuItem;
		private ToolStripOptionMenuItem captionToolStripOptionMenuItem;
		private ToolStripOptionMenuItem ascendingToolStripOptionMenuItem;
		private ToolStripOptionMenuItem descendingToolStripOptionMenuItem;
		private ToolStripOptionMenuItem extensionToolStripOptionMenuItem;
		private ToolStripOptionMenuItem changefreqToolStripOptionMenuItem;
		private ToolStripOptionMenuItem priorityToolStripOptionMenuItem;
		private ToolStripOptionMenuItem imageLocToolStripOptionMenuItem;
		private ToolStripOptionMenuItem imageExtensionToolStripOptionMenuItem;
		private ToolStripOptionMenuItem geo_locationToolStripOptionMenuItem;
		private ToolStripOptionMenuItem licenseToolStripOptionMenuItem;
		private ToolStripOptionMenuItem titleToolStripOptionMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.Label statusLabel;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem selectImagesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openDisplayPageToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem allToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem initialValueToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addNewPageToolStripMenuItem;
		private System.Windows.Forms.ContextMenuStrip dateTimeContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem nowToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem acceeleratoToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
	}
}
