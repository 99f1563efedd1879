/*
 * Turns a downloaded page into searchable text and pulls links, images, frames, map areas, the
 * base address and robots directives out of it with regular expressions rather than a parser. Each
 * constructor first settles how the text is decoded, then passes it through purifyHtml, and only
 * that result is kept in _Html, so every later search ignores commented-out markup, scripts and
 * styles. Instance getters return raw tag strings from _Html; static helpers such as GetHref and
 * GetAnchorText then read attributes or text from one such string through getAttribute. All
 * patterns run case-insensitive and Singleline, so a tag or element may span lines.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace sSitemapEditor
{
    /// <summary>
    /// HTMLドキュメントを解析する。
    /// （<c>meta charset</c>要素と要素中の<c>content</c>属性のみで文字コードが指定されているページに対応）
    /// </summary>
    public class HtmlText
    {
        // コンテンツタイプを取得するための正規表現
        private const string CONTENT_TYPE_PATTERN = @"<meta\s+[^>]*http-equiv\s*=\s*((?<quot>[""'])Content-Type\k<quot>|Content-Type\b)[^>]*>";
        // 文字セットを取得するための正規表現
        private const string CHARSET_PATTERN = @"(?<=;\s*charset\s*=\s*)\S+";

        // HTML5用の文字セットを取得する正規表現
        private const string CHARSET5_PATTERN = @"<meta\s+[^>]*charset\s*=[^>]*>";
        // ロボットを取得するための正規表現
        private const string ROBOTS_PATTERN = @"<meta\s+[^>]*name\s*=\s*((?<quot>[""'])ROBOTS\k<quot>|ROBOTS\b)[^>]*>";
        // Googlebotを取得するための正規表現
        private const string GOOGLEBOT_PATTERN = @"<meta\s+[^>]*name\s*=\s*((?<quot>[""'])googlebot\k<quot>|googlebot\b)[^>]*>";
        // <a>要素のアンカーテキストを取得するための正規表現
        private const string ANCHOR_TEXT_PATTERN = @"(?<=<a\b[^>]*>).*?(?=</a\b[^>]*>)";

        // 開始タグを取得するための正規表現
        private const string START_TAG_PATTERN = @"<\w+\b[^>]*>";
        // 終了タグを取得するための正規表現
        private const string END_TAG_PATTERN = @"</\w+\b[^>]*>";
        // コメントを取得するための正規表現
        private const string COMMENT_PATTERN = @"<!--.*?-->";
        // スクリプトを取得するための正規表現
        private const string SCRIPT_PATTERN = @"<script\b[^>]*>.*?</script\b[^>]*>";
        // スタイルを取得するための正規表現
        private const string STYLE_PATTERN = @"<style\b[^>]*>.*?</style\b[^>]*>";

        // 正規表現オプション
        private const System.Text.RegularExpressions.RegexOptions OPTIONS = System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline;

        //---

        // このHTMLのURI
        private Uri _Uri;
        // HTML
        private string _Html;

        //---

        /// <summary>
        /// 指定したURIのバイト列からHTMLドキュメントを生成する。
        /// </summary>
        /// <param name="address">このバイト列のURI。</param>
        /// <param name="code">文字列に変換される前のバイト列。</param>
        public HtmlText(Uri address, byte[] code)
        {
            // The bytes are first read as UTF-8 only to find a charset declaration, whose name is
            // plain ASCII; they are decoded again below once a different encoding is named.
            _Uri = address;

            // UTF-8でバイト列をHTMLに変換。
            var html = Encoding.UTF8.GetString(code);

            // 文字コードを取得。
            var contentType = Regex.Match(html, CONTENT_TYPE_PATTERN, OPTIONS);
            // Stays empty unless a declaration is found, and empty means the UTF-8 reading is
            // kept.
            var charset = "";
            // An http-equiv Content-Type meta tag takes precedence; the HTML5 meta charset form is
            // only checked when no such tag exists, even if that tag's content names no charset.
            if (contentType.Success)
            {
                // getAttribute returns an empty string when content is missing, so the check below
                // finds no semicolon and the charset stays empty.
                var content = getAttribute(contentType.Value, "content");

                // 文字セットの記述が存在するときのみ取得。
                if (content.Contains(";"))
                {
                    // With content "text/html; charset=Shift_JIS" the lookbehind skips past the
                    // semicolon and the match is Shift_JIS; \S+ stops at the first whitespace.
                    var charsetMatch = Regex.Match(content, CHARSET_PATTERN, OPTIONS);
                    charset = charsetMatch.Value;
                }
            }
            else
            {
                // HTML5用の記述から文字コードを取得する
                var charset5 = Regex.Match(html, CHARSET5_PATTERN, OPTIONS);
                if (charset5.Success)
                {
                    // Reads the charset attribute itself, so meta charset="euc-jp" gives euc-jp.
                    charset = getAttribute(charset5.Value, "charset");
                }
            }

            //----

            // バイトから文字列へデコード。
            var src = "";
            // No declaration, or utf-8 in any letter case, keeps the first reading instead of
            // decoding again.
            if (charset.Length == 0 || charset.Equals("utf-8", StringComparison.OrdinalIgnoreCase))
            {
                src = html;
            }
            else
            {
                try
                {
                    // 文字コードをEncodingクラスに変換。
                    src = Encoding.GetEncoding(charset).GetString(code);
                }
                catch (ArgumentException)
                {
                    // Encoding.GetEncoding throws ArgumentException for a name it does not accept,
                    // and the page then keeps the UTF-8 reading.
                    src = html;
                }
            }

            _Html = purifyHtml(src);
        }

        /// <summary>
        /// 指定したバイト列とcontent-typeから文字コードでHTMLを生成する。
        /// </summary>
        /// <param name="address">このHTMLのURI。</param>
        /// <param name="code">HTMLのバイト列。</param>
        /// <param name="charset">文字コード。</param>
        public HtmlText(Uri address, byte[] code, string charset)
        {
            _Uri = address;

            var html = "";
            // The charset comes from the caller, for example from a response header, and meta tags
            // are not inspected; an empty or utf-8 value decodes as UTF-8.
            if (charset.Length == 0 || charset.Equals("utf-8", StringComparison.OrdinalIgnoreCase))
            {
                html = Encoding.UTF8.GetString(code);
            }
            else
            {
                try
                {
                    // 文字コードをEncodingクラスに変換。
                    html = Encoding.GetEncoding(charset).GetString(code);
                }
                catch (ArgumentException)
                {
                    // An unrecognized name falls back to UTF-8, as in the other byte constructor.
                    html = Encoding.UTF8.GetString(code);
                }
            }

            _Html = purifyHtml(html);
        }

        /// <summary>
        /// 指定したURIを基準URIとしてHTMLドキュメントを生成する。
        /// </summary>
        /// <param name="address">このHTMLのURI。</param>
        /// <param name="source">HTML。</param>
        public HtmlText(Uri address, string source)
        {
            _Uri = address;

            // Null or empty source gives an empty Document without running the purifying patterns.
            if (string.IsNullOrEmpty(source))
            {
                _Html = "";
                return;
            }

            _Html = purifyHtml(source);
        }

        //---

        /// <summary>
        /// このHTMLのアドレスを取得する。
        /// </summary>
        /// <returns>このHTMLのアドレス。</returns>
        public Uri Uri
        {
            get { return _Uri; }
        }

        /// <summary>
        /// コメント、スクリプト、スタイルを除去したHTMLを取得する。
        /// </summary>
        /// <returns>このHTML。</returns>
        public string Document
        {
            get { return _Html; }
        }

        //---

        /// <summary>
        /// ROBOTSメタデータを取得する。
        /// </summary>
        /// <returns>ROBOTSメタデータ。</returns>
        public string GetRobots()
        {
            // Only the first ROBOTS meta tag counts; with none, Value is empty and getAttribute
            // yields an empty string rather than null.
            var robots = Regex.Match(_Html, ROBOTS_PATTERN, OPTIONS);
            var content = getAttribute(robots.Value, "content");

            return content;
        }

        /// <summary>
        /// Googlebotメタデータを取得する。
        /// </summary>
        /// <returns>Googlebotメタデータ。</returns>
        public string GetGooglebot()
        {
            // Runs the same lookup for a meta tag named googlebot.
            var googlebot = Regex.Match(_Html, GOOGLEBOT_PATTERN, OPTIONS);
            var content = getAttribute(googlebot.Value, "content");

            return content;
        }

        /// <summary>
        /// <c>noindex</c>がページのインデックスへの登録を予防していることを判定する。
        /// </summary>
        /// <param name="content">ROBOTSメタデータの値。</param>
        /// <returns><c>content</c>中に<c>noindex</c>が存在する場合は<c>true</c>、それ以外は<c>false</c>。</returns>
        public static bool RobotsIsNoindex(string content)
        {
            // An empty value holds no directive, so nothing is blocked.
            if (content.Length == 0)
            {
                return false;
            }

            var arguments = content.Split(',');
            foreach (var item in arguments)
            {
                // Directives are comma-separated; each is trimmed and compared whole, ignoring
                // case, so "NOINDEX, follow" gives true but "noindexed" gives false.
                if (item.Trim().Equals("noindex", StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// <c>nofollow</c>がページに存在するすべてのリンクを予防していることを判定する。
        /// </summary>
        /// <param name="content">ROBOTSメタデータの値。</param>
        /// <returns><c>content</c>中に<c>nofollow</c>が存在する場合は<c>true</c>、それ以外は<c>false</c>。</returns>
        public static bool RobotsIsNofollow(string content)
        {
            if (content.Length == 0)
            {
                return false;
            }

            var arguments = content.Split(',');
            foreach (var item in arguments)
            {
                // Uses the same token rule as RobotsIsNoindex, so "index, NoFollow" gives true.
                if (item.Trim().Equals("nofollow", StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// ベースURIを示すbase要素を<c>string</c>として返す。
        /// </summary>
        /// <returns>base要素、HTMLに記述が存在しない場合は<c>""</c>。</returns>
        public string GetBase()
        {
            // Only the first base start tag is used; longer names such as basefont are not
            // matched, because \b needs a boundary right after the name.
            var element = getEmptyElements("base");
            if (element.Length == 0)
            {
                return "";
            }

            return element[0];
        }

        /// <summary>
        /// リンクを示すa要素を<c>string</c>[]として返す。
        /// </summary>
        /// <returns>a要素。</returns>
        public string[] GetA()
        {
            // Each a element runs from its start tag to the next closing a tag, inner markup
            // included, so GetHref and GetAnchorText can both be applied to one entry.
            var elements = getElements("a");

            return elements.ToArray();
        }

        /// <summary>
        /// 画像を示すimg要素を<c>string</c>[]として返す。
        /// </summary>
        /// <returns>img要素。</returns>
        public string[] GetImg()
        {
            // img has no closing tag, so only the start tag with its attributes is returned.
            var elements = getEmptyElements("img");

            return elements.ToArray();
        }

        /// <summary>
        /// 複数ページで構成されるがフレームセットとframe要素を<c>string</c>[]として返す。
        /// </summary>
        /// <returns>frame要素。</returns>
        public string[] GetFrame()
        {
            // Only frame tags inside a frameset are collected, in document order. Framesets nest,
            // so the match runs to the last closing tag and frames after an inner frameset stay in.
            var sets = Regex.Matches(_Html, @"<frameset\b[^>]*>.*</frameset\b[^>]*>", OPTIONS).Cast<Match>().Select(e => e.Value);
            var frames = new string[] { };
            foreach (var set in sets)
            {
                // Each frameset text is searched on its own and the results are appended in
                // document order.
                var tmp = getEmptyElements(set, "frame");
                frames = frames.Concat(tmp).ToArray();
            }

            return frames;
        }

        /// <summary>
        /// クリッカブルマップとarea要素を<c>string</c>[]として返す。
        /// </summary>
        /// <returns>area要素。</returns>
        public string[] GetArea()
        {
            // Each map runs to its first closing map tag and area tags are searched only inside
            // it, so areas outside any map are not returned.
            var maps = getElements("map");
            var areas = new string[] { };
            foreach (var map in maps)
            {
                var tmp = getEmptyElements(map, "area");
                areas = areas.Concat(tmp).ToArray();
            }

            return areas;
        }

        //---

        /// <summary>
        /// hrefに設定されているリンクアドレスを取得する。
        /// </summary>
        /// <param name="element"></param>
        /// <returns>hrefに設定されているリンクアドレス。</returns>
        public static string GetHref(string element)
        {
            // Gives an empty string when the element has no href.
            return getAttribute(element, "href");
        }

        /// <summary>
        /// srcに設定されているファイルアドレスを取得する。
        /// </summary>
        /// <param name="element"></param>
        /// <returns>srcに設定されているファイルアドレス。</returns>
        public static string GetSrc(string element)
        {
            return getAttribute(element, "src");
        }

        /// <summary>
        /// altに設定されているファイル説明を取得する。
        /// </summary>
        /// <param name="elment"></param>
        /// <returns>altに設定されているファイル説明。</returns>
        public static string GetAlt(string elment)
        {
            return getAttribute(elment, "alt");
        }

        /// <summary>
        /// リンクやリソースと関係付けられるリンクの種類を表すrelを取得する。
        /// </summary>
        /// <param name="element"></param>
        /// <returns>リンクの種類。</returns>
        public static string GetRel(string element)
        {
            return getAttribute(element, "rel");
        }

        /// <summary>
        /// nofollowがリンクの扱いを検索エンジンのコンテンツについて、情報としてマークしていることを判定する。
        /// </summary>
        /// <param name="linkTypes">リンクの種類。</param>
        /// <returns>
        /// リンクが別のページのふるまいを意図していないと<c>linkType</c>に<c>nofollow</c>が指定
        /// されたことを示す場合は<c>true</c>、それ以外の場合は<c>false</c>。
        /// </returns>
        public static bool RelIsNofollow(string linkTypes)
        {
            if (linkTypes.Length == 0)
            {
                return false;
            }

            // Link types are split on single spaces; empty pieces from doubled spaces just fail
            // the comparison, so "external  nofollow" still gives true.
            var arguments = linkTypes.Split(' ');
            foreach (var item in arguments)
            {
                if (item.Trim().Equals("nofollow", StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// a要素からアンカーテキストを取得する。
        /// </summary>
        /// <param name="element">a要素。</param>
        /// <returns>アンカーテキスト、アンカーテキストがない場合は<c>""</c>。</returns>
        public static string GetAnchorText(string element)
        {
            // The lookarounds keep only the text between the first a start tag and the next a end
            // tag; without an end tag the match fails and the result is empty.
            var anchorText = Regex.Match(element, ANCHOR_TEXT_PATTERN, OPTIONS);
            if (!anchorText.Success)
            {
                return "";
            }

            var text = anchorText.Value;
            // Tags inside the anchor are dropped and only their text is kept before entities are
            // decoded, e.g. "<b>A&amp;B</b>" gives "A&B".
            text = Regex.Replace(text, START_TAG_PATTERN, "", OPTIONS);
            text = Regex.Replace(text, END_TAG_PATTERN, "", OPTIONS);

            // Decoding comes after tag stripping, so an encoded &lt;b&gt; survives as the literal
            // text <b>.
            return HttpUtility.HtmlDecode(text);
        }

        //---

        /// <summary>
        /// base要素からhref属性を取り出した文字列を<see cref="Uri"/>のインスタンスに変換する。
        /// </summary>
        /// <returns>base要素からhref属性を取り出した<see cref="Uri"/>のインスタンス。</returns>
        public Uri GetBaseUri()
        {
            var baseElement = GetBase();
            // Without a base element, links resolve against the page's own address.
            if (baseElement.Length == 0)
            {
                return _Uri;
            }

            // href属性が絶対URIでない場合はこのHTMLのURIを返す。
            var href = HtmlText.GetHref(baseElement);
            Uri result;
            // TryCreate with UriKind.Absolute rejects a relative href such as ../ without
            // throwing.
            if (Uri.TryCreate(href, UriKind.Absolute, out result))
            {
                return result;
            }

            return _Uri;
        }

        //---

        /// <summary>
        /// HTML中のJavaScriptコードやCSSコードとコメントタグによるコメント文を除去する。
        /// （このメソッドは<c>noscript</c>要素を除去しない。）
        /// </summary>
        /// <param name="source">HTML。</param>
        /// <returns>JavaScriptコードやCSSコードとコメントタグによるコメント文を除去した<c>source</c>。</returns>
        private static string purifyHtml(string source)
        {
            // コメントを除去する。
            var result = Regex.Replace(source, COMMENT_PATTERN, "", OPTIONS);

            // スクリプトを除去する。
            result = Regex.Replace(result, SCRIPT_PATTERN, "", OPTIONS);

            // スタイルを除去する。
            result = Regex.Replace(result, STYLE_PATTERN, "", OPTIONS);

            // Comments go first, so a script or style tag inside a comment vanishes with it; each
            // lazy pattern removes one block up to its first closing marker, even across lines.
            return result;
        }

        /// <summary>
        /// タグで囲まれた部分を含む要素を取り出す。
        /// </summary>
        /// <param name="tagName">要素のタグ名。</param>
        /// <returns>
        /// <c>tagName</c>に囲まれた要素の値の配列。
        /// </returns>
        private string[] getElements(string tagName)
        {
            // 引数に指定されたタグ名で囲まれた部分を含む要素を抽出。
            var pattern = @"<" + tagName + @"\b[^>]*>.*?</" + tagName + @"\b[^>]*>";
            // tagName goes into the pattern unescaped, so callers pass plain tag names; the lazy
            // .*? ends each element at the first closing tag of that name, so with nesting the
            // outer element ends at the inner closing tag.
            var matches = Regex.Matches(_Html, pattern, OPTIONS);

            return matches.Cast<Match>().Select(e => e.Value).ToArray();
        }

        /// <summary>
        /// 終了（終了タグが記述されていない）タグを含む要素を取り出す。
        /// </summary>
        /// <param name="tagName">取り出す終了タグの名前。</param>
        /// <returns>
        /// <c>tagName</c>中に存在する終了タグの値の配列。
        /// </returns>
        private string[] getEmptyElements(string tagName)
        {
            // Searches the whole purified document.
            return getEmptyElements(_Html, tagName);
        }

        /// <summary>
        /// 指定した文字列を検索し、その中から終了タグを含む要素を取り出す。
        /// </summary>
        /// <param name="source">検索対象のHTML。</param>
        /// <param name="tagName">取り出す終了タグの名前。</param>
        /// <returns>
        /// <c>tagName</c>中に存在する終了タグの値の配列。
        /// </returns>
        private static string[] getEmptyElements(string source, string tagName)
        {
            // 引数に指定されたタグ名の開始タグを抽出。
            var pattern = @"<" + tagName + @"\b[^>]*>";
            // Matches start tags only, attributes included, so <img src=a.png alt=x /> is returned
            // whole; \b keeps frame from matching frameset.
            var matches = Regex.Matches(source, pattern, OPTIONS);

            return matches.Cast<Match>().Select(e => e.Value).ToArray();
        }

        /// <summary>
        /// 指定した要素の属性値を返す。
        /// </summary>
        /// <param name="element">属性値を含む文字列。</param>
        /// <param name="attributeName">属性名。</param>
        /// <returns>
        /// <c>attribute</c>に指定した属性値まで。
        /// </returns>
        private static string getAttribute(string element, string attributeName)
        {
            // The value may be in double quotes, in single quotes or unquoted, e.g. href='a.html',
            // href="a.html" and href=a.html all give "a.html". The first occurrence in the element
            // wins; a longer name ending in it, such as data-src for src, is not taken.
            var pattern = @"(?<![\w-])" + attributeName + @"\s*=\s*(?:(?<quot>[""'])(?<value>.*?)\k<quot>|(?<value>[^\s>]+))";
            // IgnoreCase lets HREF or Href match; an element string without the attribute,
            // including the empty string from a failed match, gives an empty string.
            var match = Regex.Match(element, pattern, OPTIONS);
            if (!match.Success)
            {
                return "";
            }

            // Entities in the value are decoded, e.g. "a?x=1&amp;y=2" becomes "a?x=1&y=2".
            return HttpUtility.HtmlDecode(match.Groups["value"].Value);
        }
    }
}
