/*
 * Streams a shape series to and from a TStreamReaderWriter. ReadSeries and WriteSeries first let
 * the base saver handle the common series data, then read or write the shape's own settings in one
 * fixed order. ReadSeriesPoints and WriteSeriesPoints store the shape's bounds as four integers in
 * place of data points. Each Read method must take fields in exactly the order its Write
 * counterpart put them, because the stream holds only values and no field names.
 */
namespace uChartSeriesSaver
{
using System.ComponentModel;
using System.Drawing;
using Borland.Delphi;
using Borland.Vcl;
using TeeShape;
using uChartObjectsSaver;
using uChartSeriesSaver;

using uStreamReaderWriter;
using TeEngine;

[TUnitName("uChartSeriesSaver")]
public class TChartShapeStreamSaver : TChartSeriesStreamSaver
 {
  /// <summary>
  /// Returns the class name of the shape series, which names the kind of series this saver handles.
  /// </summary>
  protected internal override string GetSeriesClass()
   {
    return TeEngine.TCustomChartElement.ClassName(TeeShape.TChartShape.MetaTChartShape.Instance);
   }

  public override TeEngine.TChartSeries CreateObject(Component aOwner)
   {
    // The base call runs first for its own effects; the series actually returned is a new shape
    // owned by aOwner.
    base.CreateObject(aOwner);
    TeEngine.TChartSeries result = new TeeShape.TChartShape(aOwner);
    return result;
   }

  public override void ReadSeries(TeEngine.TChartSeries aSeries, int aStreamVersion, TStreamReaderWriter aStream)
   {
    base.ReadSeries(aSeries, aStreamVersion, aStream);
    TeeShape.TChartShape lChartShape = (TeeShape.TChartShape)(aSeries);
    // Enumerations travel as one byte each, so their ordinal values are cast to and from byte here
    // and in WriteSeries.
    lChartShape.Alignment = (TAlignment)(aStream.ReadByte());
    TChartObjectsSaver.ReadFont(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, lChartShape.Font, aStream);
    TChartObjectsSaver.ReadTeeGradient(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, lChartShape.Gradient, aStream);
    lChartShape.Text.Text = aStream.ReadString();
    lChartShape.RoundRectangle = aStream.ReadBoolean();
    lChartShape.Style = (TeeShape.TChartShapeStyle)(aStream.ReadByte());
    lChartShape.Transparent = aStream.ReadBoolean();
    lChartShape.VertAlign = (TeeShape.TTeeVertAlign)(aStream.ReadByte());
    lChartShape.XYStyle = (TeeShape.TChartShapeXYStyle)(aStream.ReadByte());
   }

  public override void WriteSeries(TeEngine.TChartSeries aSeries, int aStreamVersion, TStreamReaderWriter aStream)
   {
    base.WriteSeries(aSeries, aStreamVersion, aStream);
    TeeShape.TChartShape lChartShape = (TeeShape.TChartShape)(aSeries);
    aStream.WriteByte((byte)(lChartShape.Alignment));
    TChartObjectsSaver.WriteFont(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, lChartShape.Font, aStream);
    TChartObjectsSaver.WriteTeeGradient(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, lChartShape.Gradient, aStream);
    aStream.WriteString(lChartShape.Text.Text);
    aStream.WriteBoolean(lChartShape.RoundRectangle);
    aStream.WriteByte((byte)(lChartShape.Style));
    aStream.WriteBoolean(lChartShape.Transparent);
    aStream.WriteByte((byte)(lChartShape.VertAlign));
    aStream.WriteByte((byte)(lChartShape.XYStyle));
   }

  public override void ReadSeriesPoints(TeEngine.TChartSeries aSeries, int aStreamVersion, TStreamReaderWriter aStream)
   {
    CheckInputParameters(aSeries, aStream);
    TeeShape.TChartShape lChartShape = (TeeShape.TChartShape)(aSeries);
    // C# evaluates arguments left to right, so the four integers are read as Left, Top, Right,
    // Bottom, matching the order WriteSeriesPoints wrote them; for example a stream holding 10,
    // 20, 110, 70 gives a rectangle 100 wide and 50 high.
    TRect lBounds = TRect.Create(aStream.ReadInteger(), aStream.ReadInteger(), aStream.ReadInteger(), aStream.ReadInteger());
    lChartShape.Bounds = lBounds;
   }

  public override void WriteSeriesPoints(TeEngine.TChartSeries aSeries, int aStreamVersion, TStreamReaderWriter aStream)
   {
    TeeShape.TChartShape lChartShape = (TeeShape.TChartShape)(aSeries);
    aStream.WriteInteger(lChartShape.Bounds.Left);
    aStream.WriteInteger(lChartShape.Bounds.Top);
    aStream.WriteInteger(lChartShape.Bounds.Right);
    aStream.WriteInteger(lChartShape.Bounds.Bottom);
   }

 }

}
