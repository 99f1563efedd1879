// A plain stand-in for the renderer engine behind the browser pane under Mono. Mono's
// System.Windows.Forms.WebBrowser loads it when MONO_BROWSER_ENGINE=webkit (the assembly
// mono-webkit beside the program). It fetches pages over HTTP(S) and exposes the URL, the title,
// the HTML and the elements by tag name; it draws nothing. Members Mono never calls throw.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

#pragma warning disable 67 // events of the interfaces that this engine never raises

namespace Mono.WebKit
{
    public class WebBrowser : IWebBrowser
    {
        private readonly Navigation navigation;
        private SynchronizationContext context;
        private Document document;

        public WebBrowser() { navigation = new Navigation(this); }

        public IDocument Document => document;
        public INavigation Navigation => navigation;
        public bool Offline { get; set; }

        public event LoadStartedEventHandler LoadStarted;
        public event LoadCommitedEventHandler LoadCommited;
        public event LoadFinishedEventHandler LoadFinished;
        public event AlertEventHandler Alert;
        public event ContextMenuEventHandler ContextMenuShown;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event EventHandler Focus;
        public event NavigationRequestedEventHandler NavigationRequested;
        public event ProgressChangedEventHandler ProgressChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event StatusChangedEventHandler StatusChanged;
        public event NodeEventHandler KeyDown, KeyPress, KeyUp, MouseClick, MouseDoubleClick, MouseDown,
            MouseEnter, MouseLeave, MouseMove, MouseUp;

        // Called on the UI thread by WebBrowserBase's constructor, where the WinForms context is current.
        public bool Load(IntPtr handle, int width, int height)
        {
            context = SynchronizationContext.Current ?? new SynchronizationContext();
            return true;
        }

        public void Shutdown() { navigation.Stop(); }
        public void Activate() { }
        public void Deactivate() { }
        public void FocusOut() { }
        public void Resize(int width, int height) { }

        // WebBrowser.DocumentStream: the stream's bytes become the page just loaded.
        public void Render(byte[] data) { document = new Document(document?.Url ?? "about:blank", Encoding.UTF8.GetString(data)); }

        public bool Initialized => throw new NotSupportedException();
        public IWindow Window => throw new NotSupportedException();
        public void ExecuteScript(string script) { throw new NotSupportedException(); }
        public void FocusIn(FocusOption focus) { throw new NotSupportedException(); }
        public void Render(string html) { throw new NotSupportedException(); }
        public void Render(string html, string uri, string contentType) { throw new NotSupportedException(); }

        internal void Post(SendOrPostCallback load) { context.Post(load, null); }

        // One load, on the UI thread: while LoadStarted runs the document is still the old page.
        internal void Run(string address, int historyIndex)
        {
            var started = new LoadStartedEventArgs(address, "");
            LoadStarted?.Invoke(this, started);
            if (started.Cancel)
                return;
            document = Fetch(address);
            navigation.Commit(document.Url, historyIndex);
            LoadCommited?.Invoke(this, new LoadCommitedEventArgs(document.Url));
            LoadFinished?.Invoke(this, new LoadFinishedEventArgs(document.Url));
        }

        private static Document Fetch(string address)
        {
            if (address == "about:blank")
                return new Document(address, "");
            try
            {
                var request = WebRequest.Create(address);
                if (request is HttpWebRequest http)
                    http.UserAgent = "Mozilla/5.0 (compatible; mono-webkit stand-in)";
                using (var response = request.GetResponse())
                    return Read(response);
            }
            catch (WebException e) when (e.Response != null)
            {
                using (e.Response)
                    return Read(e.Response);
            }
            catch (System.Exception)
            {
                return new Document(address, "");
            }
        }

        // An HTML answer is decoded with the charset of its header or its meta element; any other
        // answer (an image) is a document with no elements.
        private static Document Read(WebResponse response)
        {
            string url = response.ResponseUri.AbsoluteUri, type = response.ContentType ?? "";
            if (type.IndexOf("html", StringComparison.OrdinalIgnoreCase) < 0)
                return new Document(url, "");
            var data = new MemoryStream();
            using (var stream = response.GetResponseStream())
                stream.CopyTo(data);
            const string charset = @"charset\s*=\s*[""']?([\w.:-]+)";
            var match = Regex.Match(type, charset, RegexOptions.IgnoreCase);
            if (!match.Success)
                match = Regex.Match(Encoding.ASCII.GetString(data.ToArray(), 0, (int)Math.Min(data.Length, 4096)), charset, RegexOptions.IgnoreCase);
            Encoding encoding;
            try { encoding = Encoding.GetEncoding(match.Groups[1].Value); }
            catch (ArgumentException) { encoding = Encoding.UTF8; }
            data.Position = 0;
            using (var reader = new StreamReader(data, encoding, true))
                return new Document(url, reader.ReadToEnd());
        }
    }

    internal class Navigation : INavigation
    {
        private readonly WebBrowser browser;
        private readonly List<string> history = new List<string>();
        private int index = -1, generation;

        public Navigation(WebBrowser browser) { this.browser = browser; }

        public bool CanGoBack => index > 0;
        public bool CanGoForward => index < history.Count - 1;
        public int HistoryCount => history.Count;

        public void Go(string url) { Post(Absolute(url), -1); }
        public void Go(string url, LoadFlags flags) { Go(url); }
        public bool Back() { return Move(index - 1); }
        public bool Forward() { return Move(index + 1); }
        public void Home() { Go("about:blank"); }
        public void Reload() { if (index >= 0) Post(history[index], index); }
        public void Reload(ReloadOption option) { Reload(); }
        public void Stop() { generation++; }
        public void Go(int index) { throw new NotSupportedException(); }
        public void Go(int index, bool relative) { throw new NotSupportedException(); }

        // historyIndex -1 is a new address (forward history is dropped); otherwise the entry to move to.
        private void Post(string url, int historyIndex)
        {
            int posted = generation;
            browser.Post(state => { if (posted == generation) browser.Run(url, historyIndex); });
        }

        private bool Move(int historyIndex)
        {
            if (historyIndex < 0 || historyIndex >= history.Count)
                return false;
            Post(history[historyIndex], historyIndex);
            return true;
        }

        internal void Commit(string url, int historyIndex)
        {
            if (historyIndex >= 0)
            {
                index = historyIndex;
                return;
            }
            history.RemoveRange(index + 1, history.Count - index - 1);
            history.Add(url);
            index = history.Count - 1;
        }

        // Mono's WebBrowser makes a Uri of every address the engine reports, so it must be absolute.
        private static string Absolute(string url)
        {
            Uri uri;
            return Uri.TryCreate(url, UriKind.Absolute, out uri) || Uri.TryCreate("http://" + url, UriKind.Absolute, out uri)
                ? uri.AbsoluteUri : "about:blank";
        }
    }

    internal class Document : Node, IDocument
    {
        private readonly string html;

        public Document(string url, string html) { Url = url; this.html = html; }

        public string Url { get; }
        public IElement DocumentElement => new Element("HTML", html, "");

        public string Title
        {
            get
            {
                // This takes the first title tag anywhere in the raw text, even one inside a
                // comment or a script. A parsed DOM, as in a real engine, takes only the
                // document's actual title element.
                var match = Regex.Match(html, @"<title\b[^>]*>(.*?)</title\s*>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                return match.Success ? WebUtility.HtmlDecode(match.Groups[1].Value).Trim() : "";
            }
            set { throw new NotSupportedException(); }
        }

        // One element for each start tag of that name; quoted attribute values may hold '>'.
        public IElementCollection GetElementsByTagName(string tag)
        {
            // Tags are found by scanning the raw HTML, so start tags inside comments, scripts or
            // CDATA are returned as elements too. A real engine builds a DOM tree and returns only
            // parsed elements.
            var pattern = "<(" + Regex.Escape(tag) + @")(?=[\s/>])((?>=\s*""[^""]*""|=\s*'[^']*'|[^>])*)>";
            return new ElementCollection(Regex.Matches(html, pattern, RegexOptions.IgnoreCase).Cast<Match>()
                .Select(m => (IElement)new Element(m.Groups[1].Value.ToUpperInvariant(), m.Value, m.Groups[2].Value)).ToList());
        }

        public event EventHandler LoadStopped;
        public IElement Active => throw new NotSupportedException();
        public string ActiveLinkColor { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public IElementCollection Anchors => throw new NotSupportedException();
        public IElementCollection Applets => throw new NotSupportedException();
        public string BackColor { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public string Background { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public IElement Body => throw new NotSupportedException();
        public string Charset { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public string Cookie { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public IDocumentType DocType => throw new NotSupportedException();
        public string Domain => throw new NotSupportedException();
        public string ForeColor { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public IElementCollection Forms => throw new NotSupportedException();
        public IElementCollection Images => throw new NotSupportedException();
        public IDOMImplementation Implementation => throw new NotSupportedException();
        public string LinkColor { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public IElementCollection Links => throw new NotSupportedException();
        public IStylesheetList Stylesheets => throw new NotSupportedException();
        public string VisitedLinkColor { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public IWindow Window => throw new NotSupportedException();
        public IAttribute CreateAttribute(string name) { throw new NotSupportedException(); }
        public IElement CreateElement(string tagName) { throw new NotSupportedException(); }
        public IElement GetElement(int x, int y) { throw new NotSupportedException(); }
        public IElement GetElementById(string id) { throw new NotSupportedException(); }
        public string InvokeScript(string script) { throw new NotSupportedException(); }
        public void Write(string text) { throw new NotSupportedException(); }
    }

    internal class Element : Node, IElement
    {
        private readonly string outerHtml, attributes;

        // attributes is the text of the start tag after its name.
        public Element(string tagName, string outerHtml, string attributes)
        {
            TagName = tagName;
            this.outerHtml = outerHtml;
            this.attributes = attributes;
        }

        public string TagName { get; }
        public string OuterHTML { get => outerHtml; set => throw new NotSupportedException(); }

        public string GetAttribute(string name) { return Attribute(name) ?? ""; }
        public bool HasAttribute(string name) { return Attribute(name) != null; }

        private string Attribute(string name)
        {
            foreach (Match m in Regex.Matches(attributes, @"([^\s=/>""']+)(?:\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]*)))?"))
                if (string.Equals(m.Groups[1].Value, name, StringComparison.OrdinalIgnoreCase))
                    return WebUtility.HtmlDecode(m.Groups[2].Value + m.Groups[3].Value + m.Groups[4].Value);
            return null;
        }

        public IElementCollection All => throw new NotSupportedException();
        public IElementCollection Children => throw new NotSupportedException();
        public int ClientHeight => throw new NotSupportedException();
        public int ClientWidth => throw new NotSupportedException();
        public Stream ContentStream => throw new NotSupportedException();
        public bool Disabled { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public string InnerHTML { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public string InnerText { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public int OffsetHeight => throw new NotSupportedException();
        public int OffsetLeft => throw new NotSupportedException();
        public IElement OffsetParent => throw new NotSupportedException();
        public int OffsetTop => throw new NotSupportedException();
        public int OffsetWidth => throw new NotSupportedException();
        public string OuterText { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public int ScrollHeight => throw new NotSupportedException();
        public int ScrollLeft { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public int ScrollTop { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public int ScrollWidth => throw new NotSupportedException();
        public string Style { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public int TabIndex { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public IElement AppendChild(IElement child) { throw new NotSupportedException(); }
        public void Blur() { throw new NotSupportedException(); }
        public void Focus() { throw new NotSupportedException(); }
        public IElementCollection GetElementsByTagName(string tag) { throw new NotSupportedException(); }
        public void ScrollIntoView(bool alignWithTop) { throw new NotSupportedException(); }
        public void SetAttribute(string name, string value) { throw new NotSupportedException(); }
    }

    // Read-only: the IList members that would change it throw NotSupportedException.
    internal class ElementCollection : ReadOnlyCollection<IElement>, IElementCollection
    {
        public ElementCollection(IList<IElement> elements) : base(elements) { }

        IElement IElementCollection.this[int index] { get => this[index]; set => throw new NotSupportedException(); }
        INode INodeList.this[int index] { get => this[index]; set => throw new NotSupportedException(); }
    }

    // The DOM node members, none of which Mono's WebBrowser reaches for the program's use.
    internal abstract class Node : INode
    {
        public event NodeEventHandler Click, DoubleClick, KeyDown, KeyPress, KeyUp, MouseDown, MouseEnter,
            MouseLeave, MouseMove, MouseOver, MouseUp, OnBlur, OnFocus;

        public IntPtr AccessibleObject => throw new NotSupportedException();
        public IAttributeCollection Attributes => throw new NotSupportedException();
        public INodeList ChildNodes => throw new NotSupportedException();
        public INode FirstChild => throw new NotSupportedException();
        public INode LastChild => throw new NotSupportedException();
        public string LocalName => throw new NotSupportedException();
        public INode Next => throw new NotSupportedException();
        public IDocument Owner => throw new NotSupportedException();
        public INode Parent => throw new NotSupportedException();
        public INode Previous => throw new NotSupportedException();
        public NodeType Type => throw new NotSupportedException();
        public string Value { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public INode AppendChild(INode child) { throw new NotSupportedException(); }
        public void AttachEventHandler(string eventName, Delegate handler) { throw new NotSupportedException(); }
        public void AttachEventHandler(string eventName, EventHandler handler) { throw new NotSupportedException(); }
        public void DetachEventHandler(string eventName, Delegate handler) { throw new NotSupportedException(); }
        public void DetachEventHandler(string eventName, EventHandler handler) { throw new NotSupportedException(); }
        public void FireEvent(string eventName) { throw new NotSupportedException(); }
        public INode InsertBefore(INode newChild, INode refChild) { throw new NotSupportedException(); }
        public INode RemoveChild(INode child) { throw new NotSupportedException(); }
        public INode ReplaceChild(INode newChild, INode oldChild) { throw new NotSupportedException(); }
    }
}
