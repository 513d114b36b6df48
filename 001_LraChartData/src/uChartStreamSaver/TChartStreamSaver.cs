/*
 * Saves a TeeChart TChart to a stream in a custom binary layout and loads it back. Saving goes
 * through PrepareWrite, which writes a signature string and version, then SaveData, which writes
 * chart properties, every series and the tools that have a registered handler. Loading mirrors
 * this: PrepareRead checks the signature and version, then LoadData reads the same fields in the
 * same order, so any change to one side must be matched on the other. FCurrentVersion carries the
 * stream's version during a load and is handed to the series and tool handlers so they read the
 * matching layout. If the header is rejected, LoadFromStream rewinds the stream and hands it to
 * the TeeStore loader instead.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

using Chart;
using TeeProcs;
using TeEngine;
using uStreamReaderWriter;
using uChartSeriesSaverList;
using uChartObjectsSaver;
using uChartToolsSaver;

namespace uChartStreamSaver
{
	[Borland.Delphi.TUnitNameAttribute("uChartStreamSaver")]
	public partial class TChartStreamSaver : System.IDisposable
	{
		/// <summary>
		/// Set to GetCurrentVersion in the constructor and overwritten by PrepareRead with the
		/// version found in the stream; every series and tool handler receives it to choose its
		/// layout.
		/// </summary>
		internal int FCurrentVersion;
		/// <summary>
		/// Assigned only by Initialize. The chart belongs to the caller; Dispose does not free it.
		/// </summary>
		protected internal Chart.TChart FChart;
		/// <summary>
		/// Created by Initialize around the caller's stream and freed by Dispose; every read and
		/// write in this class goes through it.
		/// </summary>
		protected internal TStreamReaderWriter FStreamReaderWriter;
		/// <summary>
		/// Makes Dispose run its cleanup once; later calls do nothing.
		/// </summary>
		protected internal bool Disposed_;
		[Browsable(false)]
		public TStreamReaderWriter StreamReaderWriter
		{
			get
			{
				TStreamReaderWriter result = this.FStreamReaderWriter;
				return result;
			}
		}
		[Browsable(false)]
		public int CurrentVersion
		{
			get
			{
				int result = this.FCurrentVersion;
				return result;
			}
		}
		/// <summary>
		/// Writes the chart-level properties in a fixed order that is the file format itself;
		/// LoadProps reads exactly this order, so inserting, removing or reordering a field here
		/// requires the same change there. Nested objects such as walls, axes and titles are
		/// delegated to TChartObjectsSaver; the series follow at the end.
		/// </summary>
		internal void SaveProps()
		{
			TStreamReaderWriter WRow = this.FStreamReaderWriter;
			// Enumerations are stored as one byte, so their ordinal values must stay within 0..255
			// to survive the round trip.
			WRow.WriteByte((byte) ((int) this.FChart.AllowPanning));
			TChartObjectsSaver.WriteChartWall(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.BackWall, this.FStreamReaderWriter);
			TChartObjectsSaver.WriteChartLegend(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.Legend, this.FStreamReaderWriter);
			WRow.WriteInteger(this.FChart.MarginBottom);
			WRow.WriteInteger(this.FChart.MarginLeft);
			WRow.WriteInteger(this.FChart.MarginRight);
			WRow.WriteInteger(this.FChart.MarginTop);
			TChartObjectsSaver.WriteChartTitle(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.Title, this.FStreamReaderWriter);
			TChartObjectsSaver.WriteChartAxis(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.BottomAxis, this.FStreamReaderWriter);
			TChartObjectsSaver.WriteChartAxis(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.LeftAxis, this.FStreamReaderWriter);
			TChartObjectsSaver.WriteChartAxis(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.RightAxis, this.FStreamReaderWriter);
			WRow.WriteInteger(this.FChart.Chart3DPercent);
			TChartObjectsSaver.WriteChartAxis(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.DepthAxis, this.FStreamReaderWriter);
			TChartObjectsSaver.WriteChartPen(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.Frame, this.FStreamReaderWriter);
			TChartObjectsSaver.WriteChartAxis(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.TopAxis, this.FStreamReaderWriter);
			WRow.WriteBoolean(this.FChart.View3D);
			TChartObjectsSaver.WriteTeeZoom(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.Zoom, this.FStreamReaderWriter);
			WRow.WriteByte((byte) ((int) this.FChart.Align));
			WRow.WriteByte((byte) ((int) this.FChart.BevelOuter));
			// TabOrder is written as a full integer, but LoadProps narrows it through short on the
			// way back.
			WRow.WriteInteger((int) this.FChart.TabOrder);
			WRow.WriteBoolean(this.FChart.TabStop);
			WRow.WriteInteger(((TControl) this.FChart).Left);
			WRow.WriteInteger(((TControl) this.FChart).Top);
			WRow.WriteInteger(((TControl) this.FChart).Width);
			WRow.WriteInteger(((TControl) this.FChart).Height);
			WRow.WriteBoolean(this.FChart.BackImageInside);
			WRow.WriteByte((byte) ((int) this.FChart.BackImageMode));
			WRow.WriteBoolean(this.FChart.BackImageTransp);
			TChartObjectsSaver.WriteChartPen(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.Border, this.FStreamReaderWriter);
			WRow.WriteInteger(this.FChart.BorderRound);
			TChartObjectsSaver.WriteChartWall(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.BottomWall, this.FStreamReaderWriter);
			TChartObjectsSaver.WriteChartTitle(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.Foot, this.FStreamReaderWriter);
			TChartObjectsSaver.WriteCustomTeeGradient(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.Gradient, this.FStreamReaderWriter);
			TChartObjectsSaver.WriteChartWall(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.LeftWall, this.FStreamReaderWriter);
			WRow.WriteByte((byte) ((int) this.FChart.MarginUnits));
			WRow.WriteBoolean(this.FChart.PrintProportional);
			TChartObjectsSaver.WriteChartWall(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.RightWall, this.FStreamReaderWriter);
			WRow.WriteByte((byte) ((int) this.FChart.ScrollMouseButton));
			TChartObjectsSaver.WriteChartTitle(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.SubFoot, this.FStreamReaderWriter);
			TChartObjectsSaver.WriteChartTitle(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.SubTitle, this.FStreamReaderWriter);
			WRow.WriteBoolean(this.FChart.AxisBehind);
			WRow.WriteBoolean(this.FChart.AxisVisible);
			WRow.WriteBoolean(this.FChart.ClipPoints);
			TChartObjectsSaver.WriteChartAxis(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.DepthTopAxis, this.FStreamReaderWriter);
			WRow.WriteInteger(this.FChart.MaxPointsPerPage);
			WRow.WriteBoolean(this.FChart.Monochrome);
			WRow.WriteInteger(this.FChart.Page);
			WRow.WriteBoolean(this.FChart.ScaleLastPage);
			TChartObjectsSaver.WriteChartTeeShadow(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.Shadow, this.FStreamReaderWriter);
			TChartObjectsSaver.WriteView3DOptions(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.View3DOptions, this.FStreamReaderWriter);
			WRow.WriteBoolean(this.FChart.View3DWalls);
			WRow.WriteByte((byte) ((int) this.FChart.BevelInner));
			WRow.WriteInteger((int) this.FChart.BevelWidth);
			WRow.WriteInteger((int) this.FChart.BorderWidth);
			WRow.WriteInteger((int) this.FChart.Color);
			WRow.WriteBoolean(this.FChart.DockSite);
			WRow.WriteInteger((int) this.FChart.DragCursor);
			WRow.WriteByte((byte) ((int) this.FChart.DragMode));
			WRow.WriteBoolean(this.FChart.Enabled);
			WRow.WriteBoolean(this.FChart.ParentColor);
			WRow.WriteBoolean(this.FChart.ParentShowHint);
			WRow.WriteBoolean(this.FChart.ShowHint);
			WRow.WriteBoolean(this.FChart.Visible);
			WRow.WriteBoolean(this.FChart.AutoSize);
			WRow.WriteByte((byte) ((int) this.FChart.DragKind));
			WRow.WriteBoolean(this.FChart.Locked);
			// Called right before the series loop, which uses SaveSeriesClearStep as the modulus
			// and CanSeriesClearStep as the switch for its collections.
			Units.uChartStreamSaver.CheckSaveSeriesClearStep();
			// The count precedes the series so LoadProps knows how many ReadSeries calls to make.
			WRow.WriteInteger(this.FChart.SeriesList.Count);
			int _for = 0;
			// Delphi-style for loop: the upper bound is Count - 1 and the guard skips the body
			// when there are no series (0 <= -1 is false).
			int _forTemp = this.FChart.SeriesList.Count - 1;
			if (_for <= _forTemp)
			{
				do
				{
					this.WriteSeries((this.FChart.SeriesList.get_Items(_for) as TChartSeries));
					// When enabled, forces a garbage collection every SaveSeriesClearStep series;
					// because the index starts at 0, with a step of 10 it runs after series 0, 10,
					// 20 and so on.
					if (Units.uChartStreamSaver.CanSeriesClearStep && _for % Units.uChartStreamSaver.SaveSeriesClearStep == 0)
					{
						System.GC.Collect();
					}
				}
				while (_for++ != _forTemp);
			}
			// Optional single collection once all series are written.
			if (Units.uChartStreamSaver.CanSeriesClearAfter)
			{
				System.GC.Collect();
			}
		}
		/// <summary>
		/// Reads chart properties in the exact order SaveProps wrote them; every read depends on
		/// the previous one having consumed the right number of bytes.
		/// </summary>
		internal void LoadProps()
		{
			TStreamReaderWriter WRow = this.FStreamReaderWriter;
			this.FChart.AllowPanning = (TPanningMode) ((int) WRow.ReadByte());
			TChartObjectsSaver.ReadChartWall(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.BackWall, this.FStreamReaderWriter);
			TChartObjectsSaver.ReadChartLegend(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.Legend, this.FStreamReaderWriter);
			this.FChart.MarginBottom = WRow.ReadInteger();
			this.FChart.MarginLeft = WRow.ReadInteger();
			this.FChart.MarginRight = WRow.ReadInteger();
			this.FChart.MarginTop = WRow.ReadInteger();
			TChartObjectsSaver.ReadChartTitle(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.Title, this.FStreamReaderWriter);
			TChartObjectsSaver.ReadChartAxis(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.BottomAxis, this.FStreamReaderWriter);
			TChartObjectsSaver.ReadChartAxis(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.LeftAxis, this.FStreamReaderWriter);
			TChartObjectsSaver.ReadChartAxis(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.RightAxis, this.FStreamReaderWriter);
			this.FChart.Chart3DPercent = WRow.ReadInteger();
			TChartObjectsSaver.ReadChartAxis(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.DepthAxis, this.FStreamReaderWriter);
			TChartObjectsSaver.ReadChartPen(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.Frame, this.FStreamReaderWriter);
			TChartObjectsSaver.ReadChartAxis(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.TopAxis, this.FStreamReaderWriter);
			this.FChart.View3D = WRow.ReadBoolean();
			TChartObjectsSaver.ReadTeeZoom(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.Zoom, this.FStreamReaderWriter);
			this.FChart.Align = (TAlign) ((int) WRow.ReadByte());
			this.FChart.BevelOuter = (TBevelCut) ((int) WRow.ReadByte());
			// The integer is narrowed to short before conversion; a stored 70000 would come back
			// as 70000 - 65536 = 4464.
			this.FChart.TabOrder = (TTabOrder) ((int) (short) WRow.ReadInteger());
			this.FChart.TabStop = WRow.ReadBoolean();
			((TControl) this.FChart).Left = WRow.ReadInteger();
			((TControl) this.FChart).Top = WRow.ReadInteger();
			((TControl) this.FChart).Width = WRow.ReadInteger();
			((TControl) this.FChart).Height = WRow.ReadInteger();
			this.FChart.BackImageInside = WRow.ReadBoolean();
			this.FChart.BackImageMode = (TTeeBackImageMode) ((int) WRow.ReadByte());
			this.FChart.BackImageTransp = WRow.ReadBoolean();
			TChartObjectsSaver.ReadChartPen(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.Border, this.FStreamReaderWriter);
			this.FChart.BorderRound = WRow.ReadInteger();
			TChartObjectsSaver.ReadChartWall(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.BottomWall, this.FStreamReaderWriter);
			TChartObjectsSaver.ReadChartTitle(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.Foot, this.FStreamReaderWriter);
			TChartObjectsSaver.ReadCustomTeeGradient(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.Gradient, this.FStreamReaderWriter);
			TChartObjectsSaver.ReadChartWall(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.LeftWall, this.FStreamReaderWriter);
			this.FChart.MarginUnits = (TTeeUnits) ((int) WRow.ReadByte());
			this.FChart.PrintProportional = WRow.ReadBoolean();
			TChartObjectsSaver.ReadChartWall(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.RightWall, this.FStreamReaderWriter);
			this.FChart.ScrollMouseButton = (TMouseButton) ((int) WRow.ReadByte());
			TChartObjectsSaver.ReadChartTitle(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.SubFoot, this.FStreamReaderWriter);
			TChartObjectsSaver.ReadChartTitle(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.SubTitle, this.FStreamReaderWriter);
			this.FChart.AxisBehind = WRow.ReadBoolean();
			this.FChart.AxisVisible = WRow.ReadBoolean();
			this.FChart.ClipPoints = WRow.ReadBoolean();
			TChartObjectsSaver.ReadChartAxis(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.DepthTopAxis, this.FStreamReaderWriter);
			this.FChart.MaxPointsPerPage = WRow.ReadInteger();
			this.FChart.Monochrome = WRow.ReadBoolean();
			this.FChart.Page = WRow.ReadInteger();
			this.FChart.ScaleLastPage = WRow.ReadBoolean();
			TChartObjectsSaver.ReadChartTeeShadow(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.Shadow, this.FStreamReaderWriter);
			TChartObjectsSaver.ReadView3DOptions(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, this.FChart.View3DOptions, this.FStreamReaderWriter);
			this.FChart.View3DWalls = WRow.ReadBoolean();
			this.FChart.BevelInner = (TBevelCut) ((int) WRow.ReadByte());
			this.FChart.BevelWidth = (TBevelWidth) WRow.ReadInteger();
			this.FChart.BorderWidth = (TBorderWidth) WRow.ReadInteger();
			this.FChart.Color = (TColor) WRow.ReadInteger();
			this.FChart.DockSite = WRow.ReadBoolean();
			// Same short narrowing as TabOrder, matching the integer written by SaveProps.
			this.FChart.DragCursor = (TCursor) ((int) (short) WRow.ReadInteger());
			this.FChart.DragMode = (TDragMode) ((int) WRow.ReadByte());
			this.FChart.Enabled = WRow.ReadBoolean();
			this.FChart.ParentColor = WRow.ReadBoolean();
			this.FChart.ParentShowHint = WRow.ReadBoolean();
			this.FChart.ShowHint = WRow.ReadBoolean();
			this.FChart.Visible = WRow.ReadBoolean();
			this.FChart.AutoSize = WRow.ReadBoolean();
			this.FChart.DragKind = (TDragKind) ((int) WRow.ReadByte());
			this.FChart.Locked = WRow.ReadBoolean();
			int _for;
			// A zero or negative count leaves _forTemp below 0, so the guard skips the loop and no
			// series are read.
			int Count_ = WRow.ReadInteger();
			int _forTemp = Count_ - 1;
			_for = 0;
			if (_for <= _forTemp)
			{
				do
				{
					this.ReadSeries();
				}
				while (_for++ != _forTemp);
			}
		}
		/// <summary>
		/// Makes two passes over the tools. The first counts those whose class name has a
		/// registered handler and writes that count; the second writes name and data for exactly
		/// those tools, so the count always equals the number of records that follow. Tools without
		/// a handler are left out of the stream.
		/// </summary>
		internal void SaveTools()
		{
			int WCount = 0;
			for (int i = 0; i < this.FChart.Tools.Count; i++)
			{
				// Handlers are looked up by class name in the global handler list; a null result
				// means the tool type cannot be saved.
				if (TChartToolsHandlerList.Global(TChartToolsHandlerList.MetaTChartToolsHandlerList.Instance)[TObjectHelper.ClassName(TObjectHelper.ClassType(this.FChart.Tools.get_Items(i)))] != null)
				{
					WCount++;
				}
			}
			this.FStreamReaderWriter.WriteInteger(WCount);
			int _for = 0;
			int _forTemp = this.FChart.Tools.Count - 1;
			if (_for <= _forTemp)
			{
				do
				{
					TChartToolsHandler TCHH = TChartToolsHandlerList.Global(TChartToolsHandlerList.MetaTChartToolsHandlerList.Instance)[TObjectHelper.ClassName(TObjectHelper.ClassType(this.FChart.Tools.get_Items(_for)))];
					if (TCHH != null)
					{
						// The class name precedes the tool data so LoadTools can find the handler
						// and create the right tool class before reading.
						this.FStreamReaderWriter.WriteString(TObjectHelper.ClassName(TObjectHelper.ClassType(this.FChart.Tools.get_Items(_for))));
						TCHH.SaveTool(this.FChart.Tools.get_Items(_for), this.CurrentVersion, this.FStreamReaderWriter);
					}
				}
				while (_for++ != _forTemp);
			}
		}
		/// <summary>
		/// Replaces any tools already on the chart with the ones stored in the stream.
		/// </summary>
		internal void LoadTools()
		{
			this.FChart.Tools.Clear();
			int _for;
			int Count_ = this.FStreamReaderWriter.ReadInteger();
			int _forTemp = Count_ - 1;
			_for = 0;
			if (_for <= _forTemp)
			{
				do
				{
					string ClassName_ = this.FStreamReaderWriter.ReadString();
					TChartToolsHandler TCHH = TChartToolsHandlerList.Global(TChartToolsHandlerList.MetaTChartToolsHandlerList.Instance)[ClassName_];
					if (TCHH != null)
					{
						// The tool is created with the chart as owner and added to Tools before
						// its handler reads the stored properties into it.
						TTeeCustomTool CT = TCHH.ToolClass.Create(this.FChart) as TTeeCustomTool;
						this.FChart.Tools.Add(CT);
						TCHH.LoadTool(CT, this.CurrentVersion, this.FStreamReaderWriter);
					}
				}
				while (_for++ != _forTemp);
			}
		}
		/// <summary>
		/// Reads one series record: the class name, then a layout chosen by FCurrentVersion. The
		/// series is created through the global series saver list; if that returns null for the
		/// class name, an EChartStreamSaver is raised and loading stops.
		/// </summary>
		internal void ReadSeries()
		{
			TChartSeries CS;
			TStreamReaderWriter WRow = this.FStreamReaderWriter;
			string ClassName_ = WRow.ReadString();
			CS = TChartSeriesStreamSaverList.Global().CreateSeries(ClassName_, this.FChart);
			if (object.ReferenceEquals(CS, null) == false)
			{
				// The series joins the chart before its properties and points are read into it.
				this.FChart.AddSeries(CS);
				// Version 1 stores common series fields inline here, before the saver list's own
				// series data and points.
				if (this.CurrentVersion == 1)
				{
					CS.Cursor = (TCursor) ((int) WRow.ReadByte());
					// The callout of the marks is cast to TSeriesPointer so its brush can be read.
					TChartObjectsSaver.ReadChartBrush(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, ((TSeriesPointer) CS.Marks.Callout).Brush, this.FStreamReaderWriter);
					CS.Marks.Visible = WRow.ReadBoolean();
					CS.SeriesColor = (TColor) WRow.ReadInteger();
					CS.Title = WRow.ReadString();
					CS.XValues.DateTime = WRow.ReadBoolean();
					CS.XValues.Name = WRow.ReadString();
					CS.XValues.Order = (TChartListOrder) ((int) WRow.ReadByte());
					CS.YValues.Name = WRow.ReadString();
					CS.YValues.Order = (TChartListOrder) ((int) WRow.ReadByte());
					TChartSeriesStreamSaverList TCSSL = TChartSeriesStreamSaverList.Global();
					TCSSL.ReadSeries(CS, this.CurrentVersion, this.FStreamReaderWriter);
					TCSSL.ReadSeriesPoints(CS, this.CurrentVersion, this.FStreamReaderWriter);
				}
				else
				{
					TChartSeriesStreamSaverList.Global().ReadSeries(CS, this.CurrentVersion, this.FStreamReaderWriter);
					// Versions 2 and 3 hold only series properties; point data is present from
					// version 4 on. With the default version 4, PrepareRead rejects anything
					// higher.
					if (this.CurrentVersion >= 4)
					{
						TChartSeriesStreamSaverList.Global().ReadSeriesPoints(CS, this.CurrentVersion, this.FStreamReaderWriter);
					}
				}
			}
			else
			{
				// Unknown series class: the stream cannot be read further because the record's
				// length is unknown.
				throw new EChartStreamSaver(Borland.Vcl.Units.SysUtils.Format("uChartStreamSaver: series class \"%s\" is not supported!", new object[]{ClassName_}));
			}
		}
		/// <summary>
		/// Writes one series record: its class name, then the saver list's series data and point
		/// data. This always produces the layout that ReadSeries reads for version 4 and above.
		/// </summary>
		internal void WriteSeries(TChartSeries aObj)
		{
			TStreamReaderWriter WRow = this.FStreamReaderWriter;
			WRow.WriteString(TObjectHelper.ClassName(TObjectHelper.ClassType(aObj)));
			TChartSeriesStreamSaverList TCSSL = TChartSeriesStreamSaverList.Global();
			TCSSL.WriteSeries(aObj, this.CurrentVersion, this.FStreamReaderWriter);
			TCSSL.WriteSeriesPoints(aObj, this.CurrentVersion, this.FStreamReaderWriter);
		}
		/// <summary>
		/// Both the stream and the chart must be non-null; otherwise EChartStreamSaver is raised
		/// and nothing is assigned.
		/// </summary>
		protected internal void Initialize(TStream aStream, Chart.TChart aChart)
		{
			if (object.ReferenceEquals(aStream, null) == false && object.ReferenceEquals(aChart, null) == false)
			{
				this.FChart = aChart;
				this.FStreamReaderWriter = new TStreamReaderWriter(aStream);
			}
			else
			{
				throw new EChartStreamSaver("TChartStreamSaver.LoadFromStream: some parameters are nil.");
			}
		}
		/// <summary>
		/// The highest version this class writes and accepts on read. It is virtual and is called
		/// from the constructor, so a subclass override determines FCurrentVersion for new
		/// instances.
		/// </summary>
		protected internal virtual int GetCurrentVersion()
		{
			int result = 4;
			return result;
		}
		/// <summary>
		/// Properties, then tools: LoadData must keep the same order.
		/// </summary>
		protected internal virtual void SaveData()
		{
			this.SaveProps();
			this.SaveTools();
		}
		/// <summary>
		/// Mirrors SaveData: properties and series first, then tools.
		/// </summary>
		protected internal virtual void LoadData()
		{
			this.LoadProps();
			this.LoadTools();
		}
		/// <summary>
		/// Starts with the writer's own version; PrepareRead replaces it when reading.
		/// </summary>
		public TChartStreamSaver() : base()
		{
			this.FCurrentVersion = this.GetCurrentVersion();
		}
		/// <summary>
		/// Frees only the reader-writer; the stream and chart stay with the caller.
		/// </summary>
		public virtual void Dispose()
		{
			if (!this.Disposed_)
			{
				if (this.FStreamReaderWriter != null)
				{
					this.FStreamReaderWriter.Free();
				}
				this.Disposed_ = true;
			}
		}
		/// <summary>
		/// Returns true only when the stream starts with the signature and its version does not
		/// exceed GetCurrentVersion. All existing series are freed before the check, so a false
		/// result still leaves the chart without its series.
		/// </summary>
		public bool PrepareRead(TStream aStream, Chart.TChart aChart)
		{
			aChart.FreeAllSeries(null);
			this.Initialize(aStream, aChart);
			this.FStreamReaderWriter.PrepareForRead();
			bool result;
			string BROW = this.FStreamReaderWriter.ReadString();
			// Case-sensitive match against the signature written by PrepareWrite.
			result = String.Compare(BROW, "TChartStreamSaver") == 0;
			if (result)
			{
				this.FCurrentVersion = this.FStreamReaderWriter.ReadInteger();
				// For example, with GetCurrentVersion = 4, stream version 3 is accepted and stored
				// so ReadSeries skips point data, while version 5 makes the result false.
				result = this.FCurrentVersion <= this.GetCurrentVersion();
			}
			return result;
		}
		/// <summary>
		/// Writes the header that PrepareRead and CheckIsSupportedFormat look for: the signature
		/// string, then FCurrentVersion.
		/// </summary>
		public void PrepareWrite(TStream aStream, Chart.TChart aChart)
		{
			this.Initialize(aStream, aChart);
			this.FStreamReaderWriter.PrepareForWrite();
			this.FStreamReaderWriter.WriteString("TChartStreamSaver");
			this.FStreamReaderWriter.WriteInteger(this.FCurrentVersion);
		}
		/// <summary>
		/// Uses a temporary instance and releases it through Free in the finally block, even when
		/// writing throws.
		/// </summary>
		[TMethodAttribute(4u)]
		public static void SaveToStream(co Self, TStream aStream, Chart.TChart aChart)
		{
			TChartStreamSaver CS = new TChartStreamSaver();
			try
			{
				CS.PrepareWrite(aStream, aChart);
				CS.SaveData();
			}
			finally
			{
				CS.Free();
			}
		}
		/// <summary>
		/// Reads a chart from the stream's current position. If this saver's header is accepted, it
		/// loads with AutoRepaint off and repaints once at the end; otherwise it falls back to the
		/// TeeStore loader from the same starting position.
		/// </summary>
		[TMethodAttribute(4u)]
		public static void LoadFromStream(co Self, TStream aStream, Chart.TChart aChart)
		{
			TChartStreamSaver CS = new TChartStreamSaver();
			long Position_ = aStream.Position;
			try
			{
				if (CS.PrepareRead(aStream, aChart))
				{
					aChart.AutoRepaint = false;
					try
					{
						CS.LoadData();
					}
					finally
					{
						aChart.AutoRepaint = true;
						aChart.Invalidate();
					}
				}
				else
				{
					// PrepareRead has already consumed the header, so the stream is rewound before
					// the TeeStore loader reads it.
					aStream.Position = Position_;
					TCustomChart CONT0 = aChart;
					TeeStore.Units.TeeStore.LoadChartFromStreamCheck(ref CONT0, aStream,
						null, true);
				}
			}
			finally
			{
				CS.Free();
			}
		}
		/// <summary>
		/// Checks only the signature, not the version. Any exception while reading gives false, a
		/// null stream gives false, and the stream position is restored in every case so the caller
		/// can read from the same place.
		/// </summary>
		[TMethodAttribute(4u)]
		public static bool CheckIsSupportedFormat(co Self, TStream aStream)
		{
			bool result = false;
			if (object.ReferenceEquals(aStream, null) == false)
			{
				long Position_ = aStream.Position;
				TStreamReaderWriter WTSRW;
				try
				{
					WTSRW = new TStreamReaderWriter(aStream);
					try
					{
						try
						{
							WTSRW.PrepareForRead();
							string Name_ = WTSRW.ReadString();
							result = String.Compare(Name_, "TChartStreamSaver") == 0;
						}
						catch (System.Exception)
						{
							result = false;
						}
					}
					finally
					{
						WTSRW.Free();
					}
				}
				finally
				{
					aStream.Position = Position_;
				}
			}
			return result;
		}
		/// <summary>
		/// Returns false for an empty file name, a null chart or a file without the signature; in
		/// those cases the chart is untouched. When the signature matches it returns true, and
		/// LoadFromStream then either loads the data or, for a newer version, falls back to
		/// TeeStore.
		/// </summary>
		[TMethodAttribute(4u)]
		public static bool LoadFromFile(co Self, string aFileName, Chart.TChart aChart)
		{
			TFileStream WTFS;
			bool result = false;
			if (String.IsNullOrEmpty(aFileName) == false && object.ReferenceEquals(aChart, null) == false)
			{
				WTFS = new TFileStream(aFileName, 0);
				try
				{
					result = CheckIsSupportedFormat(Self, WTFS);
					if (result)
					{
						LoadFromStream(Self, WTFS, aChart);
					}
				}
				finally
				{
					WTFS.Free();
				}
			}
			return result;
		}
		/// <summary>
		/// Does nothing for an empty file name or a null chart; otherwise it creates the file and
		/// writes the chart through SaveToStream.
		/// </summary>
		[TMethodAttribute(4u)]
		public static void SaveToFile(co Self, string aFileName, Chart.TChart aChart)
		{
			TFileStream WTFS;
			if (String.IsNullOrEmpty(aFileName) == false && object.ReferenceEquals(aChart, null) == false)
			{
				WTFS = new TFileStream(aFileName, 65535);
				try
				{
					SaveToStream(Self, WTFS, aChart);
				}
				finally
				{
					WTFS.Free();
				}
			}
		}
		/// <summary>
		/// This and the following members forward directly to TObjectHelper for the current
		/// instance or class.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		public TClass ClassType()
		{
			TClass result = TObjectHelper.ClassType(this);
			return result;
		}
		/// <summary>
		/// The class-level helpers cast Self to TClass before forwarding.
		/// </summary>
		[TMethodAttribute(4u)]
		public static string ClassName(co Self)
		{
			string result = TObjectHelper.ClassName((TClass) Self);
			return result;
		}
		[TMethodAttribute(4u)]
		public static bool ClassNameIs(co Self, [In()] string Name)
		{
			bool result = TObjectHelper.ClassNameIs((TClass) Self, Name);
			return result;
		}
		[TMethodAttribute(4u)]
		public static TClass ClassParent(co Self)
		{
			TClass result = TObjectHelper.ClassParent((TClass) Self);
			return result;
		}
		[TMethodAttribute(4u)]
		public static Type ClassInfo(co Self)
		{
			Type result = TObjectHelper.ClassInfo((TClass) Self);
			return result;
		}
		[TMethodAttribute(4u)]
		public static bool InheritsFrom(co Self, TClass AClass)
		{
			bool result = TObjectHelper.InheritsFrom((TClass) Self, AClass);
			return result;
		}
		[TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(co Self, [In()] string AName)
		{
			System.Reflection.MemberInfo result = TObjectHelper.MethodAddress((TClass) Self, AName);
			return result;
		}
		[TMethodAttribute(4u)]
		public static string MethodName(co Self, System.Reflection.MemberInfo ACode)
		{
			string result = TObjectHelper.MethodName((TClass) Self, ACode);
			return result;
		}
		public void Dispatch(ref System.Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		public System.Object FieldAddress([In()] string AName)
		{
			System.Object result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}
	}
}
