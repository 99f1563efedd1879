/*
 * Holds per-page and per-image sitemap attributes as plain serializable records, and tests
 * addresses for image file extensions. UrlOptions keeps lastmod, changefreq and priority as
 * strings, where "" means absent. ImageOptions has value equality and an ordering over all six of
 * its fields, so a sorted set holds each distinct image record once. FileExtensions sorts its list
 * once and binary-searches the text after the last dot.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace sSitemapEditor
{
    [Serializable]
	public class UrlOptions
	{
		public string Lastmod;
		public string Changefreq;
		public string Priority;
		
		/// <summary>
		/// Fields start as "" rather than null because the import code reads their Length.
		/// </summary>
		public UrlOptions()
		{
			Lastmod = "";
			Changefreq = "";
			Priority = "";
		}
	}

	[Serializable]
	public class ImageOptions : IEquatable<ImageOptions>, IComparable, IComparable<ImageOptions>
	{
		public string Loc;
		public string ImageLoc;
		public string Caption;
		public string Geo_location;
		public string Title;
		public string License;
		
		public ImageOptions()
		{
			Loc = "";
			ImageLoc = "";
			Caption = "";
			Geo_location = "";
			Title = "";
			License = "";
		}

		/// <summary>
		/// Compares all six fields with ordinal string equality, so two records that differ only in
		/// Caption are unequal.
		/// </summary>
		public bool Equals(ImageOptions other)
        {
            if (other == null) {
                return false;
            }
            return (ImageLoc == other.ImageLoc) && (Loc == other.Loc) && (Caption == other.Caption) &&
                    (Geo_location == other.Geo_location) && (Title == other.Title) && (License == other.License);
        }
		
		public override bool Equals(Object obj)
        {
            if (obj == null || GetType() != obj.GetType()) {
                return false;
            }
            return Equals((ImageOptions)obj);
        }

        /// <summary>
        /// The casts to Object compare references, which keeps the null checks from re-entering
        /// this operator. Two nulls are equal; one null and one instance are not.
        /// </summary>
        public static bool operator == (ImageOptions i1, ImageOptions i2)
        {
        	if ((Object)i1 == null) {
                return (Object)i2 == null;
            }
            if ((Object)i2 == null) {
                return false;
            }
        	return i1.Equals(i2);
        }

        public static bool operator != (ImageOptions i1, ImageOptions i2)
        {
        	return !(i1 == i2);
        }

        /// <summary>
        /// XORs the hashes of every field that Equals compares, so equal records hash alike. Every
        /// field must be non-null, or this throws.
        /// </summary>
        public override int GetHashCode()
        {
            return ImageLoc.GetHashCode() ^ Loc.GetHashCode() ^ Caption.GetHashCode() ^ Geo_location.GetHashCode() ^ Title.GetHashCode() ^ License.GetHashCode();
        }

        /// <summary>
        /// Compares the first field that differs, in the order ImageLoc, Loc, Caption,
        /// Geo_location, Title, License, using culture-sensitive string CompareTo. For example, the
        /// same image on two pages is ordered by the page Loc. A null other gives 1, so null sorts
        /// first.
        /// </summary>
        public int CompareTo(ImageOptions other)
        {
        	if (other == null) {
                return 1;
            }
            if (ImageLoc != other.ImageLoc) {
            	return ImageLoc.CompareTo(other.ImageLoc);
            }
            if (Loc != other.Loc) {
            	return Loc.CompareTo(other.Loc);
            }
            if (Caption != other.Caption) {
            	return Caption.CompareTo(other.Caption);
            }
            if (Geo_location != other.Geo_location) {
            	return Geo_location.CompareTo(other.Geo_location);
            }
            if (Title != other.Title) {
            	return Title.CompareTo(other.Title);
            }
        	return License.CompareTo(other.License);
        }

        /// <summary>
        /// The non-generic IComparable form. It throws ArgumentException when given an object of
        /// any other type.
        /// </summary>
        public int CompareTo(Object obj)
        {
        	if (obj == null) {
        		return 1;
        	}
        	if (GetType() != obj.GetType()) {
        	    throw new ArgumentException();
            }
            return CompareTo((ImageOptions)obj);
        }
	}
	
	
	public class FileExtensions
	{
		private static string[] imageExtensions;

		static FileExtensions()
		{
			imageExtensions = new string[] {
				".jpe", ".jpeg", ".jpg", ".gif", ".png", ".bmp", ".svg"
			};
			Array.Sort(imageExtensions, StringComparer.OrdinalIgnoreCase);
		}
		
		public static bool ContainsImage(string loc)
		{
			var dot = loc.LastIndexOf('.');
			if (dot < 0) {
				return false;
			}
			string ext = loc.Substring(dot);
			return Array.BinarySearch(imageExtensions, ext, StringComparer.OrdinalIgnoreCase) >= 0;
		}
	}
}
