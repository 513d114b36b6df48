/*
 * Hosts a web browser control in a tab view, shows the page at CurrentURL and prints it,
 * optionally with the tab's user notes. FormShow builds the browser and its wrapper once, and
 * DestroyBrowser frees them. m_FormShown decides whether setting CurrentURL navigates at once or
 * only stores the address for that first show. Print adds a notes element to the page body, pumps
 * messages until the browser is idle, prints without a dialog, then removes the element again.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Wrapper.WebBrowserWrapperLib;
using LRView;

namespace LRHTMLView
{
	[TUnitNameAttribute("LRHTMLView")]
	 ///<summary>Summary description for TLra_HtmlView.</summary>
	public class TLra_HtmlView : TLra_TabView
	{
		internal string m_CurrentURL;
		/// <summary>
		/// Set once the browser exists and cleared only in FormCreate, so later FormShow calls keep
		/// the same browser.
		/// </summary>
		internal bool m_FormShown;
		protected internal AxInterop.SHDocVw.AxWebBrowser m_Browser;
		protected internal TImpWebBrowserWrapper ImpWebBrowserWrapper1;
		public void FormShow(object Sender)
		{
			if(!(m_FormShown))
			{
				// Frees any leftover browser and wrapper before new ones are built.
				DestroyBrowser();
				// Create OCX Control Wrapper:
				ImpWebBrowserWrapper1 = new TImpWebBrowserWrapper(this);
				m_Browser = ImpWebBrowserWrapper1.GetWebBrowser();
				ImpWebBrowserWrapper1.Align = TAlign.alClient;
				// Uses whatever CurrentURL holds so far, so an address set before the form was
				// shown loads here.
				m_Browser.Navigate(CurrentURL, ref OfficeWorkarounds.Units.OfficeWorkarounds.EmptyParam, ref OfficeWorkarounds.Units.OfficeWorkarounds.EmptyParam, 
					ref OfficeWorkarounds.Units.OfficeWorkarounds.EmptyParam, ref OfficeWorkarounds.Units.OfficeWorkarounds.EmptyParam);
				AssignEventHandlers();
				//Make sure that we can NOT open files from explorer and paste them into the webBrowser control
				m_Browser.RegisterAsDropTarget = false;
				m_FormShown = true;
			}
		}
		
		public void FormDestroy(object Sender) {
			DestroyBrowser();
		}
		
		public void FormCreate(object Sender)
		{
			m_FormShown=false;
		}
		internal void DestroyBrowser()
		{
			// Handlers are detached only while a browser exists. FreeAndNil then sets each local
			// to nil, so the as-casts leave both fields null.
			if(m_Browser != null)
			{
				RemoveEventHandlers();
			}
			object BrowserRef = m_Browser;
			 SysUtils.FreeAndNil(ref BrowserRef);
			m_Browser = BrowserRef as AxInterop.SHDocVw.AxWebBrowser;
			object WrapperRef = ImpWebBrowserWrapper1;
			SysUtils.FreeAndNil(ref WrapperRef);
			ImpWebBrowserWrapper1 = WrapperRef as TImpWebBrowserWrapper;
		}
		
		internal void AppendNotes() {
			object x;
			mshtml.IHTMLDocument3 HTMLDoc;
			mshtml.IHTMLElementCollection BodyCol;
			mshtml.IHTMLElement HTMLElement;
			string Notes;
			string HTML;
			
			// Nothing is appended when no document is loaded, it lacks IHTMLDocument3, or it has
			// no body element.
			HTMLDoc = m_Browser.Document as mshtml.IHTMLDocument3;
			if(HTMLDoc != null)
			{
				BodyCol = HTMLDoc.getElementsByTagName("body");
				if((object)BodyCol != null)
				{
					x = BodyCol.item(null, 0);
					HTMLElement = (object)x as mshtml.IHTMLElement;
					if(HTMLElement != null)
					{
						// append user notes div at the end of the body
						if(GetTabUserNotes() == null)
						{
							Notes = "";
						}
						else
						{
							// Encoding runs before line breaks become <br />, so markup characters
							// in the notes show as text while lines still break. With a CR LF line
							// break, the lines "a<b" and "c" become "a&lt;b<br />c".
							Notes = System.Net.WebUtility.HtmlEncode(GetTabUserNotes().Text);
							Notes = Notes.Replace(GetTabUserNotes().LineBreak, "<br />");
						}
						// The element id passed here must match the id RemoveNotes looks up.
						HTML = SysUtils.Format(Borland.Delphi.Units.System.LoadResString(typeof(Units.LRHTMLView), Units.LRHTMLView.UserNotesHTML), new object[]{"UserNotesSection", Notes});
						// "beforeEnd" places the notes after all existing body content.
						HTMLElement.insertAdjacentHTML("beforeEnd", HTML);
					}
				}
			}								
		}
		
		internal void RemoveNotes() {
			mshtml.IHTMLDocument3 HTMLDoc;
			mshtml.IHTMLElement HTMLElement;
			mshtml.IHTMLDOMNode Node;
			
			
			HTMLDoc = m_Browser.Document as mshtml.IHTMLDocument3;
			if(HTMLDoc != null)
			{
				// locate user notes div
				HTMLElement = HTMLDoc.getElementById("UserNotesSection");
				Node = HTMLElement as mshtml.IHTMLDOMNode;
				if(Node != null)
				{
					// remove
					Node.removeNode(true);
				}
			}								
		}
		
		/// <summary>
		/// Empty hooks for subclasses. They are called after FormShow starts navigation and before
		/// DestroyBrowser frees the browser.
		/// </summary>
		protected internal virtual void AssignEventHandlers()
		{
		}
		
		protected internal virtual void RemoveEventHandlers()
		{
		}
		[Browsable(false)]
		public string CurrentURL {
			get {
				string Result;

				Result = m_CurrentURL;
				return Result;
			}
			[param: In]
			set {
				string _value = value;
				m_CurrentURL = _value;
				// Before the first show there is no browser, so the address is only stored.
				if(m_FormShown)
				{
					m_Browser.Navigate(_value, ref OfficeWorkarounds.Units.OfficeWorkarounds.EmptyParam, ref OfficeWorkarounds.Units.OfficeWorkarounds.EmptyParam,
						 ref OfficeWorkarounds.Units.OfficeWorkarounds.EmptyParam, ref OfficeWorkarounds.Units.OfficeWorkarounds.EmptyParam);
				}
			}
		}
		
		public void Print([DefaultParameterValue(false)] bool PrintUserNotes) {
			IOleCommandTarget ov;
			nint lp, vp;
			
			if(PrintUserNotes)
			{
				// The notes are added before the wait loop, so they are part of the printed page.
				AppendNotes();
			}
			
			try
			{
				// Pumping the message loop lets the browser finish loading before the print
				// command runs.
				while(m_Browser.Busy || (m_Browser.ReadyState != Interop.SHDocVw.tagREADYSTATE.READYSTATE_COMPLETE))
				{
					Borland.Vcl.Units.Forms.Application.ProcessMessages();
				}
				
				 // get reference to local IMSHTML.COMMANDTARGET instance on WebBrowser
				ov = m_Browser.Document as IOleCommandTarget;
				lp = 0;
				vp = 0;
				object InArg;
				object OutArg;
				InArg = lp;
				OutArg = vp;
				// Prints without showing a dialog. The in and out arguments are boxed zeros.
				m_Browser.ExecWB(Interop.SHDocVw.OLECMDID.OLECMDID_PRINT, Interop.SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER, ref InArg, ref OutArg);
				
				// Allow browser restore DOM for layout updates
				while(m_Browser.Busy || (m_Browser.ReadyState != Interop.SHDocVw.tagREADYSTATE.READYSTATE_COMPLETE))
				{
					Borland.Vcl.Units.Forms.Application.ProcessMessages();
				}
				
			}
			finally
			{
				// Runs even if waiting or printing throws, so the notes are taken out of the
				// displayed page.
				if(PrintUserNotes)
				{
					RemoveNotes();
				}
			}
		}
		
		public override bool HasData() {
			bool Result;

			// The view reports data regardless of what the page holds.
			Result = true;
			return Result;
		}
		
		public override TStringList GetTabUserNotes()
		{
			TStringList Result;

			// Stays null without a document, and AppendNotes then inserts an empty notes section.
			Result = null;
			if(m_Document != null)
			{
				Result = m_Document.GetUserNotes;
			}
			return Result;
		}
		
		public override void SetTabUserNotes(TStringList inNotes)
		{
			// The notes go to the base view first, then to the document, which GetTabUserNotes
			// reads back.
			base.SetTabUserNotes(inNotes);
			m_Document.SetUserNotes(inNotes);
		}
		static TLra_HtmlView()
		{
		RuntimeHelpers.RunClassConstructor(typeof(Units.LRHTMLView).TypeHandle);
		}
		
		public TLra_HtmlView(Component AOwner) : base(AOwner)
		{
		}
		[TIdentifierAttribute("CreateNew")]
		public TLra_HtmlView(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In] [DefaultParameterValue((TCustomForm.__n0be0df517a220723ab663310)0)] TCustomForm.__n0be0df517a220723ab663310 a)
		 : base(AOwner, Dummy, a)
		{
		}
	}
}
