/*
 * Serializes chart series to and from a TStreamReaderWriter by reading and writing each property
 * in a fixed order, with one saver class per series type arranged in an inheritance chain. Each
 * override first calls its base ReadSeries or WriteSeries and then handles the fields its own
 * series class adds. The stream therefore holds the common fields first and the most derived
 * fields last, and reading must mirror writing field for field or every later value shifts. Points
 * travel separately through ReadSeriesPoints and WriteSeriesPoints, except in stream versions 2
 * and 3, where ReadSeries reads them inline. Each saver records, when constructed, the series
 * class name it serves, and the lookup list matches against that name.
 */
using System;
using uChartObjectsSaver;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.Units;
using TeEngine;

namespace uChartSeriesSaver{
	/// <summary>
	/// Base saver: holds the served class name and a saved global capacity, and its
	/// ReadSeries/WriteSeries pair covers the properties common to every TChartSeries.
	/// </summary>
	public abstract class TChartSeriesStreamSaver{
		public bool SameSeriesClassName(string aSeriesClassName) {
			bool Result = default(bool);
			// Compares against the name cached in FSeriesClass by the constructor; the list's Find
			// relies on this to pick a saver.
			Result = uChartSeriesSaver.Units.uChartSeriesSaver.IsStringsEqu(aSeriesClassName, this.SeriesClass);
			return Result;
		}
		
		public TChartSeriesStreamSaver() {
			
			// GetSeriesClass is virtual and runs here before any derived constructor body, so
			// overrides must not depend on fields a derived constructor sets; the overrides shown
			// only return a type name.
			FSeriesClass = this.GetSeriesClass();
		}
		
		public virtual TeEngine.TChartSeries CreateObject(System.ComponentModel.Component aOwner) {
			TeEngine.TChartSeries Result = default(TeEngine.TChartSeries);
			Result = null;
			// The base version only validates the owner and returns null; overrides call it for
			// this check and then build the concrete series.
			if ((aOwner == null)) {
				throw new EChartSeriesStreamSaver("uChartSeriesStreamSaver: aOwner is nil.");
			}
			return Result;
		}
		
		public virtual void ReadSeries(TeEngine.TChartSeries aSeries, int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream) {
			// Both arguments must be non-null, or EChartSeriesStreamSaver is thrown before
			// anything is consumed from the stream.
			this.CheckInputParameters(aSeries, aStream);
			aSeries.Active = Convert.ToBoolean(aStream.ReadBoolean());
			aSeries.ColorEachPoint = Convert.ToBoolean(aStream.ReadBoolean());
			aSeries.ColorSource = ((string)(aStream.ReadString()));
			// Enumerations travel as single bytes and colors as integers, matching the casts in
			// WriteSeries.
			aSeries.Cursor = ((TCursor)(aStream.ReadByte()));
			aSeries.Depth = ((int)(aStream.ReadInteger()));
			aSeries.HorizAxis = ((THorizAxis)(aStream.ReadByte()));
			TChartObjectsSaver.ReadSeriesMarks(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, aSeries.Marks, aStream);
			aSeries.PercentFormat = ((string)(aStream.ReadString()));
			aSeries.SeriesColor = ((TColor)(aStream.ReadInteger()));
			aSeries.ShowInLegend = Convert.ToBoolean(aStream.ReadBoolean());
			aSeries.Title = ((string)(aStream.ReadString()));
			aSeries.ValueFormat = ((string)(aStream.ReadString()));
			aSeries.VertAxis = ((TVertAxis)(aStream.ReadByte()));
			aSeries.XLabelsSource = ((string)(aStream.ReadString()));
			TChartObjectsSaver.ReadChartBrush(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, ((TCustomChartElement)(aSeries)).Brush, aStream);
			// A version 1 stream ends the common block after the brush; later versions add the X
			// and Y value settings and the pen.
			if ((aStreamVersion > 1)) {
				aSeries.XValues.DateTime = Convert.ToBoolean(aStream.ReadBoolean());
				aSeries.XValues.Name = ((string)(aStream.ReadString()));
				aSeries.XValues.Order = ((TChartListOrder)(aStream.ReadByte()));
				aSeries.YValues.DateTime = Convert.ToBoolean(aStream.ReadBoolean());
				aSeries.YValues.Name = ((string)(aStream.ReadString()));
				aSeries.YValues.Order = ((TChartListOrder)(aStream.ReadByte()));
				TChartObjectsSaver.ReadChartPen(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, ((TCustomChartElement)(aSeries)).Pen, aStream);
				// Versions 2 and 3 carry the points inline here, so in those versions the points
				// sit between the common fields and any subclass fields. Example: version 3 reads
				// the pen and then the point list, while version 4 stops after the pen and leaves
				// the points to a separate ReadSeriesPoints call.
				if ((aStreamVersion < 4)) {
					this.ReadSeriesPoints(aSeries, aStreamVersion, aStream);
				}
			}
		}
		
		/// <summary>
		/// Writes every common field unconditionally, without consulting aStreamVersion, and leaves
		/// points to WriteSeriesPoints. The layout therefore matches what ReadSeries expects for
		/// version 4 and up.
		/// </summary>
		public virtual void WriteSeries(TeEngine.TChartSeries aSeries, int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream) {
			this.CheckInputParameters(aSeries, aStream);
			aStream.WriteBoolean(aSeries.Active);
			aStream.WriteBoolean(aSeries.ColorEachPoint);
			aStream.WriteString(aSeries.ColorSource);
			aStream.WriteByte(((byte)(aSeries.Cursor)));
			aStream.WriteInteger(aSeries.Depth);
			aStream.WriteByte(((byte)(aSeries.HorizAxis)));
			TChartObjectsSaver.WriteSeriesMarks(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, aSeries.Marks, aStream);
			aStream.WriteString(aSeries.PercentFormat);
			aStream.WriteInteger(((int)(aSeries.SeriesColor)));
			aStream.WriteBoolean(aSeries.ShowInLegend);
			aStream.WriteString(aSeries.Title);
			aStream.WriteString(aSeries.ValueFormat);
			aStream.WriteByte(((byte)(aSeries.VertAxis)));
			aStream.WriteString(aSeries.XLabelsSource);
			TChartObjectsSaver.WriteChartBrush(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, ((TCustomChartElement)(aSeries)).Brush, aStream);
			aStream.WriteBoolean(aSeries.XValues.DateTime);
			aStream.WriteString(aSeries.XValues.Name);
			aStream.WriteByte(((byte)(aSeries.XValues.Order)));
			aStream.WriteBoolean(aSeries.YValues.DateTime);
			aStream.WriteString(aSeries.YValues.Name);
			aStream.WriteByte(((byte)(aSeries.YValues.Order)));
			TChartObjectsSaver.WriteChartPen(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, ((TCustomChartElement)(aSeries)).Pen, aStream);
		}
		
		public virtual void ReadSeriesPoints(TeEngine.TChartSeries aSeries, int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream) {
			int Cnt = default(int);
			int N = default(int);
			this.CheckInputParameters(aSeries, aStream);
			// The count comes first; the stream then holds Cnt pairs of doubles, X before Y, as
			// WriteSeriesPoints emits them.
			Cnt = aStream.ReadInteger();
			// Sets the library's global TeeDefaultCapacity to the point count while the points are
			// added. A negative count throws here, before the try, so no restore is needed in that
			// case.
			this.SetNewDefaultCapacity(Cnt);
			try {
				// Counts down from Cnt-1 to -1, so the body runs exactly Cnt times; with Cnt 0 it
				// is skipped.
				N = (Cnt - 1);
				if ((N >= 0)) {
					do {
						// Arguments evaluate left to right, so the first double read is X and the
						// second is Y. Each point gets an empty label and a fixed color constant.
						aSeries.AddXY(aStream.ReadDouble(), aStream.ReadDouble(), "", ((TColor)(0x20000000)));
						N = (N - 1);
					} while ((N != -1));
				}
			}
			finally {
				// Runs even when a read throws, so the global capacity does not stay at the point
				// count.
				this.RestoreDefaultCapacity();
			}
		}
		
		public virtual void WriteSeriesPoints(TeEngine.TChartSeries aSeries, int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream) {
			int I = default(int);
			int N = default(int);
			this.CheckInputParameters(aSeries, aStream);
			// A series with no points writes just the integer 0 and no pairs.
			N = aSeries.Count();
			aStream.WriteInteger(N);
			I = 0;
			if ((I < N)) {
				do {
					aStream.WriteDouble(aSeries.get_XValue(I));
					aStream.WriteDouble(aSeries.get_YValue(I));
					I = (I + 1);
				} while ((I != N));
			}
		}
		
		/// <summary>
		/// Saves the current global capacity in FDefaultCapacity and replaces it;
		/// RestoreDefaultCapacity must follow. Example: global 256 and aNewCapacity 5000 store 256
		/// and set the global to 5000. For zero, both the saved value and the global become 1000,
		/// so the later restore leaves 1000.
		/// </summary>
		protected internal void SetNewDefaultCapacity(int aNewCapacity) {
			if ((aNewCapacity < 0)) {
				throw new EChartSeriesStreamSaver("Capacity cannot be less then 0");
			}
			if ((aNewCapacity <= 0)) {
				FDefaultCapacity = 1000;
				TeEngine.Units.TeEngine.TeeDefaultCapacity = ((int)(1000));
			}
			else {
				FDefaultCapacity = TeEngine.Units.TeEngine.TeeDefaultCapacity;
				TeEngine.Units.TeEngine.TeeDefaultCapacity = aNewCapacity;
			}
		}
		
		protected internal void RestoreDefaultCapacity() {
			// Puts back the saved value, but never less than 10. Example: a saved 256 restores
			// 256, and a saved 4 restores 10.
			if ((FDefaultCapacity < 10)) {
				TeEngine.Units.TeEngine.TeeDefaultCapacity = ((int)(10));
			}
			else {
				TeEngine.Units.TeEngine.TeeDefaultCapacity = FDefaultCapacity;
			}
		}
		
		/// <summary>
		/// Returns the series type name this saver serves; it is called from the base constructor.
		/// </summary>
		protected internal abstract string GetSeriesClass();
		
		public void CheckInputParameters(TeEngine.TChartSeries aSeries, uStreamReaderWriter.TStreamReaderWriter aStream) {
			if (((aSeries == null) 
						|| (aStream == null))) {
				throw new EChartSeriesStreamSaver("uChartSeriesSaver: nil parameters.");
			}
		}
		
		/// <summary>
		/// Set once in the constructor and exposed read-only through SeriesClass.
		/// </summary>
		internal string FSeriesClass;

		[System.ComponentModel.Browsable(false)]
		public string SeriesClass {
			get {
				string Result = default(string);
				Result = this.FSeriesClass;
				return Result;
			}
		}

		/// <summary>
		/// Holds the capacity saved by SetNewDefaultCapacity until RestoreDefaultCapacity uses it.
		/// It is per instance, so the two calls must be paired on the same saver.
		/// </summary>
		internal int FDefaultCapacity;
	}
	
	/// <summary>
	/// Serves TLineSeries; its fields follow everything TChartCustomSeriesStreamSaver writes.
	/// </summary>
	public class TChartLineSeriesStreamSaver : TChartCustomSeriesStreamSaver{
		protected internal override string GetSeriesClass() {
			string Result = default(string);
			Result = typeof(Series.TLineSeries).Name;
			return Result;
		}
		
		public override TeEngine.TChartSeries CreateObject(System.ComponentModel.Component aOwner) {
			TeEngine.TChartSeries Result = default(TeEngine.TChartSeries);
			// Called for its null-owner check; the value it returns is not used.
			base.CreateObject(aOwner);
			Result = new Series.TLineSeries(aOwner);
			return Result;
		}
		
		public override void ReadSeries(TeEngine.TChartSeries aSeries, int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream) {
			Series.TLineSeries S = default(Series.TLineSeries);
			base.ReadSeries(aSeries, aStreamVersion, aStream);
			// A direct cast, so a series that is not a TLineSeries throws here, after the base
			// fields are already consumed.
			S = ((Series.TLineSeries)(aSeries));
			// ColorEachLine, ClickableLine, Dark3D, InvertedStairs, LineBrush, LineHeight and
			// Stairs were also read by the base class. These later values overwrite those, so both
			// copies must stay in the stream in this order.
			S.ColorEachLine = Convert.ToBoolean(aStream.ReadBoolean());
			S.Stacked = ((Series.TCustomSeriesStack)(aStream.ReadByte()));
			S.ClickableLine = Convert.ToBoolean(aStream.ReadBoolean());
			S.Dark3D = Convert.ToBoolean(aStream.ReadBoolean());
			S.InvertedStairs = Convert.ToBoolean(aStream.ReadBoolean());
			S.LineBrush = ((TBrushStyle)(aStream.ReadByte()));
			S.LineHeight = ((int)(aStream.ReadInteger()));
			S.Stairs = Convert.ToBoolean(aStream.ReadBoolean());
		}
		
		public override void WriteSeries(TeEngine.TChartSeries aSeries, int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream) {
			Series.TLineSeries S = default(Series.TLineSeries);
			base.WriteSeries(aSeries, aStreamVersion, aStream);
			S = ((Series.TLineSeries)(aSeries));
			// Mirrors ReadSeries field for field, including the properties the base already wrote.
			aStream.WriteBoolean(S.ColorEachLine);
			aStream.WriteByte(((byte)(S.Stacked)));
			aStream.WriteBoolean(S.ClickableLine);
			aStream.WriteBoolean(S.Dark3D);
			aStream.WriteBoolean(S.InvertedStairs);
			aStream.WriteByte(((byte)(S.LineBrush)));
			aStream.WriteInteger(S.LineHeight);
			aStream.WriteBoolean(S.Stairs);
		}
		
		public TChartLineSeriesStreamSaver() {
		}
	}
	
	/// <summary>
	/// Shared by the line, area and point savers; reads and writes the properties of TCustomSeries.
	/// </summary>
	public abstract class TChartCustomSeriesStreamSaver : TChartCustomLineSeriesStreamSaver{
		public override void ReadSeries(TeEngine.TChartSeries aSeries, int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream) {
			Series.TCustomSeries S = default(Series.TCustomSeries);
			base.ReadSeries(aSeries, aStreamVersion, aStream);
			// aSeries must be a TCustomSeries: `as` yields null otherwise, and the next line
			// throws.
			S = aSeries as Series.TCustomSeries;
			S.AreaBrush = ((TBrushStyle)(aStream.ReadByte()));
			TChartObjectsSaver.ReadChartBrush(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, S.AreaChartBrush, aStream);
			S.AreaColor = ((TColor)(aStream.ReadInteger()));
			TChartObjectsSaver.ReadChartPen(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, S.AreaLinesPen, aStream);
			S.ClickableLine = Convert.ToBoolean(aStream.ReadBoolean());
			S.ColorEachLine = Convert.ToBoolean(aStream.ReadBoolean());
			S.Dark3D = Convert.ToBoolean(aStream.ReadBoolean());
			S.DrawArea = Convert.ToBoolean(aStream.ReadBoolean());
			S.InvertedStairs = Convert.ToBoolean(aStream.ReadBoolean());
			S.LineBrush = ((TBrushStyle)(aStream.ReadByte()));
			S.LineHeight = ((int)(aStream.ReadInteger()));
			S.OutLine.Visible = Convert.ToBoolean(aStream.ReadBoolean());
			// Shadow is read here and again after the pointer. WriteSeries also writes it twice,
			// so both reads are needed to stay aligned; the second read's values are the ones
			// kept.
			TChartObjectsSaver.ReadChartTeeShadow(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, S.Shadow, aStream);
			S.Stairs = Convert.ToBoolean(aStream.ReadBoolean());
			TChartObjectsSaver.ReadChartPen(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, ((Series.TCustomLineSeries)(S)).LinePen, aStream);
			TChartObjectsSaver.ReadChartPen(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, S.OutLine, aStream);
			TChartObjectsSaver.ReadSeriesPointer(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, S.Pointer, aStream);
			TChartObjectsSaver.ReadChartTeeShadow(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, S.Shadow, aStream);
		}
		
		public override void WriteSeries(TeEngine.TChartSeries aSeries, int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream) {
			Series.TCustomSeries S = default(Series.TCustomSeries);
			// Writes in exactly the order ReadSeries reads, including both Shadow blocks.
			base.WriteSeries(aSeries, aStreamVersion, aStream);
			S = aSeries as Series.TCustomSeries;
			aStream.WriteByte(((byte)(S.AreaBrush)));
			TChartObjectsSaver.WriteChartBrush(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, S.AreaChartBrush, aStream);
			aStream.WriteInteger(((int)(S.AreaColor)));
			TChartObjectsSaver.WriteChartPen(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, S.AreaLinesPen, aStream);
			aStream.WriteBoolean(S.ClickableLine);
			aStream.WriteBoolean(S.ColorEachLine);
			aStream.WriteBoolean(S.Dark3D);
			aStream.WriteBoolean(S.DrawArea);
			aStream.WriteBoolean(S.InvertedStairs);
			aStream.WriteByte(((byte)(S.LineBrush)));
			aStream.WriteInteger(S.LineHeight);
			aStream.WriteBoolean(S.OutLine.Visible);
			TChartObjectsSaver.WriteChartTeeShadow(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, S.Shadow, aStream);
			aStream.WriteBoolean(S.Stairs);
			TChartObjectsSaver.WriteChartPen(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, ((Series.TCustomLineSeries)(S)).LinePen, aStream);
			TChartObjectsSaver.WriteChartPen(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, S.OutLine, aStream);
			TChartObjectsSaver.WriteSeriesPointer(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, S.Pointer, aStream);
			TChartObjectsSaver.WriteChartTeeShadow(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, S.Shadow, aStream);
		}
		
		public TChartCustomSeriesStreamSaver() {
		}
	}
	
	/// <summary>
	/// Adds nothing of its own; it only sits between TChartSeriesStreamSaver and
	/// TChartCustomSeriesStreamSaver in the chain.
	/// </summary>
	public abstract class TChartCustomLineSeriesStreamSaver : TChartSeriesStreamSaver{
		public TChartCustomLineSeriesStreamSaver() {
		}
	}
	
	/// <summary>
	/// Reuses the ReadSeries and WriteSeries of TChartLineSeriesStreamSaver unchanged; only the
	/// served class name and the created type differ.
	/// </summary>
	public class TChartHorizLineSeriesStreamSaver : TChartLineSeriesStreamSaver{
		protected internal override string GetSeriesClass() {
			string Result = default(string);
			Result = typeof(Series.THorizLineSeries).Name;
			return Result;
		}
		
		public override TeEngine.TChartSeries CreateObject(System.ComponentModel.Component aOwner) {
			TeEngine.TChartSeries Result = default(TeEngine.TChartSeries);
			// The base call is made for its null-owner check; only the THorizLineSeries built next
			// is returned.
			base.CreateObject(aOwner);
			Result = new Series.THorizLineSeries(aOwner);
			return Result;
		}
		
		public TChartHorizLineSeriesStreamSaver() {
		}
	}
	
	/// <summary>
	/// Adds MultiArea, UseYOrigin and YOrigin after the TCustomSeries fields.
	/// </summary>
	public class TChartAreaSeriesStreamSaver : TChartCustomSeriesStreamSaver{
		protected internal override string GetSeriesClass() {
			string Result = default(string);
			Result = typeof(Series.TAreaSeries).Name;
			return Result;
		}
		
		public override TeEngine.TChartSeries CreateObject(System.ComponentModel.Component aOwner) {
			TeEngine.TChartSeries Result = default(TeEngine.TChartSeries);
			base.CreateObject(aOwner);
			Result = new Series.TAreaSeries(aOwner);
			return Result;
		}
		
		public override void ReadSeries(TeEngine.TChartSeries aSeries, int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream) {
			Series.TAreaSeries S = default(Series.TAreaSeries);
			base.ReadSeries(aSeries, aStreamVersion, aStream);
			S = ((Series.TAreaSeries)(aSeries));
			// MultiArea comes as a byte, then the flag, then the origin as a double; WriteSeries
			// writes the same three in this order.
			S.MultiArea = ((Series.TMultiArea)(aStream.ReadByte()));
			S.UseYOrigin = Convert.ToBoolean(aStream.ReadBoolean());
			S.YOrigin = ((double)(aStream.ReadDouble()));
		}
		
		public override void WriteSeries(TeEngine.TChartSeries aSeries, int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream) {
			Series.TAreaSeries S = default(Series.TAreaSeries);
			base.WriteSeries(aSeries, aStreamVersion, aStream);
			S = ((Series.TAreaSeries)(aSeries));
			aStream.WriteByte(((byte)(S.MultiArea)));
			aStream.WriteBoolean(S.UseYOrigin);
			aStream.WriteDouble(S.YOrigin);
		}
		
		public TChartAreaSeriesStreamSaver() {
		}
	}
	
	/// <summary>
	/// Reuses the area layout unchanged for THorizAreaSeries.
	/// </summary>
	public class TChartHorizAreaSeriesStreamSaver : TChartAreaSeriesStreamSaver{
		protected internal override string GetSeriesClass() {
			string Result = default(string);
			Result = typeof(Series.THorizAreaSeries).Name;
			return Result;
		}
		
		public override TeEngine.TChartSeries CreateObject(System.ComponentModel.Component aOwner) {
			TeEngine.TChartSeries Result = default(TeEngine.TChartSeries);
			// The base call is made for its null-owner check; only the THorizAreaSeries built next
			// is returned.
			base.CreateObject(aOwner);
			Result = new Series.THorizAreaSeries(aOwner);
			return Result;
		}
		
		public TChartHorizAreaSeriesStreamSaver() {
		}
	}
	
	/// <summary>
	/// TPointSeries uses the TCustomSeries layout with no extra fields.
	/// </summary>
	public class TChartPointSeriesStreamSaver : TChartCustomSeriesStreamSaver{
		protected internal override string GetSeriesClass() {
			string Result = default(string);
			Result = typeof(Series.TPointSeries).Name;
			return Result;
		}
		
		public override TeEngine.TChartSeries CreateObject(System.ComponentModel.Component aOwner) {
			TeEngine.TChartSeries Result = default(TeEngine.TChartSeries);
			base.CreateObject(aOwner);
			Result = new Series.TPointSeries(aOwner);
			return Result;
		}
		
		public TChartPointSeriesStreamSaver() {
		}
	}
}
