/*
 * Edits a min/max range for each value of a related continuous dimension in a three-column grid
 * (name, min, max) and builds a filter from the edited rows. SetGridData must run first: it fills
 * one row per source value, overlays any existing filter ranges, and creates the filter object the
 * form owns. BtnOKClick reads the rows back, keeps the dialog open on out-of-range or non-numeric
 * input, and stores only ranges narrower than the source. Stored values are scaled by 10000:
 * GetNumStr divides for display and BtnOKClick multiplies typed text back.
 */
namespace RelatedDimGridForm
{
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using dimension;
    using global::LraBaseForm;
    using global::LraConstants.Units;
    using global::Lra_Functions.Units;
    using LRTypes;
    using metadata;
    using Microsoft.Win32;
    using RelatedDimGridForm.Units;
    using System;
    using System.ComponentModel;
    
    [TUnitName("RelatedDimGridForm")]
    public class TRelatedDimForm : TAForm
    {
        
        public TStringGrid DimensionGrid;
        
        public TBitBtn BtnOK;
        
        public TBitBtn BtnCancel;
        
        /// <summary>
        /// Source dimension whose values set the allowed range for each row; only the reference is
        /// held, it is not freed here.
        /// </summary>
        internal TLra_Dimension m_DimValueObj;

        /// <summary>
        /// Filter built by this form; it is freed on each SetGridData and in Destroy, so its
        /// lifetime is tied to the form.
        /// </summary>
        internal TLra_Dimension m_FilterDimensionObj;
        
        public void FormCreate(object Sender)
        {
            // Row 0 is the header row; column 0 is doubled in width to hold the value names.
            DimensionGrid.set_Cells(1, 0, LraConstants.MIN_STR);
            DimensionGrid.set_Cells(2, 0, LraConstants.MAX_STR);
            DimensionGrid.set_ColWidths(0, DimensionGrid.DefaultColWidth << 1);
        }
        
        public void BtnOKClick(object Sender)
        {
            // The filter is rebuilt from scratch on every OK click, so a validation failure leaves
            // it holding only the rows accepted before the failing one.
            m_FilterDimensionObj.ClearAll();
            
            int Index = 0;
            
            try
            {
                double min;
                double max;
                // Row 0 is the header, so data rows run from 1 to RowCount-1 and dimension value
                // Index sits in grid row Index+1.
                int LoopTo = DimensionGrid.RowCount - 1 - 1;
                for (Index = 0; Index <= LoopTo; Index++)
                {
                    TRelatedContinuousDimensionValue dimVal = default;
                    m_DimValueObj.GetDimensionValue(Index, ref dimVal);
                    // Typed text is scaled to stored units, e.g. "12.5" becomes 125000, then
                    // rounded to 4 decimals to drop floating-point noise.
                    min = global::System.Math.Round(SysUtils.StrToFloat(DimensionGrid.get_Cells(1, Index + 1)) * 10000.0, 4);
                    max = global::System.Math.Round(SysUtils.StrToFloat(DimensionGrid.get_Cells(2, Index + 1)) * 10000.0, 4);
                    long MinVal = RelatedDimGridForm.TruncLikeWhole(min);
                    long MaxVal = RelatedDimGridForm.TruncLikeWhole(max);
                    long wholeMin = RelatedDimGridForm.TruncLikeWhole(dimVal.Value.min);
                    long wholeMax = RelatedDimGridForm.TruncLikeWhole(dimVal.Value.max);
                    
                    // Rejects a range that is wider than the source or inverted; the row is reset
                    // to the source range and ModalResult 0 keeps the modal dialog open.
                    if ((MinVal < wholeMin) || (MaxVal > wholeMax) || (min > max))
                    {
                        Lra_Functions.MyMessageBox(LraConstants.MAX_SMALLER_THEN_MIN1 + dimVal.BaseDimensionValue + LraConstants.MAX_SMALLER_THEN_MIN2, Forms.Application.Title, 48);
                        DimensionGrid.set_Cells(1, Index + 1, GetNumStr(dimVal.Value.min));
                        DimensionGrid.set_Cells(2, Index + 1, GetNumStr(dimVal.Value.max));
                        ModalResult = 0;
                        return;
                    }
                    
                    // Only a narrowed range becomes a filter entry, so a row left equal to the
                    // source range adds nothing; the stored min and max are the rounded scaled
                    // values, not the whole-number forms used for the comparison.
                    if ((MinVal > wholeMin) || (MaxVal < wholeMax))
                    {
                        TRelatedContinuousDimensionValue FilterVal = default;
                        FilterVal.BaseDimensionValue = dimVal.BaseDimensionValue;
                        FilterVal.Value.min = min;
                        FilterVal.Value.max = max;
                        m_FilterDimensionObj.AddDimensionValue(FilterVal);
                    }
                }
            }
            catch (EConvertError)
            {
                Lra_Functions.MyMessageBox(LraConstants.NOT_VALID_NUMBER, Forms.Application.Title, 48);
                ModalResult = 0;
                return;
            }
        }
        
        /// <summary>
        /// Widens column Index to fit Text plus 45 pixels, capped at 280, and never narrows it, so
        /// after all rows the column fits the longest name; e.g. text 300 pixels wide gives 345,
        /// cut to 280.
        /// </summary>
        internal void UpdateColWidth(int Index, string Text)
        {
            int Width;
            Width = DimensionGrid.Canvas.TextWidth(Text) + 45;
            if (Width > 280)
            {
                Width = 280;
            }
            if (Width > DimensionGrid.get_ColWidths(Index))
            {
                DimensionGrid.set_ColWidths(Index, Width);
            }
        }
        
        /// <summary>
        /// Turns a stored scaled value into display text: if TruncLikeWhole yields 125000, dividing
        /// by 10000 and fixed formatting with 4 decimals gives "12.5000".
        /// </summary>
        internal string GetNumStr(double Num)
        {
            long Num1 = RelatedDimGridForm.TruncLikeWhole(Num);
            checked
            {
                Num = (double)Num1 / 10000.0;
            }
            return SysUtils.FloatToStrF(Num, TFloatFormat.ffFixed, 15, 4);
        }
        
        internal void UpdateFormWidth()
        {
            // Sizes the form to the three column widths plus the grid's left offset on both sides
            // and a further 32 pixels.
            Width = DimensionGrid.Left * 2 + DimensionGrid.get_ColWidths(0) + DimensionGrid.get_ColWidths(1) + DimensionGrid.get_ColWidths(2) + 32;
        }
        
        public void SetGridData(TLra_Dimension DimensionValueObj, TLra_Dimension FilterDimension)
        {
            
            m_DimValueObj = DimensionValueObj;
            if (m_FilterDimensionObj != null)
            {
                m_FilterDimensionObj.Free();
            }
            
            // A new empty filter carrying the source's names; a passed-in FilterDimension is
            // copied into it, not kept, so the caller's object is never freed by this form.
            m_FilterDimensionObj = new TLra_RelatedContinuousDimension(m_DimValueObj.DimensionName, m_DimValueObj.DimensionTableName, (TLra_MetadataDataModule)null);
            m_FilterDimensionObj.BaseDimensionName = m_DimValueObj.BaseDimensionName;
            
            if (FilterDimension != null)
            {
                m_FilterDimensionObj.Assign(FilterDimension);
            }
            
            
            int GridIndex = 0, Index = 0, Total;
            TStringGrid with_1;
            
            Total = m_DimValueObj.DimensionValuesCount;
            with_1 = DimensionGrid;
            
            // One header row plus one row per source value.
            with_1.RowCount = Total + 1;
            
            int LoopTo = Total - 1;
            for (Index = 0; Index <= LoopTo; Index++)
            {
                TRelatedContinuousDimensionValue dimVal = default;
                m_DimValueObj.GetDimensionValue(Index, ref dimVal);
                with_1.set_Cells(0, Index + 1, dimVal.BaseDimensionValue);
                UpdateColWidth(0, dimVal.BaseDimensionValue);
                with_1.set_Cells(1, Index + 1, GetNumStr(dimVal.Value.min));
                with_1.set_Cells(2, Index + 1, GetNumStr(dimVal.Value.max));
            }
            // Second pass overlays existing filter ranges on the rows whose name matches; the
            // first matching row wins and filter values with no matching name are skipped.
            Total = m_FilterDimensionObj.DimensionValuesCount;
            
            int LoopTo1 = Total - 1;
            for (Index = 0; Index <= LoopTo1; Index++)
            {
                TRelatedContinuousDimensionValue FilterValue = default;
                TStringGrid with_2;
                m_FilterDimensionObj.GetDimensionValue(Index, ref FilterValue);
                with_2 = DimensionGrid;
                
                int LoopTo2 = with_2.RowCount - 1;
                for (GridIndex = 0; GridIndex <= LoopTo2; GridIndex++)
                {
                    if (with_2.get_Cells(0, GridIndex + 1) == FilterValue.BaseDimensionValue)
                    {
                        with_2.set_Cells(1, GridIndex + 1, GetNumStr(FilterValue.Value.min));
                        with_2.set_Cells(2, GridIndex + 1, GetNumStr(FilterValue.Value.max));
                        break;
                    }
                }
            }
            UpdateFormWidth();
        }
        
        /// <summary>
        /// Returns the form's own filter object, not a copy, so it becomes invalid once the form is
        /// destroyed or SetGridData runs again.
        /// </summary>
        public TLra_Dimension GetFilteredDimension()
        {
            TLra_Dimension FilterDimension;
            FilterDimension = m_FilterDimensionObj;
            return FilterDimension;
        }
        
        public override void Destroy()
        {
            // Disposed_ turns repeated Destroy calls into no-ops, so the filter is freed only
            // once.
            if (! Disposed_)
            {
                m_FilterDimensionObj.Free();
                base.Destroy();
                Disposed_ = true;
            }
        }

        public TRelatedDimForm(Component AOwner) : base(AOwner)
        {
        }
    }
}
