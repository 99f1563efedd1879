using System;

namespace sSitemapEditor
{
    /// <summary>
    /// ダウンロード先のURIを表す。
    /// </summary>
    public class DownloadUri : Uri
    {
        // サーバーへのリクエストで送るUser-Agent。
        public const string UserAgent = "sSitemapEditor/1.0";

        /// <summary>
        /// 指定した文字列URIを使って、<see cref="DownloadUri"/>クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="uriString">URIを含む文字列。</param>
        /// <exception cref="UriFormatException">指定した文字列は妥当なURIではない。</exception>
        public DownloadUri(string uriString)
            : base(uriString)
        {
        }

        /// <summary>
        /// 指定した絶対URIと相対URIを結合し、<see cref="DownloadUri"/>クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="baseUri">絶対URI。</param>
        /// <param name="relativeUri">結合する相対URI。</param>
        /// <exception cref="UriFormatException">
        /// <paramref name="relativeUri"/>を<paramref name="baseUri"/>に結合した結果が妥当なUriではない。
        /// </exception>
        public DownloadUri(Uri baseUri, string relativeUri)
            : base(baseUri, relativeUri)
        {
        }

        /// <summary>
        /// このインスタンスのドメインを格納する<see cref="string"/>を取得する。
        /// </summary>
        /// <returns>このインスタンスのドメインを格納する<see cref="string"/>。</returns>
        public string GetDomain()
        {
            // Gives scheme, host and any non-default port with no trailing slash, so a directory
            // built from it must add path segments that start with their own slash.
            return this.GetLeftPart(UriPartial.Authority);
        }

        /// <summary>
        /// このインスタンスのスキームとホストに続くディレクトリを<see cref="string"/>として返す。
        /// </summary>
        /// <returns>このインスタンスのディレクトリを格納する<see cref="string"/>。</returns>
        public string GetDirectory()
        {
            // ファイル名を含まない場合はそのままパスを返す。
            var path = this.GetLeftPart(UriPartial.Path);
            // A path that already ends in a slash names a directory, so it is returned whole,
            // slash included.
            if (path.EndsWith("/"))
            {
                return path;
            }

            // すべての階層を結合。
            var domain = this.GetDomain();
            var segments = this.Segments;
            // Segments keep their trailing slashes, so joining all but the last rebuilds the path
            // without the file name: for /a/b/c.html the segments are /, a/, b/ and c.html, and
            // the result is the authority plus /a/b/.
            var directory = domain + string.Join("", segments, 0, segments.Length - 1);

            return directory;
        }

        /// <summary>
        /// このインスタンスのファイル名を格納する<see cref="string"/>を取得する。
        /// </summary>
        /// <returns>このインスタンスのファイル名（最後のセグメンント）を格納する<see cref="string"/>。</returns>
        public string GetFileName()
        {
            var path = this.GetLeftPart(UriPartial.Path);
            // A trailing slash means there is no file name, the same case in which GetDirectory
            // returns the whole path.
            if (path.EndsWith("/"))
            {
                return "";
            }

            var segments = this.Segments;
            if (segments.Length == 0)
            {
                return "";
            }

            // For /a/b/c.html this gives c.html.
            return segments[segments.Length - 1];
        }

        /// <summary>
        /// このインスタンスのファイル名の拡張子を格納する<see cref="string"/>を取得する。
        /// </summary>
        /// <returns>このインスタンスのファイル名の拡張子（"."を含む）を格納する<see cref="string"/>。</returns>
        public string GetExtension()
        {
            var fileName = this.GetFileName();
            // A name without a dot, or one ending in a dot, has no extension, so README and name.
            // both give an empty string.
            if (!fileName.Contains(".") || fileName.EndsWith("."))
            {
                return "";
            }

            var tmp = fileName.Split('.');
            if (tmp.Length == 0)
            {
                return "";
            }

            // Only the part after the last dot is kept, so archive.tar.gz gives .gz.
            return "." + tmp[tmp.Length - 1];
        }

        /// <summary>
        /// 指定したURLのドメインを含まないディレクトリを<see cref="string"/>として返す。
        /// </summary>
        /// <param name="url">URLを表す絶対URI。</param>
        /// <returns>
        /// URLのドメインを含まないディレクトリ。
        /// URLが未入力などにより<see cref="UriFormatException"/>が発生した場合は<c>null</c>。
        /// </returns>
        public static string ToLocation(string url)
        {
            DownloadUri instance;
            try
            {
                instance = new DownloadUri(url);
            }
            catch (UriFormatException)
            {
                // An empty or relative string lands here, because the one-argument constructor
                // needs an absolute URI; other exceptions are not caught.
                return null;
            }

            return instance.GetDirectory();
        }

        /// <summary>
        /// 指定したURLのドメインを返す。
        /// </summary>
        /// <param name="url"></param>
        /// <returns>
        /// URLのドメイン。
        /// URLが未入力などにより<see cref="UriFormatException"/>が発生した場合は<c>null</c>。
        /// </returns>
        public static string ToDomain(string url)
        {
            Uri instance;
            try
            {
                instance = new Uri(url);
            }
            catch (UriFormatException)
            {
                return null;
            }

            // Gives the same prefix as GetDomain, built from a plain Uri.
            return instance.GetLeftPart(UriPartial.Authority);
        }
    }
}
