/*
 * Serves as the abstract base for one field of a summary line. It holds the field's display and
 * layout settings, which ReadFormFile loads from an INI section and SaveToFile writes back under
 * the same keys. It also provides shared helpers for subclasses: resolving which result to read,
 * working out a time duration from the edge and summary filters, formatting numbers and SLA
 * statuses, and building HTML spacing and class attributes. Most properties forward to virtual
 * Get/Set methods that do nothing or return empty, -1 or null here, so the subclass overrides
 * decide their real behaviour.
 */
using System;
using System.ComponentModel;
using System.IO;

using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using LraResult;
using dimension;
using LraChartFactory;
using LraChartData;
using LraConstants;

using analysis_server_driver;
using LRTypes;





using SLARulesInf;

namespace LraSummaryData
{
	public abstract partial class TLra_SummaryField : MarshalByRefObject
	{
		/// <summary>
		/// The summary line that holds this field. GetResultObject reaches the default result and
		/// the result manager through Owner.Owner, so it must be set, as Initialize does.
		/// </summary>
		protected TLra_SummaryLine m_Owner;
		/// <summary>
		/// Holds -1 until a type is given, both from Initialize and as the ReadFormFile default.
		/// </summary>
		protected int m_Type;
		/// <summary>
		/// Gives the spacing count AddSpaces uses when called with -1. It is 2 from the named
		/// constructor and the INI default.
		/// </summary>
		protected int m_NumSpaces;
		protected bool m_bBoldenName;
		protected string m_sName = "";
		/// <summary>
		/// Holds the URL between SaveURL and RestoreURL.
		/// </summary>
		protected string m_SaveURL = "";
		protected string m_sWidth = "";
		protected string m_sFontClass = "";
		protected string m_sFontSize = "";
		protected string m_sBorderColor = "";
		protected string m_sAlign = "";
		protected string m_sHeaders = "";
		protected string m_sId = "";
		protected string m_sAlt = "";
		/// <summary>
		/// An empty value for this and the other class strings means no class; the Has*Style checks
		/// compare against the empty string.
		/// </summary>
		protected string m_sTdClass = "";
		protected string m_sImgClass = "";
		protected string m_sLinkClass = "";
		protected string m_sHeaderRowClass = "";
		protected string m_sEvenRowClass = "";
		protected string m_sUnEvenRowClass = "";
		protected string m_sColSpan = "";
		protected string m_WidthClass = "";
		protected string m_WidthScrollClass = "";
		protected string m_SLARuleMeasurement = "";
		protected int m_Width;
		/// <summary>
		/// Chooses the FormatFloatAsString mode. The INI default is true, but no constructor sets
		/// it, so it stays false until ReadFormFile or the bSeeFraction setter runs.
		/// </summary>
		protected bool m_bSeeFraction;
		protected bool m_bIsTableHeader;
		/// <summary>
		/// When null, GetResultObject falls back to the owner's default result.
		/// </summary>
		protected LraResult.TLra_Result m_SpecificResult;
		protected bool m_ResultDepended;
		/// <summary>
		/// Initialize sets this to false; it is read only through the virtual GetHideEntireLine.
		/// </summary>
		protected bool m_HideEntireLine;
		protected bool m_bToTemplate;
		
		/// <summary>
		/// Returns true when a td class is configured; NoTdStyle is its exact inverse.
		/// </summary>
		internal bool HasTdStyle()
		{
			bool result;
			result=String.Compare(m_sTdClass, SysUtils.EmptyStr)!=0;
			return result;
		}
		
		internal bool NoTdStyle()
		{
			bool result;
			result=String.Compare(m_sTdClass, SysUtils.EmptyStr)==0;
			return result;
		}
		
		internal bool HasImgStyle()
		{
			bool result;
			result=String.Compare(m_sImgClass, SysUtils.EmptyStr)!=0;
			return result;
		}
		
		internal bool HasHeaderRowStyle()
		{
			bool result;
			result=String.Compare(m_sHeaderRowClass, SysUtils.EmptyStr)!=0;
			return result;
		}
		
		internal bool HasEvenRowStyle()
		{
			bool result;
			result=String.Compare(m_sEvenRowClass, SysUtils.EmptyStr)!=0;
			return result;
		}
		
		internal bool HasUnEvenRowStyle()
		{
			bool result;
			result=String.Compare(m_sUnEvenRowClass, SysUtils.EmptyStr)!=0;
			return result;
		}
		
		/// <summary>
		/// Returns the time span to use in calculations. The edge filter sets Start and End first,
		/// with End clipped to the metadata end time. A summary time filter then narrows that
		/// window: the later start and the earlier end win, and the span is at least 1. With
		/// neither filter, it returns the result manager's end time. For example, an edge 100..500
		/// with a metadata end of 400 gives 300; adding a summary range 150..600 gives Start 150,
		/// End 400, and a duration of 250.
		/// </summary>
		protected internal int GetDurationForCalculation(LraResult.TLra_Result ResultObj, filterdata.TLra_FilterData SummaryFilter)
		{
			int result;
			bool HaveData;
			int Start, End, Duration=1;
			LRTypes.TRangePair B=default(LRTypes.TRangePair);
			dimension.TLra_Dimension TimeDim;
			
			HaveData=false;
			result=1;
			// -1 marks Start and End as not yet set by the edge filter, so the summary filter
			// values are taken as they are.
			Start=-1;
			End=-1;
			
			// check filter
			if(ResultObj.TimeEdgeFilterInfo.bFilterEdges)
			{
				Start=ResultObj.TimeEdgeFilterInfo.FEStartTime;
				End=System.Math.Min(ResultObj.TimeEdgeFilterInfo.FEEndTime, ResultObj.GetMetadataHandle().EndTime);
				// On this path the duration has no lower bound, unlike the summary filter path.
				Duration=End-Start;
				HaveData=true;
			}
			
			if(SummaryFilter!=null)
			{
				if(SummaryFilter.IsTimeFilterd())
				{
					// get start,stop from SummaryFilter
					TimeDim=SummaryFilter.GetDimensionObj(LraConstants.Units.LraConstants.TIME_DIM_NAME);
					if(TimeDim!=null)
					{
						HaveData=true;
						// Only the first range pair (index 0) of the time dimension is used.
						TimeDim.GetDimensionValue(0, ref B);
						if(Start==-1)
						{
							Start=(int)System.Math.Round(B.min);
						}
						else
						{
							Start=(int)System.Math.Max(System.Math.Round(B.min), Start);
						}
						if(End==-1)
						{
							End=(int)System.Math.Round(B.max);
						}
						else
						{
							End=(int)System.Math.Min(System.Math.Round(B.max), End);
						}
						// Clamps to 1, so an empty or inverted window such as End 200 with Start
						// 250 gives 1.
						Duration=System.Math.Max(End-Start, 1);
					}
				}
			}
			
			if(!HaveData)
			{
				// everything
				Duration=((LraResult.TLra_ResultMgr)(ResultObj.Father)).SEndTime.RelativeTime;
			}
			
			result=Duration;
			return result;
		}
		
		/// <summary>
		/// Builds inLevel+1 groups of five spaces, so level 0 gives 5 spaces, level 2 gives 15, and
		/// a negative level gives an empty string.
		/// </summary>
		protected internal string IndentLevelStr(int inLevel)
		{
			int i;
			string result="";
			for(i=0; i<=inLevel; i++)
			{
				result+="     ";
			}
			return result;
		}
		
		/// <summary>
		/// Both owner constructors call this. Subclasses that override it must keep setting
		/// m_Owner, which the result lookups depend on.
		/// </summary>
		protected internal virtual void Initialize(TLra_SummaryLine AOwner)
		{
			this.m_HideEntireLine=false;
			this.m_Owner=AOwner;
			this.m_Type=-1;
		}
		
		/// <summary>
		/// Prefers the field's own SpecificResult and otherwise uses the default result of the
		/// owner's owner.
		/// </summary>
		protected internal LraResult.TLra_Result GetResultObject()
		{
			LraResult.TLra_Result result;
			if(this.m_SpecificResult==null)
			{
				result=this.m_Owner.Owner.DefaultResult;
			}
			else
			{
				result=this.m_SpecificResult;
			}
			return result;
		}
		
		/// <summary>
		/// Scans the result manager in index order and compares only the file-name part of each
		/// ResultName with aResultName, case-sensitively. It returns the first match, or null when
		/// none matches or the manager has no results.
		/// </summary>
		protected internal LraResult.TLra_Result GetResultObject(string aResultName)
		{
			LraResult.TLra_Result result;
			int i, n;
			LraResult.TLra_Result LocalResult=null;
			n=this.m_Owner.Owner.ResultManager.GetResultCount() - 1;
			for(i = 0; i<= n; i++)
			{
				LocalResult = this.m_Owner.Owner.ResultManager.GetResult(i);
				if(String.Compare(SysUtils.ExtractFileName(LocalResult.ResultName), aResultName) == 0)
				{
					result = LocalResult;
					return result;
				}
			}
			result = null;
			return result;
		}
		
		public TLra_SummaryField(TLra_SummaryLine AOwner): base()
		{
			TPersistentHelper.Create(this);
			Initialize(AOwner);
		}
		
		/// <summary>
		/// Unlike the one-argument constructor, this one also sets the name, a spacing of 2 and the
		/// bold and template flags to false.
		/// </summary>
		public TLra_SummaryField(TLra_SummaryLine AOwner, string Name): base()
		{
			TPersistentHelper.Create(this);
			Initialize(AOwner);
			this.m_sName=Name;
			this.m_NumSpaces=2;
			this.m_bBoldenName=false;
			this.m_bToTemplate=false;
		}
		
		/// <summary>
		/// Every key has a default, so a missing key gives an empty string, -1 for FieldType, 2 for
		/// SpacesCount, and true only for SeeFraction.
		/// </summary>
		public virtual void ReadFormFile(TCustomIniFile IniFile, string Section)
		{
			m_sName=IniFile.ReadString(Section,"FieldName", "");
			m_bBoldenName=IniFile.ReadBool(Section,"BoldenName",false);
			m_NumSpaces=IniFile.ReadInteger(Section,"SpacesCount",2);
			m_Type=IniFile.ReadInteger(Section,"FieldType",-1);
			m_bSeeFraction=IniFile.ReadBool(Section,"SeeFraction",true);
			m_sWidth=IniFile.ReadString(Section,"fwidth","");
			m_WidthClass=IniFile.ReadString(Section,"fwidthClass","");
			m_WidthScrollClass=IniFile.ReadString(Section,"fwidthClassScroll","");
			m_sFontClass=IniFile.ReadString(Section,"FontClass","");
			m_sFontSize=IniFile.ReadString(Section,"FontSize","");
			m_sBorderColor=IniFile.ReadString(Section,"borderColor","");
			m_sAlign=IniFile.ReadString(Section,"align","");
			m_sHeaders=IniFile.ReadString(Section,"Headers","");
			m_sId=IniFile.ReadString(Section,"Id","");
			m_bIsTableHeader=IniFile.ReadBool(Section,"IsTableHeader",false);
			m_sAlt=IniFile.ReadString(Section,"alt","");
			m_sTdClass=IniFile.ReadString(Section,"TdClass",SysUtils.EmptyStr);
			m_sImgClass=IniFile.ReadString(Section,"ImgClass",SysUtils.EmptyStr);
			m_sLinkClass=IniFile.ReadString(Section,"LinkClass",SysUtils.EmptyStr);
			m_sHeaderRowClass=IniFile.ReadString(Section,"HeaderRowClass",SysUtils.EmptyStr);
			m_sEvenRowClass=IniFile.ReadString(Section,"EvenRowClass",SysUtils.EmptyStr);
			m_sUnEvenRowClass=IniFile.ReadString(Section,"UnEvenRowClass",SysUtils.EmptyStr);
			m_sColSpan=IniFile.ReadString(Section,"ColSpan",SysUtils.EmptyStr);
			m_SLARuleMeasurement=IniFile.ReadString(Section,"SLAMeasurement",SysUtils.EmptyStr);
			m_ResultDepended=IniFile.ReadBool(Section,"DependResult",false);
		}
		
		/// <summary>
		/// This and the following Set/Get hooks do nothing, or return false, empty, null or -1,
		/// until a subclass overrides them.
		/// </summary>
		public virtual bool GetXLFormat(ref string[] OneFiled)
		{
			bool result=false;
			return result;
		}
		
		public virtual void SetAggFunc(analysis_server_driver.TAggMethod InputP)
		{
			
		}
		
		public virtual void SetTemplateName(string InputP)
		{
			
		}
		
		public virtual string GetTemplateName()
		{
			string result="";
			return result;
		}
		
		public virtual void SetImageLocation(string InputP)
		{
			
		}
		
		public virtual void SetURL(string InputP)
		{
			
		}
		
		public virtual string GetURL()
		{
			string result="";
			return result;
		}
		
		public virtual bool GetDependsOnGraphExits()
		{
			bool result=false;
			return result;
		}
		
		public virtual string GetImageLocation()
		{
			string result="";
			return result;
		}
		
		public virtual void SetTableName(string InputP)
		{
			
		}
		
		public virtual void SetTimeBased(bool InputP)
		{
			
		}
		
		public virtual void SetAddFilter(string InputP)
		{
			
		}
		
		public virtual void SetRequestId(int InputP)
		{
			
		}
		
		public virtual LraChartData.TLra_ChartData GetChartData()
		{
			LraChartData.TLra_ChartData result=null;
			return result;
		}
		
		public virtual void SetChartData(LraChartData.TLra_ChartData InputP)
		{
			
		}
		
		public virtual int GetRequestId()
		{
			int result=-1;
			return result;
		}
		
		/// <summary>
		/// Passing -1 (the default) uses m_NumSpaces; otherwise the argument is used. It returns
		/// that many "&amp;nbsp;" entities, so 3 gives three entities, and zero or a negative count
		/// gives an empty string.
		/// </summary>
		public string AddSpaces(int NumSpaces = -1)
		{
			string result;
			int i, Spaces;
			if(NumSpaces==-1)
			{
				Spaces=m_NumSpaces;
			}
			else
			{
				Spaces=NumSpaces;
			}
			result="";
			for(i=Spaces-1; i>=0; i--)
			{
				result+="&nbsp;";
			}
			return result;
		}
		
		public virtual void SetDataBaseName()
		{
			
		}
		
		public virtual int GetNumRows()
		{
			int result=1;
			return result;
		}
		
		public virtual bool CheckValueType()
		{
			bool result=false;
			return result;
		}
		
		/// <summary>
		/// Parses the text as a number, with NaN as the fallback, formats it through
		/// FormatFloatAsString, and drops a trailing separator. If any step throws, the input is
		/// returned unchanged.
		/// </summary>
		public string FixFormat(string InputString)
		{
			double Tmp;
			string myResult;
			try
			{
				Tmp=Lra_Functions.Units.Lra_Functions.MyStrToFloat(InputString, Double.NaN);
				myResult=FormatFloatAsString(Tmp);
				// Removes a trailing ',' or '.' left by the formatting, e.g. "12," becomes "12".
				if( (myResult[myResult.Length-1]==',') || (myResult[myResult.Length-1]=='.') )
				{
					myResult=myResult.Remove(myResult.Length-1, 1);
				}
			}
			catch(Exception E)
			{
				myResult=InputString;
			}
			return myResult;
		}
		
		/// <summary>
		/// Without fractions, formats with thousands grouping and no decimals. With fractions,
		/// formats with 3 decimals and then trims trailing zeros and a trailing '.'. With a '.'
		/// decimal separator, 1234.5 gives "1,234.500", which becomes "1,234.5", and 7 gives
		/// "7.000", which becomes "7".
		/// </summary>
		public string FormatFloatAsString(double InputNum)
		{
			string myResult;
			int i;
			string Tmp;
			if (!m_bSeeFraction)
			{
				myResult=SysUtils.FloatToStrF(InputNum, TFloatFormat.ffNumber, 11, 0);
			}
			else
			{
				Tmp=SysUtils.FloatToStrF(InputNum, TFloatFormat.ffNumber, 9, 3);
				i=Tmp.Length;
				while(Tmp[i-1]=='0')
				{
					i--;
				}
				if (Tmp[i-1]=='.')
				{
					i--;
				}
				myResult=Tmp.Substring(0, i);
			}
			return myResult;
		}
		
		/// <summary>
		/// Maps the three known statuses to "Pass", "Fail" and "No Data"; any other value gives an
		/// empty string.
		/// </summary>
		public string FormatSLAStatusAsString(SLARulesInf.TRulesStatusEnum status)
		{
			string myResult;
			switch(status)
			{
				case SLARulesInf.TRulesStatusEnum.rsPass:
				{
					myResult="Pass";
					break;
				}
				case SLARulesInf.TRulesStatusEnum.rsFail:
				{
					myResult="Fail";
					break;
				}
				case SLARulesInf.TRulesStatusEnum.rsNoData:
				{
					myResult="No Data";
					break;
				}
				default:
				{
					myResult="";
					break;
				}
			}
			return myResult;
		}
		
		public virtual void SetDataSource(LraResult.TLra_Result Result, LraChartFactory.TLra_ChartFactory ChartFactory = null)
		{
			
		}
		
		public virtual void FreeDataSources()
		{
			
		}
		
		/// <summary>
		/// Writes the same keys that ReadFormFile reads, so a field round-trips through one
		/// section. The bool and integer writes go through the TCustomIniFile cast.
		/// </summary>
		public virtual void SaveToFile(MyIniFiles.TMyMemIniFile IniFile, string Section)
		{
			IniFile.WriteString(Section,"FieldName",m_sName);
			((TCustomIniFile)IniFile).WriteBool(Section,"BoldenName",m_bBoldenName);
			((TCustomIniFile)IniFile).WriteInteger(Section,"SpacesCount",m_NumSpaces);
			((TCustomIniFile)IniFile).WriteInteger(Section,"FieldType",m_Type);
			((TCustomIniFile)IniFile).WriteBool(Section,"SeeFraction",m_bSeeFraction);
			IniFile.WriteString(Section,"fwidth",m_sWidth);
			IniFile.WriteString(Section,"fwidthClass",m_WidthClass);
			IniFile.WriteString(Section,"fwidthClassScroll",m_WidthScrollClass);
			IniFile.WriteString(Section,"FontClass", m_sFontClass);
			IniFile.WriteString(Section,"FontSize", m_sFontSize);
			IniFile.WriteString(Section,"borderColor", m_sBorderColor);
			IniFile.WriteString(Section,"align", m_sAlign);
			IniFile.WriteString(Section,"Headers", m_sHeaders);
			IniFile.WriteString(Section,"Id", m_sId);
			((TCustomIniFile)IniFile).WriteBool(Section,"IsTableHeader", m_bIsTableHeader);
			IniFile.WriteString(Section,"alt",m_sAlt);
			IniFile.WriteString(Section,"TdClass",m_sTdClass);
			IniFile.WriteString(Section,"ImgClass",m_sImgClass);
			IniFile.WriteString(Section,"LinkClass",m_sLinkClass);
			IniFile.WriteString(Section,"HeaderRowClass",m_sHeaderRowClass);
			IniFile.WriteString(Section,"EvenRowClass",m_sEvenRowClass);
			IniFile.WriteString(Section,"UnEvenRowClass",m_sUnEvenRowClass);
			IniFile.WriteString(Section,"ColSpan",m_sColSpan);
			IniFile.WriteString(Section,"SLAMeasurement",m_SLARuleMeasurement);
			((TCustomIniFile)IniFile).WriteBool(Section,"DependResult",m_ResultDepended);
		}
		
		/// <summary>
		/// Clears the caller's list; the base class contributes no images.
		/// </summary>
		public virtual void GetAllDynamicImages(TStringList Images)
		{
			Images.Clear();
		}
		
		public virtual void ChangeDynamicTitleFields(TStringList inTitleChanges)
		{
			//called for titlefield changes
		}
		
		
		/// <summary>
		/// FType is the only property here that reads and writes m_Type directly; most of the
		/// others route through virtual methods.
		/// </summary>
		[Browsable(false)]
		public int FType
		{
			get
			{
				int result=m_Type;
				return result;
			}
			set
			{
				m_Type=value;
			}
		}
		
		[Browsable(false)]
		public TAggMethod AggFunc
		{
			set
			{
				SetAggFunc(value);
			}
		}
		
		[Browsable(false)]
		public string TemplateName
		{
			get
			{
				string result=GetTemplateName();
				return result;
			}
			set
			{
				SetTemplateName(value);
			}
		}
		
		[Browsable(false)]
		public string ImageLocation
		{
			get
			{
				string result=GetImageLocation();
				return result;
			}
			set
			{
				SetImageLocation(value);
			}
		}
		
		[Browsable(false)]
		public string URL
		{
			get
			{
				string result=GetURL();
				return result;
			}
			set
			{
				SetURL(value);
			}
		}
		
		[Browsable(false)]
		public bool DependsOnGraphExits
		{
			get
			{
				bool result=GetDependsOnGraphExits();
				return result;
			}
		}
		
		[Browsable(false)]
		public string TableName
		{
			set
			{
				SetTableName(value);
			}
		}
		
		[Browsable(false)]
		public bool TimeBased
		{
			set
			{
				SetTimeBased(value);
			}
		}
		
		/// <summary>
		/// Write-only; the value is read back only through AddSpaces.
		/// </summary>
		[Browsable(false)]
		public int NumSpaces
		{
			set
			{
				m_NumSpaces=value;
			}
		}
		
		[Browsable(false)]
		public bool BoldenName
		{
			get
			{
				bool result=m_bBoldenName;
				return result;
			}
			set
			{
				m_bBoldenName=value;
			}
		}
		
		[Browsable(false)]
		public int RequestId
		{
			get
			{
				int result=GetRequestId();
				return result;
			}
			set
			{
				SetRequestId(value);
			}
		}
		
		[Browsable(false)]
		public TLra_ChartData ChartData
		{
			get
			{
				TLra_ChartData result=GetChartData();
				return result;
			}
			set
			{
				SetChartData(value);
			}
		}
		
		[Browsable(false)]
		public string AddFilter
		{
			set
			{
				SetAddFilter(value);
			}
		}
		
		[Browsable(false)]
		public int NumRows
		{
			get
			{
				int result=GetNumRows();
				return result;
			}
		}
		
		[Browsable(false)]
		public string Width
		{
			get
			{
				string result=m_sWidth;
				return result;
			}
		}
		
		[Browsable(false)]
		public string FontClass
		{
			get
			{
				string result=m_sFontClass;
				return result;
			}
		}
		
		[Browsable(false)]
		public bool ValueIsNumber
		{
			get
			{
				bool result=CheckValueType();
				return result;
			}
		}
		
		[Browsable(false)]
		public string Name
		{
			get
			{
				string result=m_sName;
				return result;
			}
		}
		
		/// <summary>
		/// Write-only switch for the FormatFloatAsString mode.
		/// </summary>
		[Browsable(false)]
		public bool bSeeFraction
		{
			set
			{
				m_bSeeFraction=value;
			}
		}
		
		public virtual void ApplySummaryFilter(filterdata.TLra_FilterData SummaryFilter)
		{
		}
		
		[Browsable(false)]
		public bool bToTemplate
		{
			set
			{
				m_bToTemplate=value;
			}
		}
		
		public virtual bool IsFilterd(LraResult.TLra_Result inResult = null)
		{
			bool result=false;
			return result;
		}
		
		public virtual bool IsEmpty()
		{
			bool result=false;
			return result;
		}
		
		/// <summary>
		/// Treats every non-empty field as scrollable; since the base IsEmpty returns false, the
		/// base answer is true.
		/// </summary>
		public virtual bool NeedsScroll()
		{
			bool result;
			result=!IsEmpty();
			return result;
		}
		
		public virtual void ReSyncFileLocation()
		{
			
		}
		
		public virtual void SetFilterAddInfo(LRTypes.TSummaryFilterRec SummaryFilterRec)
		{
			
		}
		
		public virtual void GetFilterAddInfo(ref LRTypes.TSummaryFilterRec SummaryFilterRec)
		{
			
		}

		/// <summary>
		/// Returns a new empty list on each call.
		/// </summary>
		public virtual TStringList GetAllImageFilesName()
		{
			TStringList myResult=new TStringList();
			return myResult;
		}
		
		[Browsable(false)]
		public string WidthClass
		{
			get
			{
				string result=m_WidthClass;
				return result;
			}
			set
			{
				m_WidthClass=value;
			}
		}
		
		[Browsable(false)]
		public string WidthScrollClass
		{
			get
			{
				string result=m_WidthScrollClass;
				return result;
			}
			set
			{
				m_WidthScrollClass=value;
			}
		}
		
		/// <summary>
		/// Appends a class name to a class clause. If the clause is exactly ` class="`, the name is
		/// added directly; otherwise a space separates it. For example, ` class="` plus "a" gives `
		/// class="a`, and adding "b" gives ` class="a b`. The closing quote is not added here.
		/// </summary>
		public string AddClassAttribute(string currentClassClause, string newClass)
		{
			string result;
			if(String.Compare(currentClassClause, " class=\"")==0) //Just got it, can assume is the same
			{
				result=currentClassClause+newClass;
			}
			else
			{
				result=currentClassClause + " " + newClass;
			}
			return result;
		}
		
		[Browsable(false)]
		public string SLARuleMeasurement
		{
			get
			{
				string result=m_SLARuleMeasurement;
				return result;
			}
			set
			{
				m_SLARuleMeasurement=value;
			}
		}
		
		[Browsable(false)]
		public TLra_SummaryLine Owner
		{
			get
			{
				TLra_SummaryLine result=m_Owner;
				return result;
			}
		}
		
		[Browsable(false)]
		public LraResult.TLra_Result ResultObject
		{
			get
			{
				LraResult.TLra_Result result=GetResultObject();
				return result;
			}
		}
	
		/// <summary>
		/// Goes through the virtual URL property, so a subclass's own URL storage is captured.
		/// </summary>
		protected internal void SaveURL()
		{
			m_SaveURL=URL;
		}
	
		/// <summary>
		/// Restores the saved URL and then clears the saved copy, so a second restore without a new
		/// save sets URL to empty.
		/// </summary>
		protected internal void RestoreURL()
		{
			URL=m_SaveURL;
			m_SaveURL="";
		}
	
		protected internal virtual bool GetHideEntireLine()
		{
			bool result=m_HideEntireLine;
			return result;
		}
	
		[Browsable(false)]
		public LraResult.TLra_Result SpecificResult
		{
			get
			{
				LraResult.TLra_Result result=m_SpecificResult;
				return result;
			}
			set
			{
				m_SpecificResult=value;
			}
		}
	
		[Browsable(false)]
		public bool ResultDepended
		{
			get
			{
				bool result=m_ResultDepended;
				return result;
			}
		}
	
		[Browsable(false)]
		public bool HideEntireLine
		{
			get
			{
				bool result=GetHideEntireLine();
				return result;
			}
		}
	
		/// <summary>
		/// This and the next persistence members delegate to TPersistentHelper.
		/// </summary>
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}
		
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TPersistentHelper.DefineProperties(this, Filer);
		}
		
		protected internal virtual MarshalByRefObject GetOwner()
		{
			MarshalByRefObject result;
			result=TPersistentHelper.GetOwner(this);
			return result;
		}
		
		/// <summary>
		/// Does not call Initialize, so m_Owner stays null and m_Type stays 0 until set some other
		/// way.
		/// </summary>
		public TLra_SummaryField(): base()
		{
			TPersistentHelper.Create(this);
		}
		
		public virtual void Assign(MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}
		
		public virtual string GetNamePath()
		{
			string result;
			result=TPersistentHelper.GetNamePath(this);
			return result;
		}
		
		public virtual IDesignerNotify GetRootDesigner()
		{
			IDesignerNotify result;
			result=TPersistentHelper.GetRootDesigner(this);
			return result;
		}
		
		/// <summary>
		/// Releases the object through TObjectHelper.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
	}
}
