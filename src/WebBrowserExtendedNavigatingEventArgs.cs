/*
 * Event data for a navigation that a handler may cancel, carrying the target URL and frame name,
 * both read-only and set once by the constructor.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace sSitemapEditor
{
    public class WebBrowserExtendedNavigatingEventArgs : CancelEventArgs
    {
        
        private string _Url;
        public string Url
        {
            get { return _Url; }
        }

        private string _Frame;
        public string Frame
        {
            get { return _Frame; }
        }

        public WebBrowserExtendedNavigatingEventArgs(string url, string frame)
        {
            _Url = url;
            _Frame = frame;
        }
    }
}
