using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using dimension;
using filterdata;
using FilterGridForm;
using graphmetadatainfo;
using LraBaseForm;
using Lra_Functions.Units;
using LraConstants.Units;
using LraResult;
using LraSummaryData;
using LRTypes;
using MyIniFiles;

namespace GlobalFilterForm
{
	[Borland.Delphi.TUnitName("GlobalFilterForm")]
	public class TGlobalFilterFrm : TAForm
	{
		public TPanel FilterPanel;

		public TBitBtn btnOk;

		public TBitBtn BitBtn2;

		public TBitBtn btnHelp;

		public TBitBtn BtnClearAll;

		public TGroupBox gbSummary;

		public TLabel lbPercentile;

		public TEdit edPercentile;

		public TUpDown udPercentile;

		public TCheckBox chbResetPrior;

		internal TLra_ResultMgr m_ResultList;

		internal TLra_SummaryData m_SummaryData;

		internal TFilterGridFrm m_FilterGridForm;

		internal bool m_ClearAll;

		internal bool m_IsSummaryFilter;

		internal TStringList m_DimSummaryList;

		public void btnOkClick(object Sender)
		{
			TStringList tStringList = new TStringList();
			TLra_FilterData tLra_FilterData = null;
			try
			{
				tLra_FilterData = new TLra_FilterData();
				m_FilterGridForm.SetFilterObject(tLra_FilterData);
				string aAggFieldNamesList = "";
				// Only the first result is checked; a count above zero means the filter touches
				// aggregated fields and the user must confirm.
				int aggFieldsEffected = m_ResultList.GetResult(0).GetAggFieldsEffected(tLra_FilterData, ref aAggFieldNamesList);
				bool flag = true;
				if (aggFieldsEffected > 0)
				{
					Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(aAggFieldNamesList, tStringList, false);
					aAggFieldNamesList = "";
					int num = 0;
					// Build "a, b, c and d": items up to the third-from-last get a trailing ", ",
					// then the second-to-last, the ANDW joiner and the last. With 1 item only the
					// last is added; with 2, "a" + ANDW + "b".
					int num2 = tStringList.Count - 3;
					int num3 = num;
					if (num2 >= num3)
					{
						num2++;
						do
						{
							aAggFieldNamesList = aAggFieldNamesList + tStringList.Strings[num3] + ", ";
							num3++;
						}
						while (num3 != num2);
					}
					if (tStringList.Count >= 2)
					{
						aAggFieldNamesList += tStringList.Strings[tStringList.Count - 2];
						aAggFieldNamesList += LraConstants.Units.LraConstants.ANDW;
					}
					if (tStringList.Count >= 1)
					{
						aAggFieldNamesList = aAggFieldNamesList + tStringList.Strings[tStringList.Count - 1];
					}
					string text;
					// A single affected field gets the singular message ending, more than one the
					// plural ending.
					if (aggFieldsEffected == 1)
					{
						text = LraConstants.Units.LraConstants.MSG_GLOBAL_FILTER_AGG1 + aAggFieldNamesList + LraConstants.Units.LraConstants.MSG_GLOBAL_FILTER_AGG2_S;
					}
					else
					{
						text = LraConstants.Units.LraConstants.MSG_GLOBAL_FILTER_AGG1 + aAggFieldNamesList + LraConstants.Units.LraConstants.MSG_GLOBAL_FILTER_AGG2_M;
					}
					// The filter is applied only if the user picks OK (result 1); Cancel closes
					// the dialog with mrCancel and nothing is changed.
					ushort num4 = Lra_Functions.Units.Lra_Functions.MyMessageDlg(text, TMsgDlgType.mtInformation, TMsgDlgButtons.mbOKCancel, 524);
					flag = ((num4 == 1) ? true : false);
				}
				if (flag)
				{
					AssignUserFilterToGlobal(tLra_FilterData);
				}
				else
				{
					base.ModalResult = TModalResult.mrCancel;
				}
			}
			finally
			{
				((TStrings)tStringList).Free();
				// tLra_FilterData stays null if its constructor throws, so this Free runs on null
				// in that case.
				tLra_FilterData.Free();
			}
		}

		public void BtnClearAllClick(object Sender)
		{
			m_FilterGridForm.ClearFilter();
			m_ClearAll = true;
		}

		public void FormCreate(object Sender)
		{
			m_ClearAll = false;
			m_IsSummaryFilter = false;
			m_DimSummaryList = null;
		}

		public void CallHelp(object Sender)
		{
			Forms.Application.HelpContext(base.HelpContext);
		}

		public void FormDestroy(object Sender)
		{
			((TStrings)m_DimSummaryList)?.Free();
		}

		public void edPercentileChange(object Sender)
		{
			// Remember the caret so it can be put back after the text is rewritten below.
			int num = ((TCustomEdit)edPercentile).SelStart;
			string text = "";
			string text2 = edPercentile.Text;
			int num2 = text2?.Length ?? 0;
			if (!Lra_Functions.Units.Lra_Functions.CheckIfOnlyNumberString(edPercentile.Text))
			{
				text = edPercentile.Text;
				string text3 = "";
				int num4 = 1;
				string text4 = edPercentile.Text;
				int num3 = text4?.Length ?? 0;
				int num5 = num4;
				if (num3 >= num5)
				{
					num3++;
					do
					{
						// Keep only ASCII digits '0'..'9' (48..57); anything else typed or pasted
						// is dropped.
						int num6 = text[num5 - 1];
						if (num6 >= 48 && num6 <= 57)
						{
							text3 += text[num5 - 1];
						}
						num5++;
					}
					while (num5 != num3);
				}
				edPercentile.Text = text3;
			}
			if (edPercentile.Text != "")
			{
				// Clamp the percentile to 1..100; an empty box is left alone and is read as 90 by
				// GetAddSettings.
				if (SysUtils.StrToInt(edPercentile.Text) > 100)
				{
					edPercentile.Text = "100";
				}
				if (SysUtils.StrToInt(edPercentile.Text) == 0)
				{
					edPercentile.Text = "1";
				}
				string text5 = edPercentile.Text;
				int num7 = text5?.Length ?? 0;
				// If characters were removed, step the caret back one so it stays near where the
				// user typed.
				if (num7 < num2)
				{
					num--;
				}
				((TCustomEdit)edPercentile).SelStart = global::System.Math.Min(num7, num);
			}
		}

		internal void SetAddSettings(TSummaryFilterRec SummaryFilterRec)
		{
			// A percentile below 1 means the summary has none; the edit is disabled and greyed,
			// and GetAddSettings then returns -1.
			if (SummaryFilterRec.iPrecntile < 1)
			{
				edPercentile.Enabled = false;
				udPercentile.Enabled = false;
				edPercentile.Color = (TColor)(-16777201);
				return;
			}
			edPercentile.Enabled = true;
			udPercentile.Enabled = true;
			edPercentile.Color = (TColor)(-16777211);
			udPercentile.Position = SummaryFilterRec.iPrecntile;
		}

		internal TSummaryFilterRec GetAddSettings()
		{
			// Disabled edit returns -1, the same "no percentile" value SetAddSettings treats as
			// off.
			if (!edPercentile.Enabled)
			{
				return new TSummaryFilterRec
				{
					iPrecntile = (short)(-1)
				};
			}
			string text = edPercentile.Text;
			if (text == "")
			{
				text = "90";
			}
			return new TSummaryFilterRec
			{
				iPrecntile = (short)SysUtils.StrToInt(text)
			};
		}

		internal void AssignUserFilterToGlobal(TLra_FilterData aFilterObj)
		{
			if (!m_IsSummaryFilter)
			{
				// Without reset, each non-empty dimension of the current global filter that the
				// new filter lacks is cleared and added to it, so the old dimension is kept in the
				// filter with its values emptied.
				if (!chbResetPrior.Checked)
				{
					int num = 0;
					int num2 = m_ResultList.GetResult(0).GlobalFilter.GetDimensionObjCount() - 1;
					int num3 = num;
					if (num2 >= num3)
					{
						num2++;
						do
						{
							TLra_Dimension dimensionObj = m_ResultList.GetResult(0).GlobalFilter.GetDimensionObj(num3);
							if (!dimensionObj.IsEmpty() && aFilterObj.GetDimensionObj(dimensionObj.DimensionName) == null)
							{
								dimensionObj.ClearAll();
								aFilterObj.AddDimension(dimensionObj, true, false);
							}
							num3++;
						}
						while (num3 != num2);
					}
				}
				// Assign copies the built filter into the first result's global filter; the caller
				// still frees aFilterObj.
				m_ResultList.GetResult(0).GlobalFilter.Assign(aFilterObj);
			}
			else
			{
				// The percentile setting is stored before the summary filter is assigned.
				m_SummaryData.SetFilterAddInfo(GetAddSettings());
				m_SummaryData.SummaryFilter.Assign(aFilterObj);
			}
			// The reset choice is saved even in summary mode, where the checkbox is hidden.
			Lra_Functions.Units.Lra_Functions.CheckGGeneralSettingsFile(false).WriteBool("GlobalFilter", "ResetGraphsPriorFiltering", chbResetPrior.Checked);
		}

		public void InitData(TLra_ResultMgr ResultList)
		{
			m_ResultList = ResultList;
			// At least one result is required, since every later step reads result 0.
			if (ResultList.GetResultCount() == 0)
			{
				throw new EGlobalFilterException("No Results to filter");
			}
			// The grid form is built once; calling InitData again only reloads its data.
			if (m_FilterGridForm == null)
			{
				m_FilterGridForm = new TFilterGridFrm(this);
				m_FilterGridForm.Parent = FilterPanel;
				m_FilterGridForm.FilterGrid.ScrollBars = TScrollStyle.ssBoth;
				((TCustomDrawGrid)m_FilterGridForm.FilterGrid).set_ColWidths(0, 180);
				// Sum all column widths, first column fixed at 180, plus 10 pixels, so the grid
				// fits every column.
				int num = 0;
				int num2 = 0;
				int num3 = m_FilterGridForm.FilterGrid.ColCount - 1;
				int num4 = num2;
				if (num3 >= num4)
				{
					num3++;
					do
					{
						num += ((TCustomDrawGrid)m_FilterGridForm.FilterGrid).get_ColWidths(num4);
						num4++;
					}
					while (num4 != num3);
				}
				((TControl)m_FilterGridForm.FilterGrid).ClientWidth = num + 10;
				m_FilterGridForm.SetHelpContext(525);
				m_FilterGridForm.Align = TAlign.alClient;
				((TCustomForm)m_FilterGridForm).Show();
			}
			TLra_Result result = ResultList.GetResult(0);
			m_FilterGridForm.SetGridData(result.GlobalMetadata, result.GlobalFilter, false);
			chbResetPrior.Checked = Lra_Functions.Units.Lra_Functions.CheckGGeneralSettingsFile(false).ReadBool("GlobalFilter", "ResetGraphsPriorFiltering", false);
		}

		public void InitDataFromSummary(TLra_SummaryData SummaryData)
		{
			base.HelpContext = 619;
			m_ResultList = SummaryData.ResultManager;
			m_IsSummaryFilter = true;
			base.Caption = LraConstants.Units.LraConstants.AS_FILTER_CAP;
			chbResetPrior.Visible = false;
			m_SummaryData = SummaryData;
			if (m_FilterGridForm == null)
			{
				m_FilterGridForm = new TFilterGridFrm(this);
				m_FilterGridForm.Parent = FilterPanel;
				m_FilterGridForm.FilterGrid.ScrollBars = TScrollStyle.ssBoth;
				((TCustomDrawGrid)m_FilterGridForm.FilterGrid).set_ColWidths(0, 180);
				int num = 0;
				int num2 = 0;
				int num3 = m_FilterGridForm.FilterGrid.ColCount - 1;
				int num4 = num2;
				if (num3 >= num4)
				{
					num3++;
					do
					{
						num += ((TCustomDrawGrid)m_FilterGridForm.FilterGrid).get_ColWidths(num4);
						num4++;
					}
					while (num4 != num3);
				}
				((TControl)m_FilterGridForm.FilterGrid).Width = num + 10;
				m_FilterGridForm.SetHelpContext(619);
				m_FilterGridForm.Align = TAlign.alClient;
				((TCustomForm)m_FilterGridForm).Show();
			}
			TLra_ResultMgr resultList = m_ResultList;
			// The dimension name list is built once and kept until FormDestroy frees it.
			if (m_DimSummaryList == null)
			{
				m_DimSummaryList = new TStringList();
				resultList.GlobalMetadata.GetMTDGroupDimNamesList(ref m_DimSummaryList, SummaryData.slGroupNames, resultList.DataCollectionInfo.DataCreationMode);
			}
			SetAddSettings(SummaryData.GetFilterAddInfo());
			m_FilterGridForm.RelevantDimNames = m_DimSummaryList;
			((TControl)gbSummary).Parent = m_FilterGridForm;
			gbSummary.Visible = true;
			m_FilterGridForm.SetGridData(resultList.GlobalMetadata, SummaryData.SummaryFilter, false);
		}

		[Browsable(false)]
		public bool ClearAllSet => m_ClearAll;

		static TGlobalFilterFrm()
		{
		}

		public TGlobalFilterFrm(Component AOwner)
			: base(AOwner)
		{
		}

		[Borland.Delphi.TIdentifier("CreateNew")]
		public TGlobalFilterFrm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In] [DefaultParameterValue(default(TCustomForm.__n0be0df517a220723ab663310))] TCustomForm.__n0be0df517a220723ab663310 Reserved)
			: base(AOwner, Dummy, Reserved)
		{
		}
	}
}
