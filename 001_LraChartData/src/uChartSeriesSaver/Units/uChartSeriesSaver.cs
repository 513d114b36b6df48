/*
 * Sets up static dependencies for the family of series saver types listed in UnitTypes and
 * provides a case-insensitive string comparison. The static constructor forces twenty classes
 * through their static constructors, ending with the objects saver and, through the _Stitch alias,
 * uChartStreamSaver. It then calls the empty InitializeUnit. uChartStreamSaver's own static
 * constructor asks for this class again. A static constructor already under way on the same thread
 * is not entered a second time, so that cycle stops. IsStringsEqu uses no shared state and can be
 * called independently.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using _Forms = Borland.Vcl.Units.Forms;
using _Graphics = Borland.Vcl.Units.Graphics;
using _Classes = Borland.Vcl.Units.Classes;
using _Dialogs = Borland.Vcl.Units.Dialogs;
using _Contnrs = Borland.Vcl.Units.Contnrs;
using _System = Borland.Delphi.Units.System;
using _Controls = Borland.Vcl.Units.Controls;
using _SysUtils = Borland.Vcl.Units.SysUtils;
using _TeEngine = TeEngine.Units.TeEngine;
using _Chart = Chart.Units.Chart;
using _Series = Series.Units.Series;
using _TeeProcs = TeeProcs.Units.TeeProcs;
using _TeeTools = TeeTools.Units.TeeTools;
using _ExtCtrls = Borland.Vcl.Units.ExtCtrls;
using _Stitch = uChartStreamSaver.Units.uChartStreamSaver;
using _TeeShape = TeeShape.Units.TeeShape;
using _Types = Borland.Vcl.Units.Types;
using _TeCanvas = TeCanvas.Units.TeCanvas;
using _ArrowCha = ArrowCha.Units.ArrowCha;
using _GanttCh = GanttCh.Units.GanttCh;
using _BubbleCh = BubbleCh.Units.BubbleCh;
using _uChartObjectsSaver = uChartObjectsSaver.Units.uChartObjectsSaver;
using _uStreamReaderWriter = uStreamReaderWriter.Units.uStreamReaderWriter;

namespace uChartSeriesSaver.Units
{
    public sealed partial class uChartSeriesSaver
    {
        private static class UnitTypes
        {
            private static EChartSeriesStreamSaver EChartSeriesStreamSaver;
            private static TChartSeriesStreamSaver TChartSeriesStreamSaver;
            private static TChartCustomLineSeriesStreamSaver TChartCustomLineSeriesStreamSaver;
            private static TChartCustomSeriesStreamSaver TChartCustomSeriesStreamSaver;
            private static TChartLineSeriesStreamSaver TChartLineSeriesStreamSaver;
            private static TChartHorizLineSeriesStreamSaver TChartHorizLineSeriesStreamSaver;
            private static TChartAreaSeriesStreamSaver TChartAreaSeriesStreamSaver;
            private static TChartHorizAreaSeriesStreamSaver TChartHorizAreaSeriesStreamSaver;
            private static TChartPointSeriesStreamSaver TChartPointSeriesStreamSaver;
            private static TChartArrowSeriesStreamSaver TChartArrowSeriesStreamSaver;
            private static TChartGanttSeriesStreamSaver TChartGanttSeriesStreamSaver;
            private static TChartBubbleSeriesStreamSaver TChartBubbleSeriesStreamSaver;
            private static TChartFastLineSeriesStreamSaver TChartFastLineSeriesStreamSaver;
            private static TChartCustomBarSeriesStreamSaver TChartCustomBarSeriesStreamSaver;
            private static TChartBarSeriesStreamSaver TChartBarSeriesStreamSaver;
            private static TChartHorizBarSeriesStreamSaver TChartHorizBarSeriesStreamSaver;
            private static TChartCircledSeriesStreamSaver TChartCircledSeriesStreamSaver;
            private static TChartPieSeriesStreamSaver TChartPieSeriesStreamSaver;
            private static TChartShapeStreamSaver TChartShapeStreamSaver;
        }

        /// <summary>
        /// The order of these calls decides which dependency finishes its static setup first.
        /// _uChartObjectsSaver and _Stitch (uChartStreamSaver) come last, after every chart and VCL
        /// class they use.
        /// </summary>
        static uChartSeriesSaver()
        {
            RuntimeHelpers.RunClassConstructor(typeof(_System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Chart).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_TeEngine).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Series).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_TeCanvas).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_TeeProcs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_TeeTools).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_uStreamReaderWriter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_ExtCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Types).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_ArrowCha).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_GanttCh).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_BubbleCh).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_TeeShape).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_uChartObjectsSaver).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Stitch).TypeHandle);
            InitializeUnit();
        }

        /// <summary>
        /// Compares two strings character by character, ignoring letter case through char.ToUpper,
        /// which uses the current culture. For example, "Abc" and "aBC" give true, while "Ab" and
        /// "Abc" fail at the length check and give false.
        /// </summary>
        public static bool IsStringsEqu([In] string aStr1, [In] string aStr2)
        {
            // Catches the same instance, including both arguments null, and answers true without
            // reading either string.
            if (ReferenceEquals(aStr1, aStr2))
            {
                return true;
            }
            // Past the reference check, a null in either argument throws NullReferenceException
            // when its Length is read. Strings of different lengths cannot match, so the
            // comparison stops before the loop.
            int length = aStr1.Length;
            if (length != aStr2.Length)
            {
                return false;
            }
            // index runs from length down to 1, so index - 1 walks the strings from the last
            // character to the first. Empty strings skip the loop and return true.
            for (int index = length; index >= 1; index--)
            {
                char char1 = aStr1[index - 1];
                char char2 = aStr2[index - 1];
                // The exact match is tested first, so ToUpper runs only on characters that differ.
                // 'c' against 'C' maps to 'C' on both sides and the loop goes on; 'a' against 'b'
                // returns false at once.
                if (char1 != char2 &&
                    char.ToUpper(char1) != char.ToUpper(char2))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Empty hook called at the end of the static constructor.
        /// </summary>
        public static void InitializeUnit()
        {
        }
    }
}
