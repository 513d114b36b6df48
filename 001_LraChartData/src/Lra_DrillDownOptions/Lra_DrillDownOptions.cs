/*
 * A modal dialog that lets the user choose one measurement (a whole series or a single point) to
 * drill into, and a grouping dimension. SetSeriesData builds a tDrillDown record for each
 * candidate in m_ListOfObjects and gathers their titles into a sorted list without duplicates.
 * FillMeasurementsListBox then attaches each title to its record as a list item, and AddScb sizes
 * the horizontal scroll range. FormCreate must have created m_ListOfObjects before SetSeriesData
 * runs. The caller reads the result through GetSelectedMeasurement and GetSelectedGroup after the
 * dialog closes, before FormDestroy frees the records.
 */
namespace Lra_DrillDownOptions {
  using System;
  using System.Runtime.InteropServices;
  using Borland.Delphi;
  using Borland.Vcl;
  using LraBaseForm;
  using LraChartData;
  using LraSeries;

  public class TDrillDownOption : LraBaseForm.TAForm {
    private const int HELP_CONTEXT = 1;

    /// <summary>
    /// Win32 list box message that sets the scrollable width in pixels; AddScb sends it.
    /// </summary>
    private const uint LB_SETHORIZONTALEXTENT = 404;

    public Borland.Vcl.TButton OKButton;

    public Borland.Vcl.TButton CancelButton;

    public Borland.Vcl.TGroupBox GroupBox1;

    public Borland.Vcl.TGroupBox GroupBox2;

    public Borland.Vcl.TListBox MeasurementsListBox;

    public Borland.Vcl.TComboBox GroupsComboBox;

    public Borland.Vcl.TButton Button1;

    /// <summary>
    /// Owns every tDrillDown the dialog creates; list box items point at these same objects, so
    /// they are invalid once FormDestroy runs.
    /// </summary>
    public Borland.Vcl.TList m_ListOfObjects;

    /// <summary>
    /// Treats null as an empty string and compares ordinally, so the match is exact and
    /// case-sensitive.
    /// </summary>
    private static bool SameStr(string left, string right) {
      return string.CompareOrdinal(left ?? "", right ?? "") == 0;
    }

    public void OKButtonClick(object Sender) {
      ModalResult = TModalResult.mrOk;
    }

    public void FormDestroy(object Sender) {
      int objectCount = m_ListOfObjects.Count;
      for (int objectIndex = 0; objectIndex < objectCount; objectIndex++) {
        (m_ListOfObjects.get_Items(objectIndex) as tDrillDown).Free();
      }
    }

    public void FormCreate(object Sender) {
      m_ListOfObjects = new Borland.Vcl.TList();
    }

    public void CancelButtonClick(object Sender) {
      ModalResult = TModalResult.mrCancel;
    }

    public void HelpClick(object Sender) {
      Borland.Vcl.Units.Forms.Application.HelpCommand(HELP_CONTEXT, 520);
    }

    /// <summary>
    /// With LineDimensionIndex == -1 it makes one record per distinct series title, each carrying
    /// SelectedValueIndex. Otherwise it makes one record per point of every series, carrying that
    /// point's index. It then fills the list box and selects the entry that matches the caller's
    /// selection.
    /// </summary>
    public void SetSeriesData([In] TLra_SingleChartData inSingleChartData, [In] TLra_SeriesInfo SeriesInfo, [In] string SelectedSeriesTitle, [In] int SelectedValueIndex) {
      tDrillDown drillDown;
      TLra_Series series;
      string seriesTitle;
      string selectedDimValue = "";
      // Because the list is sorted with dupIgnore, adding an existing title does nothing, and the
      // list box shows titles alphabetically rather than in series order.
      Borland.Vcl.TStringList DimValues = new Borland.Vcl.TStringList();
      DimValues.Sorted = true;
      DimValues.Duplicates = TDuplicates.dupIgnore;
      int numberOfYs = inSingleChartData.GetNumOfYs(true);
      if (SeriesInfo.LineDimensionIndex == -1) {
        int seriesCount = SeriesInfo.GetSeriesCount();
        for (int seriesIndex = 0; seriesIndex < seriesCount; seriesIndex++) {
          series = SeriesInfo.GetSeries(seriesIndex);
          seriesTitle = ((ValuesData.TLra_Values)series).Title;
          bool isSelectedSeries = false;
          if (SameStr(seriesTitle, SelectedSeriesTitle)) {
            isSelectedSeries = true;
          }
          // With several Y dimensions, the title is rebuilt from the series' dimension name=value
          // pairs, values only, last to first, joined by ':'. Pairs A=x, B=y, C=z give "z:y:x".
          if (numberOfYs > 1) {
            Borland.Vcl.TStringList cit = new Borland.Vcl.TStringList();
            inSingleChartData.GetDimensionValueList(series, -1, cit, true, true);
            if (((Borland.Vcl.TStrings)cit).Count > 0) {
              seriesTitle = ((Borland.Vcl.TStrings)cit).get_Values(((Borland.Vcl.TStrings)cit).get_Names(((Borland.Vcl.TStrings)cit).Count - 1));
              for (int nameIndex = ((Borland.Vcl.TStrings)cit).Count - 2; nameIndex >= 0; nameIndex--) {
                seriesTitle += ":" + ((Borland.Vcl.TStrings)cit).get_Values(((Borland.Vcl.TStrings)cit).get_Names(nameIndex));
              }
            }
            ((Borland.Vcl.TStrings)cit).Free();
          }
          // Keeps the rebuilt title of the series whose raw title matched, so the selection can be
          // found among list items later.
          if (isSelectedSeries) {
            selectedDimValue = seriesTitle;
          }
          // Only the first series with a given title gets a record; later ones with the same title
          // are skipped.
          if (DimValues.IndexOf(seriesTitle) == -1) {
            drillDown = new tDrillDown();
            drillDown.Series = series;
            drillDown.ValuIndex = SelectedValueIndex;
            DimValues.Add(seriesTitle);
            drillDown.Title = seriesTitle;
            m_ListOfObjects.Add((object)drillDown);
          }
        }
      } else {
        int seriesCount = SeriesInfo.GetSeriesCount();
        for (int seriesIndex = 0; seriesIndex < seriesCount; seriesIndex++) {
          series = SeriesInfo.GetSeries(seriesIndex);
          seriesTitle = "";
          // Per-point mode: the title is the point's X label plus whatever AnsiStrScan returns for
          // ':' in the series title. Every point gets a record, even when its title repeats.
          int valueCount = ((ValuesData.TLra_Values)series).Count;
          for (int valueIndex = 0; valueIndex < valueCount; valueIndex++) {
            drillDown = new tDrillDown();
            drillDown.Series = series;
            drillDown.ValuIndex = valueIndex;
            seriesTitle = "";
            if (SeriesInfo.LineDimensionIndex != -1) {
              seriesTitle += ((Borland.Vcl.TStrings)series.XLabel).get_Strings(valueIndex);
            }
            if (SeriesInfo.LineDimensionIndex >= 0) {
              string titleSuffix = Workarounds.Units.Workarounds.AnsiStrScan(((ValuesData.TLra_Values)series).Title, ':');
              if (!string.IsNullOrEmpty(titleSuffix)) {
                seriesTitle += titleSuffix;
              }
            }
            DimValues.Add(seriesTitle);
            drillDown.Title = seriesTitle;
            m_ListOfObjects.Add((object)drillDown);
          }
        }
      }
      // Where per-point titles repeat, DimValues holds the title once, so only the first matching
      // record receives a list item.
      FillMeasurementsListBox(DimValues);
      MeasurementsListBox.ItemIndex = 0;
      ((Borland.Vcl.TStrings)DimValues).Free();
      // Restoring the selection. With no selected title, item 0 stays selected. In series mode it
      // matches the rebuilt title. Otherwise it uses the series position or the point index as the
      // list index, and only if that index is in range.
      if (string.IsNullOrEmpty(SelectedSeriesTitle)) {
        MeasurementsListBox.ItemIndex = 0;
      } else if (SeriesInfo.LineDimensionIndex == -1) {
        int itemCount = ((Borland.Vcl.TCustomListBox)MeasurementsListBox).Count;
        for (int itemIndex = 0; itemIndex < itemCount; itemIndex++) {
          if (SameStr(MeasurementsListBox.Items.get_Strings(itemIndex), selectedDimValue)) {
            MeasurementsListBox.ItemIndex = itemIndex;
            break;
          }
        }
      } else if (SelectedValueIndex == -1) {
        int seriesCount = SeriesInfo.GetSeriesCount();
        for (int seriesIndex = 0; seriesIndex < seriesCount; seriesIndex++) {
          series = SeriesInfo.GetSeries(seriesIndex);
          if (((object)series != null) && SameStr(((ValuesData.TLra_Values)series).Title, SelectedSeriesTitle)) {
            if (seriesIndex < MeasurementsListBox.Items.Count) {
              MeasurementsListBox.ItemIndex = seriesIndex;
            }
            break;
          }
        }
      } else if ((SelectedValueIndex >= 0) && (SelectedValueIndex < MeasurementsListBox.Items.Count)) {
        MeasurementsListBox.ItemIndex = SelectedValueIndex;
      }
    }

    /// <summary>
    /// For each title in sorted order, it scans the records and attaches the first one with an
    /// equal title. The cost is titles × records.
    /// </summary>
    public void FillMeasurementsListBox(Borland.Vcl.TStringList DimValues) {
      tDrillDown drillDown;
      int valueCount = ((Borland.Vcl.TStrings)DimValues).Count;
      for (int valueIndex = 0; valueIndex < valueCount; valueIndex++) {
        int objectCount = m_ListOfObjects.Count;
        for (int objectIndex = 0; objectIndex < objectCount; objectIndex++) {
          drillDown = m_ListOfObjects.get_Items(objectIndex) as tDrillDown;
          if (SameStr(drillDown.Title, ((Borland.Vcl.TStrings)DimValues).get_Strings(valueIndex))) {
            MeasurementsListBox.Items.AddObject(((Borland.Vcl.TStrings)DimValues).get_Strings(valueIndex), (object)drillDown);
            break;
          }
        }
      }
      AddScb();
    }

    /// <summary>
    /// An empty list disables the combo box. Otherwise the first group is selected, unless some
    /// group's text contains one of four dimension names loaded from resources; the first such
    /// group wins.
    /// </summary>
    public void AddGroups(Borland.Vcl.TStringList Groups) {
      if (((Borland.Vcl.TStrings)Groups).Count == 0) {
        DisableGroupSelect();
      } else {
        GroupsComboBox.Items.AddStrings((Borland.Vcl.TStrings)Groups);
        GroupsComboBox.ItemIndex = 0;
        int groupCount = GroupsComboBox.Items.Count;
        for (int groupIndex = 0; groupIndex < groupCount; groupIndex++) {
          if (!string.IsNullOrEmpty(GroupsComboBox.Items.get_Strings(groupIndex))) {
            if (!string.IsNullOrEmpty(Workarounds.Units.Workarounds.AnsiStrPos(GroupsComboBox.Items.get_Strings(groupIndex), Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:EJB_METHOD_DIMENSION_NAME"))) || !string.IsNullOrEmpty(Workarounds.Units.Workarounds.AnsiStrPos(GroupsComboBox.Items.get_Strings(groupIndex), Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:COM_PLUS_METHOD_DIMENSION_NAME"))) || !string.IsNullOrEmpty(Workarounds.Units.Workarounds.AnsiStrPos(GroupsComboBox.Items.get_Strings(groupIndex), Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:DOT_NET_METHOD_DIMENSION_NAME"))) || !string.IsNullOrEmpty(Workarounds.Units.Workarounds.AnsiStrPos(GroupsComboBox.Items.get_Strings(groupIndex), Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:SIEBEL_SQL_DIMENSION_NAME")))) {
              GroupsComboBox.ItemIndex = groupIndex;
              break;
            }
          }
        }
      }
    }

    public void EnableGroupSelect() {
      GroupsComboBox.Enabled = true;
    }

    public void DisableGroupSelect() {
      GroupsComboBox.Enabled = false;
    }

    public bool IsGroupSelectEnabled() {
      bool result = GroupsComboBox.Enabled;
      return result;
    }

    /// <summary>
    /// Relies on ItemIndex pointing at an item; the object returned is owned by m_ListOfObjects.
    /// </summary>
    public tDrillDown GetSelectedMeasurement() {
      tDrillDown result = MeasurementsListBox.Items.get_Objects(MeasurementsListBox.ItemIndex) as tDrillDown;
      return result;
    }

    public string GetSelectedGroup() {
      string result = GroupsComboBox.Items.get_Strings(GroupsComboBox.ItemIndex);
      return result;
    }

    /// <summary>
    /// Measures every item in the list box's font, then sets the scroll extent to the widest width
    /// plus 5 pixels. A widest item of 240 px gives 245, so a scrollbar appears whenever that
    /// exceeds the visible width.
    /// </summary>
    public void AddScb() {
      int max;
      int itemWidth;
      TListBox lb = MeasurementsListBox;
      ((TCustomListBox)lb).Canvas.Font = MeasurementsListBox.Font;
      max = 0;
      int itemCount = MeasurementsListBox.Items.Count;
      for (int itemIndex = 0; itemIndex < itemCount; itemIndex++) {
        itemWidth = ((TCustomListBox)lb).Canvas.TextWidth(MeasurementsListBox.Items.get_Strings(itemIndex));
        if (itemWidth > max) {
          max = itemWidth;
        }
      }
      ((TCustomListBox)lb).Canvas.Font = lb.Font;
      ((TControl)lb).Perform(LB_SETHORIZONTALEXTENT, (IntPtr)(max + 5), IntPtr.Zero);
    }

    public TDrillDownOption(System.ComponentModel.Component AOwner)
      : base(AOwner) {
    }

    [TIdentifier("CreateNew")]
    public TDrillDownOption(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue((Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310)0)] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 Marker)
      : base(AOwner, Dummy, Marker) {
    }
  }

  /// <summary>
  /// Links a list entry to its source series and the value index used to drill into it; for
  /// whole-series entries that index is the caller's SelectedValueIndex.
  /// </summary>
  public class tDrillDown {
    public TLra_Series Series;

    public int ValuIndex;

    public string Title;

    public void Free() {
      TObjectHelper.Free((object)this);
    }

    public tDrillDown() {
    }
  }
}
