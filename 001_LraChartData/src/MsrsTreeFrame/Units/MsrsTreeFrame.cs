/*
 * Holds shared state and helpers for a measurements tree. It turns a saved column layout into a
 * comma-separated string of id and width pairs and back again. It also maps J2EE and SARM value
 * meanings to icon indices through two lookup tables. The parse step accepts only strings produced
 * in the pair format, and it drops pairs that cannot be read.
 */
using System;
using System.Windows.Forms;
using Borland.Delphi.Units;
using System.Runtime.InteropServices;
using Borland.Vcl.Units;
using MsrsTree.Units;
using MsrInfo.Units;
using FieldChooserForm.Units;
using Borland.Wrapper.TreeListWrapperLib.Units;
using MsrsTreeForm.Units;
using Borland.Vcl;
using J2EEMsrInfo.Units;
using J2EE_SR_MsrInfo.Units;
using SARMMsrInfo.Units;
using ExportdxTreeList.Units;
using SessionMgr.Units;
using VCLWinFormsWorkarounds.Units;

namespace MsrsTreeFrame.Units {
public sealed class MsrsTreeFrame {
  /// <summary>
  /// Static, so every caller shares one saved column layout.
  /// </summary>
  public static TSavedColumn[] GSavedColumns;

  /// <summary>
  /// Each key below follows the "MsrsTreeFrame:Name" pattern, and the attribute marks it as a
  /// resource string key.
  /// </summary>
  [global::Borland.Delphi.TResourceKeyStringAttribute]
  public const string MSR_PROP_MSR = "MsrsTreeFrame:MSR_PROP_MSR";
  [global::Borland.Delphi.TResourceKeyStringAttribute]
  public const string J2EE_SWITCH_TO_METHOD_CHAIN_OF_CALLS = "MsrsTreeFrame:J2EE_SWITCH_TO_METHOD_CHAIN_OF_CALLS";
  [global::Borland.Delphi.TResourceKeyStringAttribute]
  public const string J2EE_SWITCH_TO_METHOD_STACK_STAT = "MsrsTreeFrame:J2EE_SWITCH_TO_METHOD_STACK_STAT";
  [global::Borland.Delphi.TResourceKeyStringAttribute]
  public const string J2EE_SHOW_METHOD_CHAIN_OF_CALLS = "MsrsTreeFrame:J2EE_SHOW_METHOD_CHAIN_OF_CALLS";
  [global::Borland.Delphi.TResourceKeyStringAttribute]
  public const string J2EE_SHOW_METHOD_STACK_STAT = "MsrsTreeFrame:J2EE_SHOW_METHOD_STACK_STAT";
  [global::Borland.Delphi.TResourceKeyStringAttribute]
  public const string SARM_SWITCH_TO_METHOD_CHAIN_OF_CALLS = "MsrsTreeFrame:SARM_SWITCH_TO_METHOD_CHAIN_OF_CALLS";
  [global::Borland.Delphi.TResourceKeyStringAttribute]
  public const string SARM_SWITCH_TO_METHOD_STACK_STAT = "MsrsTreeFrame:SARM_SWITCH_TO_METHOD_STACK_STAT";
  [global::Borland.Delphi.TResourceKeyStringAttribute]
  public const string SARM_SHOW_METHOD_CHAIN_OF_CALLS = "MsrsTreeFrame:SARM_SHOW_METHOD_CHAIN_OF_CALLS";
  [global::Borland.Delphi.TResourceKeyStringAttribute]
  public const string SARM_SHOW_METHOD_STACK_STAT = "MsrsTreeFrame:SARM_SHOW_METHOD_STACK_STAT";
  [global::Borland.Delphi.TResourceKeyStringAttribute]
  public const string TREE_PROPS_FOR_X_WAS_MOVED = "MsrsTreeFrame:TREE_PROPS_FOR_X_WAS_MOVED";

/// <summary>
/// Row is the value meaning's ordinal. Column 0 is used when WhoICalled is false and column 1 when
/// it is true. The first row holds -1 in both columns.
/// </summary>
internal static readonly int[,] J2EE_MSG_FORM_ICONS_ID_BY_VAL_MEANING = new int[9,2] {
  {-1, -1}, {1, 0}, {17, 16}, {17, 16}, {3, 2}, {5, 4},
  {7, 6}, {9, 8},
  {20, 21}
  };
internal static readonly int[,] SARM_MSG_FORM_ICONS_ID_BY_VAL_MEANING = new int[8,2] {
  {-1, -1}, {1, 0}, {19, 18}, {7, 6}, {11, 10}, {13, 12},
  {3, 2}, {15, 14}
  };

/// <summary>
/// Writes each pair as "PropId,Width" with commas between them, so {3,120},{7,80} gives
/// "3,120,7,80". A null or empty array returns null, not an empty string.
/// </summary>
public static string SavedColumnsToStr([In]TSavedColumn[] SavedColumns) {
int i, HighSavedColumns;
string Result = null;
HighSavedColumns = (SavedColumns != null ? SavedColumns.Length : 0) - 1;
for (i = 0;i <= HighSavedColumns;i++) {
  if (i > 0) Result += ",";
  Result = Result + SysUtils.IntToStr(SavedColumns[i].PropId) + "," + SysUtils.IntToStr(SavedColumns[i].Width);
  }
return Result;
}

/// <summary>
/// Reverses SavedColumnsToStr. SavedColumns is reset to null first, so an odd item count leaves it
/// null.
/// </summary>
public static void SavedColumnsFromStr([In]string Str, ref TSavedColumn[] SavedColumns) {
int i, n;
TStrings SS;
SavedColumns = null;
SS = new TStringList();
try {
  SS.CommaText = Str;
  // An odd count means the pairs are broken, so the method gives up. The finally block still frees
  // the list.
  if ((SS.Count % 2) != 0) return;
  SavedColumns = new TSavedColumn[SS.Count >> 1];
  n = 0;
  for (i = 0;i < SavedColumns.Length;i++) {
    try {
      // Item 2i is the PropId and item 2i+1 is the Width.
      SavedColumns[i].PropId = SysUtils.StrToInt(SS.get_Strings(i << 1));
      SavedColumns[i].Width = SysUtils.StrToInt(SS.get_Strings((i << 1) + 1));
      }
    catch (global::System.Exception) {
      n++;
      // If either number fails to parse, the whole pair is marked for removal by a PropId of -1.
      SavedColumns[i].PropId = -1;
    }
  }
  // Compaction runs only when some pair failed. For example, "1,50,x,60,4,70" yields
  // [{1,50},{4,70}].
  if (n > 0) {
    n = 0;
    for (i = 0;i < SavedColumns.Length;i++) if (SavedColumns[i].PropId >= 0) {
      if (n < i) {
        SavedColumns[n] = SavedColumns[i];
      }
      n++;
      }
    // Shrinks the array to the n kept entries after they are moved forward in order.
    global::System.Array.Resize(ref SavedColumns, n);
  }
} finally {
  SS.Free();
}
}

internal static int GetIconIndexByMeaning(global::J2EEMsrInfo.TJ2EEValMeaning ValMeaning, bool WhoICalled) {
int Result;
// Casting to byte selects the row. An ordinal of 9 or more throws IndexOutOfRangeException.
Result = J2EE_MSG_FORM_ICONS_ID_BY_VAL_MEANING[((byte)ValMeaning), WhoICalled ? 1 : 0];
return Result;
}
internal static int GetIconIndexByMeaning(global::SARMMsrInfo.TSARMValMeaning ValMeaning, bool WhoICalled) {
int Result;
// Same lookup on the SARM table, which has only 8 rows, so ordinals 8 and up throw.
Result = SARM_MSG_FORM_ICONS_ID_BY_VAL_MEANING[((byte)ValMeaning), WhoICalled ? 1 : 0];
return Result;

}
}
}
