/*
 * Implements the File, Tools and Help menu actions as static methods that show dialogs and message
 * boxes. Open loads a saved binary project and validates it. Import streams an XML sitemap, builds
 * a SavedData from its url and image entries, asks the user to confirm the website URL, then sets
 * option flags from the attributes that appeared. Accelerator copies the image-limit settings into
 * a dialog and copies them back only when the user confirms. The loading methods show an error box
 * and return null instead of throwing.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Xml;
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace sSitemapEditor
{
    public class FileMenu
    {
        /// <summary>
        /// After showing an error message, returns null when loading throws or when CheckData
        /// rejects the data, so callers must treat null as nothing opened.
        /// </summary>
        public static SavedData Open(string path)
        {
            SavedData data = null;
            try {
                data = SavedData.LoadBinaryFile(path);
            }
            catch (Exception) {
                MessageBox.Show("読み込み中にエラーが発生しました。", "保存したデータを開く",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            // LoadBinaryFile casts with 'as', so a file that holds another serializable type can
            // come back as null here instead of throwing.
            if (data == null || !data.CheckData()) {
                MessageBox.Show("データが正しくありません。", "保存したデータを開く",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            return data;
        }

        /// <summary>
        /// Reads forward-only with an XmlReader, keeping the current page loc and one pending
        /// UrlOptions and ImageOptions. Values are filled in as start elements arrive and are
        /// committed at end elements: &lt;/url&gt; stores the page and resets, and an
        /// "image"-prefixed &lt;/image&gt; stores the image. Unprefixed elements are sitemap fields
        /// and "image"-prefixed ones are image fields; the match is on the literal prefix, not the
        /// namespace URI.
        /// </summary>
        public static SavedData Import(string path)
        {
            FileStream fs = null;
            XmlReader sr = null;
            SavedData data = new SavedData();
            data.WebAttributesCollection = new SortedDictionary<string, UrlOptions>();
            data.ImageAttributesCollection = new SortedSet<ImageOptions>();
            
            try
            {
                fs = new FileStream(path, FileMode.Open, FileAccess.Read);
                var xrs = new XmlReaderSettings();
                xrs.IgnoreComments = true;
                xrs.IgnoreWhitespace = true;
                sr = XmlReader.Create(fs, xrs);
                
                // loc survives past its own element so that image:loc elements inside the same url
                // can copy it into io.Loc. It is cleared only at </url>.
                var loc = "";
                var uo = new UrlOptions();
                var io = new ImageOptions();
                
                while (sr.Read())
                {
        			if (sr.NodeType == XmlNodeType.Element)
        			{
        			    if (sr.Prefix.Length == 0)
        			    {
                            switch (sr.LocalName)
        				    {
        					case "loc":
        						// ReadString takes the element's text. NormalizeLoc returns "" for
        						// a relative, malformed or over-long address, and the page is then
        						// skipped at </url>.
        						loc = Sitemap.NormalizeLoc(sr.ReadString());
        						break;
        					case "lastmod":
        						uo.Lastmod = Sitemap.NormalizeLastmod(sr.ReadString());
        						break;
        					case "changefreq":
        						uo.Changefreq = Sitemap.NormalizeChangefreq(sr.ReadString());
        						break;
        					case "priority":
        						uo.Priority = Sitemap.NormalizePriority(sr.ReadString());
        						break;
        					}
        				}
        				else if (sr.Prefix == "image")
        				{
        					switch (sr.LocalName)
        					{
        					case "loc":
        						// The image is bound to the page loc seen so far. If <loc> comes
        						// after the image inside <url>, io.Loc is "" and the image is
        						// dropped at its end element.
        						io.Loc = loc;
        						io.ImageLoc = Sitemap.NormalizeImageLoc(sr.ReadString());
        						break;
        					case "caption":
        						io.Caption = sr.ReadString();
        						break;
        					case "geo_location":
        						io.Geo_location = sr.ReadString();
        						break;
        					case "title":
        						io.Title = sr.ReadString();
        						break;
        					case "license":
        						// License goes through the same absolute-URL normalization as
        						// image locations, so license text that is not an absolute address
        						// becomes "".
        						io.License = Sitemap.NormalizeImageLoc(sr.ReadString());
        						break;
        					}
        				}
        			}
        			else if (sr.NodeType == XmlNodeType.EndElement)
        			{
        			    if (sr.LocalName == "url")
        			    {
                            // The first occurrence wins: a repeated page loc keeps its earlier
                            // options, and the later set is discarded.
                            if (loc.Length > 0 && !data.WebAttributesCollection.ContainsKey(loc)) {
                                data.WebAttributesCollection.Add(loc, uo);
                            }
                            loc = "";
                            uo = new UrlOptions();
        			    }
        			    else if (sr.LocalName == "image" && sr.Prefix == "image")
        			    {
                            // Images that lack either a page loc or a valid image address are
                            // dropped. Exact duplicates collapse, because the sorted set compares
                            // every field.
                            if (io.Loc.Length > 0 && io.ImageLoc.Length > 0) {
                                data.ImageAttributesCollection.Add(io);
                            }
                            io = new ImageOptions();
        			    }
        			}
                }
            }
            catch (XmlException) {
                // A XmlException from malformed markup gets this format message. Any other
                // failure, such as a file that cannot be opened, falls to the general handler
                // below.
                MessageBox.Show("XMLサイトマップの形式が正しくありません。", "XMLサイトマップを読み込み",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            catch (Exception) {
                MessageBox.Show("読み込み中にエラーが発生しました。", "XMLサイトマップを読み込み",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                // Runs on success and on both error paths, so the stream is closed either way.
                if (fs != null) {
                    fs.Close();
                }
                if (sr != null) {
                    sr.Close();
                }
            }
            // A file that parsed but yielded no usable page is rejected here, which also
            // guarantees that First() below has an element.
            if (data.WebAttributesCollection.Count == 0) {
                MessageBox.Show("データがありません", "XMLサイトマップを読み込み",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            
            var inputUrlDialog = new InputUrlDialog();
            // The dialog is prefilled with the first key in the dictionary's sort order. For
            // example, pages ".../z" and ".../b" on one host propose ".../b".
            inputUrlDialog.Url = data.WebAttributesCollection.First().Key;
            // Cancelling abandons the whole import, and nothing parsed is returned.
            if (inputUrlDialog.ShowDialog() != DialogResult.OK) {
                inputUrlDialog.Dispose();
                return null;
            }
            data.WebsiteUrl = inputUrlDialog.Url;
            inputUrlDialog.Dispose();
            
            // Turns on each URL Checked flag for which at least one imported page has a non-empty
            // value.
            foreach (var item in data.WebAttributesCollection)
            {
                var uo = item.Value;
                if (uo.Lastmod.Length > 0) {
                    data.LastmodChecked = true;
                }
                if (uo.Changefreq.Length > 0) {
                    data.ChangefreqChecked = true;
                }
                if (uo.Priority.Length > 0) {
                    data.PriorityChecked = true;
                }
                if (data.LastmodChecked && data.CaptionChecked && data.PriorityChecked) {
                    break;
                }
            }
            // ImageChecked is set when any image was kept. The four image-field flags are then
            // found the same way, and the scan stops once all four are set.
            if (data.ImageAttributesCollection.Count > 0)
            {
                data.ImageChecked = true;
                foreach (var item in data.ImageAttributesCollection)
                {
                    if (item.Caption.Length > 0) {
                        data.CaptionChecked = true;
                    }
                    if (item.Geo_location.Length > 0) {
                        data.Geo_locationChecked = true;
                    }
                    if (item.Title.Length > 0) {
                        data.TitleChecked = true;
                    }
                    if (item.License.Length > 0) {
                        data.LicenseChecked = true;
                    }
                    if (data.CaptionChecked && data.Geo_locationChecked && data.TitleChecked && data.LicenseChecked) {
                        break;
                    }
                }
            }
            return data;
        }
    }

    public class ToolMenu
    {
        /// <summary>
        /// The website location is derived from WebsiteUrl by DownloadUri.ToLocation. The settings
        /// are written back only on OK; on cancel, the same object is returned unchanged.
        /// </summary>
        public static SavedData Accelerator(SavedData data)
        {
            var acceeleratorDialog = new AcceeleratorDialog();
            acceeleratorDialog.LimtedExtensions = data.LimitedImageExtensions;
            acceeleratorDialog.LimitedLocations = data.LimitedImageLocations;
            acceeleratorDialog.WebsiteLocation = DownloadUri.ToLocation(data.WebsiteUrl);
            acceeleratorDialog.setImageLocations(data.ImageLocations);
            if (acceeleratorDialog.ShowDialog() == DialogResult.OK)
            {
                data.LimitedImageExtensions = acceeleratorDialog.LimtedExtensions;
                data.LimitedImageLocations = acceeleratorDialog.LimitedLocations;
                data.ImageLocations = acceeleratorDialog.getImageLocations();
            }
            acceeleratorDialog.Dispose();
            return data;
        }
    }

    public class HelpMenu
    {
        /// <summary>
        /// Any failure to launch the viewer is swallowed, so this menu command never throws.
        /// </summary>
        public static void ViewHelp()
        {
        	var uri = "http://help.example/ssitemapeditor/manual.html";
            try {
                // Mono's shell execute does not open addresses, so xdg-open is asked directly.
                if (Environment.OSVersion.Platform == PlatformID.Unix) {
                    Process.Start("xdg-open", uri);
                } else {
                    Process.Start(uri);
                }
            }
            catch (Exception) { }
        }
        
        /// <summary>
        /// Shown modally, so Dispose runs only after the dialog closes.
        /// </summary>
        public static void ShowAbout()
        {
            var aboutDialog = new AboutDialog();
            aboutDialog.ShowDialog();
            aboutDialog.Dispose();
        }
    }
}
