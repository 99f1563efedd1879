/*
 * Stores an editor project and reads and writes it with BinaryFormatter. The project holds the
 * site URL, default attribute values with the flags that enable them, the collected page and image
 * attributes, and the query-parameter and image-location settings. Loading resolves each
 * serialized type name through a binder that accepts only a listed set of types and throws
 * otherwise. FileMenu.Open calls LoadBinaryFile and then CheckData, and rejects the file if either
 * one fails.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;

namespace sSitemapEditor
{
    [Serializable]
    public class SavedData
    {
        public string WebsiteUrl;
        
        public bool LastmodChecked;
        /// <summary>
        /// Nullable, and left null by the constructor, so no default lastmod date exists until one
        /// is set.
        /// </summary>
        public DateTime? Lastmod;
        
        public bool ChangefreqChecked;
        public string Changefreq;
        
        public bool PriorityChecked;
        public string Priority;
        
        
        
        public bool ImageChecked;
        
        public bool CaptionChecked;
        public string Caption;
        
        public bool Geo_locationChecked;
        public string Geo_location;
        
        public bool TitleChecked;
        public string Title;
        
        public bool LicenseChecked;
        public string License;
        
        public SortedDictionary<string, UrlOptions> WebAttributesCollection;
        public SortedSet<ImageOptions> ImageAttributesCollection;
        
        public bool QueryAllParameters;
        public string QueryParameters;
        
        public bool LimitedImageExtensions;
        public bool LimitedImageLocations;
        public string[] ImageLocations;

        /// <summary>
        /// Defaults are changefreq "weekly", priority "0.5", "" for the text fields, empty
        /// collections and LimitedImageExtensions on, while every Checked flag starts false.
        /// WebsiteUrl starts as "", so a fresh object fails CheckData until a URL is set.
        /// </summary>
        public SavedData()
        {
            WebsiteUrl = "";
            Changefreq = "weekly";
            Priority = "0.5";
            Caption = "";
            Geo_location = "";
            Title = "";
            License = "";
            QueryParameters = "";
            
            WebAttributesCollection = new SortedDictionary<string, UrlOptions>();
            ImageAttributesCollection = new SortedSet<ImageOptions>();
            
            LimitedImageExtensions = true;
            ImageLocations = new string[0];
        }
        
        public static SavedData LoadBinaryFile(string path)
        {
            var bf = new BinaryFormatter();
            bf.Binder = new SavedDataBinder();
            FileStream fs = null;
            SavedData data = null;
            try
            {
                fs = new FileStream(path, FileMode.Open, FileAccess.Read);
                // A null ImageLocations is replaced with an empty array, because CheckData does
                // not test this field.
                data = bf.Deserialize(fs) as SavedData;
                if (data.ImageLocations == null) {
                    data.ImageLocations = new string[0];
                }
            }
            finally
            {
                if (fs != null) {
                    fs.Close();
                }
            }
            return data;
        }
        
        /// <summary>
        /// Serializes whatever object it is given, and FileMode.Create overwrites an existing file.
        /// The binder is used only when reading.
        /// </summary>
        public static void SaveBinaryFile(object obj, string path)
        {
            var bf = new BinaryFormatter();
            FileStream fs = null;
            try
            {
                fs = new FileStream(path, FileMode.Create, FileAccess.Write);
                bf.Serialize(fs, obj);
            }
            finally
            {
                if (fs != null) {
                    fs.Close();
                }
            }
        }
        
        public bool CheckData()
        {
            if (WebsiteUrl == null || WebsiteUrl == "") {
                return false;
            }
            try 
            {
                new Uri(WebsiteUrl);
            }
            catch (UriFormatException) {
                return false;
            }
            
            if (Changefreq == null || Priority == null) {
                return false;
            }
            if (Caption == null || Geo_location == null || Title == null || License == null) {
                return false;
            }
            if (WebAttributesCollection == null || ImageAttributesCollection == null) {
                return false;
            }
            if (QueryParameters == null) {
                return false;
            }
            return true;
        }

        private sealed class SavedDataBinder : SerializationBinder
        {
            /// <summary>
            /// Each entry is compared with the FullName of a generic type definition; the type
            /// arguments are checked separately by IsAllowed.
            /// </summary>
            private static readonly string[] genericTypeNames = {
                "System.Collections.Generic.SortedDictionary`2",
                "System.Collections.Generic.SortedDictionary`2+KeyValuePairComparer",
                "System.Collections.Generic.SortedSet`1",
                "System.Collections.Generic.TreeSet`1",
                "System.Collections.Generic.KeyValuePair`2",
                "System.Collections.Generic.GenericComparer`1",
                "System.Collections.Generic.ObjectComparer`1",
                "System.Nullable`1"
            };

            /// <summary>
            /// Adds the assembly name when one is given. GetType with throwOnError false gives null
            /// for an unknown name, and any exception while resolving is treated the same way. A
            /// type that is unresolved or not allowed throws SerializationException, which aborts
            /// Deserialize.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == null) {
                    throw new SerializationException();
                }
                Type type = null;
                try {
                    var name = String.IsNullOrEmpty(assemblyName) ? typeName : typeName + ", " + assemblyName;
                    type = Type.GetType(name, false);
                }
                catch (Exception) {
                    type = null;
                }
                if (type != null && IsAllowed(type)) {
                    return type;
                }
                throw new SerializationException();
            }

            private static bool IsAllowed(Type type)
            {
                if (type.IsArray) {
                    // Only single-dimensional arrays are accepted, and only with an allowed
                    // element type, so a two-dimensional string array is refused.
                    return type.GetArrayRank() == 1 && IsAllowed(type.GetElementType());
                }
                if (type.IsGenericType) {
                    var def = type.GetGenericTypeDefinition();
                    // The generic definition must come from the core library or the SortedSet
                    // assembly and must be on the list, and every type argument must itself be
                    // allowed. For example, SortedDictionary<string, UrlOptions> passes.
                    if ((def.Assembly != typeof(object).Assembly && def.Assembly != typeof(SortedSet<>).Assembly) ||
                        Array.IndexOf(genericTypeNames, def.FullName) < 0) {
                        return false;
                    }
                    foreach (var arg in type.GetGenericArguments()) {
                        if (!IsAllowed(arg)) {
                            return false;
                        }
                    }
                    return true;
                }
                // Types from this assembly are accepted only in the sSitemapEditor namespace.
                // Anything else must be string, DateTime, bool or a core primitive.
                if (type.Assembly == typeof(SavedData).Assembly) {
                    return type.Namespace == "sSitemapEditor";
                }
                return type == typeof(string) || type == typeof(DateTime) || type == typeof(bool) ||
                       (type.IsPrimitive && type.Assembly == typeof(object).Assembly);
            }
        }
    }
}
