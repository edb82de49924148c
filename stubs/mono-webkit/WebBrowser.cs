// Stand-in for a browser engine, not a renderer: Mono's WebBrowser needs Gecko, which this machine
// lacks, and loads this assembly instead when MONO_BROWSER_ENGINE=webkit. It loads a page's text
// (file:// from disk, http:// by a real request) and raises the load events that Mono's WebBrowser
// waits for. It draws nothing and runs no script; it keeps a minimal document (html, head, body)
// that scripts of the launcher can add elements to. A page whose script opens a window has that
// request raised once it has loaded: nothing is played, so the page is at its end.
// Members that the launcher's pages do not reach throw NotImplementedException.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
	/// <summary>
	/// Go only stores the url and starts the timer, whose tick stops it and calls LoadPage, so a
	/// second Go before that tick loads only the last url. LoadPage raises LoadStarted, whose
	/// handler may cancel the load, then reads the text and puts a new Document in place. It then
	/// raises LoadCommited and LoadFinished through Loaded, which Reload also calls for a page that
	/// is already loaded.
	/// </summary>
	public class WebBrowser : IWebBrowser, INavigation
	{
		private Document document;
		private string url;
		private bool initialized;
		private System.Windows.Forms.Timer pending;

		public WebBrowser()
		{
			// Loads run from the message loop of the thread that asked for them, as a real engine's do.
			pending = new System.Windows.Forms.Timer();
			pending.Interval = 1;
			pending.Tick += delegate { pending.Stop(); LoadPage(); };
		}

		/// <summary>
		/// The handle and size are ignored and no native view is made, whereas a real engine puts
		/// its view into that window.
		/// </summary>
		public bool Load(IntPtr handle, int width, int height) { initialized = true; return true; }
		public void Shutdown() { pending.Dispose(); }
		public void Activate() { }
		public void Deactivate() { }
		public void FocusIn(FocusOption focus) { }
		public void FocusOut() { }
		public void Resize(int width, int height) { }
		public void ExecuteScript(string script) { }
		public void Render(byte[] data) { throw new NotImplementedException(); }
		public void Render(string html) { throw new NotImplementedException(); }
		public void Render(string html, string uri, string contentType) { throw new NotImplementedException(); }

		public IDocument Document { get { return document; } }
		public bool Initialized { get { return initialized; } }
		public INavigation Navigation { get { return this; } }
		public bool Offline { get; set; }
		public IWindow Window { get { throw new NotImplementedException(); } }

		public event AlertEventHandler Alert;
		public event ContextMenuEventHandler ContextMenuShown;
		public event CreateNewWindowEventHandler CreateNewWindow;
		public event EventHandler Focus;
		public event NodeEventHandler KeyDown;
		public event NodeEventHandler KeyPress;
		public event NodeEventHandler KeyUp;
		public event LoadCommitedEventHandler LoadCommited;
		public event LoadFinishedEventHandler LoadFinished;
		public event LoadStartedEventHandler LoadStarted;
		public event NodeEventHandler MouseClick;
		public event NodeEventHandler MouseDoubleClick;
		public event NodeEventHandler MouseDown;
		public event NodeEventHandler MouseEnter;
		public event NodeEventHandler MouseLeave;
		public event NodeEventHandler MouseMove;
		public event NodeEventHandler MouseUp;
		public event NavigationRequestedEventHandler NavigationRequested;
		public event Mono.WebBrowser.ProgressChangedEventHandler ProgressChanged;
		public event SecurityChangedEventHandler SecurityChanged;
		public event StatusChangedEventHandler StatusChanged;

		#region navigation
		public void Go(string url)
		{
			this.url = url;
			pending.Start();
		}

		public void Go(string url, LoadFlags flags) { Go(url); }

		/// <summary>
		/// Mono's WebBrowser reloads on every repaint request (Control.Refresh, which it calls on
		/// any change of Enabled, from whichever thread shows a dialog), so a page that has loaded
		/// is loaded again at once as it stands: same document, load events, no new window.
		/// A load still pending is left to run.
		/// </summary>
		public void Reload()
		{
			if (document != null && !pending.Enabled)
			{
				Loaded();
			}
		}

		public void Reload(ReloadOption option) { Reload(); }
		public void Stop() { pending.Stop(); }
		public bool Back() { throw new NotImplementedException(); }
		public bool Forward() { throw new NotImplementedException(); }
		public bool CanGoBack { get { throw new NotImplementedException(); } }
		public bool CanGoForward { get { throw new NotImplementedException(); } }
		public int HistoryCount { get { throw new NotImplementedException(); } }
		public void Go(int index) { throw new NotImplementedException(); }
		public void Go(int index, bool relative) { throw new NotImplementedException(); }
		public void Home() { throw new NotImplementedException(); }
		#endregion

		private void LoadPage()
		{
			LoadStartedEventArgs started = new LoadStartedEventArgs(url, "");
			if (LoadStarted != null) LoadStarted(this, started);
			if (started.Cancel)
			{
				return;
			}

			string text;
			try
			{
				Uri uri = new Uri(url);
				if (uri.IsFile)
				{
					text = File.ReadAllText(uri.LocalPath);
				}
				else
				{
					using (WebClient client = new WebClient())
					{
						text = client.DownloadString(uri);
					}
				}
			}
			catch (System.Exception e)
			{
				text = "";
				if (StatusChanged != null) StatusChanged(this, new StatusChangedEventArgs(e.Message, 0));
			}

			document = new Document(url, text);
			Loaded();
			if (text.Contains("window.open(") && CreateNewWindow != null)
			{
				CreateNewWindow(this, new CreateNewWindowEventArgs(false));
			}
		}

		private void Loaded()
		{
			if (LoadCommited != null) LoadCommited(this, new LoadCommitedEventArgs(url));
			if (LoadFinished != null) LoadFinished(this, new LoadFinishedEventArgs(url));
		}
	}

	public class Node : INode
	{
		internal List<INode> children = new List<INode>();

		public INode AppendChild(INode child)
		{
			children.Add(child);
			return child;
		}

		public INode RemoveChild(INode child) { throw new NotImplementedException(); }
		public INode FirstChild { get { throw new NotImplementedException(); } }
		public INode LastChild { get { throw new NotImplementedException(); } }
		public INode Parent { get { throw new NotImplementedException(); } }
		public IDocument Owner { get { throw new NotImplementedException(); } }

		public void AttachEventHandler(string eventName, Delegate handler) { }
		public void AttachEventHandler(string eventName, EventHandler handler) { }
		public void DetachEventHandler(string eventName, Delegate handler) { }
		public void DetachEventHandler(string eventName, EventHandler handler) { }
		public void FireEvent(string eventName) { throw new NotImplementedException(); }
		public INode InsertBefore(INode newChild, INode refChild) { throw new NotImplementedException(); }
		public INode ReplaceChild(INode newChild, INode oldChild) { throw new NotImplementedException(); }
		public IntPtr AccessibleObject { get { throw new NotImplementedException(); } }
		public IAttributeCollection Attributes { get { throw new NotImplementedException(); } }
		public INodeList ChildNodes { get { throw new NotImplementedException(); } }
		public string LocalName { get { throw new NotImplementedException(); } }
		public INode Next { get { throw new NotImplementedException(); } }
		public INode Previous { get { throw new NotImplementedException(); } }
		public NodeType Type { get { throw new NotImplementedException(); } }
		public string Value { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

		public event NodeEventHandler Click;
		public event NodeEventHandler DoubleClick;
		public event NodeEventHandler KeyDown;
		public event NodeEventHandler KeyPress;
		public event NodeEventHandler KeyUp;
		public event NodeEventHandler MouseDown;
		public event NodeEventHandler MouseEnter;
		public event NodeEventHandler MouseLeave;
		public event NodeEventHandler MouseMove;
		public event NodeEventHandler MouseOver;
		public event NodeEventHandler MouseUp;
		public event NodeEventHandler OnBlur;
		public event NodeEventHandler OnFocus;

		/// <summary>
		/// A tag name of "*" matches no element here, whereas the DOM's getElementsByTagName("*")
		/// returns every element.
		/// </summary>
		public IElementCollection GetElementsByTagName(string id)
		{
			ElementList found = new ElementList();
			Collect(id, found);
			return found;
		}

		private void Collect(string tagName, ElementList found)
		{
			foreach (INode child in children)
			{
				Element element = child as Element;
				if (element != null)
				{
					if (string.Equals(element.TagName, tagName, StringComparison.OrdinalIgnoreCase))
					{
						found.Add(element);
					}
					element.Collect(tagName, found);
				}
			}
		}
	}

	public class Element : Node, IElement
	{
		private string tagName;
		private Dictionary<string, string> attributes = new Dictionary<string, string>();

		public Element(string tagName)
		{
			this.tagName = tagName.ToUpperInvariant();
		}

		public string TagName { get { return tagName; } }
		public IElement AppendChild(IElement child) { return (IElement)base.AppendChild(child); }
		/// <summary>
		/// An attribute that was never set gives an empty string here, whereas the DOM's
		/// getAttribute gives null.
		/// </summary>
		public string GetAttribute(string name) { string value; return attributes.TryGetValue(name, out value) ? value : ""; }
		public void SetAttribute(string name, string value) { attributes[name] = value; }
		public bool HasAttribute(string name) { throw new NotImplementedException(); }
		public IElementCollection All { get { throw new NotImplementedException(); } }
		public IElementCollection Children { get { throw new NotImplementedException(); } }
		public void Blur() { throw new NotImplementedException(); }
		public void Focus() { throw new NotImplementedException(); }
		public void ScrollIntoView(bool alignWithTop) { throw new NotImplementedException(); }
		public int ClientHeight { get { throw new NotImplementedException(); } }
		public int ClientWidth { get { throw new NotImplementedException(); } }
		public Stream ContentStream { get { throw new NotImplementedException(); } }
		public bool Disabled { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public string InnerHTML { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public string InnerText { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public int OffsetHeight { get { throw new NotImplementedException(); } }
		public int OffsetLeft { get { throw new NotImplementedException(); } }
		public IElement OffsetParent { get { throw new NotImplementedException(); } }
		public int OffsetTop { get { throw new NotImplementedException(); } }
		public int OffsetWidth { get { throw new NotImplementedException(); } }
		public string OuterHTML { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public string OuterText { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public int ScrollHeight { get { throw new NotImplementedException(); } }
		public int ScrollLeft { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public int ScrollTop { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public int ScrollWidth { get { throw new NotImplementedException(); } }
		public string Style { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public int TabIndex { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	}

	public class Document : Node, IDocument
	{
		private string url;
		private Element html;

		public Document(string url, string text)
		{
			this.url = url;
			html = new Element("html");
			base.AppendChild(html);
			html.AppendChild((IElement)new Element("head"));
			html.AppendChild((IElement)new Element("body"));
			int start = text.IndexOf("<title>", StringComparison.OrdinalIgnoreCase);
			int end = text.IndexOf("</title>", StringComparison.OrdinalIgnoreCase);
			// Title is the raw text between the first <title> and the first </title> (7 is the
			// length of "<title>"). Its whitespace and entities are kept as written, whereas a
			// real document's title has its whitespace collapsed and its entities decoded. If
			// either tag is absent, or the closing tag comes first, the title is an empty string.
			Title = (start >= 0 && end > start) ? text.Substring(start + 7, end - start - 7) : "";
		}

		public IElement CreateElement(string tagName) { return new Element(tagName); }
		/// <summary>Runs nothing: the stand-in has no script engine.</summary>
		public string InvokeScript(string script) { return null; }
		public IElement DocumentElement { get { return html; } }
		public IElement Body { get { throw new NotImplementedException(); } }
		public string Title { get; set; }
		public string Url { get { return url; } }

		public IAttribute CreateAttribute(string name) { throw new NotImplementedException(); }
		public IElement GetElement(int x, int y) { throw new NotImplementedException(); }
		public IElement GetElementById(string id) { throw new NotImplementedException(); }
		public void Write(string text) { throw new NotImplementedException(); }
		public IElement Active { get { throw new NotImplementedException(); } }
		public string ActiveLinkColor { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public IElementCollection Anchors { get { throw new NotImplementedException(); } }
		public IElementCollection Applets { get { throw new NotImplementedException(); } }
		public string BackColor { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public string Background { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public string Charset { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public string Cookie { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public IDocumentType DocType { get { throw new NotImplementedException(); } }
		public string Domain { get { throw new NotImplementedException(); } }
		public string ForeColor { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public IElementCollection Forms { get { throw new NotImplementedException(); } }
		public IElementCollection Images { get { throw new NotImplementedException(); } }
		public IDOMImplementation Implementation { get { throw new NotImplementedException(); } }
		public string LinkColor { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public IElementCollection Links { get { throw new NotImplementedException(); } }
		public IStylesheetList Stylesheets { get { throw new NotImplementedException(); } }
		public string VisitedLinkColor { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public IWindow Window { get { throw new NotImplementedException(); } }

		public event EventHandler LoadStopped;
	}

	public class ElementList : ArrayList, IElementCollection
	{
		IElement IElementCollection.this[int index] { get { return (IElement)base[index]; } set { base[index] = value; } }
		INode INodeList.this[int index] { get { return (INode)base[index]; } set { base[index] = value; } }
	}
}
