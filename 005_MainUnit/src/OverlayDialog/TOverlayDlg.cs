/*
 * Lets the user pick a second graph to merge with the current one as overlay, tile or correlate,
 * and suggests a title for the result. The caller fills two string lists of graph names, each item
 * carrying an object that identifies its graph. Overlay offers the full list, while tile and
 * correlate offer the filtered list. Changing the mode refills the combo and keeps the same graph
 * selected when the new list has it. Each selection writes the original title, " - " and the graph
 * name into the title edit, so SetGraphTitle should be called before selections.
 */
namespace OverlayDialog {
    using System.ComponentModel;
    using OverlayDialog;
    using LraBaseForm;
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using LRTypes;
    using System;


    [Borland.Delphi.TUnitName("OverlayDialog")]
    public class TOverlayDlg : LraBaseForm.TAForm {
        public Borland.Vcl.TLabel Label1;
        public Borland.Vcl.TLabel ChartTitleLabel;
        public Borland.Vcl.TGroupBox GroupBox1;
        public Borland.Vcl.TRadioButton RadioOverlay;
        public Borland.Vcl.TRadioButton RadioTile;
        public Borland.Vcl.TMemo MemoExplanation;
        public Borland.Vcl.TRadioButton RadioCorrelate;
        public Borland.Vcl.TGroupBox GroupBox2;
        public Borland.Vcl.TComboBox OverlayCombo;
        public Borland.Vcl.TGroupBox GroupBox3;
        public Borland.Vcl.TEdit NewTitleEdit;
        public Borland.Vcl.TBitBtn btnHelp;
        public Borland.Vcl.TBitBtn btnCancel;
        public Borland.Vcl.TBitBtn BitBtn3;
        /// <summary>
        /// Graphs are matched across these lists by the object attached to each item, not by their
        /// text.
        /// </summary>
        internal Borland.Vcl.TStringList m_FullGraphList;
        internal Borland.Vcl.TStringList m_FilteredGraphList;
        internal string m_OriginalGraphTitle;
        
        public void RadioOverlayClick(object Sender) {
            ApplyChangeMergeType(LRTypes.TLra_ChartType.ctOverlay);
        }
        
        public void RadioTileClick(object Sender) {
            ApplyChangeMergeType(LRTypes.TLra_ChartType.ctTile);
        }
        
        /// <summary>
        /// With no graph picked, the user is warned and ModalResult goes back to 0 so the modal
        /// form stays open.
        /// </summary>
        public void BtnOk1Click(object Sender) {
            if (OverlayCombo.ItemIndex == -1) {
                Lra_Functions.Units.Lra_Functions.MyMessageBox(LraConstants.Units.LraConstants.SELECT_GRAPH, Borland.Vcl.Units.Forms.Application.Title, 64);
                ModalResult = (Borland.Vcl.TModalResult)(0);
            }
        }
        
        public void RadioCorrelateClick(object Sender) {
            ApplyChangeMergeType(LRTypes.TLra_ChartType.ctCorrelate);
        }
        
        public void OverlayComboChange(object Sender) {
            if (OverlayCombo.ItemIndex != -1) {
                string show = m_OriginalGraphTitle + " - " + OverlayCombo.Items[OverlayCombo.ItemIndex];
                SetNewTitleEdit(show);
            }
        }
        
        public void HelpClick(object Sender) {
            Borland.Vcl.Units.Forms.Application.HelpCommand(1, 532);
        }
        
        internal void ScrollToTop() {
            Borland.Vcl.TCustomEdit lMemo = MemoExplanation;
            // Puts the caret at the start so the explanation added just before is shown from its
            // first line.
            lMemo.SelStart = 0;
            lMemo.Perform(0xb7, System.IntPtr.Zero, System.IntPtr.Zero);
        }
        
        /// <summary>
        /// Finds the combo's selected graph in the full or filtered list by comparing attached
        /// objects with object.Equals. Returns -1 when nothing is selected or the graph is absent.
        /// Example: the selected item's object is the fourth object of the full list, so the result
        /// is 3.
        /// </summary>
        internal int FindSelectedIndexInNewList(bool bToFullList) {
            Borland.Vcl.TStringList lGrList;
            object linx;
            int retIdx = -1;
            if (OverlayCombo.ItemIndex != -1) {
                if (bToFullList) {
                    lGrList = m_FullGraphList;
                }
                else {
                    lGrList = m_FilteredGraphList;
                }
                linx = OverlayCombo.Items.get_Objects(OverlayCombo.ItemIndex);
                int stop = lGrList.Count - 1;
                for (int index = 0; index <= stop; index++) {
                    if (object.Equals(linx, lGrList.get_Objects(index))) {
                        retIdx = index;
                        break;
                    }
                }
            }
            return retIdx;
        }
        
        /// <summary>
        /// Shows the mode's explanation and refills the combo from that mode's list. Any unknown
        /// chart type is treated as overlay.
        /// </summary>
        internal void ApplyChangeMergeType(LRTypes.TLra_ChartType ChartType) {
            MemoExplanation.Lines.Clear();
            Borland.Vcl.TStringList lGrToBeSearched;
            switch (ChartType) {
                case  LRTypes.TLra_ChartType.ctCorrelate :
                    MemoExplanation.Lines.Add(global::OverlayDialog.Units.OverlayDialog.CorrelateInfo);
                    lGrToBeSearched = FilteredGraphList;
                    break;
                case  LRTypes.TLra_ChartType.ctOverlay :
                    MemoExplanation.Lines.Add(global::OverlayDialog.Units.OverlayDialog.OverlayInfo);
                    lGrToBeSearched = FullGraphList;
                    break;
                case  LRTypes.TLra_ChartType.ctTile :
                    MemoExplanation.Lines.Add(global::OverlayDialog.Units.OverlayDialog.TileInfo);
                    lGrToBeSearched = FilteredGraphList;
                    break;
                default:
                    MemoExplanation.Lines.Add(global::OverlayDialog.Units.OverlayDialog.OverlayInfo);
                    lGrToBeSearched = FullGraphList;
                    ChartType =  LRTypes.TLra_ChartType.ctOverlay;
                    break;
            }
            ScrollToTop();
            // The index must be found before Clear, because afterwards there is no selection;
            // overlay searches the full list, matching lGrToBeSearched.
            int currSelectedIdx = FindSelectedIndexInNewList(LRTypes.TLra_ChartType.ctOverlay == ChartType);
            OverlayCombo.Clear();
            int stop = lGrToBeSearched.Count - 1;
            for (int index = 0; index <= stop; index++) {
                OverlayCombo.AddItem(lGrToBeSearched[index], lGrToBeSearched.get_Objects(index));
            }
            if (OverlayCombo.Items.Count > 0) {
                // A graph missing from the new list falls back to the first item; an empty list
                // leaves nothing selected.
                if (currSelectedIdx < 0) currSelectedIdx = 0;
                OverlayCombo.ItemIndex = currSelectedIdx;
            }
            OverlayComboChange((object)null);
        }
        
        /// <summary>
        /// Lists are created only when not already set, and the dialog starts in overlay mode.
        /// </summary>
        public TOverlayDlg(System.ComponentModel.Component AOwner) : base(
            AOwner) {
            if (FullGraphList == null)
                FullGraphList = new Borland.Vcl.TStringList();
            if (FilteredGraphList == null)
                FilteredGraphList = new Borland.Vcl.TStringList();
            RadioOverlayClick(this);
        }
        
        /// <summary>
        /// Frees whichever lists the properties hold, including ones a caller assigned, so assigned
        /// lists become owned by the dialog. Disposed_ makes a second call do nothing.
        /// </summary>
        public override void Destroy() {
            if (!Disposed_) {
                FullGraphList.Free();
                FilteredGraphList.Free();
                base.Destroy();
                Disposed_ = true;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public Borland.Vcl.TStringList FullGraphList {
            get {
                Borland.Vcl.TStringList result = m_FullGraphList;
                return result;
            }
            set {
                m_FullGraphList = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public Borland.Vcl.TStringList FilteredGraphList {
            get {
                Borland.Vcl.TStringList result = m_FilteredGraphList;
                return result;
            }
            set {
                m_FilteredGraphList = value;
            }
        }
        
        /// <summary>
        /// Titles longer than 80 characters are cut to 77 and given "...", for 80 in total; a
        /// 100-character hint becomes its first 77 characters plus "...".
        /// </summary>
        public void SetNewTitleEdit(string TitleHint) {
            string newTitle = TitleHint;
            if ((newTitle != null ? newTitle.Length : 0) > 80) {
                string dot_dot_dot = "...";
                int TailoredLen = 80 - (dot_dot_dot != null ? dot_dot_dot.Length : 0);
                if (newTitle == null) newTitle = string.Empty;
                newTitle = newTitle.Length < TailoredLen ? newTitle.PadRight(TailoredLen) : newTitle.Substring(0, TailoredLen);
                newTitle = newTitle + dot_dot_dot;
            }
            NewTitleEdit.Text = newTitle;
        }
        
        /// <summary>
        /// Keeps the full title for the suggested titles, then fits the label by removing one
        /// character at a time until the text plus "..." fits the label's pixel width. When cut,
        /// the full title is shown as the hint. The canvas gets the label's font style first so the
        /// measurement matches what is drawn.
        /// </summary>
        public void SetGraphTitle([System.Runtime.InteropServices.In] string sGraphTitle) {
            ChartTitleLabel.Canvas.Font.Style = ChartTitleLabel.Font.Style;
            m_OriginalGraphTitle = sGraphTitle;
            string szTemp;
            if (ChartTitleLabel.Canvas.TextWidth(sGraphTitle) > ChartTitleLabel.Width) {
                szTemp = sGraphTitle;
                while (ChartTitleLabel.Canvas.TextWidth(szTemp + "...") > ChartTitleLabel.Width) {
                    int num = (szTemp != null ? szTemp.Length : 0) - 1;
                    if (szTemp == null) szTemp = string.Empty;
                    szTemp = szTemp.Length < num ? szTemp.PadRight(num) : szTemp.Substring(0, num);
                }
                szTemp = szTemp + "...";
                ChartTitleLabel.ShowHint = true;
                ChartTitleLabel.Hint = sGraphTitle;
            }
            else {
                szTemp = sGraphTitle;
            }
            ChartTitleLabel.Caption = szTemp;
        }
        
        /// <summary>
        /// Makes the OverlayDialog unit's class constructor run before this form's statics are
        /// used.
        /// </summary>
        static TOverlayDlg() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OverlayDialog.Units.OverlayDialog).TypeHandle);
        }
        
        [Borland.Delphi.TIdentifier("CreateNew")]
        public TOverlayDlg(System.ComponentModel.Component AOwner, int Dummy = 0, Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e = 0) : base(AOwner, 
            Dummy, e) {
        }
    }
}
