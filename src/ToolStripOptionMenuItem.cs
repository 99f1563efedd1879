/*
 * A menu item that acts like a radio button among its parent's items. Checking it clears a checked
 * sibling with the same GroupIndex and draws a bullet image, and a click on an already checked
 * item is ignored, so a click can never uncheck it. When its owner item is itself check-on-click,
 * the item reports itself disabled while the owner is unchecked, and it repaints whenever the
 * owner's check state changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace sSitemapEditor
{
    public class ToolStripOptionMenuItem : ToolStripMenuItem
    {
        public ToolStripOptionMenuItem()
        {
            Initialize();
        }
        public ToolStripOptionMenuItem(string text) : base(text, null, (EventHandler)null)
        {
            Initialize();
        }
        public ToolStripOptionMenuItem(Image image) : base(null, image, (EventHandler)null)
        {
            Initialize();
        }
        public ToolStripOptionMenuItem(string text, Image image) : base(text, image, (EventHandler)null)
        {
            Initialize();
        }
        public ToolStripOptionMenuItem(string text, Image image, EventHandler onClick) : base(text, image, onClick)
        {
            Initialize();
        }
        public ToolStripOptionMenuItem(string text, Image image, EventHandler onClick, string name) : base(text, image, onClick, name)
        {
            Initialize();
        }
        public ToolStripOptionMenuItem(string text, Image image, params ToolStripItem[] dropDownItems) : base(text, image, dropDownItems)
        {
            Initialize();
        }
        
        public ToolStripOptionMenuItem(string text, Image image, EventHandler onClick, Keys shortcutKeys) : base(text, image, onClick)
        {
            Initialize();
            ShortcutKeys = shortcutKeys;
        }

        private void Initialize()
        {
            // Clicking then toggles Checked, which raises OnCheckedChanged. Together with the
            // OnClick guard, a click only ever checks the item.
            CheckOnClick = true;
        }

        /// <summary>
        /// Items under the same Parent that share this value form one group. The default of 0 puts
        /// all of them in one group.
        /// </summary>
        public int GroupIndex { get; set; }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);

            // With no Parent there are no siblings to clear, and the image is left as it is.
            if (Parent == null) {
                return;
            }
            Image oldImage = Image;
            if (Checked) {
                // Only the first checked sibling is cleared. Setting its Checked to false runs its
                // own OnCheckedChanged, which sets its Image to null and disposes its bullet
                // image.
                foreach (ToolStripItem item in Parent.Items) {
                    ToolStripOptionMenuItem option = item as ToolStripOptionMenuItem;
                    if (option != null && option != this && option.GroupIndex == GroupIndex && option.Checked) {
                        option.Checked = false;
                        break;
                    }
                }
                // A new bitmap is made each time it is checked; the old image is disposed below.
                Image = new Bitmap(16, 16);
                var g = Graphics.FromImage(Image);
                ControlPaint.DrawMenuGlyph(g, 0, 0, 16, 16, MenuGlyph.Bullet);
                // The Graphics is released right after drawing; the bitmap stays as the item's
                // Image.
                g.Dispose();
            }
            else {
                Image = null;
            }
            if (oldImage != null) {
                oldImage.Dispose();
            }
        }
        protected override void OnClick(EventArgs e)
        {
            // Returning before base.OnClick means neither the check toggle nor the Click handlers
            // run for a checked item.
            if (Checked) {
                return;
            }
            base.OnClick(e);
        }

        public override bool Enabled
        {
            get {
                ToolStripMenuItem parent = OwnerItem as ToolStripMenuItem;
                // Outside the designer, the item counts as enabled only while its check-on-click
                // owner is checked.
                if (!DesignMode && parent != null && parent.CheckOnClick) {
                    return base.Enabled && parent.Checked;
                }
                return base.Enabled;
            }
            set { base.Enabled = value; }
        }
        private ToolStripMenuItem ownerMenuItem;

        protected override void OnOwnerChanged(EventArgs e)
        {
            // The handler leaves the previous owner item, so re-parenting does not stack handlers.
            if (ownerMenuItem != null) {
                ownerMenuItem.CheckedChanged -= OwnerMenuItem_CheckedChanged;
            }
            ToolStripMenuItem parent = OwnerItem as ToolStripMenuItem;
            if (parent != null && parent.CheckOnClick) {
                parent.CheckedChanged += OwnerMenuItem_CheckedChanged;
            }
            ownerMenuItem = parent;
            base.OnOwnerChanged(e);
        }
        private void OwnerMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            // Repainting makes the owner-dependent Enabled value show as soon as the owner's check
            // state changes.
            Invalidate();
        }
    }
}
