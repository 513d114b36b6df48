/*
 * Reads and writes several kinds of chart series (bar, horizontal bar, pie, fast line, arrow,
 * Gantt and bubble) through a TStreamReaderWriter, using a hierarchy of saver classes. Each
 * WriteSeries override calls the base first and then appends its own properties. The matching
 * ReadSeries consumes the same fields in the same order, so the stream holds the base fields
 * followed by each subclass's fields. Point data go through separate
 * ReadSeriesPoints/WriteSeriesPoints overrides that write a count and then one fixed-layout record
 * per point. CreateObject and GetSeriesClass pair each saver with its concrete series type, and
 * aStreamVersion decides which layout some readers expect.
 */
using System;
using System.Linq;

namespace uChartSeriesSaver
{
  /// <summary>
  /// Saver for vertical bar series. It takes every shared bar field from
  /// TChartCustomBarSeriesStreamSaver and adds only CustomBarWidth at the end of the record.
  /// </summary>
  [Borland.Delphi.TUnitNameAttribute("uChartSeriesSaver")]
  public class TChartBarSeriesStreamSaver : TChartCustomBarSeriesStreamSaver
  {
    /// <summary>
    /// Forces the static constructor of uChartSeriesSaver.Units.uChartSeriesSaver to run before
    /// this type's static state is used; every saver in this file repeats the same call.
    /// </summary>
    static TChartBarSeriesStreamSaver()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uChartSeriesSaver.Units.uChartSeriesSaver).TypeHandle);
    }
    
    /// <summary>
    /// Returns the class name of TBarSeries, read through its metaclass instance; it names the same
    /// type that CreateObject constructs.
    /// </summary>
    protected internal override string GetSeriesClass()
    {
      string _Result = TeEngine.TCustomChartElement.ClassName((TeEngine.TCustomChartElement.__ne7ed39f4e19742600fd9a204)Series.TBarSeries.__ne8f550c14513d257ab6afa3e.Instance);
      
      return _Result;
    }
    
    #region Methods
    /// <summary>
    /// The base CreateObject result is discarded; the series returned is a new TBarSeries owned by
    /// aOwner.
    /// </summary>
    public override TeEngine.TChartSeries CreateObject(System.ComponentModel.Component aOwner)
    {
      TeEngine.TChartSeries _Result;
      base.CreateObject(aOwner);
      _Result = new Series.TBarSeries(aOwner);
      return _Result;
    }

    public override void ReadSeries(TeEngine.TChartSeries aSeries, [System.Runtime.InteropServices.In] int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream)
    {
      Series.TBarSeries _self;
      
      // Base fields are read first because WriteSeries writes them first; reading CustomBarWidth
      // before the base would shift every later field by one integer.
      base.ReadSeries(aSeries, aStreamVersion, aStream);
      _self = (Series.TBarSeries)aSeries;
      // A single integer, matching the single WriteInteger in WriteSeries.
      _self.CustomBarWidth = aStream.ReadInteger();
    }

    public override void WriteSeries(TeEngine.TChartSeries aSeries, [System.Runtime.InteropServices.In] int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream)
    {
      Series.TBarSeries _self;
      // Written after the base fields, so a bar series is stored as base series fields, then
      // custom-bar fields, then CustomBarWidth.
      base.WriteSeries(aSeries, aStreamVersion, aStream);
      // The cast throws InvalidCastException if a non-null aSeries is not a TBarSeries or a
      // subclass of it.
      _self = (Series.TBarSeries)aSeries;
      aStream.WriteInteger(_self.CustomBarWidth);
    }
    #endregion

  }

  /// <summary>
  /// Shared saver for bar-like series. It stores the TCustomBarSeries appearance properties and,
  /// from stream version 4 on, the points as value/label/color records; the vertical and horizontal
  /// bar savers build on it.
  /// </summary>
  [Borland.Delphi.TUnitNameAttribute("uChartSeriesSaver")]
  public abstract class TChartCustomBarSeriesStreamSaver : TChartSeriesStreamSaver
  {
    static TChartCustomBarSeriesStreamSaver()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uChartSeriesSaver.Units.uChartSeriesSaver).TypeHandle);
    }

    #region Methods
    public override void ReadSeries(TeEngine.TChartSeries aSeries, [System.Runtime.InteropServices.In] int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream)
    {
      Series.TCustomBarSeries _self;
      // The field order below is the stream layout and must stay identical to WriteSeries. Brush,
      // pens and gradient are handed to TChartObjectsSaver, which fills the existing sub-objects
      // passed in from the series.
      base.ReadSeries(aSeries, aStreamVersion, aStream);
      _self = (Series.TCustomBarSeries)aSeries;
      uChartObjectsSaver.TChartObjectsSaver.ReadChartBrush(uChartObjectsSaver.TChartObjectsSaver.MetaTChartObjectsSaver.Instance, _self.BarBrush, aStream);
      uChartObjectsSaver.TChartObjectsSaver.ReadChartPen(uChartObjectsSaver.TChartObjectsSaver.MetaTChartObjectsSaver.Instance, _self.BarPen, aStream);
      _self.BevelSize = aStream.ReadInteger();
      _self.AutoBarSize = aStream.ReadBoolean();
      _self.AutoMarkPosition = aStream.ReadBoolean();
      // Each enum takes one byte on the stream and is cast straight back to its enum type here.
      _self.BarStyle = (Series.TBarStyle)aStream.ReadByte();
      _self.BarWidthPercent = aStream.ReadInteger();
      _self.Dark3D = aStream.ReadBoolean();
      _self.DepthPercent = aStream.ReadInteger();
      uChartObjectsSaver.TChartObjectsSaver.ReadBarSeriesGradient(uChartObjectsSaver.TChartObjectsSaver.MetaTChartObjectsSaver.Instance, _self.Gradient, aStream);
      _self.MultiBar = (Series.TMultiBar)aStream.ReadByte();
      _self.OffsetPercent = aStream.ReadInteger();
      _self.SideMargins = aStream.ReadBoolean();
      _self.StackGroup = aStream.ReadInteger();
      uChartObjectsSaver.TChartObjectsSaver.ReadChartPen(uChartObjectsSaver.TChartObjectsSaver.MetaTChartObjectsSaver.Instance, _self.TickLines, aStream);
      _self.UseYOrigin = aStream.ReadBoolean();
      // YOrigin is the only double among these properties and closes the custom-bar record.
      _self.YOrigin = aStream.ReadDouble();
    }

    public override void WriteSeries(TeEngine.TChartSeries aSeries, [System.Runtime.InteropServices.In] int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream)
    {
      Series.TCustomBarSeries _self;
      base.WriteSeries(aSeries, aStreamVersion, aStream);
      _self = (Series.TCustomBarSeries)aSeries;
      uChartObjectsSaver.TChartObjectsSaver.WriteChartBrush(uChartObjectsSaver.TChartObjectsSaver.MetaTChartObjectsSaver.Instance, _self.BarBrush, aStream);
      uChartObjectsSaver.TChartObjectsSaver.WriteChartPen(uChartObjectsSaver.TChartObjectsSaver.MetaTChartObjectsSaver.Instance, _self.BarPen, aStream);
      aStream.WriteInteger(_self.BevelSize);
      aStream.WriteBoolean(_self.AutoBarSize);
      aStream.WriteBoolean(_self.AutoMarkPosition);
      // Stored as one byte, so the BarStyle ordinal has to fit in 0–255 to survive the byte cast.
      aStream.WriteByte((byte)_self.BarStyle);
      aStream.WriteInteger(_self.BarWidthPercent);
      aStream.WriteBoolean(_self.Dark3D);
      aStream.WriteInteger(_self.DepthPercent);
      uChartObjectsSaver.TChartObjectsSaver.WriteBarSeriesGradient(uChartObjectsSaver.TChartObjectsSaver.MetaTChartObjectsSaver.Instance, _self.Gradient, aStream);
      aStream.WriteByte((byte)_self.MultiBar);
      aStream.WriteInteger(_self.OffsetPercent);
      aStream.WriteBoolean(_self.SideMargins);
      aStream.WriteInteger(_self.StackGroup);
      uChartObjectsSaver.TChartObjectsSaver.WriteChartPen(uChartObjectsSaver.TChartObjectsSaver.MetaTChartObjectsSaver.Instance, _self.TickLines, aStream);
      aStream.WriteBoolean(_self.UseYOrigin);
      aStream.WriteDouble(_self.YOrigin);
    }

    /// <summary>
    /// Streams older than version 4 go to the base point reader. From version 4 on, the stream
    /// holds a count followed by that many records of (double value, string label, integer color),
    /// each added through AddBar.
    /// </summary>
    public override void ReadSeriesPoints(TeEngine.TChartSeries aSeries, [System.Runtime.InteropServices.In] int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream)
    {
      int _i;
      Series.TCustomBarSeries _self;
      int _stop1;
      int _Result;
      if (aStreamVersion < 4)
      {
        base.ReadSeriesPoints(aSeries, aStreamVersion, aStream);
      }
      else
      {
        // Validates aSeries and aStream before anything is read.
        this.CheckInputParameters(aSeries, aStream);
        _self = (Series.TCustomBarSeries)aSeries;
        int _ForVariable;
        _Result = aStream.ReadInteger();
        // Capacity is set to the expected count before points are added and restored in finally,
        // so an exception during the loop still resets it.
        this.SetNewDefaultCapacity(_Result);

        try
        {
          _i = 0;
          _stop1 = _Result - 1;
          _ForVariable = _i;

          // With a count of 3, _stop1 is 2 and AddBar runs three times; with a count of 0, _stop1
          // is -1 and it never runs. C# evaluates the arguments left to right, so value, label and
          // color come off the stream in write order.
          for (; _ForVariable <= _stop1; _ForVariable++)
          {
            _self.AddBar(aStream.ReadDouble(), aStream.ReadString(), (Borland.Vcl.TColor)aStream.ReadInteger());
          }
        }
        finally
        {
          this.RestoreDefaultCapacity();
        }
      }
    }

    /// <summary>
    /// Writes the count and then one (YValue, label, color) record per point, with no branch on
    /// aStreamVersion; this is the layout ReadSeriesPoints expects for version 4 and above.
    /// </summary>
    public override void WriteSeriesPoints(TeEngine.TChartSeries aSeries, [System.Runtime.InteropServices.In] int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream)
    {
      int _i;
      int _stop;
      Series.TCustomBarSeries _self;
      int _stop1;
      int _Result;
      _Result = aSeries.Count();
      aStream.WriteInteger(_Result);
      _self = (Series.TCustomBarSeries)aSeries;
      int _ForVariable;
      _i = 0;
      _stop = _Result - 1;
      _ForVariable = _i;

      // The guard skips the loop for an empty series: a count of 0 gives _stop = -1, so only the
      // count is written. Otherwise the do/while covers indices 0 through _stop; a count of 3
      // writes 0, 1 and 2 and stops when _i reaches _stop1 = 3.
      if (_ForVariable <= _stop)
      {
        _stop1 = _stop + 1;

        do
        {
          aStream.WriteDouble(_self.get_YValue(_i));
          aStream.WriteString(_self.Labels.get_Labels(_i));
          // The color is written as its integer value and cast back to TColor on read.
          aStream.WriteInteger((int)_self.get_ValueColor(_i));

          _i++;
        }
        while (_i != _stop1);
      }
    }
    #endregion

  }

  /// <summary>
  /// Saver for horizontal bar series. It matches the vertical saver except that the trailing field
  /// is CustomBarHeight.
  /// </summary>
  [Borland.Delphi.TUnitNameAttribute("uChartSeriesSaver")]
  public class TChartHorizBarSeriesStreamSaver : TChartCustomBarSeriesStreamSaver
  {
    static TChartHorizBarSeriesStreamSaver()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uChartSeriesSaver.Units.uChartSeriesSaver).TypeHandle);
    }
    
    /// <summary>
    /// Returns the THorizBarSeries class name, the type CreateObject constructs.
    /// </summary>
    protected internal override string GetSeriesClass()
    {
      string _Result = TeEngine.TCustomChartElement.ClassName((TeEngine.TCustomChartElement.__ne7ed39f4e19742600fd9a204)Series.THorizBarSeries.__n4e73517d2cf06058fce90fea.Instance);
      
      return _Result;
    }
    
    #region Methods
    /// <summary>
    /// Discards the base result and returns a new THorizBarSeries owned by aOwner.
    /// </summary>
    public override TeEngine.TChartSeries CreateObject(System.ComponentModel.Component aOwner)
    {
      TeEngine.TChartSeries _Result;
      base.CreateObject(aOwner);
      _Result = new Series.THorizBarSeries(aOwner);
      return _Result;
    }

    public override void ReadSeries(TeEngine.TChartSeries aSeries, [System.Runtime.InteropServices.In] int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream)
    {
      Series.THorizBarSeries _self;
      // All custom-bar fields come first, then CustomBarHeight as one integer, mirroring
      // WriteSeries.
      base.ReadSeries(aSeries, aStreamVersion, aStream);
      _self = (Series.THorizBarSeries)aSeries;
      _self.CustomBarHeight = aStream.ReadInteger();
    }

    public override void WriteSeries(TeEngine.TChartSeries aSeries, [System.Runtime.InteropServices.In] int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream)
    {
      Series.THorizBarSeries _self;
      // Appends CustomBarHeight after every custom-bar field, the position ReadSeries reads it
      // from.
      base.WriteSeries(aSeries, aStreamVersion, aStream);
      _self = (Series.THorizBarSeries)aSeries;
      aStream.WriteInteger(_self.CustomBarHeight);
    }
    #endregion

  }

  /// <summary>
  /// Saver for pie series, built on the circled-series saver. It appends the pie appearance fields
  /// and, from stream version 4, stores points as value/label/color records.
  /// </summary>
  [Borland.Delphi.TUnitNameAttribute("uChartSeriesSaver")]
  public class TChartPieSeriesStreamSaver : TChartCircledSeriesStreamSaver
  {
    static TChartPieSeriesStreamSaver()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uChartSeriesSaver.Units.uChartSeriesSaver).TypeHandle);
    }
    
    /// <summary>
    /// Returns the TPieSeries class name, the type CreateObject constructs.
    /// </summary>
    protected internal override string GetSeriesClass()
    {
      string _Result = TeEngine.TCustomChartElement.ClassName((TeEngine.TCustomChartElement.__ne7ed39f4e19742600fd9a204)Series.TPieSeries.__nb064e506c2619616907155ed.Instance);
      
      return _Result;
    }
    
    #region Methods
    /// <summary>
    /// Discards the base result and returns a new TPieSeries owned by aOwner.
    /// </summary>
    public override TeEngine.TChartSeries CreateObject(System.ComponentModel.Component aOwner)
    {
      TeEngine.TChartSeries _Result;
      base.CreateObject(aOwner);
      _Result = new Series.TPieSeries(aOwner);
      return _Result;
    }

    public override void ReadSeries(TeEngine.TChartSeries aSeries, [System.Runtime.InteropServices.In] int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream)
    {
      Series.TPieSeries _self;
      // The circled fields, and the base series fields before them, are read first; the pie fields
      // below must follow the exact order used in WriteSeries.
      base.ReadSeries(aSeries, aStreamVersion, aStream);
      _self = (Series.TPieSeries)aSeries;
      _self.AngleSize = aStream.ReadInteger();
      _self.AutoMarkPosition = aStream.ReadBoolean();
      _self.Dark3D = aStream.ReadBoolean();
      _self.DarkPen = aStream.ReadInteger();
      _self.ExplodeBiggest = aStream.ReadInteger();
      // Gradient, other-slice settings, pen and shadow are read into the series' existing
      // sub-objects by TChartObjectsSaver.
      uChartObjectsSaver.TChartObjectsSaver.ReadCustomTeeGradient(uChartObjectsSaver.TChartObjectsSaver.MetaTChartObjectsSaver.Instance, _self.Gradient, aStream);
      // MultiPie takes one byte on the stream.
      _self.MultiPie = (Series.TMultiPie)aStream.ReadByte();
      uChartObjectsSaver.TChartObjectsSaver.ReadPieOtherSlice(uChartObjectsSaver.TChartObjectsSaver.MetaTChartObjectsSaver.Instance, _self.OtherSlice, aStream);
      uChartObjectsSaver.TChartObjectsSaver.ReadChartPen(uChartObjectsSaver.TChartObjectsSaver.MetaTChartObjectsSaver.Instance, _self.PiePen, aStream);
      uChartObjectsSaver.TChartObjectsSaver.ReadChartTeeShadow(uChartObjectsSaver.TChartObjectsSaver.MetaTChartObjectsSaver.Instance, _self.Shadow, aStream);
      _self.UsePatterns = aStream.ReadBoolean();
    }

    public override void WriteSeries(TeEngine.TChartSeries aSeries, [System.Runtime.InteropServices.In] int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream)
    {
      Series.TPieSeries _self;
      // Pie fields are written after the circled fields, in the order ReadSeries consumes them.
      base.WriteSeries(aSeries, aStreamVersion, aStream);
      _self = (Series.TPieSeries)aSeries;
      aStream.WriteInteger(_self.AngleSize);
      aStream.WriteBoolean(_self.AutoMarkPosition);
      aStream.WriteBoolean(_self.Dark3D);
      aStream.WriteInteger(_self.DarkPen);
      aStream.WriteInteger(_self.ExplodeBiggest);
      uChartObjectsSaver.TChartObjectsSaver.WriteCustomTeeGradient(uChartObjectsSaver.TChartObjectsSaver.MetaTChartObjectsSaver.Instance, _self.Gradient, aStream);
      aStream.WriteByte((byte)_self.MultiPie);
      uChartObjectsSaver.TChartObjectsSaver.WritePieOtherSlice(uChartObjectsSaver.TChartObjectsSaver.MetaTChartObjectsSaver.Instance, _self.OtherSlice, aStream);
      uChartObjectsSaver.TChartObjectsSaver.WriteChartPen(uChartObjectsSaver.TChartObjectsSaver.MetaTChartObjectsSaver.Instance, _self.PiePen, aStream);
      uChartObjectsSaver.TChartObjectsSaver.WriteChartTeeShadow(uChartObjectsSaver.TChartObjectsSaver.MetaTChartObjectsSaver.Instance, _self.Shadow, aStream);
      aStream.WriteBoolean(_self.UsePatterns);
    }

    /// <summary>
    /// Below version 4 the base reader handles the points. Otherwise it reads a count and that many
    /// (double, string, integer color) records, adding each through AddPie.
    /// </summary>
    public override void ReadSeriesPoints(TeEngine.TChartSeries aSeries, [System.Runtime.InteropServices.In] int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream)
    {
      int _i;
      Series.TPieSeries _self;
      int _stop1, _Result;
      if (aStreamVersion < 4)
      {
        base.ReadSeriesPoints(aSeries, aStreamVersion, aStream);
      }
      else
      {
        this.CheckInputParameters(aSeries, aStream);
        int _ForVariable;
        _self = (Series.TPieSeries)aSeries;
        _Result = aStream.ReadInteger();
        // Capacity is raised to the count for the duration of the loop and restored in finally,
        // even if a read fails.
        this.SetNewDefaultCapacity(_Result);

        try
        {
          _i = 0;
          _stop1 = _Result - 1;
          _ForVariable = _i;

          // With a count of 2, _stop1 is 1 and AddPie runs for 0 and 1; the three reads happen
          // left to right, in write order.
          for (; _ForVariable <= _stop1; _ForVariable++)
          {
            _self.AddPie(aStream.ReadDouble(), aStream.ReadString(), (Borland.Vcl.TColor)aStream.ReadInteger());
          }
        }
        finally
        {
          this.RestoreDefaultCapacity();
        }
      }
    }

    /// <summary>
    /// Branches on aStreamVersion the same way ReadSeriesPoints does: below version 4 the base
    /// writer is used, so each version's layout matches what the reader expects.
    /// </summary>
    public override void WriteSeriesPoints(TeEngine.TChartSeries aSeries, [System.Runtime.InteropServices.In] int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream)
    {
      int _i;
      int _stop;
      Series.TPieSeries _self;
      int _stop1;
      int _Result, _Result1;
      int _Result2;
      if (aStreamVersion < 4)
      {
        base.WriteSeriesPoints(aSeries, aStreamVersion, aStream);
      }
      else
      {
        this.CheckInputParameters(aSeries, aStream);
        _Result = aSeries.Count();
        aStream.WriteInteger(_Result);
        _self = (Series.TPieSeries)aSeries;
        int _ForVariable;
        _i = 0;
        _stop = _Result - 1;
        _ForVariable = _i;

        // An empty series gives _stop = -1 and writes only the count; a count of 3 writes indices
        // 0, 1 and 2 before _i reaches _stop1 = 3.
        if (_ForVariable <= _stop)
        {
          _stop1 = _stop + 1;
          do
          {
            // The value comes from PieValues, and the label and color come from the per-index
            // accessors, forming the three-field record AddPie consumes on read.
            aStream.WriteDouble(_self.PieValues.Value[_i]);
            aStream.WriteString(_self.Labels.get_Labels(_i));
            _Result1 = (int)_self.get_ValueColor(_i);
            _Result2 = _Result1;
            aStream.WriteInteger(_Result2);

            _i++;
          }
          while (_i != _stop1);
        }
      }
    }
    #endregion

  }

  /// <summary>
  /// Abstract saver for circled series, which the pie saver derives from. It adds the circle shape
  /// fields after the base series fields.
  /// </summary>
  [Borland.Delphi.TUnitNameAttribute("uChartSeriesSaver")]
  public abstract class TChartCircledSeriesStreamSaver : TChartSeriesStreamSaver
  {
    static TChartCircledSeriesStreamSaver()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uChartSeriesSaver.Units.uChartSeriesSaver).TypeHandle);
    }

    #region Methods
    public override void ReadSeries(TeEngine.TChartSeries aSeries, [System.Runtime.InteropServices.In] int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream)
    {
      Series.TCircledSeries _self;
      base.ReadSeries(aSeries, aStreamVersion, aStream);
      _self = (Series.TCircledSeries)aSeries;
      _self.Circled = aStream.ReadBoolean();
      _self.CustomXRadius = aStream.ReadInteger();
      _self.CustomYRadius = aStream.ReadInteger();
      // RotationAngle is read only from streams of version 4 or later; for older versions the
      // property keeps whatever value the series already had.
      if (aStreamVersion >= 4)
      {
        _self.RotationAngle = aStream.ReadInteger();
      }
    }

    public override void WriteSeries(TeEngine.TChartSeries aSeries, [System.Runtime.InteropServices.In] int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream)
    {
      Series.TCircledSeries _self;
      // Fields are written in the order ReadSeries reads them: Circled, CustomXRadius,
      // CustomYRadius, RotationAngle.
      base.WriteSeries(aSeries, aStreamVersion, aStream);
      _self = (Series.TCircledSeries)aSeries;
      aStream.WriteBoolean(_self.Circled);
      aStream.WriteInteger(_self.CustomXRadius);
      aStream.WriteInteger(_self.CustomYRadius);
      aStream.WriteInteger(_self.RotationAngle);
    }
    #endregion

  }

  /// <summary>
  /// Saver for fast line series. It adds five boolean flags after the custom-line fields and keeps
  /// the inherited point handling.
  /// </summary>
  [Borland.Delphi.TUnitNameAttribute("uChartSeriesSaver")]
  public class TChartFastLineSeriesStreamSaver : TChartCustomLineSeriesStreamSaver
  {
    static TChartFastLineSeriesStreamSaver()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uChartSeriesSaver.Units.uChartSeriesSaver).TypeHandle);
    }
    
    /// <summary>
    /// Returns the TFastLineSeries class name, the type CreateObject constructs.
    /// </summary>
    protected internal override string GetSeriesClass()
    {
      string _Result = TeEngine.TCustomChartElement.ClassName((TeEngine.TCustomChartElement.__ne7ed39f4e19742600fd9a204)Series.TFastLineSeries.__na3b86b78cefc219027cd37c0.Instance);
      
      return _Result;
    }
    
    #region Methods
    /// <summary>
    /// Discards the base result and returns a new TFastLineSeries owned by aOwner.
    /// </summary>
    public override TeEngine.TChartSeries CreateObject(System.ComponentModel.Component aOwner)
    {
      TeEngine.TChartSeries _Result;
      base.CreateObject(aOwner);
      _Result = new Series.TFastLineSeries(aOwner);
      return _Result;
    }

    public override void ReadSeries(TeEngine.TChartSeries aSeries, [System.Runtime.InteropServices.In] int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream)
    {
      Series.TFastLineSeries _self;
      // After the inherited line fields, five booleans follow in a fixed order; swapping any two
      // here without changing WriteSeries would assign the flags to the wrong properties.
      base.ReadSeries(aSeries, aStreamVersion, aStream);
      _self = (Series.TFastLineSeries)aSeries;
      _self.AutoRepaint = aStream.ReadBoolean();
      _self.DrawAllPoints = aStream.ReadBoolean();
      _self.IgnoreNulls = aStream.ReadBoolean();
      _self.InvertedStairs = aStream.ReadBoolean();
      _self.Stairs = aStream.ReadBoolean();
    }

    public override void WriteSeries(TeEngine.TChartSeries aSeries, [System.Runtime.InteropServices.In] int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream)
    {
      Series.TFastLineSeries _self;
      // Mirrors ReadSeries flag by flag, after the inherited line fields.
      base.WriteSeries(aSeries, aStreamVersion, aStream);
      _self = (Series.TFastLineSeries)aSeries;
      aStream.WriteBoolean(_self.AutoRepaint);
      aStream.WriteBoolean(_self.DrawAllPoints);
      aStream.WriteBoolean(_self.IgnoreNulls);
      aStream.WriteBoolean(_self.InvertedStairs);
      aStream.WriteBoolean(_self.Stairs);
    }
    #endregion

  }

  /// <summary>
  /// Saver for arrow series, built on the point-series saver. It adds the arrow size fields and
  /// stores each point as four coordinates.
  /// </summary>
  [Borland.Delphi.TUnitNameAttribute("uChartSeriesSaver")]
  public class TChartArrowSeriesStreamSaver : TChartPointSeriesStreamSaver
  {
    /// <summary>
    /// Color given to every arrow added on read, because colors are not part of the stored point
    /// record.
    /// </summary>
    private const int DefaultPointColor = 0x20000000;

    static TChartArrowSeriesStreamSaver()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uChartSeriesSaver.Units.uChartSeriesSaver).TypeHandle);
    }
    
    /// <summary>
    /// Returns the TArrowSeries class name, the type CreateObject constructs.
    /// </summary>
    protected internal override string GetSeriesClass()
    {
      string _Result = TeEngine.TCustomChartElement.ClassName((TeEngine.TCustomChartElement.__ne7ed39f4e19742600fd9a204)ArrowCha.TArrowSeries.__n2b761bb94212cb5b67f5cebb.Instance);
      
      return _Result;
    }
    
    #region Methods
    /// <summary>
    /// Discards the base result and returns a new TArrowSeries owned by aOwner.
    /// </summary>
    public override TeEngine.TChartSeries CreateObject(System.ComponentModel.Component aOwner)
    {
      TeEngine.TChartSeries _Result;
      base.CreateObject(aOwner);
      _Result = new ArrowCha.TArrowSeries(aOwner);
      return _Result;
    }

    public override void ReadSeries(TeEngine.TChartSeries aSeries, [System.Runtime.InteropServices.In] int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream)
    {
      ArrowCha.TArrowSeries _self;

      // The point-series fields come before ArrowHeight, ArrowPercent and ArrowWidth, in the order
      // WriteSeries writes them.
      base.ReadSeries(aSeries, aStreamVersion, aStream);
      _self = (ArrowCha.TArrowSeries)aSeries;
      _self.ArrowHeight = aStream.ReadInteger();
      _self.ArrowPercent = aStream.ReadInteger();
      _self.ArrowWidth = aStream.ReadInteger();
    }

    public override void WriteSeries(TeEngine.TChartSeries aSeries, [System.Runtime.InteropServices.In] int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream)
    {
      ArrowCha.TArrowSeries _self;
      base.WriteSeries(aSeries, aStreamVersion, aStream);
      _self = (ArrowCha.TArrowSeries)aSeries;
      aStream.WriteInteger(_self.ArrowHeight);
      aStream.WriteInteger(_self.ArrowPercent);
      aStream.WriteInteger(_self.ArrowWidth);
    }

    /// <summary>
    /// Does not consult aStreamVersion. It always reads a count and then four doubles per arrow,
    /// adding each arrow with an empty label and DefaultPointColor, since labels and colors are not
    /// stored.
    /// </summary>
    public override void ReadSeriesPoints(TeEngine.TChartSeries aSeries, [System.Runtime.InteropServices.In] int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream)
    {
      int _i;
      ArrowCha.TArrowSeries _self;
      int _stop1;
      int _Result;

      base.CheckInputParameters(aSeries, aStream);
      _self = (ArrowCha.TArrowSeries)aSeries;
      int _ForVariable;
      _Result = aStream.ReadInteger();
      // Capacity is set for the expected count and restored in finally, even if a read throws.
      base.SetNewDefaultCapacity(_Result);

      try
      {
        _i = 0;
        _stop1 = _Result - 1;
        _ForVariable = _i;

        for (; _ForVariable <= _stop1; _ForVariable++)
        {
          // C# evaluates the four reads left to right, so they arrive in the order X, Y, EndX and
          // EndY were written.
          _self.AddArrow(aStream.ReadDouble(), aStream.ReadDouble(), aStream.ReadDouble(), aStream.ReadDouble(), "", (Borland.Vcl.TColor)DefaultPointColor);
        }
      }
      finally
      {
        base.RestoreDefaultCapacity();
      }
    }

    /// <summary>
    /// Writes the count and then X, Y, EndXValues and EndYValues for each point; arrow labels and
    /// colors are not written.
    /// </summary>
    public override void WriteSeriesPoints(TeEngine.TChartSeries aSeries, [System.Runtime.InteropServices.In] int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream)
    {
      int _i;
      int _stop;
      ArrowCha.TArrowSeries _self;
      int _stop1;
      int _Result;

      base.CheckInputParameters(aSeries, aStream);
      _Result = aSeries.Count();
      aStream.WriteInteger(_Result);
      _self = (ArrowCha.TArrowSeries)aSeries;
      int _ForVariable;
      _i = 0;
      _stop = _Result - 1;
      _ForVariable = _i;

      // For an empty series, _stop is -1, the block is skipped and only the count 0 is written.
      if (_ForVariable <= _stop)
      {
        _stop1 = _stop + 1;

        do
        {
          aStream.WriteDouble(_self.get_XValue(_i));
          aStream.WriteDouble(_self.get_YValue(_i));
          aStream.WriteDouble(_self.EndXValues.get_Items(_i));
          aStream.WriteDouble(_self.EndYValues.get_Items(_i));

          _i++;
        }
        while (_i != _stop1);
      }
    }
    #endregion

  }

  /// <summary>
  /// Saver for Gantt series. It adds the connecting pen and stores each item as three doubles plus
  /// a label.
  /// </summary>
  [Borland.Delphi.TUnitNameAttribute("uChartSeriesSaver")]
  public class TChartGanttSeriesStreamSaver : TChartPointSeriesStreamSaver
  {
    static TChartGanttSeriesStreamSaver()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uChartSeriesSaver.Units.uChartSeriesSaver).TypeHandle);
    }
    
    /// <summary>
    /// Returns the TGanttSeries class name, the type CreateObject constructs.
    /// </summary>
    protected internal override string GetSeriesClass()
    {
      string _Result = TeEngine.TCustomChartElement.ClassName((TeEngine.TCustomChartElement.__ne7ed39f4e19742600fd9a204)GanttCh.TGanttSeries.__n3bbfb28aba96b3975fba9e12.Instance);
      
      return _Result;
    }
    
    #region Methods
    /// <summary>
    /// Discards the base result and returns a new TGanttSeries owned by aOwner.
    /// </summary>
    public override TeEngine.TChartSeries CreateObject(System.ComponentModel.Component aOwner)
    {
      TeEngine.TChartSeries _Result;
      base.CreateObject(aOwner);
      _Result = new GanttCh.TGanttSeries(aOwner);
      return _Result;
    }

    public override void ReadSeries(TeEngine.TChartSeries aSeries, [System.Runtime.InteropServices.In] int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream)
    {
      GanttCh.TGanttSeries _self;
      // The connecting pen is read into the series' existing pen object after the point-series
      // fields.
      base.ReadSeries(aSeries, aStreamVersion, aStream);
      _self = (GanttCh.TGanttSeries)aSeries;
      uChartObjectsSaver.TChartObjectsSaver.ReadChartPen(uChartObjectsSaver.TChartObjectsSaver.MetaTChartObjectsSaver.Instance, _self.ConnectingPen, aStream);
    }

    public override void WriteSeries(TeEngine.TChartSeries aSeries, [System.Runtime.InteropServices.In] int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream)
    {
      GanttCh.TGanttSeries _self;
      base.WriteSeries(aSeries, aStreamVersion, aStream);
      _self = (GanttCh.TGanttSeries)aSeries;
      uChartObjectsSaver.TChartObjectsSaver.WriteChartPen(uChartObjectsSaver.TChartObjectsSaver.MetaTChartObjectsSaver.Instance, _self.ConnectingPen, aStream);
    }

    /// <summary>
    /// Reads a count and then, for each item, three doubles and a label, passed to AddGantt in
    /// stream order; aStreamVersion is not consulted.
    /// </summary>
    public override void ReadSeriesPoints(TeEngine.TChartSeries aSeries, [System.Runtime.InteropServices.In] int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream)
    {
      int _i;
      GanttCh.TGanttSeries _self;
      int _stop1;
      int _Result;
      base.CheckInputParameters(aSeries, aStream);
      _self = (GanttCh.TGanttSeries)aSeries;
      int _ForVariable;
      _Result = aStream.ReadInteger();
      // Capacity is set for the count and restored in finally, whatever happens in the loop.
      base.SetNewDefaultCapacity(_Result);

      try
      {
        _i = 0;
        _stop1 = _Result - 1;
        _ForVariable = _i;

        for (; _ForVariable <= _stop1; _ForVariable++)
        {
          _self.AddGantt(aStream.ReadDouble(), aStream.ReadDouble(), aStream.ReadDouble(), aStream.ReadString());
        }
      }
      finally
      {
        base.RestoreDefaultCapacity();
      }
    }

    /// <summary>
    /// Each record holds XValue, EndValues, YValue and the label. ReadSeriesPoints passes these to
    /// AddGantt in that order, so the write order must not change without changing the read.
    /// </summary>
    public override void WriteSeriesPoints(TeEngine.TChartSeries aSeries, [System.Runtime.InteropServices.In] int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream)
    {
      int _i;
      int _stop;
      GanttCh.TGanttSeries _self;
      int _stop1;
      int _Result;
      base.CheckInputParameters(aSeries, aStream);
      _Result = aSeries.Count();
      aStream.WriteInteger(_Result);
      _self = (GanttCh.TGanttSeries)aSeries;
      int _ForVariable;
      _i = 0;
      _stop = _Result - 1;
      _ForVariable = _i;

      // With a count of 2, _stop is 1 and _stop1 is 2, so the do/while writes items 0 and 1; with
      // a count of 0, only the count is written.
      if (_ForVariable <= _stop)
      {
        _stop1 = _stop + 1;

        do
        {
          aStream.WriteDouble(_self.get_XValue(_i));
          aStream.WriteDouble(_self.EndValues.get_Items(_i));
          aStream.WriteDouble(_self.get_YValue(_i));
          aStream.WriteString(_self.Labels.get_Labels(_i));

          _i++;
        }
        while (_i != _stop1);
      }
    }
    #endregion

  }

  /// <summary>
  /// Saver for bubble series. It adds the Squared flag and stores each bubble as X, Y and radius.
  /// </summary>
  [Borland.Delphi.TUnitNameAttribute("uChartSeriesSaver")]
  public class TChartBubbleSeriesStreamSaver : TChartPointSeriesStreamSaver
  {
    /// <summary>
    /// Color given to each bubble added on read; colors and labels are not part of the stored
    /// record.
    /// </summary>
    private const int DefaultPointColor = 0x20000000;

    static TChartBubbleSeriesStreamSaver()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uChartSeriesSaver.Units.uChartSeriesSaver).TypeHandle);
    }
    
    /// <summary>
    /// Returns the TBubbleSeries class name, the type CreateObject constructs.
    /// </summary>
    protected internal override string GetSeriesClass()
    {
      string _Result = TeEngine.TCustomChartElement.ClassName((TeEngine.TCustomChartElement.__ne7ed39f4e19742600fd9a204)BubbleCh.TBubbleSeries.__n16525fb200e77ce55fa33145.Instance);
      
      return _Result;
    }
    
    #region Methods
    /// <summary>
    /// Discards the base result and returns a new TBubbleSeries owned by aOwner.
    /// </summary>
    public override TeEngine.TChartSeries CreateObject(System.ComponentModel.Component aOwner)
    {
      TeEngine.TChartSeries _Result;
      base.CreateObject(aOwner);
      _Result = new BubbleCh.TBubbleSeries(aOwner);
      return _Result;
    }

    public override void ReadSeries(TeEngine.TChartSeries aSeries, [System.Runtime.InteropServices.In] int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream)
    {
      BubbleCh.TBubbleSeries _self;
      base.ReadSeries(aSeries, aStreamVersion, aStream);
      // Squared follows the point-series fields as a single boolean, mirroring WriteSeries.
      _self = (BubbleCh.TBubbleSeries)aSeries;
      _self.Squared = aStream.ReadBoolean();
    }

    public override void WriteSeries(TeEngine.TChartSeries aSeries, [System.Runtime.InteropServices.In] int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream)
    {
      BubbleCh.TBubbleSeries _self;
      base.WriteSeries(aSeries, aStreamVersion, aStream);
      _self = (BubbleCh.TBubbleSeries)aSeries;
      aStream.WriteBoolean(_self.Squared);
    }

    /// <summary>
    /// Reads a count and then three doubles per bubble, adding each with an empty label and
    /// DefaultPointColor; aStreamVersion is not consulted.
    /// </summary>
    public override void ReadSeriesPoints(TeEngine.TChartSeries aSeries, [System.Runtime.InteropServices.In] int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream)
    {
      int _i;
      BubbleCh.TBubbleSeries _self;
      int _stop1;
      int _Result;
      base.CheckInputParameters(aSeries, aStream);
      _self = (BubbleCh.TBubbleSeries)aSeries;
      int _ForVariable;
      _Result = aStream.ReadInteger();
      // Capacity is set for the count and restored in finally, even if a read fails partway.
      base.SetNewDefaultCapacity(_Result);

      try
      {
        _i = 0;
        _stop1 = _Result - 1;
        _ForVariable = _i;

        for (; _ForVariable <= _stop1; _ForVariable++)
        {
          _self.AddBubble(aStream.ReadDouble(), aStream.ReadDouble(), aStream.ReadDouble(), "", (Borland.Vcl.TColor)DefaultPointColor);
        }
      }
      finally
      {
        base.RestoreDefaultCapacity();
      }
    }

    /// <summary>
    /// Writes the count and then X, Y and RadiusValues for each point, the three doubles
    /// ReadSeriesPoints consumes in that order.
    /// </summary>
    public override void WriteSeriesPoints(TeEngine.TChartSeries aSeries, [System.Runtime.InteropServices.In] int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream)
    {
      int _i;
      int _stop;
      BubbleCh.TBubbleSeries _self;
      int _stop1;
      int _Result;
      _Result = aSeries.Count();
      aStream.WriteInteger(_Result);
      _self = (BubbleCh.TBubbleSeries)aSeries;
      int _ForVariable;
      _i = 0;
      _stop = _Result - 1;
      _ForVariable = _i;

      // An empty series gives _stop = -1 and writes only the count; a count of 3 writes indices 0,
      // 1 and 2 before _i reaches _stop1 = 3.
      if (_ForVariable <= _stop)
      {
        _stop1 = _stop + 1;

        do
        {
          aStream.WriteDouble(_self.get_XValue(_i));
          aStream.WriteDouble(_self.get_YValue(_i));
          aStream.WriteDouble(_self.RadiusValues.get_Items(_i));

          _i++;
        }
        while (_i != _stop1);
      }
    }
    #endregion

  }   
}
