/*
 * Sends an HTTP HEAD request for a URL and keeps its media type, charset, Last-Modified and
 * X-Robots-Tag values, each left as an empty string when the header is absent. GetHeaders blocks
 * on the response, while GetHeadersAsync awaits it under the same 15-second limit; both close the
 * response and then parse the headers the same way. LastModifiedToW3C reformats the stored
 * Last-Modified text as a W3C-style timestamp. Equality, hashing and ordering depend only on the
 * Uri, so two instances for the same address are equal whatever headers they hold.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace sSitemapEditor
{
    public class WebHeaders : IEquatable<WebHeaders>, IComparable, IComparable<WebHeaders>
    {
        private Uri _uri;
        private string _contentType, _charset;
        private string _lastModified;
        private string _xRobotsTag;

        /// <summary>
        /// Header fields start as empty strings, so the getters return "" rather than null for any
        /// header the response lacks.
        /// </summary>
        public WebHeaders(Uri uri) {
            _uri = uri;
            _contentType = "";
            _charset = "";
            _lastModified = "";
            _xRobotsTag = "";
        }

        public Uri Uri {
            get { return _uri; }
        }

        public string ContentType {
            get { return _contentType; }
        }

        public string Charset {
            get { return _charset; }
        }

        public string LastModified {
            get { return _lastModified; }
        }

        public string XRobotsTag {
            get { return _xRobotsTag; }
        }

        public static WebHeaders GetHeaders(Uri uri) {
            var wh = new WebHeaders(uri);

            // The cast requires an HTTP or HTTPS address; other schemes produce a different
            // WebRequest type and the cast throws.
            HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(uri);
            req.Method = "HEAD";
            req.UserAgent = DownloadUri.UserAgent;
            req.Timeout = 15000; // ms = 15 s.

            HttpWebResponse response = null;
            WebHeaderCollection headers = null;
            // An error status such as 404 makes GetResponse throw a WebException, which reaches
            // the caller; the finally block still closes any response that was obtained.
            try {
                response = (HttpWebResponse)req.GetResponse();
                headers = response.Headers;
            }
            finally {
                if (response != null) response.Close();
            }

            if (headers == null) return wh;

            string contentType = headers.Get("Content-Type") ?? "";
            if (!contentType.Contains(";")) {
                wh._contentType = contentType.Trim();
            }
            else {
                // Only the part before the first semicolon is the media type; for example
                // "text/html; charset=UTF-8" gives "text/html".
                string[] h = contentType.Split(';');
                wh._contentType = h[0].Trim();
                // The lookbehind takes the non-space run after "charset=" following a semicolon,
                // so the example gives "UTF-8"; with no charset parameter Match.Value is "", which
                // keeps the default.
                Match match = Regex.Match(contentType, @"(?<=;\s*charset\s*=\s*)\S+", RegexOptions.IgnoreCase);
                wh._charset = match.Value;
            }

            string lastModified = headers.Get("Last-Modified");
            if(!string.IsNullOrEmpty(lastModified)) {
                wh._lastModified = lastModified;
            }

            string xRobotsTag = headers.Get("X-Robots-Tag");
            if (!string.IsNullOrEmpty(xRobotsTag)) {
                wh._xRobotsTag = xRobotsTag;
            }
            

            return wh;
        }

        public static async Task<WebHeaders> GetHeadersAsync(Uri uri) {
            var wh = new WebHeaders(uri);
            HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(uri);
            req.Method = "HEAD";
            req.UserAgent = DownloadUri.UserAgent;
            req.Timeout = 15000; // ms = 15 s.

            HttpWebResponse response = null;
            WebHeaderCollection headers = null;
            try {
                // Timeout covers only synchronous requests, so the wait is limited here.
                var responseTask = req.GetResponseAsync();
                // If the delay finishes first, Abort cancels the pending request, so the await
                // below throws a WebException instead of waiting indefinitely.
                if (await Task.WhenAny(responseTask, Task.Delay(req.Timeout)) != responseTask) req.Abort();
                response = (HttpWebResponse)await responseTask;
                headers = response.Headers;
            }
            finally {
                if (response != null) response.Close();
            }

            if (headers == null) return wh;

            string contentType = headers.Get("Content-Type") ?? "";
            if (!contentType.Contains(";")) {
                wh._contentType = contentType.Trim();
            }
            else {
                string[] h = contentType.Split(';');
                wh._contentType = h[0].Trim();
                Match match = Regex.Match(contentType, @"(?<=;\s*charset\s*=\s*)\S+", RegexOptions.IgnoreCase);
                wh._charset = match.Value;
            }

            string lastModified = headers.Get("Last-Modified");
            if (!string.IsNullOrEmpty(lastModified)) {
                wh._lastModified = lastModified;
            }

            string xRobotsTag = headers.Get("X-Robots-Tag");
            if (!string.IsNullOrEmpty(xRobotsTag)) {
                wh._xRobotsTag = xRobotsTag;
            }


            return wh;
        }



        public string LastModifiedToW3C() {
            DateTime timestamp;
            // An empty or unparseable value makes TryParse fail and the method return "".
            if (DateTime.TryParse(_lastModified, out timestamp))
            {
                // The K specifier writes the offset that matches the parsed DateTime's Kind,
                // giving output such as "2015-10-21T09:28:00+02:00".
                return timestamp.ToString("yyyy-MM-ddTHH:mm:ssK");
            }
            return "";
        }

        public bool Equals(WebHeaders other) {
            if(other == null) {
                return false;
            }
            // This uses Uri's own equality operator, so two separate Uri objects for the same
            // address compare equal.
            return (this.Uri == other.Uri);

        }

        public override bool Equals(System.Object obj) {
            // The exact type check means an instance of a derived class never equals a base
            // instance.
            if (obj == null || GetType() != obj.GetType()) {
                return false;
            }

            return this.Equals((WebHeaders)obj);
        }

        public static bool operator ==(WebHeaders w1, WebHeaders w2) {
            if (((object)w1) == null)
                return ((object)w2) == null;
            if (((object)w2) == null)
                return false;
            return w1.Equals(w2);
        }

        public static bool operator !=(WebHeaders w1, WebHeaders w2) {
            return !(w1 == w2);
        }

        public override int GetHashCode() {
            // Hashing the Uri alone keeps the hash consistent with Equals, which also looks only
            // at the Uri.
            return this.Uri.GetHashCode();
        }

        public int CompareTo(WebHeaders other) {
            if(other == null) {
                return 1;
            }
            // Ordering uses a culture-sensitive comparison of the absolute URI strings.
            return Uri.AbsoluteUri.CompareTo(other.Uri.AbsoluteUri);
        }

        public int CompareTo(System.Object obj) {
            if (obj == null) {
                return 1;
            }

            // Unlike Equals, which returns false for a different type, comparing against another
            // type throws.
            if (GetType() != obj.GetType()) {
                throw new ArgumentException();
            }

            return this.CompareTo((WebHeaders)obj);
        }

    }
}
