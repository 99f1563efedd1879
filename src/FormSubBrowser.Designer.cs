namespace sSitemapEditor
{
    partial class FormSubBrowser
    {
        private System.ComponentModel.IContainer components = null;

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
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.backToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.forwardToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSpringTextBox1 = new sSitemapEditor.ToolStripSpringTextBox();
            this.mainToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.stopToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.reloadToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.extendedWebBrowser1 = new sSitemapEditor.ExtendedWebBrowser();
            this.titleLabel = new System.Windows.Forms.Label();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.backToolStripButton,
            this.forwardToolStripButton,
            this.toolStripSpringTextBox1,
            this.mainToolStripButton,
            this.stopToolStripButton,
            this.reloadToolStripButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 22);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(540, 29);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.TabStop = true;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // backToolStripButton
            // 
            this.backToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.backToolStripButton.Enabled = false;
            this.backToolStripButton.Image = global::sSitemapEditor.Properties.Resources.back;
            this.backToolStripButton.Name = "backToolStripButton";
            this.backToolStripButton.Size = new System.Drawing.Size(23, 26);
            this.backToolStripButton.Text = "戻る";
            this.backToolStripButton.Click += new System.EventHandler(this.backToolStripButton_Click);
            // 
            // forwardToolStripButton
            // 
            this.forwardToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.forwardToolStripButton.Enabled = false;
            this.forwardToolStripButton.Image = global::sSitemapEditor.Properties.Resources.next;
            this.forwardToolStripButton.Name = "forwardToolStripButton";
            this.forwardToolStripButton.Size = new System.Drawing.Size(23, 26);
            this.forwardToolStripButton.Text = "進む";
            this.forwardToolStripButton.Click += new System.EventHandler(this.forwardToolStripButton_Click);
            // 
            // toolStripSpringTextBox1
            // 
            this.toolStripSpringTextBox1.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.toolStripSpringTextBox1.Name = "toolStripSpringTextBox1";
            this.toolStripSpringTextBox1.Size = new System.Drawing.Size(382, 25);
            this.toolStripSpringTextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.urlToolStripSpringTextBox_KeyDown);
            // 
            // mainToolStripButton
            // 
            this.mainToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mainToolStripButton.Image = global::sSitemapEditor.Properties.Resources.down;
            this.mainToolStripButton.Name = "mainToolStripButton";
            this.mainToolStripButton.Size = new System.Drawing.Size(23, 26);
            this.mainToolStripButton.Text = "メインブラウザで表示";
            this.mainToolStripButton.Click += new System.EventHandler(this.mainToolStripButton_Click);
            // 
            // stopToolStripButton
            // 
            this.stopToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.stopToolStripButton.Image = global::sSitemapEditor.Properties.Resources.stop;
            this.stopToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.stopToolStripButton.Name = "stopToolStripButton";
            this.stopToolStripButton.Size = new System.Drawing.Size(23, 26);
            this.stopToolStripButton.Text = "中止";
            this.stopToolStripButton.Click += new System.EventHandler(this.stopToolStripButton_Click);
            // 
            // reloadToolStripButton
            // 
            this.reloadToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.reloadToolStripButton.Image = global::sSitemapEditor.Properties.Resources.reload;
            this.reloadToolStripButton.Name = "reloadToolStripButton";
            this.reloadToolStripButton.Size = new System.Drawing.Size(23, 26);
            this.reloadToolStripButton.Text = "最新の情報に更新";
            this.reloadToolStripButton.Click += new System.EventHandler(this.reloadToolStripButton_Click);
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
            this.extendedWebBrowser1.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.extendedWebBrowser1_Navigated);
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
            // FormSubBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(540, 331);
            this.Controls.Add(this.extendedWebBrowser1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.titleLabel);
            this.Name = "FormSubBrowser";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SubBrowser_FormClosing);
            this.Load += new System.EventHandler(this.SubBrowser_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ExtendedWebBrowser extendedWebBrowser1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private ToolStripSpringTextBox toolStripSpringTextBox1;
        private System.Windows.Forms.ToolStripButton stopToolStripButton;
        private System.Windows.Forms.ToolStripButton reloadToolStripButton;
        private System.Windows.Forms.ToolStripButton backToolStripButton;
        private System.Windows.Forms.ToolStripButton forwardToolStripButton;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.ToolStripButton mainToolStripButton;
    }
}
