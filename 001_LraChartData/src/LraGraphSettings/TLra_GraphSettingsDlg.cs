/*
 * Edits a chart's filter and group-by settings. A filter grid fills FilterPanel, and two list
 * boxes move dimension names between available and grouped, with up and down buttons to reorder
 * the grouping. GetData loads both from the chart's data object and copies the current filter and
 * group-by into m_OldFilterObj and m_OldGroupByObj. ApplyFilter writes the grid and the list back
 * and may warn about aggregated fields, CancelFilter restores the copies, and ApplyDefaultFilter
 * resets the data to defaults and reloads. GetData must run before these three, since they use the
 * grid or the copies it creates.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using LraConstants;
using LRTypes;
using graphmetadatainfo;
using LraChartData;
using filterdata;
using FilterGridForm;
using groupbydata;
using dimension;
using data;
using Lra_Functions;
using LRView;
using LraChart;
using Workarounds;

namespace LraGraphSettings
{
    [TUnitNameAttribute("LraGraphSettings")]
    public class TLra_GraphSettingsDlg : TLra_ChartView
    {
        public TPanel Panel1;
        public TBitBtn btnGroupUp;
        public TBitBtn btnGroupDown;
        public TLabel Label2;
        public TPanel FilterPanel;
        public TListBox DimensionListBox;
        public TListBox GroupByListBox;
        public TBitBtn btnAdd;
        public TBitBtn btnRemove;
        public TLabel Label3;
        public TLabel TitleLabel;
        public TLabel Label4;
        public TLabel Label6;
        public TBitBtn BtnCancel;
        public TBitBtn btnHelp;
        public TBitBtn BtnDefault;
        public TBitBtn BtnOk;
        internal TLra_GraphMetaDataInfo m_DimensionInfo;
        internal TLra_FilterData m_FilterObj;
        /// <summary>
        /// Snapshot made by GetData and used by CancelFilter; this dialog creates both snapshots
        /// and frees them in Destroy.
        /// </summary>
        internal TLra_FilterData m_OldFilterObj;
        internal TLra_GroupByData m_OldGroupByObj;
        /// <summary>
        /// Created once by GetData with this form as owner and reused on later reloads.
        /// </summary>
        internal TFilterGridFrm m_FilterGridForm;

        public void AddGroupByItem(object Sender)
        {
            MoveFromListBoxToListBox(DimensionListBox, GroupByListBox);
            // Add is disabled once the last available dimension has moved, leaving nothing to add.
            if (DimensionListBox.Items.Count == 0)
            {
                btnAdd.Enabled = false;
            }
        }

        public void RemoveGroupByItem(object Sender)
        {
            MoveFromListBoxToListBox(GroupByListBox, DimensionListBox);
            if (GroupByListBox.Items.Count == 0)
            {
                btnRemove.Enabled = false;
            }
            // Refreshes the group-by button states after the removal.
            GroupByListBoxClick(Sender);
        }

        /// <summary>
        /// Add goes off, Remove follows whether the list has items, and the arrows depend on
        /// position; with three items, index 0 enables only Down, index 2 only Up and index 1 both,
        /// while a single item or no selection disables both.
        /// </summary>
        public void GroupByListBoxClick(object Sender)
        {
            btnAdd.Enabled = false;
            int ItemsCount = GroupByListBox.Items.Count;
            if (ItemsCount != 0)
            {
                btnRemove.Enabled = true;
            }
            int ItemIndex = GroupByListBox.ItemIndex;
            if (ItemsCount <= 1 || ItemIndex == -1)
            {
                btnGroupUp.Enabled = false;
                btnGroupDown.Enabled = false;
            }
            else if (ItemIndex == 0)
            {
                btnGroupUp.Enabled = false;
                btnGroupDown.Enabled = true;
            }
            else if (ItemIndex == ItemsCount - 1)
            {
                btnGroupUp.Enabled = true;
                btnGroupDown.Enabled = false;
            }
            else if (ItemIndex != -1)
            {
                btnGroupUp.Enabled = true;
                btnGroupDown.Enabled = true;
            }
        }

        public void DimensionListBoxClick(object Sender)
        {
            btnAdd.Enabled = true;
            btnRemove.Enabled = false;
        }

        /// <summary>
        /// Swaps the selected item with the one above and keeps it selected; this relies on Up
        /// being enabled only when the selection is below the first item, then refreshes the
        /// buttons for the new position.
        /// </summary>
        public void btnGroupUpClick(object Sender)
        {
            GroupByListBox.Items.Exchange(GroupByListBox.ItemIndex, GroupByListBox.ItemIndex - 1);
            GroupByListBox.ItemIndex = GroupByListBox.ItemIndex - 1;
            GroupByListBoxClick(this);
        }

        public void btnGroupDownClick(object Sender)
        {
            GroupByListBox.Items.Exchange(GroupByListBox.ItemIndex, GroupByListBox.ItemIndex + 1);
            GroupByListBox.ItemIndex = GroupByListBox.ItemIndex + 1;
            GroupByListBoxClick(this);
        }

        /// <summary>
        /// Appends the selected item to the end of ToListBox and removes it from FromListBox; with
        /// no selection (ItemIndex -1) nothing moves.
        /// </summary>
        internal void MoveFromListBoxToListBox(TListBox FromListBox, TListBox ToListBox)
        {
            int itemIndex = FromListBox.ItemIndex;
            if (itemIndex != -1)
            {
                ToListBox.Items.Add(FromListBox.Items[FromListBox.ItemIndex]);
                FromListBox.Items.Delete(itemIndex);
            }
        }

        /// <summary>
        /// Disposed_ makes a second call do nothing. Only the two snapshot objects are freed here;
        /// the filter, group-by and dimension info objects come from the chart data.
        /// </summary>
        public override void Destroy()
        {
            if (!Disposed_)
            {
                if ((object)m_OldFilterObj != null)
                {
                    m_OldFilterObj.Free();
                }
                if ((object)m_OldGroupByObj != null)
                {
                    m_OldGroupByObj.Free();
                }
                base.Destroy();
                Disposed_ = true;
            }
        }

        protected internal override void GetData()
        {
            // Both lists are rebuilt from scratch, so calling GetData again, as ApplyDefaultFilter
            // does, leaves no stale entries.
            DimensionListBox.Clear();
            GroupByListBox.Clear();
            Borland.Vcl.TStringList AvailableGroupBy;
            TLra_ChartData ChartData = Chart.GetChartDataObject().GetDataObject();
            m_DimensionInfo = ChartData.GetDimensionInfo();
            m_FilterObj = ChartData.GetFilterObject();
            TLra_GroupByData GroupByObj = ChartData.GetGroupByObject();
            // The snapshots are created on first use and overwritten by Assign on every call, so
            // after ApplyDefaultFilter they hold the defaulted settings.
            if ((object)m_OldFilterObj == null)
            {
                m_OldFilterObj = new TLra_FilterData();
            }
            m_OldFilterObj.Assign(m_FilterObj);
            if ((object)m_OldGroupByObj == null)
            {
                m_OldGroupByObj = new TLra_GroupByData();
            }
            m_OldGroupByObj.Assign(GroupByObj);
            int GroupByItemsCount = GroupByObj.GroupByItemsCount;
            string Item = null;
            // Grouped items are listed in the group-by object's order, which becomes the order
            // shown in the list box.
            for (int i = 0; i < GroupByItemsCount; i++)
            {
                GroupByObj.GetGroupByItem(i, ref Item);
                GroupByListBox.Items.Add(Item);
            }
            AvailableGroupBy = ChartData.GetAvailableGroupBy();
            int AvailableCount = AvailableGroupBy.Count;
            // Dimensions already grouped are left out of the available list, so a name appears in
            // only one of the two lists.
            for (int j = 0; j < AvailableCount; j++)
            {
                if (GroupByListBox.Items.IndexOf(AvailableGroupBy[j]) == -1)
                {
                    DimensionListBox.Items.Add(AvailableGroupBy[j]);
                }
            }
            // The available list is freed here once its names are copied.
            AvailableGroupBy.Free();
            // The grid is built only on the first call; edge filtering is turned off when the
            // chart data reports it is never affected by the edge filter, and help context 524
            // matches the hosting dialog's help button.
            if ((object)m_FilterGridForm == null)
            {
                m_FilterGridForm = new TFilterGridFrm(this);
                m_FilterGridForm.Parent = FilterPanel;
                m_FilterGridForm.EnableLikes = true;
                m_FilterGridForm.TimeEdgeFilter = ChartData.GetResultObj().GetSesLevelTimeEdgeFilter();
                if (ChartData.IsNeverEfectedByEdgFilter())
                    m_FilterGridForm.TimeEdgeFilter.bFilterEdges = false;
                m_FilterGridForm.SetHelpContext(524);
                m_FilterGridForm.Align = TAlign.alClient;
                m_FilterGridForm.Show();
            }
            // Runs on every call so the grid shows the current dimension info and filter.
            m_FilterGridForm.SetGridData(m_DimensionInfo, m_FilterObj, false);
            TitleLabel.Caption = Chart.ChartTitle;
        }

        /// <summary>
        /// Returns true as soon as any dimension of BasicDom has a same-named dimension in
        /// FilterObj, and false when none does or BasicDom has no dimensions.
        /// </summary>
        public bool IfOneDomationIsMaching(TLra_GraphMetaDataInfo BasicDom, TLra_FilterData FilterObj)
        {
            int DimCount = BasicDom.DimensionsCount;
            TLra_Dimension DimToChange;
            for (int i = 0; i < DimCount; i++)
            {
                DimToChange = BasicDom.GetDimensionObj(i);
                if ((object)FilterObj.GetDimensionObj(DimToChange.DimensionName) != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Copies into BaseDataObj's additional filter each dimension that DataObj's additional
        /// filter holds and that BaseDataObj's meta info also lists; dimensions known only to
        /// DataObj are skipped.
        /// </summary>
        public void FillMissingDomations(TLra_Data DataObj, TLra_Data BaseDataObj)
        {
            TLra_Dimension DimToChange;
            TLra_FilterData Filter2Change = DataObj.FilterObj.AdditionalFilter;
            TLra_FilterData BasicFilter = BaseDataObj.FilterObj.AdditionalFilter;
            TLra_GraphMetaDataInfo BasicDom = BaseDataObj.GraphMetaDataInfoObj;
            int DimCount = BasicDom.DimensionsCount;
            for (int i = 0; i < DimCount; i++)
            {
                DimToChange = BasicDom.GetDimensionObj(i);
                if ((object)Filter2Change.GetDimensionObj(DimToChange.DimensionName) != null)
                {
                    BasicFilter.AddDimension(Filter2Change.GetDimensionObj(DimToChange.DimensionName), true, false);
                }
            }
        }

        public void ApplyFilter()
        {
            TLra_GroupByData GroupByObj;
            TLra_ChartData ChartData = Chart.GetChartDataObject().GetDataObject();
            // The chart data's filter and group-by are cleared first; the group-by is refilled
            // from the list box at the end.
            ChartData.ClearFilterAndGroupBy(false);
            m_FilterObj = m_FilterGridForm.ChangeOriginalFilter();
            // When aggregation applies, the user is told if any filtered dimension or grouped item
            // is one of the aggregated fields; the message only informs, and the settings are
            // still applied.
            if (ChartData.IsAggregationEfected())
            {
                string aggFldLst = ChartData.GetResultObj().GetAggFieldsUI();
                string cLst;
                TStringList ResultLst = new Borland.Vcl.TStringList();
                // Splits the comma-delimited field names so each can be matched by exact name with
                // IndexOf.
                Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(aggFldLst, ResultLst, false);
                bool bExistAggFld = false;
                TLra_Dimension Dimension;
                int DimensionCount = m_FilterObj.DimensionCount;
                for (int i = 0; i < DimensionCount; i++)
                {
                    Dimension = m_FilterObj.GetDimensionObj(i);
                    int _pos = ResultLst.IndexOf(Dimension.DimensionName);
                    if (_pos != -1)
                    {
                        bExistAggFld = true;
                        break;
                    }
                }
                // Group-by names are checked only if no filter dimension matched.
                if (!bExistAggFld)
                {
                    int GroupByCount = GroupByListBox.Items.Count;
                    for (int i = 0; i < GroupByCount; i++)
                    {
                        int _pos = ResultLst.IndexOf(GroupByListBox.Items[i]);
                        if (_pos != -1)
                        {
                            bExistAggFld = true;
                            break;
                        }
                    }
                }
                ResultLst.Free();
                if (bExistAggFld)
                {
                    string msgToShow;
                    // With two or more fields, cLst is taken as the tail from the last comma and
                    // aggLen as the length before it; e.g. "A,B,C" with tail ",C" keeps "A,B",
                    // then appends the tail with its comma replaced by the ANDW text, and the
                    // multi-field message ending is used.
                    if (Lra_Functions.Units.Lra_Functions.CountCharsInString(aggFldLst, ',') > 0)
                    {
                        cLst = Workarounds.Units.Workarounds.AnsiStrRScan(aggFldLst, ',');
                        int aggLen = (aggFldLst?.Length ?? 0) - (cLst?.Length ?? 0);
                        if (aggFldLst == null)
                        {
                            aggFldLst = string.Empty;
                        }
                        if (aggLen > aggFldLst.Length)
                        {
                            aggFldLst = aggFldLst.PadRight(aggLen);
                        }
                        else
                        {
                            aggFldLst = aggFldLst.Substring(0, aggLen);
                        }
                        // With empty replace flags only the first comma is replaced, which is the
                        // only one in the tail.
                        cLst = Borland.Vcl.Units.SysUtils.StringReplace(cLst, ",", Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:ANDW"), default(Borland.Vcl.TReplaceFlags));
                        aggFldLst += cLst;
                        msgToShow = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_DRILL_TO_AGG1") + aggFldLst + Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_DRILL_TO_AGG2_M");
                    }
                    else
                    {
                        // A single field uses the single-field message ending.
                        msgToShow = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_DRILL_TO_AGG1") + aggFldLst + Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_DRILL_TO_AGG2_S");
                    }
                    Lra_Functions.Units.Lra_Functions.MyMessageDlg(msgToShow, Borland.Vcl.TMsgDlgType.mtInformation, Borland.Vcl.TMsgDlgButtons.mbOK, 524);
                }
            }
            // The group-by is rebuilt in the list box's order, so the order set with the up and
            // down buttons is kept.
            GroupByObj = ChartData.GetGroupByObject();
            GroupByObj.ClearAll();
            int ItemsCount = GroupByListBox.Items.Count;
            for (int i = 0; i < ItemsCount; i++)
            {
                GroupByObj.AddGroupByItem(GroupByListBox.Items[i]);
            }
        }

        public void CancelFilter()
        {
            TLra_ChartData ChartData = Chart.GetChartDataObject().GetDataObject();
            // Puts back the filter and group-by captured by the last GetData, which must have run
            // so the snapshots exist.
            ChartData.GetFilterObject().Assign(m_OldFilterObj);
            ChartData.GetGroupByObject().Assign(m_OldGroupByObj);
        }

        public void ApplyDefaultFilter()
        {
            m_FilterGridForm.ClearFilter();
            TLra_ChartData DataObj;
            // For these chart types the chart data object is used as TLra_MultiChartData and the
            // defaults go to its inner data object; other types apply them to the chart data
            // object itself.
            if (Chart.GetChartType() == LRTypes.TLra_ChartType.ctChart || Chart.GetChartType() == LRTypes.TLra_ChartType.ctPieChart || Chart.GetChartType() == LRTypes.TLra_ChartType.ctCombiChart || Chart.GetChartType() == LRTypes.TLra_ChartType.ctStackChart || Chart.GetChartType() == LRTypes.TLra_ChartType.ctHasupChart || Chart.GetChartType() == LRTypes.TLra_ChartType.ctHasupStackChart
            )
            {
                DataObj = (Chart.GetChartDataObject() as TLra_MultiChartData).GetDataObject();
            }
            else
            {
                DataObj = Chart.GetChartDataObject();
            }
            DataObj.SetGraphDefaults(true);
            // Reloads the lists, the grid and the snapshots from the defaulted data.
            GetData();
        }

        /// <summary>
        /// Method to handle page change
        /// </summary>
        public void TabMoved()
        {
            // Called by the hosting dialog when another tab is selected; closes any editors open
            // in the filter grid, which GetData must already have created.
            m_FilterGridForm.CloseAllEditors();
        }

        /// <summary>
        /// Method to show the settings widnow with the filter tab only
        /// </summary>
        public void ViewFilterOnly()
        {
            Panel1.Visible = false;
            // Shrinks the form by the height of the hidden panel.
            this.Height = Height - Panel1.Height;
        }

        /// <summary>
        /// Method to show the settings window with the group by tab only
        /// </summary>
        public void ViewGroupByOnly()
        {
            FilterPanel.Visible = false;
            // Moves Panel1 up into the filter panel's place and ends the form at Panel1's height
            // below that point.
            Panel1.Top = FilterPanel.Top;
            this.Height = (FilterPanel.Top + Panel1.Height);
        }

        [Browsable(false)]
        public TFilterGridFrm FilterGridForm
        {
            get
            {
                // Null until GetData has created the grid.
                TFilterGridFrm result;
                result = m_FilterGridForm;
                return result;
            }
        }
        static TLra_GraphSettingsDlg()
        {
            // Runs the LraGraphSettings unit type's class constructor first, so that unit is set
            // up before this class is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.LraGraphSettings).TypeHandle);
        }

        public TLra_GraphSettingsDlg(System.ComponentModel.Component AOwner) : base(AOwner)
        {

        }

        public TLra_GraphSettingsDlg(System.ComponentModel.Component AOwner, TLra_Chart Document) : base(AOwner, Document)
        {

        }

        [TIdentifierAttribute("CreateNew")]
        public TLra_GraphSettingsDlg(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault), In()] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 a) : base(AOwner, Dummy, a)
        {

        }
    }
}
