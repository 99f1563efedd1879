/*
 * Answers whether a MIME content type belongs to one of three fixed groups: HTML-like types,
 * general web document types, or image types. The static constructor fills each array and sorts it
 * once, using the same case-insensitive ordinal comparer that the lookups use. Each Contains
 * method can then binary-search its array, so "TEXT/HTML" matches just as "text/html" does.
 */
using System;

namespace sSitemapEditor
{
    public class ContentTypes
    {
        private static string[] htmlContentTypes;
        private static string[] webContentTypes;
        private static string[] imageContentTypes;

        static ContentTypes()
        {
            htmlContentTypes = new string[] {
                "text/html",
                "application/xhtml+xml",
                "application/xml",
                "text/xml"
            };
            webContentTypes = new string[] {
                "text/html",
                "application/xhtml+xml",
                "application/xml",
                "text/xml",
                "text/plain",
                "application/pdf",
                "application/postscript",
                "drawing/x-dwf",
                "application/vnd.google-earth.kml+xml",
                "application/vnd.google-earth.kmz",
                "application/vnd.ms-excel",
                "application/vnd.ms-powerpoint",
                "application/msword",
                "text/rtf",
                "application/x-shockwave-flash"
            };
            imageContentTypes = new string[] {
                "image/jpeg",
                "image/gif",
                "image/png",
                "image/bmp",
                "image/svg+xml"
            };
            // Sorting with OrdinalIgnoreCase is a precondition of the BinarySearch calls below. If
            // the arrays were sorted with any other comparer, the lookups could miss entries that
            // are present.
            Array.Sort(htmlContentTypes, StringComparer.OrdinalIgnoreCase);
            Array.Sort(webContentTypes, StringComparer.OrdinalIgnoreCase);
            Array.Sort(imageContentTypes, StringComparer.OrdinalIgnoreCase);
        }
        
        public static bool ContainsHtml(string contentType)
        {
            // BinarySearch returns the index of a match, or a negative complement when nothing
            // matches, so >= 0 means the type is present. The whole string is compared, so
            // "text/html; charset=utf-8" returns false.
            return Array.BinarySearch(htmlContentTypes, contentType, StringComparer.OrdinalIgnoreCase) >= 0;
        }
        
        public static bool ContainsWeb(string contentType)
        {
            return Array.BinarySearch(webContentTypes, contentType, StringComparer.OrdinalIgnoreCase) >= 0;
        }
        
        public static bool ContainsImage(string contentType)
        {
            return Array.BinarySearch(imageContentTypes, contentType, StringComparer.OrdinalIgnoreCase) >= 0;
        }
    }
}
