/*
 * Chart templates are read from and written to INI-style definition files. The string constructor
 * requires a BasicInfo section and matches the ChartType text against ChartTypeStrings. It then
 * reads titles, events and graph and pen settings, and loads a sibling .grid file into a grid view
 * state saver that is created on first use. SaveToFile writes the same keys back and then saves or
 * deletes the .grid file, depending on whether that saver exists. TLra_Document's constructor
 * calls the virtual InternalInit, which the template overrides to create PenTemplate.
 * TLra_ChartPenTemplate holds five pen settings and copies them to and from INI sections and chart
 * pens.
 */
namespace LraChart
{
	using Borland.Delphi;
	using Borland.Vcl;
	using Borland.Vcl.Units;
	using LraConstants.Units;
	using LRTypes;
	using Lra_Functions.Units;
	using LraChartData;
	using MyIniFiles;
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using Workarounds.Units;
	
	[TUnitName("LraChart")]
	public partial class TLra_ChartTemplate : TLra_Document
	{
		
		#region Fields
		/// <summary>
		/// Stays null until GetGridViewStateSaver first runs, and SaveToFile uses that null to
		/// decide whether to delete the .grid file.
		/// </summary>
		[NonSerialized()]
		private QGridStateSaver.TQGridViewStateSaver m_GridViewStateSaver;
		#endregion
		
		#region Methods
		/// <summary>
		/// Creates the saver on first call and returns the same instance afterwards. Its Title is
		/// taken from m_Title, or from ChartFileName when the title is empty, and only at creation.
		/// A later change to m_Title does not reach an existing saver.
		/// </summary>
		protected internal QGridStateSaver.TQGridViewStateSaver GetGridViewStateSaver()
		{
			QGridStateSaver.TQGridViewStateSaver __Result;
			if (m_GridViewStateSaver == null)
			{
				m_GridViewStateSaver = new QGridStateSaver.TQGridViewStateSaver();
				if (string.IsNullOrEmpty(m_Title))
				{
					m_GridViewStateSaver.Title = ChartFileName;
				}
				else
				{
					m_GridViewStateSaver.Title = m_Title;
				}
			}
			__Result = m_GridViewStateSaver;
			return __Result;
		}
		
		/// <summary>
		/// Copies settings onto another template and ignores any other destination type without
		/// calling the base version. ChartFileName, the stair and legend flags, AddInfo and the
		/// grid saver are not copied.
		/// </summary>
		protected internal override void AssignTo(System.MarshalByRefObject Dest)
		{
			if (Dest is TLra_ChartTemplate)
			{
				TLra_ChartTemplate adest = Dest as TLra_ChartTemplate;
				adest.SetChartType(m_ChartType);
				adest.m_Title = m_Title;
				adest.SetDescription(m_Description);
				adest.m_TemplateName = m_TemplateName;
				adest.BitmapName = BitmapName;
				adest.HelpContext = m_HelpContext;
				adest.EventType = m_EventType;
				adest.EventName = m_EventName;
				adest.IsAMonitor = IsAMonitor;
				adest.Chart3dPercent = Chart3dPercent;
				adest.View3D = View3D;
				adest.m_MTDGroupName = MTDGroupName;
				adest.TimeBasedXAxis = TimeBasedXAxis;
				// Fills the destination's existing pen in place rather than sharing this
				// template's pen object.
				adest.PenTemplate.Assign(PenTemplate);
			}
		}
		
		protected internal override void InternalInit()
		{
			base.InternalInit();
			// The base constructor calls this before any TLra_ChartTemplate constructor body runs,
			// so PenTemplate already exists in every constructor below.
			PenTemplate = new TLra_ChartPenTemplate();
		}
		
		public TLra_ChartTemplate(TLra_ChartTemplate SourceTemplate)
		{
			// The destination's PenTemplate was already created by InternalInit during base
			// construction, so AssignTo can fill it.
			SourceTemplate.AssignTo(this);
		}
		public TLra_ChartTemplate(LRTypes.TLra_ChartType ChartType)
		{
			m_ChartType = ChartType;
			m_Title = "";
			m_Description = "";
			IsAMonitor = false;
			m_AddInfo.OData = null;
		}

		public TLra_ChartTemplate()
		{
		}

		/// <summary>
		/// Loads a template from a definition file. It throws EIniFileException when the file is
		/// missing, when it has no BasicInfo section, or when its ChartType text matches no entry.
		/// </summary>
		public TLra_ChartTemplate(string DefFileName)
		{
			MyIniFiles.TMyMemIniFile IniFile = null;
			LRTypes.TLra_ChartType i = default(LRTypes.TLra_ChartType);
			bool Done = false;
			string sValue = null;
			string GridFileName = null;
			if (!SysUtils.FileExists(DefFileName))
			{
				throw new global::LraConstants.EIniFileException("Missing graph definition file " + DefFileName);
			}
		
			m_AddInfo.OData = null;
		
			// The template name is the file name without its path and extension.
			m_TemplateName = global::Workarounds.Units.Workarounds.AnsiStrRScan(DefFileName, '\\');
			if (string.IsNullOrEmpty(m_TemplateName))
			{
				m_TemplateName = "";
			}
			else
			{
				// Drops the leading backslash that the scan left in front of the name.
				m_TemplateName = m_TemplateName.Substring(1);
			}
			string GraphExtension = global::LraConstants.Units.LraConstants.GRAPH_EXTENSION;
			// Only the extension's length is removed; the code doesn't check that the name really
			// ends with it. For example, a 10-character name and a 4-character extension leave the
			// first 6 characters. global::System.Math.Max keeps a name shorter than the extension from giving a
			// negative length.
			int newLen = m_TemplateName.Length - ((GraphExtension == null) ? 0 : GraphExtension.Length);
			m_TemplateName = m_TemplateName.Substring(0, global::System.Math.Max(newLen, 0));
			IsAMonitor = false;
			IniFile = new TMyMemIniFile(DefFileName, false);
		
			try
			{
				if (IniFile.SectionExists("BasicInfo") == false)
				{
					throw new global::LraConstants.EIniFileException("Incorrect format for graph definition file " + DefFileName);
				}
				// A TemplateName key in the file overrides the name taken from the file path,
				// which serves only as the default.
				m_TemplateName = IniFile.ReadString("BasicInfo", "TemplateName", m_TemplateName);
				// When the key is missing, the default is the first entry of ChartTypeStrings, so
				// the first chart type is chosen.
				sValue = IniFile.ReadString("BasicInfo", "ChartType", global::LraConstants.Units.LraConstants.ChartTypeStrings[0]);
				Done = false;
				// Checks every enum value below ctNone in order and keeps the first exact match,
				// so ctNone itself can never be loaded. For example, text equal to
				// ChartTypeStrings[2] sets the type whose ordinal is 2.
				for (i = default(LRTypes.TLra_ChartType); i < LRTypes.TLra_ChartType.ctNone; i++)
				{
					if (sValue == global::LraConstants.Units.LraConstants.ChartTypeStrings[(int)i])
					{
						m_ChartType = i;
						Done = true;
						break;
					}
				}
				if (Done == false)
				{
					throw new global::LraConstants.EIniFileException("Chart Type not set for " + DefFileName);
				}
				m_Title = IniFile.ReadString("BasicInfo", "Title", "");
				m_Description = IniFile.ReadString("BasicInfo", "Description", "");
				m_HelpContext = IniFile.ReadInteger("BasicInfo", "HelpContext", 537);
				m_EventType = IniFile.ReadString("BasicInfo", "EventType", "");
				m_EventName = IniFile.ReadString("BasicInfo", "EventName", "");
		
				m_DisplayAsStair = IniFile.ReadBool("Graph Definitions", "DisplayAsStairs", false);
				ChartFileName = IniFile.ReadString("Graph Definitions", "ChartFile", "");
				if (!string.IsNullOrEmpty(ChartFileName))
				{
					// Keeps only the file name part of ChartFile and places it in the definition
					// file's folder. For example, "C:\\a\\t.def" with ChartFile "D:\\old\\t.cfg"
					// gives "C:\\a\\t.cfg".
					ChartFileName = SysUtils.ExtractFilePath(DefFileName) + SysUtils.ExtractFileName(ChartFileName);
				}
		
				View3D = IniFile.ReadBool("Graph Definitions", "View3D", false);
				// Chart3dPercent is read only for 3D charts, with a default of 20. Otherwise it is
				// forced to 1, whatever the file holds.
				if (View3D)
				{
					Chart3dPercent = IniFile.ReadInteger("Graph Definitions", "Chart3dPercent", 20);
				}
				else
				{
					Chart3dPercent = 1;
				}
				// LoadFromFile resets the pen to defaults first, so any pen key the file lacks
				// takes the default value.
				PenTemplate.LoadFromFile("Graph Definitions", IniFile);
		
				bInternalLegendVisible = IniFile.ReadBool("Graph Definitions", "IntLegendVisible", false);
		
				m_TimeBasedXAxis = IniFile.ReadBool("Graph Definitions", "TimeBasedXAxis", false);
		
				sValue = IniFile.ReadString("Graph Definitions", "MainFactTableName", "");
				// A template is marked as a monitor only when the fact table name matches
				// MONITOR_METER under StrEqualUC and the event type is none of the three listed
				// values.
				if ((global::Lra_Functions.Units.Lra_Functions.StrEqualUC(sValue, "MONITOR_METER")) && (m_EventType != "comp_interface") && (m_EventType != "ejb_class") && (m_EventType != "dotnet_class"))
				{
					IsAMonitor = true;
				}
				m_MTDGroupName = IniFile.ReadString("BasicInfo", "ChartGroup", "");
			}
			finally
			{
				((TCustomIniFile) IniFile).Free();
			}
		
			// The grid state file shares the definition's path and base name with a .grid
			// extension. When it is absent, the saver stays null.
			GridFileName = SysUtils.ChangeFileExt(DefFileName, ".grid");
			if (SysUtils.FileExists(GridFileName))
			{
				// This runs after the INI has been read, so the new saver's Title already sees the
				// loaded m_Title or ChartFileName.
				GetGridViewStateSaver().LoadFromFile(GridFileName);
			}
		}
		
		/// <summary>
		/// Frees the AddInfo object, the pen and any grid saver, then lets the base free the user
		/// notes. The Disposed_ flag makes a repeated call do nothing.
		/// </summary>
		public override void Dispose()
		{
			if (! Disposed_)
			{
				m_Title = "";
				m_Description = "";
				TObjectHelper.Free((System.Object)(m_AddInfo.OData));
				PenTemplate.Free();
				if (m_GridViewStateSaver != null)
				{
					m_GridViewStateSaver.Free();
				}
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Writes ChartFile as the INI file's own path with a .cfg extension, not the ChartFileName
		/// that was loaded.
		/// </summary>
		public override void SaveToFile(TMyMemIniFile IniFile, bool UseIds)
		{
			string GridFileName = SysUtils.ChangeFileExt(IniFile.FileName, ".grid");
			IniFile.WriteString("Graph Definitions", "ChartFile", SysUtils.ChangeFileExt(IniFile.FileName, ".cfg"));
			IniFile.WriteBool("Graph Definitions", "View3D", View3D);
			IniFile.WriteBool("Graph Definitions", "IntLegendVisible", bInternalLegendVisible);
			IniFile.WriteBool("Graph Definitions", "TimeBasedXAxis", m_TimeBasedXAxis);
			IniFile.WriteInteger("Graph Definitions", "Chart3dPercent", Chart3dPercent);
			IniFile.WriteString("BasicInfo", "TemplateName", m_TemplateName);
			// Indexes ChartTypeStrings by the enum ordinal, the same table the loading constructor
			// matches against, so a saved type reads back as the same type.
			IniFile.WriteString("BasicInfo", "ChartType", global::LraConstants.Units.LraConstants.ChartTypeStrings[(int)(m_ChartType)]);
			IniFile.WriteString("BasicInfo", "Title", m_Title);
			IniFile.WriteString("BasicInfo", "Description", m_Description);
			IniFile.WriteInteger("BasicInfo", "HelpContext", m_HelpContext);
			IniFile.WriteString("BasicInfo", "EventType", m_EventType);
			IniFile.WriteString("BasicInfo", "EventName", m_EventName);
			IniFile.WriteString("BasicInfo", "ChartGroup", m_MTDGroupName);
			PenTemplate.SaveToFile("Graph Definitions", IniFile);
			// If no saver was ever created, any old .grid file is deleted so that a later load
			// cannot pick up stale grid state.
			if (m_GridViewStateSaver != null)
			{
				m_GridViewStateSaver.SaveToFile(GridFileName);
			}
			else
			{
				SysUtils.DeleteFile(GridFileName);
			}
		}
		#endregion
		
		#region Properties
		public override LRTypes.TLra_ChartType GetChartType()
		{
			TLra_ChartType __Result = default(TLra_ChartType);
			__Result = m_ChartType;
			return __Result;
		}
		public void SetChartType(TLra_ChartType nType)
		{
			m_ChartType = nType;
		}
		
		public override string GetDescription()
		{
			string __Result = null;
			__Result = m_Description;
			return __Result;
		}
		public void SetDescription(string Desc)
		{
			m_Description = Desc;
		}
		
		public override string GetTemplateName()
		{
			string __Result = null;
			__Result = m_TemplateName;
			return __Result;
		}
		public void SetTemplateName(string TemplateName)
		{
			m_TemplateName = TemplateName;
		}

		[Browsable(false)]
		public override string EventType
		{
			get { return m_EventType; }
			set { m_EventType = value; }
		}
		
		[Browsable(false)]
		public string EventName
		{
			get { return m_EventName; }
			set { m_EventName = value; }
		}
		
		[Browsable(false)]
		public int HelpContext
		{
			get { return m_HelpContext; }
			set { m_HelpContext = value; }
		}

		/// <summary>
		/// Read-only here. The loading constructor fills it from the DisplayAsStairs key.
		/// </summary>
		[Browsable(false)]
		public bool Stairs
		{
			get { return m_DisplayAsStair; }
		}
		
		/// <summary>
		/// Read-only here. It is filled from BasicInfo/ChartGroup on load, and AssignTo writes the
		/// field directly.
		/// </summary>
		[Browsable(false)]
		public string MTDGroupName
		{
			get { return m_MTDGroupName; }
		}
		
		[Browsable(false)]
		public LRTypes.TChartTemplateAddInfo AddInfo
		{
			get { return m_AddInfo; }
			set { m_AddInfo = value; }
		}
		
		/// <summary>
		/// Dispose frees whatever object is stored here, so the template takes ownership of it.
		/// </summary>
		public void SetAddInfoObj(Object Data)
		{
			m_AddInfo.OData = Data;
		}
		
		[Browsable(false)]
		public string AddInfoStr
		{
			get { return m_AddInfo.sData; }
			set { m_AddInfo.sData = value; }
		}
		
		[Browsable(false)]
		public bool TimeBasedXAxis
		{
			get { return m_TimeBasedXAxis; }
			set { m_TimeBasedXAxis = value; }
		}
		
		/// <summary>
		/// Reading this property creates the saver, which from then on makes SaveToFile write a
		/// .grid file instead of deleting one.
		/// </summary>
		[Browsable(false)]
		public QGridStateSaver.TQGridViewStateSaver GridViewStateSaver
		{
			get { return GetGridViewStateSaver(); }
		}
		#endregion
	}
	
	[Serializable()]
	[TUnitName("LraChart")]
	public partial class TLra_Document : System.MarshalByRefObject, ILra_Document, System.IDisposable, Borland.Vcl.IPersistentVirtuals
	{
		
		#region Methods
		protected internal bool GetSaved()
		{
			bool __Result = false;
			__Result = m_bSaved;
			return __Result;
		}
		
		protected internal void SetSaved([In()] bool Value)
		{
			m_bSaved = Value;
		}
		
		/// <summary>
		/// Called from the TLra_Document constructor before subclass constructor bodies, so
		/// overrides cannot rely on fields those constructors set.
		/// </summary>
		protected internal virtual void InternalInit()
		{
		}
		
		/// <summary>
		/// The user notes list exists only if SetUserNotes was called, hence the null check.
		/// </summary>
		public virtual void Dispose()
		{
			if (! Disposed_)
			{
				if (m_UserMemo != null)
				{
					m_UserMemo.Free();
				}
				Disposed_ = true;
			}
		}
		
		public virtual void SaveToFile(MyIniFiles.TMyMemIniFile IniFile, bool UseIds)
		{
		}
		
		/// <summary>
		/// Returns the default TReturnCodes value unless a subclass overrides it.
		/// </summary>
		public virtual LRTypes.TReturnCodes Refresh()
		{
			TReturnCodes __Result = default(TReturnCodes);
			return __Result;
		}
		#endregion
		
		#region Properties
		[Browsable(false)]
		public Borland.Vcl.TStringList GetUserNotes
		{
			// Returns null until SetUserNotes has been called at least once.
			get
			{
				Borland.Vcl.TStringList __Result = null;
				__Result = m_UserMemo;
				return __Result;
			}
		}
		
		/// <summary>
		/// Creates the list on the first call and then replaces its contents rather than appending
		/// to them.
		/// </summary>
		public virtual void SetUserNotes(Borland.Vcl.TStrings text)
		{
			if (m_UserMemo == null)
			{
				m_UserMemo = new Borland.Vcl.TStringList();
			}
			m_UserMemo.Clear();
			m_UserMemo.AddStrings(text);
		}
		
		/// <summary>
		/// The base returns null, so SetDataBaseName and ApplyGlobalFilter do nothing unless a
		/// subclass supplies a data object.
		/// </summary>
		public virtual LraChartData.TLra_ChartData GetChartDataObject()
		{
			LraChartData.TLra_ChartData __Result = null;
			__Result = null;
			return __Result;
		}
		
		/// <summary>
		/// The base reports ctNone. The template override returns the loaded or assigned type.
		/// </summary>
		public virtual LRTypes.TLra_ChartType GetChartType()
		{
			TLra_ChartType __Result = default(TLra_ChartType);
			__Result = LRTypes.TLra_ChartType.ctNone;
			return __Result;
		}
		
		[Browsable(false)]
		public bool Saved
		{
			get
			{
				bool __Result = false;
				__Result = m_bSaved;
				return __Result;
			}
			set { m_bSaved = value; }
		}
		
		public virtual string GetDescription()
		{
			string __Result = null;
			__Result = "";
			return __Result;
		}
		
		/// <summary>
		/// Calls GetChartDataObject twice, once to test for null and once to forward the call.
		/// </summary>
		public virtual void SetDataBaseName()
		{
			if (GetChartDataObject() != null)
			{
				GetChartDataObject().SetDataBaseName();
			}
		}
		
		public virtual void ApplyGlobalFilter()
		{
			if (GetChartDataObject() != null)
			{
				GetChartDataObject().ApplyGlobalFilter();
			}
		}
		
		[Browsable(false)]
		public string ChartTitle
		{
			get
			{
				string __Result = null;
				__Result = m_Title;
				return __Result;
			}
			set
			{
				m_Title = value;
			}
		}

		public virtual void CheckRemoveOldTable()
		{
		}
		
		
		public virtual void RemoveFromDataBase()
		{
		}
		
		public virtual void AdjustTables()
		{
		}
		
		/// <summary>
		/// InternalInit is virtual, so this call runs the subclass override, for example creating
		/// the chart template's PenTemplate.
		/// </summary>
		public TLra_Document()
		{
			TPersistentHelper.Create(this);
			InternalInit();
		}

		/// <summary>
		/// The default copy goes through TPersistentHelper. TLra_ChartTemplate replaces it with its
		/// own field-by-field copy.
		/// </summary>
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}
		/// <summary>
		/// The interface entry point forwards to the virtual method so that overrides are honoured.
		/// </summary>
		void Borland.Vcl.IPersistentVirtuals.AssignTo(System.MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		
		protected internal virtual void DefineProperties(Borland.Vcl.TFiler Filer)
		{
			TPersistentHelper.DefineProperties(this, Filer);
		}
		void Borland.Vcl.IPersistentVirtuals.DefineProperties(Borland.Vcl.TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		
		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			System.MarshalByRefObject __Result = null;
			__Result = TPersistentHelper.GetOwner(this);
			return __Result;
		}
		System.MarshalByRefObject Borland.Vcl.IPersistentVirtuals.GetOwner()
		{
			MarshalByRefObject tempRetVal = this.GetOwner();
			return tempRetVal;
		}
		
		public virtual void Assign(System.MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}
		
		public virtual string GetNamePath()
		{
			string __Result = null;
			__Result = TPersistentHelper.GetNamePath(this);
			return __Result;
		}
		
		public virtual Borland.Vcl.IDesignerNotify GetRootDesigner()
		{
			Borland.Vcl.IDesignerNotify __Result = null;
			__Result = TPersistentHelper.GetRootDesigner(this);
			return __Result;
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}
		#endregion
	}
	
	[TUnitName("LraChart")]
	public partial class TLra_ChartPenTemplate : System.MarshalByRefObject, Borland.Vcl.IPersistentVirtuals
	{
		
		#region Fields
		/// <summary>
		/// Backing fields for the five pen settings that are copied, saved, loaded and reset
		/// together.
		/// </summary>
		private TPenStyle FStyle;
		private bool FSmallDots;
		private bool FVisible;
		private int FWidth;
		private TColor FColor;
		#endregion
		
		#region Methods
		/// <summary>
		/// Copies all five settings and ignores destinations that are not pen templates.
		/// </summary>
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			if (Dest is TLra_ChartPenTemplate)
			{
				TLra_ChartPenTemplate apen = (TLra_ChartPenTemplate) Dest;
				apen.Style = Style;
				apen.SmallDots = SmallDots;
				apen.Visible = Visible;
				apen.Width = Width;
				apen.Color = Color;
			}
		}
		void Borland.Vcl.IPersistentVirtuals.AssignTo(System.MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		#endregion
		
		#region Properties
		[Browsable(false)]
		public TPenStyle Style
		{
			get
			{
				TPenStyle __Result = default(TPenStyle);
				__Result = FStyle;
				return __Result;
			}
			set
			{
				FStyle = value;
			}
		}
		
		[Browsable(false)]
		public bool SmallDots
		{
			get
			{
				bool __Result = false;
				__Result = FSmallDots;
				return __Result;
			}
			set { FSmallDots = value; }
		}
		
		[Browsable(false)]
		public bool Visible
		{
			get
			{
				bool __Result = false;
				__Result = FVisible;
				return __Result;
			}
			set { FVisible = value; }
		}
		
		[Browsable(false)]
		public int Width
		{
			get
			{
				int __Result = 0;
				__Result = FWidth;
				return __Result;
			}
			set { FWidth = value; }
		}
		
		[Browsable(false)]
		public Borland.Vcl.TColor Color
		{
			get
			{
				TColor __Result = default(TColor);
				__Result = FColor;
				return __Result;
			}
			set
			{
				FColor = value;
			}
		}
		#endregion

		/// <summary>
		/// Style is stored as its byte ordinal and Color as a plain integer. LoadFromFile reverses
		/// both casts.
		/// </summary>
		public void SaveToFile([In()] string aSectionName, MyIniFiles.TMyMemIniFile IniFile)
		{
			IniFile.WriteInteger(aSectionName, "Pen_Style", ((System.Byte) Style));
			IniFile.WriteBool(aSectionName, "Pen_SmallDots", SmallDots);
			IniFile.WriteBool(aSectionName, "Pen_Visible", Visible);
			IniFile.WriteInteger(aSectionName, "Pen_Width", Width);
			IniFile.WriteInteger(aSectionName, "Pen_Color", (int) Color);
		}

		/// <summary>
		/// Resets to defaults first, so each missing key falls back to a default instead of the
		/// pen's previous value. For example, a section holding only Pen_Width=3 gives a solid,
		/// visible pen of width 3 with color 0.
		/// </summary>
		public void LoadFromFile([In()] string aSectionName, MyIniFiles.TMyMemIniFile IniFile)
		{
			SetToDefault();
			// The stored integer is narrowed to a byte before becoming a TPenStyle, so in an
			// unchecked context 257 becomes 1.
			Style = ((Borland.Vcl.TPenStyle) ((byte) (IniFile.ReadInteger(aSectionName, "Pen_Style", ((System.Byte) Style)))));
			SmallDots = IniFile.ReadBool(aSectionName, "Pen_SmallDots", SmallDots);
			Visible = IniFile.ReadBool(aSectionName, "Pen_Visible", Visible);
			Width = IniFile.ReadInteger(aSectionName, "Pen_Width", Width);
			Color = ((Borland.Vcl.TColor) (IniFile.ReadInteger(aSectionName, "Pen_Color", (int) Color)));
		}

		/// <summary>
		/// Copies the five settings from a live chart pen into this template.
		/// </summary>
		public void ReadFromPen(TeCanvas.TChartPen aPen)
		{
			Style = aPen.Style;
			SmallDots = aPen.SmallDots;
			Visible = aPen.Visible;
			Width = aPen.Width;
			Color = aPen.Color;
		}

		/// <summary>
		/// Applies this template's five settings to a live chart pen.
		/// </summary>
		public void WriteToPen(TeCanvas.TChartPen aPen)
		{
			aPen.Style = Style;
			aPen.SmallDots = SmallDots;
			aPen.Visible = Visible;
			aPen.Width = Width;
			aPen.Color = Color;
		}
		
		/// <summary>
		/// Defaults are a solid, visible pen of width 1 with color value 0. Both the constructor
		/// and LoadFromFile rely on them.
		/// </summary>
		public void SetToDefault()
		{
			Style = TPenStyle.psSolid;
			SmallDots = false;
			Visible = true;
			Width = 1;
			Color = ((Borland.Vcl.TColor) (0));
		}
		
		/// <summary>
		/// Every new pen template starts with the defaults.
		/// </summary>
		public TLra_ChartPenTemplate()
		{
			TPersistentHelper.Create(this);
			SetToDefault();
		}
		
		protected internal virtual void DefineProperties(Borland.Vcl.TFiler Filer)
		{
			TPersistentHelper.DefineProperties(this, Filer);
		}
		void Borland.Vcl.IPersistentVirtuals.DefineProperties(Borland.Vcl.TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		
		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			System.MarshalByRefObject __Result = null;
			__Result = TPersistentHelper.GetOwner(this);
			return __Result;
		}
		System.MarshalByRefObject Borland.Vcl.IPersistentVirtuals.GetOwner()
		{
			MarshalByRefObject tempRetVal = this.GetOwner();
			return tempRetVal;
		}
		
		public virtual void Assign(System.MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}
		
		public virtual string GetNamePath()
		{
			string __Result = null;
			__Result = TPersistentHelper.GetNamePath(this);
			return __Result;
		}
		
		public virtual Borland.Vcl.IDesignerNotify GetRootDesigner()
		{
			Borland.Vcl.IDesignerNotify __Result = null;
			__Result = TPersistentHelper.GetRootDesigner(this);
			return __Result;
		}

		/// <summary>
		/// Releases this object through TObjectHelper. TLra_ChartTemplate.Dispose calls it on its
		/// PenTemplate.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
	}
}
