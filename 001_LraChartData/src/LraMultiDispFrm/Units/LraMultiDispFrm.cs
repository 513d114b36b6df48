/*
 * Defines layout constants for a grid view: tab indexes, column indexes, sort keys, selection
 * moves and size defaults. The static constructor calls the empty-bodied Initialize once before
 * first use. UnitState keeps four private static fields.
 */
using Borland.Delphi;

namespace LraMultiDispFrm.Units {
  using Borland.Vcl.Units;
  using Series.Units;
  using Chart.Units;
  using Workarounds.Units;
  using LraChartData.Units;
  using TeeProcs.Units;
  using TeEngine.Units;
  using LRView.Units;
  using TeeLisB.Units;
  using TeeStore.Units;
  using TeeComma.Units;
  using TeeEdit.Units;
  using LraSeries.Units;
  using TeeScroB.Units;
  using MyIniFiles.Units;
  using LraChart.Units;
  using LraConstants.Units;
  using Lra_Colors.Units;
  using EjbNoSrcDilaog.Units;
  using JPEGWorkarounds.Units;
  using LraChartForm.Units;
  using Lra_Functions.Units;
  using MainUnitInf.Units;
  using Lra_ComFunctions.Units;
  using LraConfigUtils.Units;
  using ValuesData.Units;

  public sealed class LraMultiDispFrm
  {
    public const byte CLASSES_INDEX = 0;
    public const byte METHODS_INDEX = 0 + 1;
    /// <summary>
    /// Equals the count of tab indexes above (0 and 1), so valid tabs are 0 to NUM_OF_TABS - 1.
    /// </summary>
    public const byte NUM_OF_TABS = 1 + 1;
    public const byte NUM_OF_EXPECTED_SERIES = 1 + 1 + 1;
    /// <summary>
    /// Three expected series plus one gives 4, matching column indexes 0 through 3 below.
    /// </summary>
    public const byte NUM_OF_COLS = /* NUM_OF_EXPECTED_SERIES */ 1 + 1 + 1 + 1;
    /// <summary>
    /// Both name widths are 270, which needs ushort since a byte tops out at 255.
    /// </summary>
    public const ushort MIN_NAME_COL_LENGTH = 270;
    public const ushort DEF_NAME_COL_LENGTH = 270;
    public const byte DEF_STAT_COL_LENGTH = 175;
    public const byte BAR_WIDTH = 80;
    public const byte LABEL_HEIGHT = 13;
    public const byte LABELS_PER_ROW = 7;
    //Grid columns indexes
    public const byte COL_NAME_IND = 0;
    /// <summary>
    /// Each index is a literal sum, not a reference to its predecessor, so changing one does not
    /// move the rest; keep them in step by hand.
    /// </summary>
    public const byte COL_AVG_IND = /* COL_NAME_IND */ 0 + 1;
    public const byte COL_CALLS_IND = /* COL_AVG_IND */ 0 + 1 + 1;
    public const byte COL_TOTAL_IND = /* COL_CALLS_IND */ 0 + 1 + 1 + 1;
    //Usefull constants
    public const byte SORT_BY_NAME = 0;
    /// <summary>
    /// Sort keys share values with the column indexes, e.g. SORT_BY_CALLS 2 equals COL_CALLS_IND 2.
    /// </summary>
    public const byte SORT_BY_AVG = /* SORT_BY_NAME */ 0 + 1;
    public const byte SORT_BY_CALLS = /* SORT_BY_AVG */ 0 + 1 + 1;
    public const byte SORT_BY_TOTAL = /* SORT_BY_CALLS */ 0 + 1 + 1 + 1;
    public const byte MOVE_SELECTION_UP = 0;
    public const byte MOVE_SELECTION_DOWN = /* MOVE_SELECTION_UP */ 0 + 1;
    public const byte EMPTY_ROWS_COUNT = 20;

    private static class UnitState
    {
      private static TEjbLine TEjbLine;
      private static TEjbClassLine TEjbClassLine;
      private static TEjbMethodLine TEjbMethodLine;
      private static TLra_MultiDispForm TLra_MultiDispForm;
    }

    static LraMultiDispFrm() {
      Initialize();
    }

    public static void Initialize() {
    }
  }
}
