/*
 * Checks and rewrites sitemap values. Each Normalize method returns the value in canonical form,
 * or "" when it is invalid, which the import code reads as absent. The CreateLoc overloads return
 * null for addresses that cannot be resolved or are not http or https. Every path through
 * GetLeftPart or URLQuery.Exclude drops the fragment.
 */
using System;
using System.Globalization;

namespace sSitemapEditor
{
	internal class Sitemap
	{
		public static string NormalizeLoc(string loc)
		{
		    Uri uri = null;
	        if (Uri.TryCreate(loc, UriKind.Absolute, out uri)) {
	            var result = uri.GetLeftPart(UriPartial.Query);
	            if (12 <= result.Length && result.Length <= 2048) {
	                return result;
	            }
	        }
	        return "";
		}
        public static string NormalizeImageLoc(string imageLoc)
		{
		    Uri uri = null;
	        if (Uri.TryCreate(imageLoc, UriKind.Absolute, out uri)) {
	            return uri.GetLeftPart(UriPartial.Query);
	        }
	        return "";
		}
		/// <summary>
		/// Accepts a date, or a date-time with a zone designator and up to six fractional digits,
		/// using the current culture as provider. On success it returns the original text
		/// unchanged, not a reformatted one.
		/// </summary>
		public static string NormalizeLastmod(string lastmod)
		{
		    string[] formats = {
		        "yyyy-MM-dd",
		        "yyyy-MM-ddTHH:mmK",
		        "yyyy-MM-ddTHH:mm:ssK",
		        "yyyy-MM-ddTHH:mm:ss.fK",
        		"yyyy-MM-ddTHH:mm:ss.ffK",
        		"yyyy-MM-ddTHH:mm:ss.fffK",
        		"yyyy-MM-ddTHH:mm:ss.ffffK",
        		"yyyy-MM-ddTHH:mm:ss.fffffK",
        		"yyyy-MM-ddTHH:mm:ss.ffffffK"
		    };
		    DateTime date;
		        if (DateTime.TryParseExact(lastmod, formats, null, DateTimeStyles.None, out date)) {
		            return lastmod;
		        }
		        return "";
		}
		public static string NormalizeChangefreq(string changefreq)
		{
		    string[] values = { "always", "hourly", "daily", "weekly", "monthly", "yearly", "never" };
		    // The match is case-sensitive, so "Weekly" becomes "".
		    if (Array.IndexOf(values, changefreq) < 0) {
		        return "";
		    }
		    return changefreq;
		}
		/// <summary>
		/// Parses with the current culture and keeps values from 0 to 1. The output always has at
		/// least one decimal: "1" becomes "1.0", "0.25" stays "0.25", and "1.5" becomes "".
		/// </summary>
		public static string NormalizePriority(string priority)
		{
		    double value;
		    if (Double.TryParse(priority, out value)) {
		        if (0 <= value && value <= 1.0) {
		            return value.ToString("0.0#############");
		        }
		    }
		    return "";
		}
		
		public static string CreateLoc(string absoluteUri)
		{
		    Uri uri = null;
		    if (Uri.TryCreate(absoluteUri, UriKind.Absolute, out uri)) {
		        var s = uri.Scheme;
		        if (s == "http" || s == "https") {
		            return uri.GetLeftPart(UriPartial.Query);
		        }
		    }
		    return null;
		}
		public static string CreateLoc(Uri baseUri, string relativeUri)
		{
		    if (String.IsNullOrEmpty(relativeUri)) {
		        return null;
		    }
		    Uri uri = null;
		    if (Uri.TryCreate(baseUri, relativeUri, out uri)) {
		        var s = uri.Scheme;
		        if (s == "http" || s == "https"){
		            return uri.GetLeftPart(UriPartial.Query);
		        }
		    }
		    return null;
		}
        /// <summary>
        /// Same as the overload above, except that query filtering is handed to URLQuery.Exclude.
        /// </summary>
        public static string CreateLoc(Uri baseUri, string relativeUri, URLQuery query)
		{
		    if (String.IsNullOrEmpty(relativeUri)) {
		        return null;
		    }
		    Uri uri = null;
		    if (Uri.TryCreate(baseUri, relativeUri, out uri)) {
		        var s = uri.Scheme;
		        if (s == "http" || s == "https"){
		            return query.Exclude(uri);
		        }
		    }
		    return null;
		}
		
		public static bool IsExternalLink(string websiteLocation, string address)
		{
		    if (!websiteLocation.EndsWith("/")) {
		        throw new ArgumentException();
		    }
		    return !address.StartsWith(websiteLocation, StringComparison.Ordinal);
		}
	}
}
