/*
 * Decides which query parameters stay in a page URL. When All is set, the whole query is removed.
 * Otherwise, Parameters lists the names to strip, separated by commas or spaces, and an empty list
 * keeps the query as it is.
 */
using System;
using System.Text.RegularExpressions;

namespace sSitemapEditor
{
    public class URLQuery
    {
        private bool _all;
        private string _parameters;
        
        public URLQuery()
        {
            _parameters = "";
        }
        
        public bool All
        {
            get { return _all; }
            set { _all = value; }
        }
        public string Parameters
        {
            get {
                // While All is true this reads "", but the stored value is kept, so setting All
                // back to false restores it.
                if (_all) {
                    return "";
                }
                return _parameters;
            }
            set { _parameters = value; }
        }

        public string Exclude(Uri uri)
        {
            var query = uri.Query;
            if (query.Length == 0) {
                return uri.GetLeftPart(UriPartial.Path);
            }
            if (All) {
                return uri.GetLeftPart(UriPartial.Path);
            }
            if (!All && Parameters.Length == 0) {
                return uri.GetLeftPart(UriPartial.Query);
            }
            var paras = parametersToArray(Parameters);
            foreach (var p in paras)
            {
                var escape = Regex.Escape(p);
                // Matches the name alone or name=value between separators, leaving the leading one
                // so neighbours stay joined and a repeated name is matched again.
                var pattern = "(?<=[?&;])(" + escape + "=[^&;]*|" + escape + ")([&;]|$)";
                query = Regex.Replace(query, pattern, "");
            }
            var l = new char[] { '?', '&', ';'};
            // For example, with "sid", "?a=1&sid=9&b=2" becomes "?a=1&b=2" and "?a=1&sid" becomes
            // "?a=1&", and the trim leaves "?a=1". A query that loses every parameter trims down
            // to nothing.
            query = query.TrimEnd(l);
            return uri.GetLeftPart(UriPartial.Path) + query;
        }
        private string[] parametersToArray(string value)
        {
            var s = new char[] { ',', ' '};
            // For example, "sid, page" splits into "sid" and "page", with the empty pieces
            // dropped.
            return value.Split(s, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
