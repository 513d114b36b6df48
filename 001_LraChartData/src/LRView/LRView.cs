/*
 * Defines the tab views that show an analysis document and the chart view that binds one to a
 * form. TLra_TabView supplies default answers to the tab queries (empty strings, null, false or
 * no-ops), holds the shared m_Document and gives access to a logger. TLra_ChartView routes
 * document changes through SetDocument or ClearDocument, which call the BeforeSetDocument hook,
 * swap m_Document and then call the abstract GetData so the subclass reloads; Refresh reuses
 * GetData. Chart-specific queries go through the Chart property, which is null unless the document
 * is a TLra_Chart. TLra_TabChartView also copies the chart title into the form caption.
 */
namespace LRView
{
	using System;
	using System.ComponentModel;
	using Borland.Delphi;
	using Borland.Vcl;
	using Borland.Delphi.Units;
	using JPEGWorkarounds;
	using Chart;
	using LraBaseForm;
	using PCLoggerFactory;
	using LRTypes;
	using Analysis.Services;
	
	public abstract partial class TLra_ChartView : TLra_TabView
	{
		/// <summary>
		/// Called after each document change and on Refresh; implementations must cope with
		/// m_Document being null, because ClearDocument calls it after clearing.
		/// </summary>
		protected internal abstract void GetData();
		
		public TLra_ChartView(Component AOwner) : 
				base(AOwner)
		{
			m_Document = null;
		}
		
		[TIdentifier("CreateNew")]
		public TLra_ChartView(Component AOwner, [global::System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.DefaultParameterValue(TCustomForm.__n0be0df517a220723ab663310.wpDefault)] TCustomForm.__n0be0df517a220723ab663310 a) : 
				base(AOwner, Dummy, a)
		{
		}
		
		/// <summary>
		/// SetDocument is virtual, so an override such as TLra_TabChartView's runs here before any
		/// derived constructor body; a null Document makes construction fail with an exception.
		/// </summary>
		public TLra_ChartView(Component AOwner, LraChart.TLra_Chart Document) : 
				base(AOwner)
		{
			if (SetDocument(Document) == TReturnCodes.NullDocumentPassed)
			{
				throw new Exception("Can\'t create TLra_ChartView: Document is nil.");
			}
		}
		
		public override void Destroy()
		{
			// Disposed_ makes a repeated Destroy skip the base teardown.
			if (!(Disposed_))
			{
				base.Destroy();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Order matters: BeforeSetDocument still sees the old document and GetData sees the new
		/// one. A null Document leaves the current one in place and returns NullDocumentPassed
		/// instead of throwing.
		/// </summary>
		public virtual TReturnCodes SetDocument(LraChart.TLra_Document Document)
		{
			TReturnCodes result;
			if (Document != null)
			{
				BeforeSetDocument();
				m_Document = Document;
				GetData();
				result = TReturnCodes.success;
			}
			else
			{
				result = TReturnCodes.NullDocumentPassed;
			}
			return result;
		}
		
		/// <summary>
		/// Same sequence as SetDocument but always stores null, so GetData runs with no document;
		/// this is the only way to drop the document, since SetDocument rejects null.
		/// </summary>
		public virtual void ClearDocument()
		{
			BeforeSetDocument();
			m_Document = null;
			GetData();
		}
		
		public override TMainMenu GetMenu()
		{
			TMainMenu result;
			result = null;
			return result;
		}
		
		/// <summary>
		/// Reloads through GetData without changing the document.
		/// </summary>
		public override void Refresh()
		{
			GetData();
		}
		
		public virtual void CopyToClipBoard()
		{
		}
		
		public override string GetTabTitle()
		{
			string result;
			result = "";
			// Here the title comes only from a chart document, and other documents give an empty
			// title; the base class instead reads ChartTitle from any document.
			if (HasChartDocument())
			{
				result = Chart.ChartTitle;
			}
			return result;
		}
		
		public override bool HasData()
		{
			bool result;
			result = false;
			// A document that is not a chart counts as having no data even if it holds some.
			if (HasChartDocument() && !m_Document.GetChartDataObject().NoData)
			{
				result = true;
			}
			return result;
		}
		
		public override bool HasLegend()
		{
			bool result;
			result = true;
			return result;
		}
		
		public override bool HasChartDocument()
		{
			bool result;
			result = false;
			if ((m_Document != null) && (m_Document is LraChart.TLra_Chart))
			{
				result = true;
			}
			return result;
		}
		
		public override LraChart.TLra_Chart GetChartDocument()
		{
			LraChart.TLra_Chart result;
			result = null;
			if ((m_Document != null) && (m_Document is LraChart.TLra_Chart))
			{
				result = (LraChart.TLra_Chart) m_Document;
			}
			return result;
		}
		
		public override string GetTabTemplateName()
		{
			string result;
			result = "";
			if (HasChartDocument())
			{
				result = Chart.GetTemplateName();
			}
			return result;
		}
		
		public override string GetTabDescription()
		{
			string result;
			result = "";
			if (m_Document != null)
			{
				result = m_Document.GetDescription();
			}
			return result;
		}
		
		public override void GetTabDetails(ref TStringList StringList)
		{
			// Details are appended to the caller's list only when a chart document with a data
			// object exists; otherwise StringList is left as it was.
			if (HasChartDocument() && (m_Document.GetChartDataObject() != null))
			{
				m_Document.GetChartDataObject().GetDetails(ref StringList);
			}
		}
		
		public override TStringList GetTabUserNotes()
		{
			TStringList result;
			result = null;
			if (m_Document != null)
			{
				result = m_Document.GetUserNotes;
			}
			return result;
		}
		
		public override void SetTabUserNotes(TStringList inNotes)
		{
			// Unlike GetTabUserNotes there is no null check, so a document must be set before
			// calling this.
			m_Document.SetUserNotes(inNotes);
		}
		
		protected internal virtual void BeforeSetDocument()
		{
		}
		
		/// <summary>
		/// Null whenever the document is missing or not a TLra_Chart, so callers check
		/// HasChartDocument first, as the methods above do.
		/// </summary>
		protected internal LraChart.TLra_Chart Chart
		{
			get
			{
				LraChart.TLra_Chart result = GetChartDocument();
				return result;
			}
		}
	}
	
	public abstract class TLra_TabChartView : TLra_ChartView
	{
		public override TReturnCodes SetDocument(LraChart.TLra_Document Document)
		{
			// The caption changes only after the base call succeeds and the document is a chart; a
			// rejected null leaves the caption unchanged.
			TReturnCodes result = base.SetDocument(Document);
			if ((result == TReturnCodes.success) && HasChartDocument())
			{
				Caption = Chart.ChartTitle;
			}
			return result;
		}
		
		public TLra_TabChartView(Component AOwner) : 
				base(AOwner)
		{
		}
		
		[TIdentifier("CreateNew")]
		public TLra_TabChartView(Component AOwner, [global::System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.DefaultParameterValue(TCustomForm.__n0be0df517a220723ab663310.wpDefault)] TCustomForm.__n0be0df517a220723ab663310 a) : 
				base(AOwner, Dummy, a)
		{
		}
		
		public TLra_TabChartView(Component AOwner, LraChart.TLra_Chart Document) : 
				base(AOwner, Document)
		{
		}
	}
	
	public partial class TLra_TabView : TAForm
	{
		
		internal bool fLoadingSessionIsInProgress;
		protected internal LraChart.TLra_Document m_Document;
		/// <summary>
		/// Looks up the logger singleton under the Analysis category on each call; the Logger
		/// property reads through this.
		/// </summary>
		protected internal TPCLoggerSingleton GetLogger()
		{
			TPCLoggerSingleton result = TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
			return result;
		}
		
		public virtual void Refresh()
		{
		}
		
		public virtual bool HasData()
		{
			bool result;
			result = false;
			return result;
		}
		
		public virtual void UpdateMenus()
		{
		}
		
		public virtual void Save()
		{
		}
		
		public virtual void QuickRepaint()
		{
		}
		
		/// <summary>
		/// Works for any document that has a ChartTitle and returns an empty string when no
		/// document is set.
		/// </summary>
		public virtual string GetTabTitle()
		{
			string result;
			result = "";
			if (GetDocument() != null)
			{
				result = GetDocument().ChartTitle;
			}
			return result;
		}
		
		public virtual bool HasChartDocument()
		{
			bool result;
			result = false;
			return result;
		}
		
		public virtual LraChart.TLra_Chart GetChartDocument()
		{
			LraChart.TLra_Chart result;
			result = null;
			return result;
		}
		
		public virtual bool HasLegend()
		{
			bool result;
			result = false;
			return result;
		}
		
		public virtual TBitmap GetImgAsBitMap(TChart inChart, int inWidth, int inHeight)
		{
			TBitmap result;
			result = null;
			return result;
		}
		
		public virtual TTypedImage GetImgAsJPEG(int nWidth, int nHeight)
		{
			TTypedImage result;
			result = null;
			return result;
		}
		
		public virtual TTypedImage GetImgAsPNG(int nWidth, int nHeight)
		{
			TTypedImage result;
			result = null;
			return result;
		}
		
		public virtual string GetTabTemplateName()
		{
			string result;
			result = "";
			return result;
		}
		
		public virtual string GetTabDescription()
		{
			string result;
			result = "";
			return result;
		}
		
		public virtual void GetTabDetails(ref TStringList StringList)
		{
		}
		
		public virtual TStringList GetTabUserNotes()
		{
			TStringList result;
			result = null;
			return result;
		}
		
		public virtual TMainMenu GetMenu()
		{
			TMainMenu result;
			result = null;
			return result;
		}
		
		public virtual TToolBar GetToolBar()
		{
			TToolBar result;
			result = null;
			return result;
		}
		
		public virtual void SetTabUserNotes(TStringList inNotes)
		{
		}
		
		public virtual bool HasMainChart()
		{
			bool result;
			result = false;
			return result;
		}
		
		public virtual TChart GetMainChart()
		{
			TChart result;
			result = null;
			return result;
		}
		
		public virtual bool HasGrphicsElements()
		{
			bool result;
			result = false;
			return result;
		}
		
		/// <summary>
		/// Replaces all title lines with the single new name; in this class GetMainChart returns
		/// null, so this acts only where a subclass supplies a main chart.
		/// </summary>
		public virtual void UpdateChartName(string NewName)
		{
			TChart MainChart = GetMainChart();
			if (MainChart != null)
			{
				MainChart.Title.Text.Clear();
				MainChart.Title.Text.Add(NewName);
			}
		}
		
		public virtual void SetCustomString(string inStr)
		{
		}
		
		public virtual LraChart.TLra_Document GetDocument()
		{
			LraChart.TLra_Document result = m_Document;
			return result;
		}
		
		[Browsable(false)]
		public TPCLoggerSingleton Logger
		{
			get
			{
				TPCLoggerSingleton result = GetLogger();
				return result;
			}
		}
		
		[Browsable(false)]
		public bool LoadingSessionIsInProgress
		{
			get
			{
				bool result = fLoadingSessionIsInProgress;
				return result;
			}
			set
			{
				fLoadingSessionIsInProgress = value;
			}
		}
		
		public TLra_TabView(Component AOwner) : 
				base(AOwner)
		{
		}
		
		[TIdentifier("CreateNew")]
		public TLra_TabView(Component AOwner, [global::System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.DefaultParameterValue(TCustomForm.__n0be0df517a220723ab663310.wpDefault)] TCustomForm.__n0be0df517a220723ab663310 a) : 
				base(AOwner, Dummy, a)
		{
		}
	}
}
