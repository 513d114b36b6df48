/*
 * Lets the user edit the first granularity item of a chart: its step value and, for time-based
 * items, its unit (seconds, minutes or hours). GetData reads the item and sets the up-down limits.
 * The minimum comes from the chart's minimum granularity and the maximum from the dimension's
 * largest value, both taken as seconds and converted into the selected unit. TimeComboChange
 * reruns GetData so the limits follow the chosen unit. BtnOkClick validates the entry against
 * those limits and replaces all granularity items with one new item.
 */
namespace LraGranularityFrm
{
	using Borland.Delphi;
	using Borland.Vcl;
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	using Borland.Vcl.Units;
	using System.Runtime.CompilerServices;

	[TUnitName("LraGranularityFrm")]
  public class TGranularityForm : LRView.TLra_ChartView
  {

    #region Translated Code
    #region Component Designer code

    public TBitBtn BtnOk;
public TBitBtn BtnCancel;
public TGroupBox GroupBox1;
public TEdit GranularityEdit;
public TUpDown GranularitySpin;
public TComboBox TimeCombo;
    internal int m_OriginalTimeScale;
internal int m_OriginalPosition;
    /// <summary>
    /// Validation happens only while the edit is enabled. A failed check sets ModalResult to mrNone
    /// so the dialog stays open, shows a warning, restores the original position and refocuses the
    /// edit.
    /// </summary>
    public void BtnOkClick(object Sender)
{
  LraChartData.TLra_ChartData ChartData;
groupbydata.TLra_GranularityData GranData;
int TempGran;
int MinGran;
groupbydata.TTimeScaleType Type = default;
int MaxGran;
string DimName = default;
string GranValue = default;
string S;
  if (this.GranularityEdit.Enabled)
  {
    try
    {
      TempGran = SysUtils.StrToInt(this.GranularityEdit.Text);
      // A Max of 0 means no value is allowed for this unit; GetData then also sets Min to 0.
      if (this.GranularitySpin.Max == 0)
      {
        this.ModalResult = TModalResult.mrNone;
        Lra_Functions.Units.Lra_Functions.MyMessageBox(LraConstants.Units.LraConstants.GranularityToLargr, Borland.Vcl.Units.Forms.Application.Title, Borland.Vcl.Units.Windows.MB_OK + Borland.Vcl.Units.Windows.MB_ICONWARNING);
        this.GranularityEdit.Text = SysUtils.IntToStr(m_OriginalPosition);
        this.GranularityEdit.SetFocus();
        return;
      }
      if (TempGran > this.GranularitySpin.Max || TempGran < this.GranularitySpin.Min)
      {
        // Sends an out-of-range entry to the same catch block as text that is not a number. For
        // example, with limits 1 to 60, an entry of 90 shows the limits message.
        throw new Exception("");
      }
    }
    catch (Exception E)
    {
      this.ModalResult = TModalResult.mrNone;
      S = LraConstants.Units.LraConstants.MSG_GRANULARITY_LIMITS;
      MinGran = this.GranularitySpin.Min;
      MaxGran = this.GranularitySpin.Max;
      S = String.Format(S, new object[] { MinGran, MaxGran });
      Lra_Functions.Units.Lra_Functions.MyMessageBox(S, Borland.Vcl.Units.Forms.Application.Title, Borland.Vcl.Units.Windows.MB_OK + Borland.Vcl.Units.Windows.MB_ICONWARNING);
      this.GranularityEdit.Text = SysUtils.IntToStr(m_OriginalPosition);
      this.GranularityEdit.SetFocus();
      return;
    }
    // Reached only when the entry lies within the limits.
    ChartData = this.Chart.GetChartDataObject();
    GranData = ChartData.GetGranularityObject();
    // The first item is read only to keep its dimension name and to learn whether it is
    // time-based. All items are then cleared, so exactly one item remains.
    GranData.GetGranularityItem(0, ref DimName, ref GranValue, ref Type);
    GranData.ClearAll();
    if (Type != groupbydata.TTimeScaleType.Undefined)
    {
      GranData.AddGranularityItem(DimName, this.GranularityEdit.Text, TimeComboIndexToTimeScale(this.TimeCombo.ItemIndex));
    }
    else
    {
      GranData.AddGranularityItem(DimName, this.GranularityEdit.Text, groupbydata.TTimeScaleType.Undefined);
    }
  }
}

/// <summary>
/// The selected index is written back after GetData, which may otherwise set it from the stored
/// time base.
/// </summary>
public void TimeComboChange(object Sender)
{
int k;
  k = this.TimeCombo.ItemIndex + 1;
  this.GetData();
  this.TimeCombo.ItemIndex = k - 1;
}

/// <summary>
/// Combo indexes 0, 1 and 2 map to seconds, minutes and hours. No selection, or any other index,
/// maps to Undefined.
/// </summary>
internal groupbydata.TTimeScaleType TimeComboIndexToTimeScale(int TimeComboIndex)
{
groupbydata.TTimeScaleType result;
  switch (TimeComboIndex)
  {
    case -1 :
      result = groupbydata.TTimeScaleType.Undefined;
      break;
    case 0 :
      result = groupbydata.TTimeScaleType.Seconds;
      break;
    case 1 :
      result = groupbydata.TTimeScaleType.Minutes;
      break;
    case 2 :
      result = groupbydata.TTimeScaleType.Hours;
      break;
    default:
      result = groupbydata.TTimeScaleType.Undefined;
      break;
  }
  return result;
}

/// <summary>
/// Inverse of TimeComboIndexToTimeScale. Undefined and any unlisted scale give -1, which means no
/// selection.
/// </summary>
internal int TimeScaleToTimeComboIndex(groupbydata.TTimeScaleType TimeScale)
{
int result;
  switch (TimeScale)
  {
    case groupbydata.TTimeScaleType.Undefined :
      result = -1;
      break;
    case groupbydata.TTimeScaleType.Seconds :
      result = 0;
      break;
    case groupbydata.TTimeScaleType.Minutes :
      result = 1;
      break;
    case groupbydata.TTimeScaleType.Hours :
      result = 2;
      break;
    default:
      result = -1;
      break;
  }
  return result;
}

    /// <summary>
    /// Throws when the chart has no granularity item. The combo is set from the stored time base
    /// only when nothing is selected yet.
    /// </summary>
    protected internal override void GetData()
{
LraChartData.TLra_ChartData ChartData;
TUpDown Spin;
groupbydata.TLra_GranularityData GranData;
groupbydata.TTimeScaleType TimeBase = default;
LRTypes.TRangePair DimValue = default;
LRTypes.TRelatedContinuousDimensionValue Value = default;
dimension.TLra_Dimension Dim;
double TempVar;
groupbydata.TTimeScaleType NavTimeScale;
string DimName = default;
string S = default;
double MaxVal;
int NavTimeCode;
  ChartData = this.Chart.GetChartDataObject();
  GranData = ChartData.GetGranularityObject();
  if (GranData.GranularityItemsCount > 0)
  {
    GranData.GetGranularityItem(0, ref DimName, ref S, ref TimeBase);
    Spin = this.GranularitySpin;
    if (this.TimeCombo.ItemIndex == -1)
    {
      this.TimeCombo.ItemIndex = TimeScaleToTimeComboIndex(TimeBase);
    }
    // The minimum granularity is treated as seconds and converted to the selected unit. For
    // example, 90 gives Round(1.5) = 2 in minutes, and Round(0.025) = 0 in hours, which is then
    // raised to 1.
    NavTimeCode = ChartData.GetMinGranularity();
    NavTimeScale = TimeComboIndexToTimeScale(this.TimeCombo.ItemIndex);
    switch (NavTimeScale)
    {
      
       case groupbydata.TTimeScaleType.Undefined:
       case groupbydata.TTimeScaleType.Seconds:
        {
          Spin.Min = (short)NavTimeCode;
          break;
        }
      
       case groupbydata.TTimeScaleType.Milliseconds:
        {
          Spin.Min = (short)System.Math.Round((double)(NavTimeCode * 1000));
          break;
        }
      
       case groupbydata.TTimeScaleType.Minutes:
        {
          Spin.Min = (short)System.Math.Round(NavTimeCode / 60.0);
          break;
        }
      
       case groupbydata.TTimeScaleType.Hours:
        {
          Spin.Min = (short)System.Math.Round(NavTimeCode / 3600.0);
          break;
        }
    }
    if (Spin.Min == 0)
    {
      Spin.Min = (short)1;
    }
    // The stored value is shown only when its unit matches the selected unit; otherwise the
    // position starts at the minimum.
    if (NavTimeScale == TimeBase)
    {
      Spin.Position = (short)SysUtils.StrToInt(S);
    }
    else
    {
      Spin.Position = Spin.Min;
    }
    this.m_OriginalPosition = Spin.Position;
    // Non-time granularity hides the unit combo, and no original time scale is recorded.
    if (TimeBase == groupbydata.TTimeScaleType.Undefined)
    {
      this.TimeCombo.Visible = false;
    }
    else
    { 
      m_OriginalTimeScale = this.TimeCombo.ItemIndex;
    }
    // An unknown dimension gets a maximum of 100. Otherwise the dimension's largest value is
    // converted to the unit and capped at 32000; for example, 7200 gives 120 in minutes and 2 in
    // hours.
    Dim = ((graphmetadatainfo.TGalratra_DimensionMetaDataInfo)ChartData.GetDimensionInfo()).GetDimensionObj(DimName);
    if (Dim == null)
    {
      this.GranularitySpin.Max = (short)100;
    }
    else
    {
      if (Dim is dimension.TLra_RelatedContinuousDimension)
      {
        ((dimension.TLra_RelatedContinuousDimension)Dim).GetMaxDimensionValue(ref Value);
        TempVar = Value.Value.max;
      }
      else
      {
        Dim.GetDimensionValue(0, ref DimValue);
        TempVar = DimValue.max;
      }
      MaxVal = TempVar;
      switch (NavTimeScale)
      {
        
         case groupbydata.TTimeScaleType.Undefined:
         case groupbydata.TTimeScaleType.Seconds:
          {
            MaxVal = TempVar;
            break;
          }
        
         case groupbydata.TTimeScaleType.Milliseconds:
          {
            MaxVal = TempVar * 1000;
            break;
          }
        
         case groupbydata.TTimeScaleType.Minutes:
          {
            MaxVal = TempVar / 60;
            break;
          }
        
         case groupbydata.TTimeScaleType.Hours:
          {
            MaxVal = TempVar / 3600;
            break;
          }
      }
      this.GranularitySpin.Max = (short)System.Math.Round(global::System.Math.Min(32000, MaxVal));
      // A maximum that rounds to 0 also sets Min to 0, which BtnOkClick treats as a value too
      // large to accept.
      if (this.GranularitySpin.Max == 0)
      {
        this.GranularitySpin.Min = 0;
      }
    }
  }
  else
  {
    throw new Exception("No Granularity to set");
  }
}

    #endregion
static TGranularityForm()
{
  RuntimeHelpers.RunClassConstructor(typeof(LraGranularityFrm.Units.LraGranularityFrm).TypeHandle);
}

    public TGranularityForm(Component AOwner) : base(AOwner)
    {
    }

    /// <summary>
    /// Creates the view bound to the given chart document.
    /// </summary>
    public TGranularityForm(Component AOwner, LraChart.TLra_Chart Document) : base(AOwner, Document)
    {
    }

    [TIdentifier("CreateNew")]
    public TGranularityForm(Component AOwner, [Optional, DefaultParameterValue(0)] int Dummy, [Optional, In, DefaultParameterValue(default(TCustomForm.__n0be0df517a220723ab663310))] TCustomForm.__n0be0df517a220723ab663310 a) : base(AOwner, Dummy, a)
    {
    }
    #endregion
  }
}
