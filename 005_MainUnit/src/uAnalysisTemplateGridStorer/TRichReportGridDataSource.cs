namespace uAnalysisTemplateGridStorer
{
    #region Interface

    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using Analysis.Reporting;
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using cxCheckBox;
    using cxClasses;
    using cxEdit;
    using cxGrid;
    using cxGridCustomTableView;
    using cxGridCustomView;
    using cxGridTableView;
    using cxTextEdit;
    using QGridMemoryDataSource;
    using VCLHack.Units;
    #endregion Interface

    #region Implementation

    /// <summary>
    /// Implementation of Pascal unit uAnalysisTemplateGridStorer in file uAnalysisTemplateGridStorer.pas.
    /// </summary>
    [TUnitName("uAnalysisTemplateGridStorer")]
    public class TRichReportGridDataSource : TQGMemDataSource
    {
        internal TAnalysisTemplateReports FAnalysisReportList;
        internal ReportTemplateList FRichReportList;

        /// <summary>
        /// Index must lie in 0..Count-1 of the per-template settings list; anything else raises
        /// ERichReportGridDataSource instead of an out-of-range list error.
        /// </summary>
        internal TAnalysisTemplateGridItem GetItem(
            [In] int aIndex)
        {
            TAnalysisTemplateGridItem result;

            if ((aIndex >= 0) && (aIndex < this.FAnalysisReportList.Count))
            {
                result = this.FAnalysisReportList[aIndex];
            }

            else
            {
                throw new ERichReportGridDataSource(SysUtils.Format("TRichReportGridDataSource.GetItem: Index " +
                    "\"%d\"" + " is out of bounds.", new object[] { aIndex }));
            }

            return result;
        }

        /// <summary>
        /// Appends a fresh settings item with no template name; the caller must set TemplateName,
        /// or GetItemByName will never find it.
        /// </summary>
        internal TAnalysisTemplateGridItem AddItem()
        {
            var item = new TAnalysisTemplateGridItem();
            this.FAnalysisReportList.Add(item);
            return item;
        }

        protected internal override void InternalClear()
        {
            this.FAnalysisReportList.Clear();
        }

        /// <summary>
        /// Rows come from the template list, not the settings list, so a template with no settings
        /// item still gets a row; a null template list gives zero rows.
        /// </summary>
        protected internal override int GetRecordCount()
        {
            int result;
            if (this.FRichReportList != null)
            {
                result = this.FRichReportList.Count;
            }

            else
            {
                result = 0;
            }

            return result;
        }

        /// <summary>
        /// Column ids are 0 selected, 1 title, 2 Word, 3 Excel, 4 PDF, 5 HTML, and must match the
        /// order CustomizeColumns adds them.
        /// </summary>
        // returns a Variant
        protected internal override object GetValue(
            object ARecordHandle,
            object AItemHandle)
        {
            int num, index;

            var result = Variants.Null;
            if (this.FRichReportList != null)
            {
                index = (int)ARecordHandle;
                num = (AItemHandle as cxGridCustomTableView.TcxGridItemDataBinding).Item.ID;

                if (!this.IsRecordIndexGood(index))
                {
                    throw new ERichReportGridDataSource(SysUtils.Format(
                        "Wrong row number %d", new object[] { index }));
                }

                // Ids outside 0..5 raise before the template list is touched.
                if ((num < 0) || (num >= 6))
                {
                    this.RaiseInvalidColumnNumber(num);
                }

                ReportTemplate item = this.FRichReportList.GetByIndex(index);
                // The title is read from the template itself, so it shows even when no settings
                // item exists for that template.
                if (num == 1)
                {
                    result = item.Title;
                    return result;
                }

                // Settings are matched to the row by template name, not by position, so the two
                // lists may differ in order and length.
                TAnalysisTemplateGridItem item2 = this.GetItemByName(item.Name);
                if (item2 != null)
                {
                    switch (num)
                    {
                        case 0:
                            result = item2.Selected;
                            return result;

                        case 1:
                            break;

                        case 2:
                            result = item2.Word;
                            return result;

                        case 3:
                            result = item2.Excel;
                            return result;

                        case 4:
                            result = item2.PDF;
                            return result;

                        case 5:
                            result = item2.HTML;
                            return result;
                    }

                    result = Variants.Null;
                }

                else
                {
                    // A template with no settings item shows every checkbox column as unchecked.
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// The grid is read-only through the data source; changes go through InvertExportValue
        /// instead.
        /// </summary>
        protected internal override void SetValue(
            object ARecordHandle,
            object AItemHandle,
            [In] object AValue)
        {
            throw new ERichReportGridDataSource("SetValue is not supported");
        }

        protected internal override object AppendRecord()
        {
            throw new ERichReportGridDataSource("AppendRecord is not supported");
        }

        protected internal override object InsertRecord(
            object ARecordHandle)
        {
            throw new ERichReportGridDataSource("InsertRecord is not supported");
        }

        protected internal override void DeleteRecord(
            object ARecordHandle)
        {
            throw new ERichReportGridDataSource("DeleteRecord is not supported");
        }

        protected internal void AddColumn(
            TcxGridTableView aView,
            string aTitle,
            int aWidth,
            bool aIsCheckBox)
        {
            if (aView != null)
            {
                var column = aView.CreateColumn() as TcxGridColumn;
                // The name is built from the column count before this column is added, so columns
                // are named Column0, Column1 and so on in the order they are created.
                column.Name = "Column" + SysUtils.IntToStr(aView.ColumnCount);
                column.Caption = aTitle;
                column.Width = aWidth;
                // Editing stays off even for checkboxes; clicks are expected to toggle values
                // through InvertExportValue.
                column.Options.Editing = false;

                if (aIsCheckBox)
                {
                    column.PropertiesClassName = "TcxCheckBoxProperties";
                    (column.Properties as TcxCheckBoxProperties).Alignment = TAlignment.taLeftJustify;
                }
                else
                {
                    column.PropertiesClassName = "TcxTextEditProperties";
                    column.Properties.Alignment.Horz = TAlignment.taLeftJustify;
                }
            }
        }

        protected internal void RaiseInvalidColumnNumber(
            [In] int aColNumber)
        {
            throw new ERichReportGridDataSource(SysUtils.Format("Wrong column number %d",
                new object[] { aColNumber }));
        }

        #region Properties

        [Browsable(false)]
        public TAnalysisTemplateGridItem this[[In] int aIndex]
        {
            get
            {
                TAnalysisTemplateGridItem result = this.GetItem(aIndex);
                return result;
            }
        }

        [Browsable(false)]
        public int Count
        {
            get
            {
                int result = this.GetRecordCount();
                return result;
            }
        }
        #endregion Properties

        /// <summary>
        /// Linear scan with no early exit, so if two items share a name, the last one wins; returns
        /// null when none match.
        /// </summary>
        public TAnalysisTemplateGridItem GetItemByName(
            [In] string aTemplateName)
        {
            TAnalysisTemplateGridItem current;
            int count, num2;

            TAnalysisTemplateGridItem result = null;
            int num = 0;
            // count becomes the exclusive upper bound; with an empty list it is -1 and the loop is
            // skipped.
            count = this.FAnalysisReportList.Count - 1;
            num2 = num;
            if (count >= num2)
            {
                count++;
                do
                {
                    current = this[num2];
                    if (global::VCLHack.Units.VCLHack.IsStringsEqu(current.TemplateName, aTemplateName))
                    {
                        result = current;
                    }

                    num2++;
                }
                
                while (num2 != count);
            }

            return result;
        }

        public void DeleteItem(
            [In] int aIndex)
        {
            try
            {
                this.FAnalysisReportList.Delete(aIndex);
            }
            catch (Exception E)
            {
                throw new ERichReportGridDataSource(SysUtils.Format("TRichReportGridDataSource.DeleteItem: \"%s\"",
                    new object[] { E.Message }));
            }
        }
        
        /// <summary>
        /// Only the settings list is required; a null template list is accepted and gives an empty
        /// grid.
        /// </summary>
        public static TRichReportGridDataSource CreateDataSource(
            TcxGridTableView aView,
            TAnalysisTemplateReports aAnalysisTemplateReportsList,
            ReportTemplateList aRichReportList)
        {
            if (aAnalysisTemplateReportsList == null)
            {
                throw new ERichReportGridDataSource(
                    "TRichReportGridDataSource.Initialize: rich report list object is not set.");
            }

            // The cast assumes CreateForView builds an instance of this class.
            TRichReportGridDataSource Result = (TRichReportGridDataSource)CreateForView(Borland.Delphi.TClass.Of(typeof(TRichReportGridDataSource)), aView, true);
            Result.FAnalysisReportList = aAnalysisTemplateReportsList;
            Result.FRichReportList = aRichReportList;
            return Result;
        }
        
        #region TQGMemDataSource
        public override void CustomizeColumns(
            TcxGridTableView aView,
            [DefaultParameterValue(false)] bool DoBestFit)
        {
            if (aView != null)
            {
                aView.BeginUpdate();
                try
                {
                    aView.ClearItems();
                    this.AddColumn(aView, "", 15, true);
                    this.AddColumn(aView, Units.uAnalysisTemplateGridStorer.TemplateTitleColumn, 200, false);
                    this.AddColumn(aView, Units.uAnalysisTemplateGridStorer.TemplateWordColumn, 60, true);
                    this.AddColumn(aView, Units.uAnalysisTemplateGridStorer.TemplateExcelColumn, 60, true);
                    this.AddColumn(aView, Units.uAnalysisTemplateGridStorer.TemplatePdfColumn, 60, true);
                    this.AddColumn(aView, Units.uAnalysisTemplateGridStorer.TemplateHtmlColumn, 60, true);
                }
                finally
                {
                    aView.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Must stay equal to the number of AddColumn calls in CustomizeColumns and the 0..5 range
        /// checked in GetValue.
        /// </summary>
        public override int GetColumnCountEx()
        {
            int result = 6;
            return result;
        }
        #endregion TQGMemDataSource


        /// <summary>
        /// Flips one export flag for the row's template and creates the settings item on first use,
        /// so settings exist only for templates the user has touched.
        /// </summary>
        public void InvertExportValue(
            TcxGridTableView aView,
            [In] int aRecordIndex,
            [In] int aColIndex,
            [In, DefaultParameterValue(true)] bool aDoUpdate)
        {
            if ((aView == null) || (this.FRichReportList == null)) return;
            
            TAnalysisTemplateGridItem itemByName;
            ReportTemplate item;

            if (!this.IsRecordIndexGood(aRecordIndex))
                throw new ERichReportGridDataSource(SysUtils.Format(
                    "InvertExportValue : Record Index is wrong (%d)", new object[] { aRecordIndex }));

            if ((aColIndex < 0) || (aColIndex >= 6))
                this.RaiseInvalidColumnNumber(aColIndex);

            item = this.FRichReportList.GetByIndex(aRecordIndex);
            itemByName = this.GetItemByName(item.Name);
            if (itemByName == null)
            {
                itemByName = this.AddItem();
                itemByName.TemplateName = item.Name;
            }

            // Column 1, the title, is not a flag and falls through unchanged, but a settings item
            // may still have been created above.
            switch (aColIndex)
            {
                case 0:
                    itemByName.Selected = !itemByName.Selected;
                    break;

                case 2:
                    itemByName.Word = !itemByName.Word;
                    break;

                case 3:
                    itemByName.Excel = !itemByName.Excel;
                    break;

                case 4:
                    itemByName.PDF = !itemByName.PDF;
                    break;

                case 5:
                    itemByName.HTML = !itemByName.HTML;
                    break;
            }

            // Pass false to batch several toggles and refresh the grid once afterwards.
            if (aDoUpdate) this.DataChanged();
        }

        /// <summary>
        /// Shares both list references with the source rather than copying them, so later changes
        /// show through both data sources.
        /// </summary>
        public void Assign(
            TRichReportGridDataSource aInputObj)
        {
            this.FRichReportList = aInputObj.FRichReportList;
            this.FAnalysisReportList = aInputObj.FAnalysisReportList;
        }
    }
    #endregion Implementation
}
