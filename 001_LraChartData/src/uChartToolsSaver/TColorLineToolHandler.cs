/*
 * Saves a TeeChart color line tool to a stream through TStreamReaderWriter and loads it back.
 * SaveTool and LoadTool first let the base handler process the common tool data. They then write
 * or read the tool's axis, five flags, its style and its value. The two methods must keep the same
 * order and sizes, or every later field is read from the wrong place.
 */
using System.Runtime.InteropServices;
using Borland.Delphi;
using TeEngine;
using TeeTools;
using uChartObjectsSaver;
using uStreamReaderWriter;

namespace uChartToolsSaver
{
    [TUnitNameAttribute("uChartToolsSaver")]
    public class TColorLineToolHandler : TChartToolsHandler
    {
        #region TColorLineToolHandler impl
        [return: TAliasTypeAttribute(typeof(TTeeCustomTool.MetaTTeeCustomTool))]
        protected internal override TTeeCustomTool.MetaTTeeCustomTool GetToolClass()
        {
            // Reports the color line tool's class as this handler's tool class.
            TTeeCustomTool.MetaTTeeCustomTool toolClass = TColorLineTool.__nd486f6f29ec837ef35e234ce.Instance;
            return toolClass;
        }

        public override void LoadTool(TTeeCustomTool aTool, [In] int aStreamVersion, TStreamReaderWriter aStreamReaderWriter)
        {
            // aStreamVersion only reaches the base handler, so the fields below are read the same
            // way for every version.
            base.LoadTool(aTool, aStreamVersion, aStreamReaderWriter);
            TColorLineTool colorLineTool;
            colorLineTool = (TColorLineTool)aTool;
            // A tool without an axis gets a new one on its parent chart before the saved axis
            // settings are read into it.
            if ((object)colorLineTool.Axis == null)
            {
                TChartAxis axis;
                axis = new TChartAxis(colorLineTool.ParentChart);
                colorLineTool.Axis = axis;
            }
            TChartObjectsSaver.ReadChartAxis(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, colorLineTool.Axis, aStreamReaderWriter);
            colorLineTool.AllowDrag = aStreamReaderWriter.ReadBoolean();
            colorLineTool.DragRepaint = aStreamReaderWriter.ReadBoolean();
            colorLineTool.Draw3D = aStreamReaderWriter.ReadBoolean();
            colorLineTool.DrawBehind = aStreamReaderWriter.ReadBoolean();
            colorLineTool.NoLimitDrag = aStreamReaderWriter.ReadBoolean();
            // The style is stored as a single byte, so only values from 0 to 255 round-trip.
            colorLineTool.Style = (TColorLineStyle)aStreamReaderWriter.ReadByte();
            colorLineTool.Value = aStreamReaderWriter.ReadDouble();
        }

        public override void SaveTool(TTeeCustomTool aTool, [In] int aStreamVersion, TStreamReaderWriter aStreamReaderWriter)
        {
            base.SaveTool(aTool, aStreamVersion, aStreamReaderWriter);
            TColorLineTool colorLineTool;
            colorLineTool = (TColorLineTool)aTool;
            TChartObjectsSaver.WriteChartAxis(TChartObjectsSaver.MetaTChartObjectsSaver.Instance, colorLineTool.Axis, aStreamReaderWriter);
            aStreamReaderWriter.WriteBoolean(colorLineTool.AllowDrag);
            aStreamReaderWriter.WriteBoolean(colorLineTool.DragRepaint);
            aStreamReaderWriter.WriteBoolean(colorLineTool.Draw3D);
            aStreamReaderWriter.WriteBoolean(colorLineTool.DrawBehind);
            aStreamReaderWriter.WriteBoolean(colorLineTool.NoLimitDrag);
            aStreamReaderWriter.WriteByte((byte)colorLineTool.Style);
            aStreamReaderWriter.WriteDouble(colorLineTool.Value);
        }

        static TColorLineToolHandler()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.uChartToolsSaver).TypeHandle);
        }
        #endregion
    }
}
