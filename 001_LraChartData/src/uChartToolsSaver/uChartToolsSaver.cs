/*
 * Saves and loads chart tools through a TStreamReaderWriter, using one handler object per tool
 * class. TChartToolsHandler writes the settings every tool shares. Each subclass extends LoadTool
 * and SaveTool by calling the base first and then handling its own fields, so a page-number tool
 * stores the shared fields, then every annotation field, then its format. TChartToolsHandlerList
 * keeps the handlers in a sorted string list keyed by tool class name, so a caller can find the
 * right handler for a tool by its class name, and Global hands out one shared list created on
 * demand. Every load method must read fields in the order its save method wrote them, because the
 * stream holds only values.
 */
using System;
using System.Linq;

namespace uChartToolsSaver
{
using System.ComponentModel;
using System.Drawing;
using TeePageNumTool;
using uChartObjectsSaver;
using uStreamReaderWriter;
using Borland.Delphi;
using Borland.Vcl;
using TeeProcs;
using TeeTools;
using TeEngine;

[TUnitName("uChartToolsSaver")]
public abstract partial class TChartToolsHandler
 {
  /// <summary>
  /// Gibt die Tool-Klasse zurück
  /// </summary>
  [Browsable(false)]
  public TTeeCustomTool.MetaTTeeCustomTool ToolClass
   {
    // Asks the subclass through GetToolClass which tool class it handles; AddHandler uses the
    // class name of this value as the lookup key.
    get
     {
      TTeeCustomTool.MetaTTeeCustomTool result = GetToolClass();
      return result;
     }
   }

  /// <summary>
  /// Lädt die allgemeinen Tool-Eigenschaften
  /// </summary>
  public virtual void LoadTool(TTeeCustomTool aTool, int aStreamVersion, TStreamReaderWriter aStreamReaderWriter)
   {
    // The two shared flags come first for every tool.
    aTool.ShowInEditor = aStreamReaderWriter.ReadBoolean();
    aTool.Active = aStreamReaderWriter.ReadBoolean();
    // Streams with a version below 3 hold no pen after the flags, so the pen is read only from
    // version 3 on; with version 2 the next read after Active already belongs to the subclass
    // fields.
    if (aStreamVersion >= 3)
     {
      TChartObjectsSaver.ReadChartPen(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, aTool.Pen, aStreamReaderWriter);
     }
   }

  /// <summary>
  /// Speichert die allgemeinen Tool-Eigenschaften
  /// </summary>
  public virtual void SaveTool(TTeeCustomTool aTool, int aStreamVersion, TStreamReaderWriter aStreamReaderWriter)
   {
    // The pen is written unconditionally, so data written here stays in step only when it is later
    // read with a stream version of 3 or more.
    aStreamReaderWriter.WriteBoolean(aTool.ShowInEditor);
    aStreamReaderWriter.WriteBoolean(aTool.Active);
    TChartObjectsSaver.WriteChartPen(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, aTool.Pen, aStreamReaderWriter);
   }

  /// <summary>
  /// Free and the class-information members below only forward to TObjectHelper with this instance
  /// or the given metaclass.
  /// </summary>
  public void Free()
   {
    TObjectHelper.Free(this);
   }

  public Borland.Delphi.TClass ClassType()
   {
    return TObjectHelper.ClassType(this);
   }

  public static string ClassName(TChartToolsHandler.MetaTChartToolsHandler Self)
   {
    return TObjectHelper.ClassName(Self);
   }

  public static bool ClassNameIs(TChartToolsHandler.MetaTChartToolsHandler Self, string Name)
   {
    return TObjectHelper.ClassNameIs(Self, Name);
   }

  public static Borland.Delphi.TClass ClassParent(TChartToolsHandler.MetaTChartToolsHandler Self)
   {
    return TObjectHelper.ClassParent(Self);
   }

  public static Type ClassInfo(TChartToolsHandler.MetaTChartToolsHandler Self)
   {
    return TObjectHelper.ClassInfo(Self);
   }

  public static bool InheritsFrom(TChartToolsHandler.MetaTChartToolsHandler Self, Borland.Delphi.TClass AClass)
   {
    return TObjectHelper.InheritsFrom(Self, AClass);
   }

  public static System.Reflection.MemberInfo MethodAddress(TChartToolsHandler.MetaTChartToolsHandler Self, string AName)
   {
    return TObjectHelper.MethodAddress(Self, AName);
   }

  public static string MethodName(TChartToolsHandler.MetaTChartToolsHandler Self, System.Reflection.MemberInfo ACode)
   {
    return TObjectHelper.MethodName(Self, ACode);
   }

  public object FieldAddress(string AName)
   {
    return TObjectHelper.FieldAddress(this, AName);
   }

  public void Dispatch(ref object Message)
   {
    TObjectHelper.Dispatch(this, ref Message);
   }

 }

[TUnitName("uChartToolsSaver")]
public partial class TChartToolsHandlerList : IDisposable
 {
  /// <summary>
  /// Handlers are stored as the objects of a sorted string list, each under its tool class name;
  /// ClearTools frees them.
  /// </summary>
  internal Borland.Vcl.TStringList FList;
  
  /// <summary>
  /// Shared instance built by Global on its first call.
  /// </summary>
  internal static TChartToolsHandlerList _Global;
  
  /// <summary>
  /// Set once Dispose has run, so a second Dispose does not free the handlers again.
  /// </summary>
  protected internal bool Disposed_;

  /// <summary>
  /// Gibt den Handler mit dem angegebenen Klassenname zurück
  /// </summary>
  internal TChartToolsHandler GetHandlerByClassName(string aName)
   {
    // Find searches the sorted list; when the name is found lIndex holds its position, otherwise
    // the result is null, so callers must check for null before loading or saving a tool with no
    // handler.
    TChartToolsHandler result;
    int lIndex = 0;
    if (FList.Find(aName, out lIndex))
     {
      result = (TChartToolsHandler)(FList.get_Objects(lIndex));
     }
    else
     {
      result = null;
     }
    return result;
   }

  internal void RegisterToolHandlers()
   {
    // Registers the four built-in handlers; each is keyed by its own tool class, so a page-number
    // tool finds its own handler rather than the annotation handler it derives from.
    AddHandler(new TAnnotationToolHandler());
    AddHandler(new TPageNumToolHandler());
    AddHandler(new TDrawLineToolHandler());
    AddHandler(new TColorLineToolHandler());
   }

  /// <summary>
  /// Gibt den Handler mit dem angegebenen Klassenname zurück
  /// </summary>
  [System.Runtime.CompilerServices.IndexerName("HandlerByClassName")]
  [Browsable(false)]
  public TChartToolsHandler this[string aName]
   {
    get
     {
      TChartToolsHandler result = GetHandlerByClassName(aName);
      return result;
     }
   }

  /// <summary>
  /// Fügt einen Handler unter dem Klassennamen seiner Tool-Klasse hinzu
  /// </summary>
  public void AddHandler(TChartToolsHandler aHandler)
   {
    // The key is the tool class name, so it matches the name a caller passes to the indexer for a
    // tool of that class.
    FList.AddObject(TCustomChartElement.ClassName(aHandler.ToolClass), aHandler);
   }

  public void ClearTools()
   {
    // Frees each handler object, then empties the list; on an empty list the loop does not run.
    for (int i = 0, ilast = (FList.Count - 1), step = 1; i <= ilast; i += step)
     {
      TObjectHelper.Free(FList.get_Objects(i));
     }
    FList.Clear();
   }

  public TChartToolsHandlerList()
   {
    FList = new Borland.Vcl.TStringList();
    // Sorted is set before any handler is added, so every AddObject inserts in order and Find can
    // search the list.
    FList.Sorted = true;
    RegisterToolHandlers();
   }

  public virtual void Dispose()
   {
    // The flag makes repeat calls do nothing.
    if (!Disposed_)
     {
      ClearTools();
      Disposed_ = true;
     }
   }

  public static TChartToolsHandlerList Global(TChartToolsHandlerList.MetaTChartToolsHandlerList Self)
   {
    // The shared list is created on the first call and the same instance is returned afterwards;
    // Self is not used.
    if (_Global == null)
     {
      _Global = new TChartToolsHandlerList();
     }
    TChartToolsHandlerList result = _Global;
    return result;
   }

  public void Free()
   {
    TObjectHelper.Free(this);
   }

  public Borland.Delphi.TClass ClassType()
   {
    return TObjectHelper.ClassType(this);
   }

  public static string ClassName(TChartToolsHandlerList.MetaTChartToolsHandlerList Self)
   {
    return TObjectHelper.ClassName(Self);
   }

  public static bool ClassNameIs(TChartToolsHandlerList.MetaTChartToolsHandlerList Self, string Name)
   {
    return TObjectHelper.ClassNameIs(Self, Name);
   }

  public static Borland.Delphi.TClass ClassParent(TChartToolsHandlerList.MetaTChartToolsHandlerList Self)
   {
    return TObjectHelper.ClassParent(Self);
   }

  public static Type ClassInfo(TChartToolsHandlerList.MetaTChartToolsHandlerList Self)
   {
    return TObjectHelper.ClassInfo(Self);
   }

  public static bool InheritsFrom(TChartToolsHandlerList.MetaTChartToolsHandlerList Self, Borland.Delphi.TClass AClass)
   {
    return TObjectHelper.InheritsFrom(Self, AClass);
   }

  public static System.Reflection.MemberInfo MethodAddress(TChartToolsHandlerList.MetaTChartToolsHandlerList Self, string AName)
   {
    return TObjectHelper.MethodAddress(Self, AName);
   }

  public static string MethodName(TChartToolsHandlerList.MetaTChartToolsHandlerList Self, System.Reflection.MemberInfo ACode)
   {
    return TObjectHelper.MethodName(Self, ACode);
   }

  public object FieldAddress(string AName)
   {
    return TObjectHelper.FieldAddress(this, AName);
   }

  public void Dispatch(ref object Message)
   {
    TObjectHelper.Dispatch(this, ref Message);
   }

 }

[TUnitName("uChartToolsSaver")]
public class TAnnotationToolHandler : TChartToolsHandler
 {
  /// <summary>
  /// Annotation tools are handled by this class; the page-number handler overrides this with its
  /// own tool class.
  /// </summary>
  protected internal override TTeeCustomTool.MetaTTeeCustomTool GetToolClass()
   {
    TTeeCustomTool.MetaTTeeCustomTool result = TeeTools.TAnnotationTool.MetaTAnnotationTool.Instance;
    return result;
   }

  public override void LoadTool(TTeeCustomTool aTool, int aStreamVersion, TStreamReaderWriter aStreamReaderWriter)
   {
    // After the shared fields come the annotation fields, in the order SaveTool writes them:
    // AutoSize, callout, three one-byte enumerations, shape position, text, text alignment, then
    // Height, Left, Top and Width as integers.
    base.LoadTool(aTool, aStreamVersion, aStreamReaderWriter);
    TeeTools.TAnnotationTool lTool = (TeeTools.TAnnotationTool)(aTool);
    lTool.AutoSize = aStreamReaderWriter.ReadBoolean();
    TChartObjectsSaver.ReadAnnotationCallout(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, lTool.Callout, aStreamReaderWriter);
    lTool.Cursor = (TCursor)(aStreamReaderWriter.ReadByte());
    lTool.Position = (TAnnotationPosition)(aStreamReaderWriter.ReadByte());
    lTool.PositionUnits = (TTeeUnits)(aStreamReaderWriter.ReadByte());
    TChartObjectsSaver.ReadTeeShapePosition(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, lTool.Shape, aStreamReaderWriter);
    lTool.Text = aStreamReaderWriter.ReadString();
    lTool.TextAlignment = (TAlignment)(aStreamReaderWriter.ReadByte());
    // Size and position are read last; swapping any two of these integer reads would put, say, the
    // stored width into the height, since the stream carries no field names.
    lTool.Height = aStreamReaderWriter.ReadInteger();
    lTool.Left = aStreamReaderWriter.ReadInteger();
    lTool.Top = aStreamReaderWriter.ReadInteger();
    lTool.Width = aStreamReaderWriter.ReadInteger();
   }

  public override void SaveTool(TTeeCustomTool aTool, int aStreamVersion, TStreamReaderWriter aStreamReaderWriter)
   {
    // Mirrors LoadTool field for field; a field added here must be added to LoadTool at the same
    // place.
    base.SaveTool(aTool, aStreamVersion, aStreamReaderWriter);
    TeeTools.TAnnotationTool lTool = (TeeTools.TAnnotationTool)(aTool);
    aStreamReaderWriter.WriteBoolean(lTool.AutoSize);
    TChartObjectsSaver.WriteAnnotationCallout(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, lTool.Callout, aStreamReaderWriter);
    aStreamReaderWriter.WriteByte((byte)(lTool.Cursor));
    aStreamReaderWriter.WriteByte((byte)(lTool.Position));
    aStreamReaderWriter.WriteByte((byte)(lTool.PositionUnits));
    TChartObjectsSaver.WriteTeeShapePosition(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, lTool.Shape, aStreamReaderWriter);
    aStreamReaderWriter.WriteString(lTool.Text);
    aStreamReaderWriter.WriteByte((byte)(lTool.TextAlignment));
    aStreamReaderWriter.WriteInteger(lTool.Height);
    aStreamReaderWriter.WriteInteger(lTool.Left);
    aStreamReaderWriter.WriteInteger(lTool.Top);
    aStreamReaderWriter.WriteInteger(lTool.Width);
   }

 }

[TUnitName("uChartToolsSaver")]
public class TPageNumToolHandler : TAnnotationToolHandler
 {
  protected internal override TTeeCustomTool.MetaTTeeCustomTool GetToolClass()
   {
    TTeeCustomTool.MetaTTeeCustomTool result = TeePageNumTool.TPageNumTool.MetaTPageNumTool.Instance;
    return result;
   }

  public override void LoadTool(TTeeCustomTool aTool, int aStreamVersion, TStreamReaderWriter aStreamReaderWriter)
   {
    // The format string follows all annotation fields, so it can only be read after the base load
    // has consumed them.
    base.LoadTool(aTool, aStreamVersion, aStreamReaderWriter);
    ((TeePageNumTool.TPageNumTool)(aTool)).Format = aStreamReaderWriter.ReadString();
   }

  public override void SaveTool(TTeeCustomTool aTool, int aStreamVersion, TStreamReaderWriter aStreamReaderWriter)
   {
    base.SaveTool(aTool, aStreamVersion, aStreamReaderWriter);
    // Written last, after everything the annotation handler writes.
    aStreamReaderWriter.WriteString(((TeePageNumTool.TPageNumTool)(aTool)).Format);
   }

 }

[TUnitName("uChartToolsSaver")]
public class TDrawLineToolHandler : TChartToolsHandler
 {
  /// <summary>
  /// Rebuilds the line list from a count followed by one record per line: pen, style byte, then X0,
  /// Y0, X1, Y1 as doubles. The list is cleared first so loaded lines replace any existing ones,
  /// and a count of 0 leaves it empty; for example a count of 2 means two such records follow.
  /// </summary>
  internal void LoadLines(TeeTools.TDrawLines aLines, int aStreamVersion, TStreamReaderWriter aStreamReaderWriter)
   {
    TeeTools.TDrawLine lLine;
    int _stop, i;
    int lCount = aStreamReaderWriter.ReadInteger();
    aLines.Clear();
    for (i = 0, _stop = lCount - 1; i <= _stop; i++)
     {
      // Each line is created with aLines as its collection and then stored at index i.
      lLine = new TeeTools.TDrawLine(aLines);
      TChartObjectsSaver.ReadChartPen(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, lLine.Pen, aStreamReaderWriter);
      lLine.Style = (TeeTools.TDrawLineStyle)(aStreamReaderWriter.ReadByte());
      lLine.X0 = aStreamReaderWriter.ReadDouble();
      lLine.Y0 = aStreamReaderWriter.ReadDouble();
      lLine.X1 = aStreamReaderWriter.ReadDouble();
      lLine.Y1 = aStreamReaderWriter.ReadDouble();
      aLines.set_Line(i, lLine);
     }
   }

  internal void SaveLines(TeeTools.TDrawLines aLines, int aStreamVersion, TStreamReaderWriter aStreamReaderWriter)
   {
    // The count goes first so LoadLines knows how many records to read.
    aStreamReaderWriter.WriteInteger(aLines.Count);
    TeeTools.TDrawLine lLine;
    for (int i = 0, ilast = (aLines.Count - 1), step = 1; i <= ilast; i += step)
     {
      lLine = aLines.get_Line(i);
      TChartObjectsSaver.WriteChartPen(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, lLine.Pen, aStreamReaderWriter);
      aStreamReaderWriter.WriteByte((byte)(lLine.Style));
      aStreamReaderWriter.WriteDouble(lLine.X0);
      aStreamReaderWriter.WriteDouble(lLine.Y0);
      aStreamReaderWriter.WriteDouble(lLine.X1);
      aStreamReaderWriter.WriteDouble(lLine.Y1);
     }
   }

  protected internal override TTeeCustomTool.MetaTTeeCustomTool GetToolClass()
   {
    TTeeCustomTool.MetaTTeeCustomTool result = TeeTools.TDrawLineTool.MetaTDrawLineTool.Instance;
    return result;
   }

  public override void LoadTool(TTeeCustomTool aTool, int aStreamVersion, TStreamReaderWriter aStreamReaderWriter)
   {
    base.LoadTool(aTool, aStreamVersion, aStreamReaderWriter);
    TeeTools.TDrawLineTool lTool = (TeeTools.TDrawLineTool)(aTool);
    // Button, click tolerance and the two enable flags come before the lines, and SelectNewLines
    // after them, matching SaveTool.
    lTool.Button = (TMouseButton)(aStreamReaderWriter.ReadByte());
    lTool.ClickTolerance = aStreamReaderWriter.ReadInteger();
    lTool.EnableDraw = aStreamReaderWriter.ReadBoolean();
    lTool.EnableSelect = aStreamReaderWriter.ReadBoolean();
    LoadLines(lTool.Lines, aStreamVersion, aStreamReaderWriter);
    lTool.SelectNewLines = aStreamReaderWriter.ReadBoolean();
   }

  public override void SaveTool(TTeeCustomTool aTool, int aStreamVersion, TStreamReaderWriter aStreamReaderWriter)
   {
    base.SaveTool(aTool, aStreamVersion, aStreamReaderWriter);
    TeeTools.TDrawLineTool lTool = (TeeTools.TDrawLineTool)(aTool);
    aStreamReaderWriter.WriteByte((byte)(lTool.Button));
    aStreamReaderWriter.WriteInteger(lTool.ClickTolerance);
    aStreamReaderWriter.WriteBoolean(lTool.EnableDraw);
    aStreamReaderWriter.WriteBoolean(lTool.EnableSelect);
    // The lines sit between EnableSelect and SelectNewLines, so LoadTool must call LoadLines at
    // the same point.
    SaveLines(lTool.Lines, aStreamVersion, aStreamReaderWriter);
    aStreamReaderWriter.WriteBoolean(lTool.SelectNewLines);
   }

 }

}
