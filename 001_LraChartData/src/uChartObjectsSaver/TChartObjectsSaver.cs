/*
 * Saves and restores the appearance of chart objects: pens, brushes, gradients, shadows, fonts,
 * shapes, axes, marks, callouts, legends, titles, zoom, walls and 3D view settings. Each Write
 * method has a Read method that walks the same properties, in the same order, through a
 * TStreamReaderWriter. The stream holds no field names or tags, so a reader finds each value only
 * by its position. Any property added, removed or reordered in one half of a pair must change in
 * the other half, and in every composite that nests it. Composite objects delegate to smaller
 * helpers, so a legend's bytes contain a custom shape, which in turn contains a brush, two pens, a
 * font, a gradient and a shadow. Self is only ever passed down and never read, so calls that pass
 * MetaTChartObjectsSaver.Instance instead behave the same.
 */
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Lifetime;
using Borland.Delphi;
namespace uChartObjectsSaver
{
	/// <summary>Provides methods for saving/loading chart format (labels, legend, pens, fonts etc).</summary>
	[TUnitName("uChartObjectsSaver")]
	public partial class TChartObjectsSaver
	{

		/// <summary>
		/// Reads the eight pen properties in the order WriteChartPen emits them. EndStyle, Mode and
		/// Style are single bytes; SmallSpace, Color and Width are integers; SmallDots and Visible
		/// are booleans. Many other helpers embed this block, so changing it shifts every later
		/// field in each of those formats.
		/// </summary>
		[TMethod(4u)]
		public static void ReadChartPen([In] MetaTChartObjectsSaver Self, [In] TeCanvas.TChartPen aPen, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			aPen.EndStyle = (TeCanvas.TPenEndStyle)aStream.ReadByte();
			aPen.SmallDots = aStream.ReadBoolean();
			aPen.SmallSpace = aStream.ReadInteger();
			aPen.Visible = aStream.ReadBoolean();
			aPen.Color = (Borland.Vcl.TColor)aStream.ReadInteger();
			aPen.Mode = (Borland.Vcl.TPenMode)aStream.ReadByte();
			aPen.Style = (Borland.Vcl.TPenStyle)aStream.ReadByte();
			aPen.Width = aStream.ReadInteger();
		}

		/// <summary>
		/// Counterpart of ReadChartPen. Enum values are narrowed to one byte with a cast, so only
		/// their low eight bits are stored.
		/// </summary>
		[TMethod(4u)]
		public static void WriteChartPen([In] MetaTChartObjectsSaver Self, [In] TeCanvas.TChartPen aPen, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			aStream.WriteByte((byte)aPen.EndStyle);
			aStream.WriteBoolean(aPen.SmallDots);
			aStream.WriteInteger(aPen.SmallSpace);
			aStream.WriteBoolean(aPen.Visible);
			aStream.WriteInteger((int)aPen.Color);
			aStream.WriteByte((byte)aPen.Mode);
			aStream.WriteByte((byte)aPen.Style);
			aStream.WriteInteger(aPen.Width);
		}

		/// <summary>
		/// Reads a full pen block, then one more integer that is assigned to Color again, so the
		/// trailing value overrides the color ReadChartPen just set. For a stored pen color of 5
		/// followed by 7, the pen ends with color 7.
		/// </summary>
		[TMethod(4u)]
		public static void ReadChartDarkGrayPen([In] MetaTChartObjectsSaver Self, [In] TeCanvas.TDarkGrayPen aDarkGrayPen, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			ReadChartPen(Self, aDarkGrayPen, aStream);
			aDarkGrayPen.Color = (Borland.Vcl.TColor)aStream.ReadInteger();
		}

		/// <summary>
		/// Writes the pen block and then Color a second time. Both copies hold the same value at
		/// write time, and the reader keeps the second.
		/// </summary>
		[TMethod(4u)]
		public static void WriteChartDarkGrayPen([In] MetaTChartObjectsSaver Self, [In] TeCanvas.TDarkGrayPen aDarkGrayPen, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			WriteChartPen(Self, aDarkGrayPen, aStream);
			aStream.WriteInteger((int)aDarkGrayPen.Color);
		}

		/// <summary>
		/// The axis pen format is a plain pen block followed by LineMode as one byte.
		/// </summary>
		[TMethod(4u)]
		public static void ReadChartAxisPen([In] MetaTChartObjectsSaver Self, [In] TeEngine.TChartAxisPen aChartAxisPen, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			ReadChartPen(Self, aChartAxisPen, aStream);
			aChartAxisPen.LineMode = (TeEngine.TPenLineMode)aStream.ReadByte();
		}

		/// <summary>
		/// Counterpart of ReadChartAxisPen; the LineMode byte must stay after the pen block.
		/// </summary>
		[TMethod(4u)]
		public static void WriteChartAxisPen([In] MetaTChartObjectsSaver Self, [In] TeEngine.TChartAxisPen aChartAxisPen, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			WriteChartPen(Self, aChartAxisPen, aStream);
			aStream.WriteByte((byte)aChartAxisPen.LineMode);
		}

		/// <summary>
		/// The shadow format is color, horizontal size, smooth flag, transparency as one byte, then
		/// vertical size. Transparency is a byte here but is written with WriteInteger in several
		/// other helpers, so the two encodings cannot be swapped.
		/// </summary>
		[TMethod(4u)]
		public static void ReadChartTeeShadow([In] MetaTChartObjectsSaver Self, [In] TeCanvas.TTeeShadow aShadow, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			aShadow.Color = (Borland.Vcl.TColor)aStream.ReadInteger();
			aShadow.HorizSize = aStream.ReadInteger();
			aShadow.Smooth = aStream.ReadBoolean();
			aShadow.Transparency = (TeCanvas.TTeeTransparency)aStream.ReadByte();
			aShadow.VertSize = aStream.ReadInteger();
		}

		/// <summary>
		/// Counterpart of ReadChartTeeShadow. Keep Transparency a single byte so the reader stays
		/// aligned.
		/// </summary>
		[TMethod(4u)]
		public static void WriteChartTeeShadow([In] MetaTChartObjectsSaver Self, [In] TeCanvas.TTeeShadow aShadow, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			aStream.WriteInteger((int)aShadow.Color);
			aStream.WriteInteger(aShadow.HorizSize);
			aStream.WriteBoolean(aShadow.Smooth);
			aStream.WriteByte((byte)aShadow.Transparency);
			aStream.WriteInteger(aShadow.VertSize);
		}

		/// <summary>
		/// Reads the shared layout that titles, legends, walls, axis titles and marks symbols build
		/// on. It starts with the brush/pen/visible block, then shadow color and size, height,
		/// width, bevel, bevel width and color. A font, a gradient in the CustomTeeGradient layout
		/// and a shadow block follow, and shape style, text format and the transparent flag end it.
		/// </summary>
		[TMethod(4u)]
		public static void ReadTeeCustomShape([In] MetaTChartObjectsSaver Self, [In] TeeProcs.TTeeCustomShape aTeeCustomShape, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			ReadTeeCustomShapeBrushPen(Self, aTeeCustomShape, aStream);
			aTeeCustomShape.ShadowColor = (Borland.Vcl.TColor)aStream.ReadInteger();
			aTeeCustomShape.ShadowSize = aStream.ReadInteger();
			aTeeCustomShape.Height = aStream.ReadInteger();
			aTeeCustomShape.Width = aStream.ReadInteger();
			aTeeCustomShape.Bevel = (Borland.Vcl.TBevelCut)aStream.ReadByte();
			aTeeCustomShape.BevelWidth = (Borland.Vcl.TBevelWidth)aStream.ReadInteger();
			aTeeCustomShape.Color = (Borland.Vcl.TColor)aStream.ReadInteger();
			// The font, gradient and shadow are read into the shape's existing Font, Gradient and
			// Shadow objects by setting their properties; the objects themselves are not replaced.
			ReadFont(Self, aTeeCustomShape.Font, aStream);
			// This uses the CustomTeeGradient order (Visible before RadialX and RadialY), not the
			// order ReadTeeGradient expects.
			ReadCustomTeeGradient(Self, aTeeCustomShape.Gradient, aStream);
			ReadChartTeeShadow(Self, aTeeCustomShape.Shadow, aStream);
			aTeeCustomShape.ShapeStyle = (TeeProcs.TChartObjectShapeStyle)aStream.ReadByte();
			aTeeCustomShape.TextFormat = (TeeProcs.TTextFormat)aStream.ReadByte();
			aTeeCustomShape.Transparent = aStream.ReadBoolean();
		}

		/// <summary>
		/// Writes the shape in exactly the order ReadTeeCustomShape consumes it, including the
		/// nested font, gradient and shadow blocks.
		/// </summary>
		[TMethod(4u)]
		public static void WriteTeeCustomShape([In] MetaTChartObjectsSaver Self, [In] TeeProcs.TTeeCustomShape aTeeCustomShape, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			WriteTeeCustomShapeBrushPen(Self, aTeeCustomShape, aStream);
			aStream.WriteInteger((int)aTeeCustomShape.ShadowColor);
			aStream.WriteInteger(aTeeCustomShape.ShadowSize);
			aStream.WriteInteger(aTeeCustomShape.Height);
			aStream.WriteInteger(aTeeCustomShape.Width);
			aStream.WriteByte((byte)aTeeCustomShape.Bevel);
			aStream.WriteInteger((int)aTeeCustomShape.BevelWidth);
			aStream.WriteInteger((int)aTeeCustomShape.Color);
			WriteFont(Self, aTeeCustomShape.Font, aStream);
			WriteCustomTeeGradient(Self, aTeeCustomShape.Gradient, aStream);
			WriteChartTeeShadow(Self, aTeeCustomShape.Shadow, aStream);
			aStream.WriteByte((byte)aTeeCustomShape.ShapeStyle);
			aStream.WriteByte((byte)aTeeCustomShape.TextFormat);
			aStream.WriteBoolean(aTeeCustomShape.Transparent);
		}

		/// <summary>
		/// The brush/pen block is brush color and style, the Frame pen, the Pen pen, then Visible.
		/// Frame and Pen share one layout, so only their position tells them apart.
		/// </summary>
		[TMethod(4u)]
		public static void ReadTeeCustomShapeBrushPen([In] MetaTChartObjectsSaver Self, [In] TeeProcs.TTeeCustomShapeBrushPen aTeeCustomShapeBrushPen, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			ReadChartBrush(Self, aTeeCustomShapeBrushPen.Brush, aStream);
			ReadChartPen(Self, aTeeCustomShapeBrushPen.Frame, aStream);
			ReadChartPen(Self, aTeeCustomShapeBrushPen.Pen, aStream);
			aTeeCustomShapeBrushPen.Visible = aStream.ReadBoolean();
		}

		/// <summary>
		/// Counterpart of ReadTeeCustomShapeBrushPen; Frame must be written before Pen.
		/// </summary>
		[TMethod(4u)]
		public static void WriteTeeCustomShapeBrushPen([In] MetaTChartObjectsSaver Self, [In] TeeProcs.TTeeCustomShapeBrushPen aTeeCustomShapeBrushPen, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			WriteChartBrush(Self, aTeeCustomShapeBrushPen.Brush, aStream);
			WriteChartPen(Self, aTeeCustomShapeBrushPen.Frame, aStream);
			WriteChartPen(Self, aTeeCustomShapeBrushPen.Pen, aStream);
			aStream.WriteBoolean(aTeeCustomShapeBrushPen.Visible);
		}

		/// <summary>
		/// The series pointer format starts with the brush/pen block, because the pointer itself is
		/// passed as that base type. Next come the two 3D flags, a gradient in the ReadTeeGradient
		/// layout, horizontal size, the margins flag, a style byte, transparency as an integer and
		/// vertical size.
		/// </summary>
		[TMethod(4u)]
		public static void ReadSeriesPointer([In] MetaTChartObjectsSaver Self, [In] TeEngine.TSeriesPointer aPointer, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			ReadTeeCustomShapeBrushPen(Self, aPointer, aStream);
			aPointer.Dark3D = aStream.ReadBoolean();
			aPointer.Draw3D = aStream.ReadBoolean();
			ReadTeeGradient(Self, aPointer.Gradient, aStream);
			aPointer.HorizSize = aStream.ReadInteger();
			aPointer.InflateMargins = aStream.ReadBoolean();
			aPointer.Style = (TeEngine.TSeriesPointerStyle)aStream.ReadByte();
			// Transparency is read with ReadInteger here, matching WriteSeriesPointer. The shadow,
			// marks and wall helpers use one byte for the same kind of value.
			aPointer.Transparency = (TeCanvas.TTeeTransparency)aStream.ReadInteger();
			aPointer.VertSize = aStream.ReadInteger();
		}

		/// <summary>
		/// Counterpart of ReadSeriesPointer. Callouts reuse this block, so changing it changes
		/// every callout format too.
		/// </summary>
		[TMethod(4u)]
		public static void WriteSeriesPointer([In] MetaTChartObjectsSaver Self, [In] TeEngine.TSeriesPointer aPointer, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			WriteTeeCustomShapeBrushPen(Self, aPointer, aStream);
			aStream.WriteBoolean(aPointer.Dark3D);
			aStream.WriteBoolean(aPointer.Draw3D);
			WriteTeeGradient(Self, aPointer.Gradient, aStream);
			aStream.WriteInteger(aPointer.HorizSize);
			aStream.WriteBoolean(aPointer.InflateMargins);
			aStream.WriteByte((byte)aPointer.Style);
			aStream.WriteInteger((int)aPointer.Transparency);
			aStream.WriteInteger(aPointer.VertSize);
		}

		/// <summary>
		/// The marks symbol format is a full custom shape followed by transparency as an integer.
		/// </summary>
		[TMethod(4u)]
		public static void ReadSeriesMarksSymbol([In] MetaTChartObjectsSaver Self, [In] TeEngine.TSeriesMarksSymbol aSeriesMarksSymbol, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			ReadTeeCustomShape(Self, aSeriesMarksSymbol, aStream);
			aSeriesMarksSymbol.Transparency = (TeCanvas.TTeeTransparency)aStream.ReadInteger();
		}

		/// <summary>
		/// Counterpart of ReadSeriesMarksSymbol.
		/// </summary>
		[TMethod(4u)]
		public static void WriteSeriesMarksSymbol([In] MetaTChartObjectsSaver Self, [In] TeEngine.TSeriesMarksSymbol aSeriesMarksSymbol, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			WriteTeeCustomShape(Self, aSeriesMarksSymbol, aStream);
			aStream.WriteInteger((int)aSeriesMarksSymbol.Transparency);
		}

		/// <summary>
		/// Reads the marks block. It starts with angle, arrow pen and arrow length, then a marks
		/// callout that itself nests a series pointer and another pen. Colors, bevel, brush, clip
		/// flag, draw-every count, font, frame pen, gradient, multiline flag, shadow, and the shape
		/// and marks style bytes follow. A custom-shape symbol, a one-byte transparency and the
		/// transparent and visible flags end it.
		/// </summary>
		[TMethod(4u)]
		public static void ReadSeriesMarks([In] MetaTChartObjectsSaver Self, [In] TeEngine.TSeriesMarks aMarks, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			aMarks.Angle = aStream.ReadInteger();
			ReadChartPen(Self, aMarks.Arrow, aStream);
			aMarks.ArrowLength = aStream.ReadInteger();
			// The callout sits mid-block, so its whole nested length must be consumed before
			// BackColor can be read.
			ReadMarksCallout(Self, aMarks.Callout, aStream);
			aMarks.BackColor = (Borland.Vcl.TColor)aStream.ReadInteger();
			aMarks.Bevel = (Borland.Vcl.TBevelCut)aStream.ReadByte();
			aMarks.BevelWidth = (Borland.Vcl.TBevelWidth)aStream.ReadInteger();
			ReadChartBrush(MetaTChartObjectsSaver.Instance, aMarks.Brush, aStream);
			aMarks.Clip = aStream.ReadBoolean();
			aMarks.Color = (Borland.Vcl.TColor)aStream.ReadInteger();
			aMarks.DrawEvery = aStream.ReadInteger();
			ReadFont(Self, aMarks.Font, aStream);
			ReadChartPen(Self, aMarks.Frame, aStream);
			ReadTeeGradient(Self, aMarks.Gradient, aStream);
			aMarks.MultiLine = aStream.ReadBoolean();
			ReadChartTeeShadow(MetaTChartObjectsSaver.Instance, aMarks.Shadow, aStream);
			aMarks.ShapeStyle = (TeeProcs.TChartObjectShapeStyle)aStream.ReadByte();
			aMarks.Style = (TeEngine.TSeriesMarksStyle)aStream.ReadByte();
			// Symbol is read with the plain custom-shape reader, not ReadSeriesMarksSymbol, so no
			// extra transparency integer follows it. The writer uses WriteTeeCustomShape to match.
			ReadTeeCustomShape(Self, aMarks.Symbol, aStream);
			aMarks.Transparency = (TeCanvas.TTeeTransparency)aStream.ReadByte();
			aMarks.Transparent = aStream.ReadBoolean();
			aMarks.Visible = aStream.ReadBoolean();
		}

		/// <summary>
		/// Counterpart of ReadSeriesMarks, field for field, including the one-byte Transparency at
		/// the end.
		/// </summary>
		[TMethod(4u)]
		public static void WriteSeriesMarks([In] MetaTChartObjectsSaver Self, [In] TeEngine.TSeriesMarks aMarks, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			aStream.WriteInteger(aMarks.Angle);
			WriteChartPen(Self, aMarks.Arrow, aStream);
			aStream.WriteInteger(aMarks.ArrowLength);
			WriteMarksCallout(Self, aMarks.Callout, aStream);
			aStream.WriteInteger((int)aMarks.BackColor);
			aStream.WriteByte((byte)aMarks.Bevel);
			aStream.WriteInteger((int)aMarks.BevelWidth);
			WriteChartBrush(Self, aMarks.Brush, aStream);
			aStream.WriteBoolean(aMarks.Clip);
			aStream.WriteInteger((int)aMarks.Color);
			aStream.WriteInteger(aMarks.DrawEvery);
			WriteFont(Self, aMarks.Font, aStream);
			WriteChartPen(Self, aMarks.Frame, aStream);
			WriteTeeGradient(Self, aMarks.Gradient, aStream);
			aStream.WriteBoolean(aMarks.MultiLine);
			WriteChartTeeShadow(Self, aMarks.Shadow, aStream);
			aStream.WriteByte((byte)aMarks.ShapeStyle);
			aStream.WriteByte((byte)aMarks.Style);
			WriteTeeCustomShape(Self, aMarks.Symbol, aStream);
			aStream.WriteByte((byte)aMarks.Transparency);
			aStream.WriteBoolean(aMarks.Transparent);
			aStream.WriteBoolean(aMarks.Visible);
		}

		/// <summary>
		/// The callout format is a series pointer block followed by the arrow pen, an arrow head
		/// style byte, the head size and the distance. The pointer helper runs on the callout
		/// object itself, so the callout's own brush, pens, gradient and sizes come first.
		/// </summary>
		[TMethod(4u)]
		public static void ReadCallout([In] MetaTChartObjectsSaver Self, [In] TeEngine.TCallout aCallout, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			ReadSeriesPointer(MetaTChartObjectsSaver.Instance, aCallout, aStream);
			ReadChartPen(MetaTChartObjectsSaver.Instance, aCallout.Arrow, aStream);
			aCallout.ArrowHead = (TeEngine.TArrowHeadStyle)aStream.ReadByte();
			aCallout.ArrowHeadSize = aStream.ReadInteger();
			aCallout.Distance = aStream.ReadInteger();
		}

		/// <summary>
		/// Counterpart of ReadCallout.
		/// </summary>
		[TMethod(4u)]
		public static void WriteCallout([In] MetaTChartObjectsSaver Self, [In] TeEngine.TCallout aCallout, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			WriteSeriesPointer(MetaTChartObjectsSaver.Instance, aCallout, aStream);
			WriteChartPen(MetaTChartObjectsSaver.Instance, aCallout.Arrow, aStream);
			aStream.WriteByte((byte)aCallout.ArrowHead);
			aStream.WriteInteger(aCallout.ArrowHeadSize);
			aStream.WriteInteger(aCallout.Distance);
		}

		/// <summary>
		/// An annotation callout adds X, Y and Z positions as integers after the callout block.
		/// </summary>
		[TMethod(4u)]
		public static void ReadAnnotationCallout([In] MetaTChartObjectsSaver Self, [In] TeeTools.TAnnotationCallout aAnnotationCallout, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			ReadCallout(MetaTChartObjectsSaver.Instance, aAnnotationCallout, aStream);
			aAnnotationCallout.XPosition = aStream.ReadInteger();
			aAnnotationCallout.YPosition = aStream.ReadInteger();
			aAnnotationCallout.ZPosition = aStream.ReadInteger();
		}

		/// <summary>
		/// Counterpart of ReadAnnotationCallout; the three positions follow the callout block in X,
		/// Y, Z order.
		/// </summary>
		[TMethod(4u)]
		public static void WriteAnnotationCallout([In] MetaTChartObjectsSaver Self, [In] TeeTools.TAnnotationCallout aAnnotationCallout, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			WriteCallout(MetaTChartObjectsSaver.Instance, aAnnotationCallout, aStream);
			aStream.WriteInteger(aAnnotationCallout.XPosition);
			aStream.WriteInteger(aAnnotationCallout.YPosition);
			aStream.WriteInteger(aAnnotationCallout.ZPosition);
		}

		/// <summary>
		/// A marks callout adds Length after the callout block, and ReadSeriesMarks depends on this
		/// exact size.
		/// </summary>
		[TMethod(4u)]
		public static void ReadMarksCallout([In] MetaTChartObjectsSaver Self, [In] TeEngine.TMarksCallout aCallout, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			ReadCallout(Self, aCallout, aStream);
			aCallout.Length = aStream.ReadInteger();
		}

		/// <summary>
		/// Counterpart of ReadMarksCallout.
		/// </summary>
		[TMethod(4u)]
		public static void WriteMarksCallout([In] MetaTChartObjectsSaver Self, [In] TeEngine.TMarksCallout aCallout, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			WriteCallout(Self, aCallout, aStream);
			aStream.WriteInteger(aCallout.Length);
		}

		/// <summary>
		/// The font format is a charset byte, color, and a font gradient (a gradient block plus the
		/// Outline flag). Then come height, inter-character size, the name string, an outline pen,
		/// a pitch byte, a shadow block, the style set as one byte, orientation and size. Size is
		/// assigned after Height, so it is the later of the two assignments.
		/// </summary>
		[TMethod(4u)]
		public static void ReadFont([In] MetaTChartObjectsSaver Self, [In] TeCanvas.TTeeFont aFont, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			aFont.Charset = (Borland.Vcl.TFontCharset)aStream.ReadByte();
			aFont.Color = (Borland.Vcl.TColor)aStream.ReadInteger();
			ReadTeeFontGradient(Self, aFont.Gradient, aStream);
			aFont.Height = aStream.ReadInteger();
			aFont.InterCharSize = aStream.ReadInteger();
			aFont.Name = aStream.ReadString();
			ReadChartPen(Self, aFont.OutLine, aStream);
			aFont.Pitch = (Borland.Vcl.TFontPitch)aStream.ReadByte();
			ReadChartTeeShadow(Self, aFont.Shadow, aStream);
			// The writer packs the font style set into one byte, and it is cast back here.
			aFont.Style = (Borland.Vcl.TFontStyles)aStream.ReadByte();
			aFont.Orientation = aStream.ReadInteger();
			aFont.Size = aStream.ReadInteger();
		}

		/// <summary>
		/// Counterpart of ReadFont. Every custom shape, marks block, axis label font and shape
		/// position carries one of these blocks.
		/// </summary>
		[TMethod(4u)]
		public static void WriteFont([In] MetaTChartObjectsSaver Self, [In] TeCanvas.TTeeFont aFont, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			aStream.WriteByte((byte)aFont.Charset);
			aStream.WriteInteger((int)aFont.Color);
			WriteTeeFontGradient(Self, aFont.Gradient, aStream);
			aStream.WriteInteger(aFont.Height);
			aStream.WriteInteger(aFont.InterCharSize);
			aStream.WriteString(aFont.Name);
			WriteChartPen(Self, aFont.OutLine, aStream);
			aStream.WriteByte((byte)aFont.Pitch);
			WriteChartTeeShadow(Self, aFont.Shadow, aStream);
			aStream.WriteByte((byte)aFont.Style);
			aStream.WriteInteger(aFont.Orientation);
			aStream.WriteInteger(aFont.Size);
		}

		/// <summary>
		/// This gradient format is used by pointers, marks, legend symbols and font gradients. Its
		/// order is balance, direction byte, end color, mid color, RadialX, RadialY, start color,
		/// then the visible flag.
		/// </summary>
		[TMethod(4u)]
		public static void ReadTeeGradient([In] MetaTChartObjectsSaver Self, [In] TeCanvas.TTeeGradient aTeeGradient, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			aTeeGradient.Balance = aStream.ReadInteger();
			aTeeGradient.Direction = (TeCanvas.TGradientDirection)aStream.ReadByte();
			aTeeGradient.EndColor = (Borland.Vcl.TColor)aStream.ReadInteger();
			aTeeGradient.MidColor = (Borland.Vcl.TColor)aStream.ReadInteger();
			aTeeGradient.RadialX = aStream.ReadInteger();
			aTeeGradient.RadialY = aStream.ReadInteger();
			aTeeGradient.StartColor = (Borland.Vcl.TColor)aStream.ReadInteger();
			aTeeGradient.Visible = aStream.ReadBoolean();
		}

		/// <summary>
		/// Counterpart of ReadTeeGradient; keep the radial values before StartColor in this layout.
		/// </summary>
		[TMethod(4u)]
		public static void WriteTeeGradient([In] MetaTChartObjectsSaver Self, [In] TeCanvas.TTeeGradient aTeeGradient, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			aStream.WriteInteger(aTeeGradient.Balance);
			aStream.WriteByte((byte)aTeeGradient.Direction);
			aStream.WriteInteger((int)aTeeGradient.EndColor);
			aStream.WriteInteger((int)aTeeGradient.MidColor);
			aStream.WriteInteger(aTeeGradient.RadialX);
			aStream.WriteInteger(aTeeGradient.RadialY);
			aStream.WriteInteger((int)aTeeGradient.StartColor);
			aStream.WriteBoolean(aTeeGradient.Visible);
		}

		/// <summary>
		/// The font gradient extends the plain gradient layout with a trailing Outline flag.
		/// </summary>
		[TMethod(4u)]
		public static void ReadTeeFontGradient([In] MetaTChartObjectsSaver Self, [In] TeCanvas.TTeeFontGradient aFontGradient, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			ReadTeeGradient(Self, aFontGradient, aStream);
			aFontGradient.Outline = aStream.ReadBoolean();
		}

		/// <summary>
		/// Counterpart of ReadTeeFontGradient.
		/// </summary>
		[TMethod(4u)]
		public static void WriteTeeFontGradient([In] MetaTChartObjectsSaver Self, [In] TeCanvas.TTeeFontGradient aFontGradient, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			WriteTeeGradient(Self, aFontGradient, aStream);
			aStream.WriteBoolean(aFontGradient.Outline);
		}

		/// <summary>
		/// Reads an axis in this order: the date-time format string, the automatic-range flags and
		/// any fixed bounds, then pens, grid, labels, logarithmic settings, ticks, positions, title
		/// and visibility. Which bounds are present depends on the flags just read, using the same
		/// conditions as WriteChartAxis.
		/// </summary>
		[TMethod(4u)]
		public static void ReadChartAxis([In] MetaTChartObjectsSaver Self, [In] TeEngine.TChartAxis aChartAxis, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			aChartAxis.DateTimeFormat = aStream.ReadString();
			aChartAxis.Automatic = aStream.ReadBoolean();
			// When Automatic is true, no range flags or bounds were written, so the next value in
			// the stream is the axis pen.
			if (!aChartAxis.Automatic)
			{
				aChartAxis.AutomaticMinimum = aStream.ReadBoolean();
				aChartAxis.AutomaticMaximum = aStream.ReadBoolean();
				// A fixed minimum is stored only when AutomaticMinimum is false, and it always
				// comes before the maximum.
				if (!aChartAxis.AutomaticMinimum)
				{
					var value = aStream.ReadDouble();
					// Minimum is assigned directly only when it does not exceed the axis's current
					// Maximum. Otherwise both ends are first set to the new value together.
					if (value <= aChartAxis.Maximum)
					{
						aChartAxis.Minimum = value;
					}
					else
					{
						// SetMinMax gets the same value for both ends: reading 50 while Maximum is
						// 10 gives a 50..50 range. The AutomaticMaximum flag read from the stream
						// is saved and restored around the call so it stays as stored. A following
						// maximum of 80 then widens the range to 50..80.
						var automaticMaximum = aChartAxis.AutomaticMaximum;
						aChartAxis.SetMinMax(value, value);
						aChartAxis.AutomaticMaximum = automaticMaximum;
					}
				}

				if (!aChartAxis.AutomaticMaximum)
				{
					var value = aStream.ReadDouble();
					// Same case for the maximum: if the stored value is below the current Minimum,
					// both ends are first set to it, and the AutomaticMinimum flag is restored
					// afterwards.
					if (value >= aChartAxis.Minimum)
					{
						aChartAxis.Maximum = value;
					}
					else
					{
						var automaticMinimum = aChartAxis.AutomaticMinimum;
						aChartAxis.SetMinMax(value, value);
						aChartAxis.AutomaticMinimum = automaticMinimum;
					}
				}
			}

			// From here on every field is unconditional and follows WriteChartAxis field for
			// field.
			ReadChartAxisPen(Self, aChartAxis.Axis, aStream);
			aChartAxis.AxisValuesFormat = aStream.ReadString();
			aChartAxis.ExactDateTime = aStream.ReadBoolean();
			// The grid uses the ReadAxisGridPen layout, which puts ZPosition, Color and Style
			// before a full pen block.
			ReadAxisGridPen(Self, aChartAxis.Grid, aStream);
			aChartAxis.GridCentered = aStream.ReadBoolean();
			aChartAxis.Increment = aStream.ReadDouble();
			aChartAxis.Inverted = aStream.ReadBoolean();
			aChartAxis.Horizontal = aStream.ReadBoolean();
			aChartAxis.OtherSide = aStream.ReadBoolean();
			aChartAxis.Labels = aStream.ReadBoolean();
			aChartAxis.LabelsAlign = (TeEngine.TAxisLabelAlign)aStream.ReadByte();
			aChartAxis.LabelsAlternate = aStream.ReadBoolean();
			aChartAxis.LabelsAngle = aStream.ReadInteger();
			aChartAxis.LabelsExponent = aStream.ReadBoolean();
			ReadFont(Self, aChartAxis.LabelsFont, aStream);
			aChartAxis.LabelsMultiLine = aStream.ReadBoolean();
			aChartAxis.LabelsOnAxis = aStream.ReadBoolean();
			aChartAxis.LabelsSeparation = aStream.ReadInteger();
			aChartAxis.LabelsSize = aStream.ReadInteger();
			aChartAxis.LabelStyle = (TeEngine.TAxisLabelStyle)aStream.ReadByte();
			aChartAxis.Logarithmic = aStream.ReadBoolean();
			aChartAxis.LogarithmicBase = aStream.ReadDouble();
			aChartAxis.MaximumOffset = aStream.ReadInteger();
			aChartAxis.MinimumOffset = aStream.ReadInteger();
			ReadChartPen(Self, aChartAxis.MinorGrid, aStream);
			aChartAxis.MinorTickCount = aStream.ReadInteger();
			aChartAxis.MinorTickLength = aStream.ReadInteger();
			// Minor ticks, ticks and inner ticks each use the dark-gray pen layout, which carries
			// an extra trailing color integer.
			ReadChartDarkGrayPen(Self, aChartAxis.MinorTicks, aStream);
			aChartAxis.StartPosition = aStream.ReadDouble();
			aChartAxis.EndPosition = aStream.ReadDouble();
			aChartAxis.PositionPercent = aStream.ReadDouble();
			aChartAxis.PositionUnits = (TeeProcs.TTeeUnits)aStream.ReadByte();
			aChartAxis.RoundFirstLabel = aStream.ReadBoolean();
			aChartAxis.TickInnerLength = aStream.ReadInteger();
			aChartAxis.TickLength = aStream.ReadInteger();
			ReadChartDarkGrayPen(Self, aChartAxis.Ticks, aStream);
			ReadChartDarkGrayPen(Self, aChartAxis.TicksInner, aStream);
			aChartAxis.TickOnLabelsOnly = aStream.ReadBoolean();
			// The axis title is a custom shape followed by its angle and caption.
			ReadChartAxisTitle(Self, aChartAxis.Title, aStream);
			aChartAxis.TitleSize = aStream.ReadInteger();
			aChartAxis.Visible = aStream.ReadBoolean();
			aChartAxis.ZPosition = aStream.ReadDouble();
		}

		/// <summary>
		/// Writes Minimum and Maximum only under the conditions the reader checks, so the axis
		/// record varies in length. With Automatic true, no range flags or doubles are written.
		/// Otherwise two flags are written plus zero, one or two doubles.
		/// </summary>
		[TMethod(4u)]
		public static void WriteChartAxis([In] MetaTChartObjectsSaver Self, [In] TeEngine.TChartAxis aChartAxis, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			aStream.WriteString(aChartAxis.DateTimeFormat);
			aStream.WriteBoolean(aChartAxis.Automatic);
			if (!aChartAxis.Automatic)
			{
				aStream.WriteBoolean(aChartAxis.AutomaticMinimum);
				aStream.WriteBoolean(aChartAxis.AutomaticMaximum);
				if (!aChartAxis.AutomaticMinimum)
				{
					aStream.WriteDouble(aChartAxis.Minimum);
				}

				if (!aChartAxis.AutomaticMaximum)
				{
					aStream.WriteDouble(aChartAxis.Maximum);
				}
			}

			WriteChartAxisPen(Self, aChartAxis.Axis, aStream);
			aStream.WriteString(aChartAxis.AxisValuesFormat);
			aStream.WriteBoolean(aChartAxis.ExactDateTime);
			WriteAxisGridPen(Self, aChartAxis.Grid, aStream);
			aStream.WriteBoolean(aChartAxis.GridCentered);
			aStream.WriteDouble(aChartAxis.Increment);
			aStream.WriteBoolean(aChartAxis.Inverted);
			aStream.WriteBoolean(aChartAxis.Horizontal);
			aStream.WriteBoolean(aChartAxis.OtherSide);
			aStream.WriteBoolean(aChartAxis.Labels);
			aStream.WriteByte((byte)aChartAxis.LabelsAlign);
			aStream.WriteBoolean(aChartAxis.LabelsAlternate);
			aStream.WriteInteger(aChartAxis.LabelsAngle);
			aStream.WriteBoolean(aChartAxis.LabelsExponent);
			WriteFont(Self, aChartAxis.LabelsFont, aStream);
			aStream.WriteBoolean(aChartAxis.LabelsMultiLine);
			aStream.WriteBoolean(aChartAxis.LabelsOnAxis);
			aStream.WriteInteger(aChartAxis.LabelsSeparation);
			aStream.WriteInteger(aChartAxis.LabelsSize);
			aStream.WriteByte((byte)aChartAxis.LabelStyle);
			aStream.WriteBoolean(aChartAxis.Logarithmic);
			aStream.WriteDouble(aChartAxis.LogarithmicBase);
			aStream.WriteInteger(aChartAxis.MaximumOffset);
			aStream.WriteInteger(aChartAxis.MinimumOffset);
			WriteChartPen(Self, aChartAxis.MinorGrid, aStream);
			aStream.WriteInteger(aChartAxis.MinorTickCount);
			aStream.WriteInteger(aChartAxis.MinorTickLength);
			WriteChartDarkGrayPen(Self, aChartAxis.MinorTicks, aStream);
			aStream.WriteDouble(aChartAxis.StartPosition);
			aStream.WriteDouble(aChartAxis.EndPosition);
			aStream.WriteDouble(aChartAxis.PositionPercent);
			aStream.WriteByte((byte)aChartAxis.PositionUnits);
			aStream.WriteBoolean(aChartAxis.RoundFirstLabel);
			aStream.WriteInteger(aChartAxis.TickInnerLength);
			aStream.WriteInteger(aChartAxis.TickLength);
			WriteChartDarkGrayPen(Self, aChartAxis.Ticks, aStream);
			WriteChartDarkGrayPen(Self, aChartAxis.TicksInner, aStream);
			aStream.WriteBoolean(aChartAxis.TickOnLabelsOnly);
			WriteChartAxisTitle(Self, aChartAxis.Title, aStream);
			aStream.WriteInteger(aChartAxis.TitleSize);
			aStream.WriteBoolean(aChartAxis.Visible);
			aStream.WriteDouble(aChartAxis.ZPosition);
		}

		/// <summary>
		/// The brush format is color as an integer followed by style as one byte.
		/// </summary>
		[TMethod(4u)]
		public static void ReadChartBrush([In] MetaTChartObjectsSaver Self, [In] TeCanvas.TChartBrush aChartBrush, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			aChartBrush.Color = (Borland.Vcl.TColor)aStream.ReadInteger();
			aChartBrush.Style = (Borland.Vcl.TBrushStyle)aStream.ReadByte();
		}

		/// <summary>
		/// Counterpart of ReadChartBrush.
		/// </summary>
		[TMethod(4u)]
		public static void WriteChartBrush([In] MetaTChartObjectsSaver Self, [In] TeCanvas.TChartBrush aChartBrush, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			aStream.WriteInteger((int)aChartBrush.Color);
			aStream.WriteByte((byte)aChartBrush.Style);
		}

		/// <summary>
		/// Same fields as ReadTeeGradient but in a different order: start color and Visible come
		/// before RadialX and RadialY. The two layouts are not interchangeable, so each call site
		/// must use the reader that matches its writer.
		/// </summary>
		[TMethod(4u)]
		public static void ReadCustomTeeGradient([In] MetaTChartObjectsSaver Self, [In] TeCanvas.TCustomTeeGradient aCustomTeeGradient, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			aCustomTeeGradient.Balance = aStream.ReadInteger();
			aCustomTeeGradient.Direction = (TeCanvas.TGradientDirection)aStream.ReadByte();
			aCustomTeeGradient.EndColor = (Borland.Vcl.TColor)aStream.ReadInteger();
			aCustomTeeGradient.MidColor = (Borland.Vcl.TColor)aStream.ReadInteger();
			aCustomTeeGradient.StartColor = (Borland.Vcl.TColor)aStream.ReadInteger();
			aCustomTeeGradient.Visible = aStream.ReadBoolean();
			aCustomTeeGradient.RadialX = aStream.ReadInteger();
			aCustomTeeGradient.RadialY = aStream.ReadInteger();
		}

		/// <summary>
		/// Counterpart of ReadCustomTeeGradient. Custom shapes, bar gradients and shape positions
		/// use this order.
		/// </summary>
		[TMethod(4u)]
		public static void WriteCustomTeeGradient([In] MetaTChartObjectsSaver Self, [In] TeCanvas.TCustomTeeGradient aCustomTeeGradient, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			aStream.WriteInteger(aCustomTeeGradient.Balance);
			aStream.WriteByte((byte)aCustomTeeGradient.Direction);
			aStream.WriteInteger((int)aCustomTeeGradient.EndColor);
			aStream.WriteInteger((int)aCustomTeeGradient.MidColor);
			aStream.WriteInteger((int)aCustomTeeGradient.StartColor);
			aStream.WriteBoolean(aCustomTeeGradient.Visible);
			aStream.WriteInteger(aCustomTeeGradient.RadialX);
			aStream.WriteInteger(aCustomTeeGradient.RadialY);
		}

		/// <summary>
		/// The bar series gradient is the custom gradient block plus the Relative flag.
		/// </summary>
		[TMethod(4u)]
		public static void ReadBarSeriesGradient([In] MetaTChartObjectsSaver Self, [In] Series.TBarSeriesGradient aBarSeriesGradient, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			ReadCustomTeeGradient(Self, aBarSeriesGradient, aStream);
			aBarSeriesGradient.Relative = aStream.ReadBoolean();
		}

		/// <summary>
		/// Counterpart of ReadBarSeriesGradient.
		/// </summary>
		[TMethod(4u)]
		public static void WriteBarSeriesGradient([In] MetaTChartObjectsSaver Self, [In] Series.TBarSeriesGradient aBarSeriesGradient, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			WriteCustomTeeGradient(Self, aBarSeriesGradient, aStream);
			aStream.WriteBoolean(aBarSeriesGradient.Relative);
		}

		/// <summary>
		/// The pie "other" slice format is color, a whole legend block, a style byte, Text as a
		/// string and Value as a double.
		/// </summary>
		[TMethod(4u)]
		public static void ReadPieOtherSlice([In] MetaTChartObjectsSaver Self, [In] Series.TPieOtherSlice aPieOtherSlice, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			aPieOtherSlice.Color = (Borland.Vcl.TColor)aStream.ReadInteger();
			// A complete legend, with its own shape, symbol and title blocks, is nested here
			// before the style byte.
			ReadChartLegend(Self, aPieOtherSlice.Legend, aStream);
			aPieOtherSlice.Style = (Series.TPieOtherStyle)aStream.ReadByte();
			aPieOtherSlice.Text = aStream.ReadString();
			aPieOtherSlice.Value = aStream.ReadDouble();
		}

		/// <summary>
		/// Counterpart of ReadPieOtherSlice.
		/// </summary>
		[TMethod(4u)]
		public static void WritePieOtherSlice([In] MetaTChartObjectsSaver Self, [In] Series.TPieOtherSlice aPieOtherSlice, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			aStream.WriteInteger((int)aPieOtherSlice.Color);
			WriteChartLegend(Self, aPieOtherSlice.Legend, aStream);
			aStream.WriteByte((byte)aPieOtherSlice.Style);
			aStream.WriteString(aPieOtherSlice.Text);
			aStream.WriteDouble(aPieOtherSlice.Value);
		}

		/// <summary>
		/// Reads ZPosition, Color and Style, then a full pen block that assigns Color and Style
		/// again, so the values from the pen block are the ones that remain. A stored color of 3
		/// before the pen block and 9 inside it leaves Color at 9.
		/// </summary>
		[TMethod(4u)]
		public static void ReadAxisGridPen([In] MetaTChartObjectsSaver Self, [In] TeEngine.TAxisGridPen aAxisGridPen, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			aAxisGridPen.ZPosition = aStream.ReadDouble();
			aAxisGridPen.Color = (Borland.Vcl.TColor)aStream.ReadInteger();
			aAxisGridPen.Style = (Borland.Vcl.TPenStyle)aStream.ReadByte();
			ReadChartPen(Self, aAxisGridPen, aStream);
		}

		/// <summary>
		/// Color and Style are written twice, once before the pen block and once inside it, and the
		/// reader needs both copies to stay aligned.
		/// </summary>
		[TMethod(4u)]
		public static void WriteAxisGridPen([In] MetaTChartObjectsSaver Self, [In] TeEngine.TAxisGridPen aAxisGridPen, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			aStream.WriteDouble(aAxisGridPen.ZPosition);
			aStream.WriteInteger((int)aAxisGridPen.Color);
			aStream.WriteByte((byte)aAxisGridPen.Style);
			WriteChartPen(Self, aAxisGridPen, aStream);
		}

		/// <summary>
		/// The axis title format is a custom shape, then Angle as an integer, then Caption as a
		/// string.
		/// </summary>
		[TMethod(4u)]
		public static void ReadChartAxisTitle([In] MetaTChartObjectsSaver Self, [In] TeEngine.TChartAxisTitle aChartAxisTitle, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			ReadTeeCustomShape(Self, aChartAxisTitle, aStream);
			aChartAxisTitle.Angle = aStream.ReadInteger();
			aChartAxisTitle.Caption = aStream.ReadString();
		}

		/// <summary>
		/// Counterpart of ReadChartAxisTitle.
		/// </summary>
		[TMethod(4u)]
		public static void WriteChartAxisTitle([In] MetaTChartObjectsSaver Self, [In] TeEngine.TChartAxisTitle aChartAxisTitle, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			WriteTeeCustomShape(Self, aChartAxisTitle, aStream);
			aStream.WriteInteger(aChartAxisTitle.Angle);
			aStream.WriteString(aChartAxisTitle.Caption);
		}

		/// <summary>
		/// The zoom format is the allow and animated flags, a step count, a brush, a direction
		/// byte, a shift-state byte, minimum pixels, a mouse button byte, a pen and the up-left
		/// flag.
		/// </summary>
		[TMethod(4u)]
		public static void ReadTeeZoom([In] MetaTChartObjectsSaver Self, [In] TeeProcs.TTeeZoom aTeeZoom, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			aTeeZoom.Allow = aStream.ReadBoolean();
			aTeeZoom.Animated = aStream.ReadBoolean();
			aTeeZoom.AnimatedSteps = aStream.ReadInteger();
			ReadChartBrush(Self, aTeeZoom.Brush, aStream);
			aTeeZoom.Direction = (TeeProcs.TTeeZoomDirection)aStream.ReadByte();
			// Shift state is stored as one byte, so only its low eight bits come back.
			aTeeZoom.KeyShift = (Borland.Vcl.TShiftState)aStream.ReadByte();
			aTeeZoom.MinimumPixels = aStream.ReadInteger();
			aTeeZoom.MouseButton = (Borland.Vcl.TMouseButton)aStream.ReadByte();
			ReadChartPen(Self, aTeeZoom.Pen, aStream);
			aTeeZoom.UpLeftZooms = aStream.ReadBoolean();
		}

		/// <summary>
		/// Counterpart of ReadTeeZoom.
		/// </summary>
		[TMethod(4u)]
		public static void WriteTeeZoom([In] MetaTChartObjectsSaver Self, [In] TeeProcs.TTeeZoom aTeeZoom, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			aStream.WriteBoolean(aTeeZoom.Allow);
			aStream.WriteBoolean(aTeeZoom.Animated);
			aStream.WriteInteger(aTeeZoom.AnimatedSteps);
			WriteChartBrush(Self, aTeeZoom.Brush, aStream);
			aStream.WriteByte((byte)aTeeZoom.Direction);
			aStream.WriteByte((byte)aTeeZoom.KeyShift);
			aStream.WriteInteger(aTeeZoom.MinimumPixels);
			aStream.WriteByte((byte)aTeeZoom.MouseButton);
			WriteChartPen(Self, aTeeZoom.Pen, aStream);
			aStream.WriteBoolean(aTeeZoom.UpLeftZooms);
		}

		/// <summary>
		/// The wall format is a custom shape, the auto-hide and dark 3D flags, an extra Pen block,
		/// Size, and transparency as one byte.
		/// </summary>
		[TMethod(4u)]
		public static void ReadChartWall([In] MetaTChartObjectsSaver Self, [In] Chart.TChartWall aChartWall, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			ReadTeeCustomShape(Self, aChartWall, aStream);
			aChartWall.AutoHide = aStream.ReadBoolean();
			aChartWall.Dark3D = aStream.ReadBoolean();
			ReadChartPen(Self, aChartWall.Pen, aStream);
			aChartWall.Size = aStream.ReadInteger();
			aChartWall.Transparency = (TeCanvas.TTeeTransparency)aStream.ReadByte();
		}

		/// <summary>
		/// Counterpart of ReadChartWall, keeping Transparency a single byte.
		/// </summary>
		[TMethod(4u)]
		public static void WriteChartWall([In] MetaTChartObjectsSaver Self, [In] Chart.TChartWall aChartWall, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			WriteTeeCustomShape(Self, aChartWall, aStream);
			aStream.WriteBoolean(aChartWall.AutoHide);
			aStream.WriteBoolean(aChartWall.Dark3D);
			WriteChartPen(Self, aChartWall.Pen, aStream);
			aStream.WriteInteger(aChartWall.Size);
			aStream.WriteByte((byte)aChartWall.Transparency);
		}

		/// <summary>
		/// The title format is a custom shape, the adjust-frame flag, an alignment byte, and the
		/// title lines as one string through Text.Text. A custom-position flag follows, then Left
		/// and Top only when that flag is true, and transparency as an integer at the end.
		/// </summary>
		[TMethod(4u)]
		public static void ReadChartTitle([In] MetaTChartObjectsSaver Self, [In] Chart.TChartTitle aChartTitle, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			ReadTeeCustomShape(Self, aChartTitle, aStream);
			aChartTitle.AdjustFrame = aStream.ReadBoolean();
			aChartTitle.Alignment = (Borland.Vcl.TAlignment)aStream.ReadByte();
			aChartTitle.Text.Text = aStream.ReadString();
			aChartTitle.CustomPosition = aStream.ReadBoolean();
			// Left and Top are present only for custom-positioned titles; otherwise the next value
			// is the transparency integer.
			if (aChartTitle.CustomPosition)
			{
				aChartTitle.Left = aStream.ReadInteger();
				aChartTitle.Top = aStream.ReadInteger();
			}

			aChartTitle.Transparency = (TeCanvas.TTeeTransparency)aStream.ReadInteger();
		}

		/// <summary>
		/// Counterpart of ReadChartTitle.
		/// </summary>
		[TMethod(4u)]
		public static void WriteChartTitle([In] MetaTChartObjectsSaver Self, [In] Chart.TChartTitle aChartTitle, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			WriteTeeCustomShape(Self, aChartTitle, aStream);
			aStream.WriteBoolean(aChartTitle.AdjustFrame);
			aStream.WriteByte((byte)aChartTitle.Alignment);
			aStream.WriteString(aChartTitle.Text.Text);
			aStream.WriteBoolean(aChartTitle.CustomPosition);
			// The position is written only under the same flag test the reader uses, so a title
			// without a custom position is two integers shorter.
			if (aChartTitle.CustomPosition)
			{
				aStream.WriteInteger(aChartTitle.Left);
				aStream.WriteInteger(aChartTitle.Top);
			}

			aStream.WriteInteger((int)aChartTitle.Transparency);
		}

		/// <summary>
		/// The 3D view format is nine integers and two booleans in a fixed order; Orthogonal and
		/// ZoomText are the booleans.
		/// </summary>
		[TMethod(4u)]
		public static void ReadView3DOptions([In] MetaTChartObjectsSaver Self, [In] TeCanvas.TView3DOptions aView3DOptions, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			aView3DOptions.Elevation = aStream.ReadInteger();
			aView3DOptions.FontZoom = aStream.ReadInteger();
			aView3DOptions.HorizOffset = aStream.ReadInteger();
			aView3DOptions.OrthoAngle = aStream.ReadInteger();
			aView3DOptions.Orthogonal = aStream.ReadBoolean();
			aView3DOptions.Perspective = aStream.ReadInteger();
			aView3DOptions.Rotation = aStream.ReadInteger();
			aView3DOptions.Tilt = aStream.ReadInteger();
			aView3DOptions.VertOffset = aStream.ReadInteger();
			aView3DOptions.Zoom = aStream.ReadInteger();
			aView3DOptions.ZoomText = aStream.ReadBoolean();
		}

		/// <summary>
		/// Counterpart of ReadView3DOptions.
		/// </summary>
		[TMethod(4u)]
		public static void WriteView3DOptions([In] MetaTChartObjectsSaver Self, [In] TeCanvas.TView3DOptions aView3DOptions, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			aStream.WriteInteger(aView3DOptions.Elevation);
			aStream.WriteInteger(aView3DOptions.FontZoom);
			aStream.WriteInteger(aView3DOptions.HorizOffset);
			aStream.WriteInteger(aView3DOptions.OrthoAngle);
			aStream.WriteBoolean(aView3DOptions.Orthogonal);
			aStream.WriteInteger(aView3DOptions.Perspective);
			aStream.WriteInteger(aView3DOptions.Rotation);
			aStream.WriteInteger(aView3DOptions.Tilt);
			aStream.WriteInteger(aView3DOptions.VertOffset);
			aStream.WriteInteger(aView3DOptions.Zoom);
			aStream.WriteBoolean(aView3DOptions.ZoomText);
		}

		/// <summary>
		/// The legend symbol format is the continuous and default-pen flags, a gradient in the
		/// ReadTeeGradient layout, a pen, a position byte, the squared and visible flags, Width as
		/// an integer and a width-units byte.
		/// </summary>
		[TMethod(4u)]
		public static void ReadLegendSymbol([In] MetaTChartObjectsSaver Self, [In] Chart.TLegendSymbol aLegendSymbol, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			aLegendSymbol.Continuous = aStream.ReadBoolean();
			aLegendSymbol.DefaultPen = aStream.ReadBoolean();
			ReadTeeGradient(Self, aLegendSymbol.Gradient, aStream);
			ReadChartPen(Self, aLegendSymbol.Pen, aStream);
			aLegendSymbol.Position = (Chart.TLegendSymbolPosition)aStream.ReadByte();
			aLegendSymbol.Squared = aStream.ReadBoolean();
			aLegendSymbol.Visible = aStream.ReadBoolean();
			aLegendSymbol.Width = aStream.ReadInteger();
			aLegendSymbol.WidthUnits = (Chart.TLegendSymbolSize)aStream.ReadByte();
		}

		/// <summary>
		/// Counterpart of ReadLegendSymbol.
		/// </summary>
		[TMethod(4u)]
		public static void WriteLegendSymbol([In] MetaTChartObjectsSaver Self, [In] Chart.TLegendSymbol aLegendSymbol, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			aStream.WriteBoolean(aLegendSymbol.Continuous);
			aStream.WriteBoolean(aLegendSymbol.DefaultPen);
			WriteTeeGradient(Self, aLegendSymbol.Gradient, aStream);
			WriteChartPen(Self, aLegendSymbol.Pen, aStream);
			aStream.WriteByte((byte)aLegendSymbol.Position);
			aStream.WriteBoolean(aLegendSymbol.Squared);
			aStream.WriteBoolean(aLegendSymbol.Visible);
			aStream.WriteInteger(aLegendSymbol.Width);
			aStream.WriteByte((byte)aLegendSymbol.WidthUnits);
		}

		/// <summary>
		/// The legend format starts with a custom shape, then alignment, color width, legend style
		/// and maximum rows, followed by the checkbox settings and the current-page flag. An
		/// optional Left/Top pair and the dividing-lines pen come next, then first value, the
		/// font-series-color flag, margins, percentages, units and the resize flag. The symbol
		/// block, text style, title block, top values, transparency as an integer and vertical
		/// spacing end it.
		/// </summary>
		[TMethod(4u)]
		public static void ReadChartLegend([In] MetaTChartObjectsSaver Self, [In] Chart.TChartLegend aChartLegend, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			ReadTeeCustomShape(Self, aChartLegend, aStream);
			aChartLegend.Alignment = (Chart.TLegendAlignment)aStream.ReadByte();
			aChartLegend.ColorWidth = aStream.ReadInteger();
			aChartLegend.LegendStyle = (Chart.TLegendStyle)aStream.ReadByte();
			aChartLegend.MaxNumRows = aStream.ReadInteger();
			aChartLegend.CheckBoxes = aStream.ReadBoolean();
			aChartLegend.CheckBoxesStyle = (Chart.TCheckBoxesStyle)aStream.ReadByte();
			aChartLegend.CurrentPage = aStream.ReadBoolean();
			aChartLegend.CustomPosition = aStream.ReadBoolean();
			// As with titles, Left and Top follow only when CustomPosition was read as true.
			if (aChartLegend.CustomPosition)
			{
				aChartLegend.Left = aStream.ReadInteger();
				aChartLegend.Top = aStream.ReadInteger();
			}

			ReadChartPen(Self, aChartLegend.DividingLines, aStream);
			aChartLegend.FirstValue = aStream.ReadInteger();
			aChartLegend.FontSeriesColor = aStream.ReadBoolean();
			aChartLegend.HorizMargin = aStream.ReadInteger();
			aChartLegend.Inverted = aStream.ReadBoolean();
			aChartLegend.LeftPercent = aStream.ReadInteger();
			aChartLegend.PositionUnits = (TeeProcs.TTeeUnits)aStream.ReadByte();
			aChartLegend.ResizeChart = aStream.ReadBoolean();
			ReadLegendSymbol(Self, aChartLegend.Symbol, aStream);
			aChartLegend.TextStyle = (TeEngine.TLegendTextStyle)aStream.ReadByte();
			// The legend title is a further custom shape, with text and alignment appended.
			ReadLegendTitle(Self, aChartLegend.Title, aStream);
			aChartLegend.TopPercent = aStream.ReadInteger();
			aChartLegend.TopPos = aStream.ReadInteger();
			aChartLegend.Transparency = (TeCanvas.TTeeTransparency)aStream.ReadInteger();
			aChartLegend.VertMargin = aStream.ReadInteger();
			aChartLegend.VertSpacing = aStream.ReadInteger();
		}

		/// <summary>
		/// Counterpart of ReadChartLegend; the optional position uses the same flag test as the
		/// reader.
		/// </summary>
		[TMethod(4u)]
		public static void WriteChartLegend([In] MetaTChartObjectsSaver Self, [In] Chart.TChartLegend aChartLegend, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			WriteTeeCustomShape(Self, aChartLegend, aStream);
			aStream.WriteByte((byte)aChartLegend.Alignment);
			aStream.WriteInteger(aChartLegend.ColorWidth);
			aStream.WriteByte((byte)aChartLegend.LegendStyle);
			aStream.WriteInteger(aChartLegend.MaxNumRows);
			aStream.WriteBoolean(aChartLegend.CheckBoxes);
			aStream.WriteByte((byte)aChartLegend.CheckBoxesStyle);
			aStream.WriteBoolean(aChartLegend.CurrentPage);
			aStream.WriteBoolean(aChartLegend.CustomPosition);
			if (aChartLegend.CustomPosition)
			{
				aStream.WriteInteger(aChartLegend.Left);
				aStream.WriteInteger(aChartLegend.Top);
			}

			WriteChartPen(Self, aChartLegend.DividingLines, aStream);
			aStream.WriteInteger(aChartLegend.FirstValue);
			aStream.WriteBoolean(aChartLegend.FontSeriesColor);
			aStream.WriteInteger(aChartLegend.HorizMargin);
			aStream.WriteBoolean(aChartLegend.Inverted);
			aStream.WriteInteger(aChartLegend.LeftPercent);
			aStream.WriteByte((byte)aChartLegend.PositionUnits);
			aStream.WriteBoolean(aChartLegend.ResizeChart);
			WriteLegendSymbol(Self, aChartLegend.Symbol, aStream);
			aStream.WriteByte((byte)aChartLegend.TextStyle);
			WriteLegendTitle(Self, aChartLegend.Title, aStream);
			aStream.WriteInteger(aChartLegend.TopPercent);
			aStream.WriteInteger(aChartLegend.TopPos);
			aStream.WriteInteger((int)aChartLegend.Transparency);
			aStream.WriteInteger(aChartLegend.VertMargin);
			aStream.WriteInteger(aChartLegend.VertSpacing);
		}

		/// <summary>
		/// The legend title format is a custom shape, then the title lines joined into one string
		/// through Text.Text, then a text alignment byte.
		/// </summary>
		[TMethod(4u)]
		public static void ReadLegendTitle([In] MetaTChartObjectsSaver Self, [In] Chart.TLegendTitle aLegendTitle, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			ReadTeeCustomShape(Self, aLegendTitle, aStream);
			aLegendTitle.Text.Text = aStream.ReadString();
			aLegendTitle.TextAlignment = (Borland.Vcl.TAlignment)aStream.ReadByte();
		}

		/// <summary>
		/// Counterpart of ReadLegendTitle.
		/// </summary>
		[TMethod(4u)]
		public static void WriteLegendTitle([In] MetaTChartObjectsSaver Self, [In] Chart.TLegendTitle aLegendTitle, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			WriteTeeCustomShape(Self, aLegendTitle, aStream);
			aStream.WriteString(aLegendTitle.Text.Text);
			aStream.WriteByte((byte)aLegendTitle.TextAlignment);
		}

		/// <summary>
		/// The shape position format has no custom-shape block; each field is read on its own. The
		/// order is bevel, bevel width, brush, color, custom-position flag, font, frame pen, custom
		/// gradient, Left, shadow, shape style, Top, transparency as an integer, then the
		/// transparent and visible flags. Unlike titles and legends, Left and Top are always
		/// present, whatever CustomPosition holds.
		/// </summary>
		[TMethod(4u)]
		public static void ReadTeeShapePosition([In] MetaTChartObjectsSaver Self, [In] TeeTools.TTeeShapePosition aTeeShapePosition, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			aTeeShapePosition.Bevel = (Borland.Vcl.TBevelCut)aStream.ReadByte();
			aTeeShapePosition.BevelWidth = (Borland.Vcl.TBevelWidth)aStream.ReadInteger();
			ReadChartBrush(MetaTChartObjectsSaver.Instance, aTeeShapePosition.Brush, aStream);
			aTeeShapePosition.Color = (Borland.Vcl.TColor)aStream.ReadInteger();
			aTeeShapePosition.CustomPosition = aStream.ReadBoolean();
			ReadFont(MetaTChartObjectsSaver.Instance, aTeeShapePosition.Font, aStream);
			ReadChartPen(MetaTChartObjectsSaver.Instance, aTeeShapePosition.Frame, aStream);
			ReadCustomTeeGradient(MetaTChartObjectsSaver.Instance, aTeeShapePosition.Gradient, aStream);
			aTeeShapePosition.Left = aStream.ReadInteger();
			ReadChartTeeShadow(MetaTChartObjectsSaver.Instance, aTeeShapePosition.Shadow, aStream);
			aTeeShapePosition.ShapeStyle = (TeeProcs.TChartObjectShapeStyle)aStream.ReadByte();
			aTeeShapePosition.Top = aStream.ReadInteger();
			aTeeShapePosition.Transparency = (TeCanvas.TTeeTransparency)aStream.ReadInteger();
			aTeeShapePosition.Transparent = aStream.ReadBoolean();
			aTeeShapePosition.Visible = aStream.ReadBoolean();
		}

		/// <summary>
		/// Counterpart of ReadTeeShapePosition. Left and Top are written unconditionally, between
		/// the gradient and shadow blocks and after the shape style byte.
		/// </summary>
		[TMethod(4u)]
		public static void WriteTeeShapePosition([In] MetaTChartObjectsSaver Self, [In] TeeTools.TTeeShapePosition aTeeShapePosition, [In] uStreamReaderWriter.TStreamReaderWriter aStream)
		{
			aStream.WriteByte((byte)aTeeShapePosition.Bevel);
			aStream.WriteInteger((int)aTeeShapePosition.BevelWidth);
			WriteChartBrush(MetaTChartObjectsSaver.Instance, aTeeShapePosition.Brush, aStream);
			aStream.WriteInteger((int)aTeeShapePosition.Color);
			aStream.WriteBoolean(aTeeShapePosition.CustomPosition);
			WriteFont(MetaTChartObjectsSaver.Instance, aTeeShapePosition.Font, aStream);
			WriteChartPen(MetaTChartObjectsSaver.Instance, aTeeShapePosition.Frame, aStream);
			WriteCustomTeeGradient(MetaTChartObjectsSaver.Instance, aTeeShapePosition.Gradient, aStream);
			aStream.WriteInteger(aTeeShapePosition.Left);
			WriteChartTeeShadow(MetaTChartObjectsSaver.Instance, aTeeShapePosition.Shadow, aStream);
			aStream.WriteByte((byte)aTeeShapePosition.ShapeStyle);
			aStream.WriteInteger(aTeeShapePosition.Top);
			aStream.WriteInteger((int)aTeeShapePosition.Transparency);
			aStream.WriteBoolean(aTeeShapePosition.Transparent);
			aStream.WriteBoolean(aTeeShapePosition.Visible);
		}

	}

}
