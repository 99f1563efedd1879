/*
 * Sorts a WinForms ListView by installing itself as the view's item comparer and holding the
 * current column, direction and URL sort mode. The constructor and every Execute overload set this
 * state and then call Sort, which uses Compare on pairs of items. Behaviour depends on the view's
 * Name: in "webListView" the URL is column 0 and columns 2 and 3 get special handling, while in
 * any other view the URL column is 1.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace sSitemapEditor
{

    public class ListViewSorter : IComparer
    {
        /// <summary>
        /// When cell text is this long or longer, it is not compared; the string is read from the
        /// item's or subitem's Tag instead, so that Tag must hold a string.
        /// </summary>
        private const int MAXLENGTH = 259;
        
        private ListView bindingListView;
        private int _column;
        private URLSortOrder _urlSort;
        private SortOrder _order;
        
        
        public ListViewSorter(ListView bindingListView)
        {
            this.bindingListView = bindingListView;
            _urlSort = URLSortOrder.Name;
            _order = SortOrder.Ascending;
            if (bindingListView.Name == "webListView") {
                _column = 0;
            }
            else {
                _column = 1;
            }
            // Registering as ListViewItemSorter makes the ListView call Compare whenever it sorts.
            bindingListView.ListViewItemSorter = this;
        }

        public SortOrder Order
        {
            get { return _order; }
        }

        public int Column
        {
            get { return _column; }
        }
        public URLSortOrder URLSort
        {
            get { return _urlSort; }
        }

        /// <summary>
        /// Sets the column, resets to name sorting and flips the stored direction. Starting from
        /// the initial Ascending, the first call sorts descending and the next one ascending.
        /// </summary>
        public void Execute(int column)
        {
            _column = column;
            _urlSort = URLSortOrder.Name;
            if (_order == SortOrder.Ascending) {
                _order = SortOrder.Descending;
            } else {
                _order = SortOrder.Ascending;
            }
            bindingListView.Sort();
        }
        /// <summary>
        /// Extension sorting works on the URL column, so the column is reset to it. The direction
        /// flips as in the overload above.
        /// </summary>
        public void Execute(URLSortOrder urlSort)
        {
            _urlSort = urlSort;
            if (bindingListView.Name == "webListView") {
                _column = 0;
            }
            else {
                _column = 1;
            }
            if (_order == SortOrder.Ascending) {
                _order = SortOrder.Descending;
            } else {
                _order = SortOrder.Ascending;
            }
            bindingListView.Sort();
        }
        public void Execute(int column, SortOrder order)
        {
            _column = column;
            _order = order;
            _urlSort = URLSortOrder.Name;
            bindingListView.Sort();
        }
        public void Execute(URLSortOrder urlSort, SortOrder order)
        {
            _urlSort = urlSort;
            _order = order;
            if (bindingListView.Name == "webListView") {
                _column = 0;
            } else {
                _column = 1;
            }
            bindingListView.Sort();
        }
        /// <summary>
        /// The column argument is kept only for Name sorting; Extension forces the URL column.
        /// </summary>
        public void Execute(URLSortOrder urlSort, int column, SortOrder order)
        {
            _urlSort = urlSort;
            _column = column;
            _order = order;
            if (_urlSort == URLSortOrder.Extension) {
                if (bindingListView.Name == "webListView") {
                    _column = 0;
                }
                else {
                    _column = 1;
                }
            }
            bindingListView.Sort();
        }
        
        public int Compare(object x, object y)
        {
            ListViewItem i1 = (ListViewItem)x;
            ListViewItem i2 = (ListViewItem)y;
            string s1, s2;
            int rank1;
            // Column 2 of the web list is ranked through freqToInt rather than alphabetically.
            // Unknown or empty text ranks -1 and comes first in ascending order.
            if (bindingListView.Name == "webListView" && _column == 2)
            {
                		s1 = i1.SubItems[_column].Text;
		                s2 = i2.SubItems[_column].Text;
		                rank1 = freqToInt(s1);
		                int rank2 = freqToInt(s2);
		                if (_order == SortOrder.Ascending) {
		                    return Comparer.Default.Compare(rank1, rank2);
		                }
		                return Comparer.Default.Compare(rank2, rank1);
            }
            // Column 3 of the web list is compared as plain cell text, without the Tag fallback
            // for long text.
            if (bindingListView.Name == "webListView" && _column == 3)
            {
                		s1 = i1.SubItems[_column].Text;
		                s2 = i2.SubItems[_column].Text;
		                if (_order == SortOrder.Ascending) {
		                    return Comparer.Default.Compare(s1, s2);
		                }
		                return Comparer.Default.Compare(s2, s1);
            }
		            
        		// All other columns compare the full string, which is taken from Tag when the cell
        		// text is long.
        		s1 = getItemString(i1, _column);
	                s2 = getItemString(i2, _column);
	                // Extension mode compares only the extensions. Rows whose text is not a valid
	                // address get "" and sort first in ascending order.
	                if (_urlSort == URLSortOrder.Extension)
	                {
	                    	string ext1 = urlToExtesion(s1);
		                string ext2 = urlToExtesion(s2);
		                if (_order == SortOrder.Ascending) {
		                    return Comparer.Default.Compare(ext1, ext2);
		                }
		                return Comparer.Default.Compare(ext2, ext1);
	                }
	                // Comparer.Default compares strings with the current culture, not ordinally.
	                if (_order == SortOrder.Ascending) {
		                return Comparer.Default.Compare(s1, s2);
		        }
		        return Comparer.Default.Compare(s2, s1);
        }
        /// <summary>
        /// Maps the seven changefreq words to 0 for "never" up to 6 for "always". The match is
        /// case-sensitive, and anything else gives -1.
        /// </summary>
        private int freqToInt(string freq){
            switch (freq) {
            case "never":
                return 0;
            case "yearly":
                return 1;
            case "monthly":
                return 2;
            case "weekly":
                return 3;
            case "daily":
                return 4;
            case "hourly":
                return 5;
            case "always":
                return 6;
            default:
                return -1;
            }
        }
        private string getItemString(ListViewItem item, int index)
        {
            if (index == 0) {
                var text = item.Text;
                if (text.Length < MAXLENGTH) {
                    return text;
                } else {
                    return (string)item.Tag;
                }
            }
            var substr = item.SubItems[index].Text;
            if (substr.Length < MAXLENGTH) {
                return substr;
            } else {
                return (string)item.SubItems[index].Tag;
            }
        }
        /// <summary>
        /// A UriFormatException from DownloadUri becomes "", so one bad row does not abort the
        /// whole sort.
        /// </summary>
        private string urlToExtesion(string url)
        {
            DownloadUri uri;
            try {
                uri = new DownloadUri(url);
            } catch (UriFormatException) {
                return "";
            }
            return uri.GetExtension();
        }
      
    }
}
