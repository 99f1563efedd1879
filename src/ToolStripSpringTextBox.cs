/*
 * A text box for a horizontal ToolStrip that widens to take the width the other visible items
 * leave free. When the strip holds several such boxes they share that width evenly, and the box
 * never gets narrower than its default width.
 */
using System.Windows.Forms;
using System.Drawing;

namespace sSitemapEditor
{
    public class ToolStripSpringTextBox : ToolStripTextBox
    {
        public override Size GetPreferredSize(Size constrainingSize)
        {
            // On the overflow menu or a vertical strip there is no row width to fill, so the
            // default size is returned.
            if (this.IsOnOverflow || this.Owner.Orientation == Orientation.Vertical)
            {
                return this.DefaultSize;
            }

            //親ToolStripの表示域を取得する
            int totalWidth = this.Owner.DisplayRectangle.Width;

            //Overflowボタンが表示されているか
            if (this.Owner.OverflowButton.Visible == true)
            {
                //Overflowボタンがある場合は、ボタンの幅とマージンを引く
                totalWidth -= this.Owner.OverflowButton.Width +
                    this.Owner.OverflowButton.Margin.Horizontal;
            }

            int nTextBox = 0;

            //すべてのアイテムの幅を列挙して、残りの幅を計算する（ただし、Overflowは除く）
            foreach (ToolStripItem item in this.Owner.Items)
            {
                // Spring boxes subtract only their margins; e.g. display width 536, five 23-pixel
                // buttons without margins and this box's 2-pixel margin give 536 − 115 − 2 = 419.
                if (!item.IsOnOverflow)
                {
                    if (item is ToolStripSpringTextBox)
                    {
                        //スプリング指定されたテキストボックスの数を数える
                        nTextBox += 1;
                        //そのマージンを引く
                        totalWidth -= item.Margin.Horizontal;
                    }
                    else
                    {
                        //普通のアイテムの時は、アイテムの幅とマージンを引く
                        totalWidth -= item.Width + item.Margin.Horizontal;
                    }
                }
            }

            //スプリング指定された編集ボックスの数で残りの幅を分ける
            if (1 < nTextBox)
            {
                totalWidth /= nTextBox;
            }

            //デフォルトの幅よりも小さくならないようにする
            if (totalWidth < this.DefaultSize.Width)
            {
                totalWidth = this.DefaultSize.Width;
            }

            //決定された幅を適用する
            Size size = base.GetPreferredSize(constrainingSize);
            // Only the width is replaced; the height comes from the base text box.
            size.Width = totalWidth;
            return size;
        }
    }
}
