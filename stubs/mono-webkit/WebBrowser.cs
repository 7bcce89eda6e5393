// Stand-in browser engine, not a real one: Mono's WebBrowser control loads it from mono-webkit.dll
// next to the program when MONO_BROWSER_ENGINE=webkit. It renders nothing. It fetches a page over
// HTTP, keeps its text and charset, and tells WinForms that the page has loaded, so that the
// program can show page code and hand edited code back to the pane.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

#pragma warning disable 67

namespace Mono.WebKit
{
    public class WebBrowser : IWebBrowser, INavigation
    {
        private Document document;
        private bool announced;

        public WebBrowser()
        {
            document = new Document(this, "about:blank", "utf-8", "");
        }

        /// <summary>
        /// The window handle and size are ignored and no view is created, while a real engine sets
        /// up its drawing surface in that handle here.
        /// </summary>
        public bool Load(IntPtr handle, int width, int height)
        {
            return true;
        }

        public IDocument Document
        {
            get { return document; }
        }

        public INavigation Navigation
        {
            get { return this; }
        }

        public void Go(string url)
        {
            try
            {
                using (var client = new WebClient())
                {
                    byte[] data = client.DownloadData(url);
                    Encoding encoding = EncodingOf(client.ResponseHeaders[HttpResponseHeader.ContentType], data);
                    document = new Document(this, url, encoding.WebName, encoding.GetString(data));
                }
            }
            catch (System.Exception e)
            {
                Console.Error.WriteLine(url + ": " + e.Message);
                return;
            }
            // The three load events are raised synchronously, before Go returns, while a real
            // engine loads in the background and raises them later; a failed download raises none
            // and keeps the previous document.
            Announce();
        }

        // WinForms drops its document on every Refresh, and each MessageBox refreshes the form:
        // a plain reload announces the page shown again, so that text written into it stays.
        public void Reload(ReloadOption option)
        {
            if (option == ReloadOption.None)
            {
                if (announced)
                {
                    Announce();
                }
            }
            else
            {
                Go(document.Url);
            }
        }

        internal void Announce()
        {
            announced = true;
            LoadStarted?.Invoke(this, new LoadStartedEventArgs(document.Url, null));
            LoadCommited?.Invoke(this, new LoadCommitedEventArgs(document.Url));
            LoadFinished?.Invoke(this, new LoadFinishedEventArgs(document.Url));
        }

        // The charset of the Content-Type header, else of a <meta> near the top, else UTF-8.
        private static Encoding EncodingOf(string contentType, byte[] data)
        {
            const string charset = @"charset\s*=\s*[""']?([\w.:-]+)";
            Match match = Regex.Match(contentType ?? "", charset, RegexOptions.IgnoreCase);
            if (!match.Success)
            {
                string top = Encoding.ASCII.GetString(data, 0, Math.Min(data.Length, 1024));
                match = Regex.Match(top, "<meta[^>]*" + charset, RegexOptions.IgnoreCase);
            }
            try
            {
                return match.Success ? Encoding.GetEncoding(match.Groups[1].Value) : Encoding.UTF8;
            }
            catch (ArgumentException)
            {
                return Encoding.UTF8;
            }
        }

        /// <summary>
        /// These do nothing in this stub, where a real engine resizes, focuses, blurs or shuts down
        /// its view.
        /// </summary>
        public void Resize(int width, int height) { }
        public void Activate() { }
        public void Deactivate() { }
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Shutdown() { }

        /// <summary>
        /// Every member from here on throws NotSupportedException, whereas a real engine provides
        /// scripting, rendering of given HTML, history navigation, stopping and offline mode.
        /// </summary>
        public bool Initialized => throw new NotSupportedException();
        public bool Offline { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public IWindow Window => throw new NotSupportedException();
        public void ExecuteScript(string script) => throw new NotSupportedException();
        public void Render(byte[] data) => throw new NotSupportedException();
        public void Render(string html) => throw new NotSupportedException();
        public void Render(string html, string uri, string contentType) => throw new NotSupportedException();
        public bool CanGoBack => throw new NotSupportedException();
        public bool CanGoForward => throw new NotSupportedException();
        public int HistoryCount => throw new NotSupportedException();
        public bool Back() => throw new NotSupportedException();
        public bool Forward() => throw new NotSupportedException();
        public void Go(int index) => throw new NotSupportedException();
        public void Go(int index, bool relative) => throw new NotSupportedException();
        public void Go(string url, LoadFlags flags) => throw new NotSupportedException();
        public void Home() => throw new NotSupportedException();
        public void Reload() => throw new NotSupportedException();
        public void Stop() => throw new NotSupportedException();

        public event LoadStartedEventHandler LoadStarted;
        public event LoadCommitedEventHandler LoadCommited;
        public event LoadFinishedEventHandler LoadFinished;
        /// <summary>
        /// Only the three load events above are ever raised; these others are declared and never
        /// fired, unlike a real engine.
        /// </summary>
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
    }

    // The loaded page: a document that is its own root element, whose OuterHTML is the page's text.
    public class Document : IDocument, IElement
    {
        private readonly WebBrowser browser;
        private string html;

        public Document(WebBrowser browser, string url, string charset, string html)
        {
            this.browser = browser;
            Url = url;
            Charset = charset;
            this.html = html;
        }

        public string Url { get; }
        public string Charset { get; set; }

        public IElement DocumentElement
        {
            get { return this; }
        }

        // Writing the text makes it the page shown, as a browser's DocumentText does.
        public string OuterHTML
        {
            get
            {
                return html;
            }
            set
            {
                html = value;
                browser.Announce();
            }
        }

        /// <summary>
        /// Apart from Url, Charset, DocumentElement and OuterHTML, every member throws
        /// NotSupportedException rather than exposing a DOM tree as a real engine's document does.
        /// </summary>
        public IAttribute CreateAttribute(string name) => throw new NotSupportedException();
        public IElement CreateElement(string tagName) => throw new NotSupportedException();
        public IElement GetElement(int x, int y) => throw new NotSupportedException();
        public IElement GetElementById(string id) => throw new NotSupportedException();
        public IElementCollection GetElementsByTagName(string id) => throw new NotSupportedException();
        public string InvokeScript(string script) => throw new NotSupportedException();
        public void Write(string text) => throw new NotSupportedException();
        public IElement Active => throw new NotSupportedException();
        public string ActiveLinkColor { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public IElementCollection Anchors => throw new NotSupportedException();
        public IElementCollection Applets => throw new NotSupportedException();
        public string BackColor { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public string Background { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public IElement Body => throw new NotSupportedException();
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
        public string Title { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public string VisitedLinkColor { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public IWindow Window => throw new NotSupportedException();
        public event EventHandler LoadStopped;

        public IElement AppendChild(IElement child) => throw new NotSupportedException();
        public void Blur() => throw new NotSupportedException();
        public void Focus() => throw new NotSupportedException();
        public string GetAttribute(string name) => throw new NotSupportedException();
        public bool HasAttribute(string name) => throw new NotSupportedException();
        public void ScrollIntoView(bool alignWithTop) => throw new NotSupportedException();
        public void SetAttribute(string name, string value) => throw new NotSupportedException();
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
        public string TagName => throw new NotSupportedException();

        public INode AppendChild(INode child) => throw new NotSupportedException();
        public void AttachEventHandler(string eventName, Delegate handler) => throw new NotSupportedException();
        public void AttachEventHandler(string eventName, EventHandler handler) => throw new NotSupportedException();
        public void DetachEventHandler(string eventName, Delegate handler) => throw new NotSupportedException();
        public void DetachEventHandler(string eventName, EventHandler handler) => throw new NotSupportedException();
        public void FireEvent(string eventName) => throw new NotSupportedException();
        public INode InsertBefore(INode newChild, INode refChild) => throw new NotSupportedException();
        public INode RemoveChild(INode child) => throw new NotSupportedException();
        public INode ReplaceChild(INode newChild, INode oldChild) => throw new NotSupportedException();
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
        public event NodeEventHandler Click, DoubleClick, KeyDown, KeyPress, KeyUp, MouseDown, MouseEnter,
            MouseLeave, MouseMove, MouseOver, MouseUp, OnBlur, OnFocus;
    }
}
