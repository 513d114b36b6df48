/*
 * Provides a small rich-text editor. Toolbar buttons and combo boxes change the font, size,
 * colour, style and alignment of the selection in reText, and a popup menu inserts bracketed
 * placeholder tags. Two reentrancy flags keep the controls and the selection in step without
 * feedback loops. Each toolbar handler sets FStopSelectionChangedHandling while it edits the text,
 * and HandleSelectionChanged sets FStopOnClickHandling while it copies the selection's attributes
 * back into the controls. Owners load and save the content as an RTF string through LoadFromObj
 * and SaveToObj, and can call HideTag to hide the tag button.
 */
using Borland.Delphi;
using Borland.Vcl;
using cxColorComboBox;
using cxFontNameComboBox;

namespace eReportRTFTextForm
{
    [Borland.Delphi.TUnitNameAttribute("eReportRTFTextForm")]    
    public class TfmRTFTextForm : Borland.Vcl.TForm
    {
        public Borland.Vcl.TImageList ImageList;
        public Borland.Vcl.TPopupMenu ppmAddTag;
        public Borland.Vcl.TMenuItem mnuFirstName;
        public Borland.Vcl.TMenuItem mnuSurname;
        public Borland.Vcl.TMenuItem mnuJobTitle;
        public Borland.Vcl.TMenuItem mnuOrganization;
        public Borland.Vcl.TRichEdit reText;
        public Borland.Vcl.TPanel pnToolBar;
        public Borland.Vcl.TToolBar tbBIUAllign;
        public Borland.Vcl.TToolButton tbtnBold;
        public Borland.Vcl.TToolButton tbtnItalic;
        public Borland.Vcl.TToolButton tbtnUnderline;
        public Borland.Vcl.TToolButton tbtnSeparator1;
        public Borland.Vcl.TToolButton tbtnAllignLeft;
        public Borland.Vcl.TToolButton tbtnAllignCenter;
        public Borland.Vcl.TToolButton tbtnAllignRight;
        public Borland.Vcl.TToolButton tbtnTagSeparator;
        public Borland.Vcl.TToolButton tbtnAddTag;
        public Borland.Vcl.TPanel pnFont;
        public cxFontNameComboBox.TcxFontNameComboBox cbFont;
        public cxDropDownEdit.TcxComboBox cbSize;
        public Borland.Vcl.TCoolBar CoolBar1;
        public cxColorComboBox.TcxColorComboBox cbColor;
        
        
        /// <summary>
        /// True while a toolbar change or a load is modifying reText. reTextSelectionChange ignores
        /// events during that time, so applying an attribute doesn't immediately rewrite the
        /// controls.
        /// </summary>
        internal bool FStopSelectionChangedHandling;
        /// <summary>
        /// True while HandleSelectionChanged is setting control values. Every click and change
        /// handler returns at once during that time, so syncing the controls never reapplies
        /// formatting to the text.
        /// </summary>
        internal bool FStopOnClickHandling;
        public void cbColorChange(object Sender)
        {
            // Skipped while the controls are being synced from the selection. The selection flag
            // is pushed only if it was clear, and the finally block clears it only in that case,
            // so a nested call leaves an outer caller's flag in place.
            if (! FStopOnClickHandling) {
                bool lWasSet;
                lWasSet = SetStopSelChangedChecked();
                try {
                    reText.SelAttributes.Color = cbColor.ColorValue;
                    // Focus returns to the editor so typing continues at the selection.
                    reText.SetFocus();
                }
                finally {
                    ResetStopSelChangedChecked(lWasSet);
                }
            }
        }
        
        public void cbSizeClick(object Sender)
        {
            if (! FStopOnClickHandling) {
                int lSize;
                bool lWasSet;
                lWasSet = SetStopSelChangedChecked();
                try {
                    try {
                        // Text that isn't an integer, such as "abc" or an empty box, makes
                        // StrToInt throw. The selection's current size is then assigned back, so
                        // the change has no effect and raises no error.
                        lSize = Borland.Vcl.Units.SysUtils.StrToInt(cbSize.Text);
                    }
                    catch (System.Exception) {
                        lSize = reText.SelAttributes.Size;
                    }
                    reText.SelAttributes.Size = lSize;
                    reText.SetFocus();
                }
                finally {
                    ResetStopSelChangedChecked(lWasSet);
                }
            }
        }
        
        public void reTextSelectionChange(object Sender)
        {
            // Ignored while a toolbar handler or LoadFromObj is changing the text.
            if (! FStopSelectionChangedHandling) {
                HandleSelectionChanged();
            }
        }
        
        public void tbtnBoldClick(object Sender)
        {
            if (! FStopOnClickHandling) {
                bool lWasSet;
                lWasSet = SetStopSelChangedChecked();
                try {
                    // Down already holds the button's new state. Only the bold bit is set or
                    // cleared and the other style bits are kept, e.g. italic text clicked bold
                    // becomes bold italic.
                    if (tbtnBold.Down) {
                        reText.SelAttributes.Style = reText.SelAttributes.Style | Borland.Vcl.TFontStyles.fsBold;
                    }
                    else {
                        reText.SelAttributes.Style = reText.SelAttributes.Style & ~Borland.Vcl.TFontStyles.fsBold;
                    }
                }
                finally {
                    ResetStopSelChangedChecked(lWasSet);
                }
            }
        }
        
        public void tbtnItalicClick(object Sender)
        {
            if (! FStopOnClickHandling) {
                bool lWasSet;
                lWasSet = SetStopSelChangedChecked();
                try {
                    // Same pattern as bold, toggling only the italic bit.
                    if (tbtnItalic.Down) {
                        reText.SelAttributes.Style = reText.SelAttributes.Style | Borland.Vcl.TFontStyles.fsItalic;
                    }
                    else {
                        reText.SelAttributes.Style = reText.SelAttributes.Style & ~Borland.Vcl.TFontStyles.fsItalic;
                    }
                }
                finally {
                    ResetStopSelChangedChecked(lWasSet);
                }
            }
        }
        
        public void tbtnUnderlineClick(object Sender)
        {
            if (! FStopOnClickHandling) {
                bool lWasSet;
                lWasSet = SetStopSelChangedChecked();
                try {
                    // Same pattern as bold, toggling only the underline bit.
                    if (tbtnUnderline.Down) {
                        reText.SelAttributes.Style = reText.SelAttributes.Style | Borland.Vcl.TFontStyles.fsUnderline;
                    }
                    else {
                        reText.SelAttributes.Style = reText.SelAttributes.Style & ~Borland.Vcl.TFontStyles.fsUnderline;
                    }
                }
                finally {
                    ResetStopSelChangedChecked(lWasSet);
                }
            }
        }
        
        public void FormCreate(object Sender)
        {
            // Both flags start clear, so the first events are handled.
            FStopSelectionChangedHandling = false;
            FStopOnClickHandling = false;
        }
        
        /// <summary>
        /// Each alignment handler only sets the paragraph alignment. HandleSelectionChanged later
        /// sets each button's Down state from that alignment.
        /// </summary>
        public void tbtnAllignLeftClick(object Sender)
        {
            if (! FStopOnClickHandling) {
                bool lWasSet;
                lWasSet = SetStopSelChangedChecked();
                try {
                    reText.Paragraph.Alignment = Borland.Vcl.TAlignment.taLeftJustify;
                }
                finally {
                    ResetStopSelChangedChecked(lWasSet);
                }
            }
        }
        
        public void tbtnAllignCenterClick(object Sender)
        {
            if (! FStopOnClickHandling) {
                bool lWasSet;
                lWasSet = SetStopSelChangedChecked();
                try {
                    reText.Paragraph.Alignment = Borland.Vcl.TAlignment.taCenter;
                }
                finally {
                    ResetStopSelChangedChecked(lWasSet);
                }
            }
        }
        
        public void tbtnAllignRightClick(object Sender)
        {
            if (! FStopOnClickHandling) {
                bool lWasSet;
                lWasSet = SetStopSelChangedChecked();
                try {
                    reText.Paragraph.Alignment = Borland.Vcl.TAlignment.taRightJustify;
                }
                finally {
                    ResetStopSelChangedChecked(lWasSet);
                }
            }
        }
        
        public void cbFontClick(object Sender)
        {
            if (! FStopOnClickHandling) {
                bool lWasSet;
                lWasSet = SetStopSelChangedChecked();
                try {
                    reText.SelAttributes.Name = cbFont.FontName;
                    // Focus is moved back only if the editor can take it, and any exception from
                    // doing so is swallowed. The font name has already been applied before this
                    // point either way.
                    try {
                        if (reText.CanFocus()) {
                            reText.SetFocus();
                        }
                    }
                    catch (System.Exception) {
                    }
                }
                finally {
                    ResetStopSelChangedChecked(lWasSet);
                }
            }
        }
        
        public void mnuFirstNameClick(object Sender)
        {
            // SelText replaces the selected text with the placeholder, or inserts it at the caret
            // when nothing is selected.
            reText.SelText = "[First Name]";
        }
        
        public void mnuSurnameClick(object Sender)
        {
            reText.SelText = "[Surname]";
        }
        
        public void mnuJobTitleClick(object Sender)
        {
            reText.SelText = "[Job Title]";
        }
        
        public void mnuOrganizationClick(object Sender)
        {
            reText.SelText = "[Organization]";
        }
        
        public void mnuDateClick(object Sender)
        {
            reText.SelText = "[Date]";
        }
        
        public void mnuTimeClick(object Sender)
        {
            reText.SelText = "[Time]";
        }
        
        public void tbtnAddTagClick(object Sender)
        {
            // Opens the tag menu just below the Add Tag button, using the button's position
            // converted to screen coordinates.
            var lPoint = tbtnAddTag.ClientToScreen(new TPoint(0, tbtnAddTag.Height));
            ppmAddTag.Popup(lPoint.X, lPoint.Y);
        }
        
        /// <summary>
        /// Copies the selection's formatting into the controls under the click flag, so none of
        /// their handlers reapply it. ConsistentAttributes tells whether each attribute is uniform
        /// across the selection. When an attribute is mixed, its combo box is cleared with
        /// ItemIndex -1 and its style button shows up. Example: for text that is half bold and half
        /// normal, caBold is absent, so tbtnBold is up.
        /// </summary>
        internal void HandleSelectionChanged()
        {
            bool lWasSet;
            lWasSet = SetStopOnClickChecked();
            try {
                if ((reText.SelAttributes.ConsistentAttributes & Borland.Vcl.TConsistentAttributes.caFace) != 0) {
                    // An empty font name on the selection falls back to the editor's default font
                    // name.
                    if (System.String.IsNullOrEmpty(reText.SelAttributes.Name)) {
                        cbFont.FontName = reText.DefAttributes.Name;
                    }
                    else {
                        cbFont.FontName = reText.SelAttributes.Name;
                    }
                }
                else {
                    cbFont.ItemIndex = -1;
                }
                if ((reText.SelAttributes.ConsistentAttributes & Borland.Vcl.TConsistentAttributes.caColor) != 0) {
                    cbColor.ColorValue = reText.SelAttributes.Color;
                }
                else {
                    cbColor.ItemIndex = -1;
                }
                if ((reText.SelAttributes.ConsistentAttributes & Borland.Vcl.TConsistentAttributes.caSize) != 0) {
                    // The size is shown as its decimal text, e.g. 12 becomes "12", which
                    // cbSizeClick later parses back with StrToInt.
                    cbSize.Text = reText.SelAttributes.Size.ToString();
                }
                else {
                    cbSize.ItemIndex = -1;
                }
                tbtnBold.Down = ((((reText.SelAttributes.ConsistentAttributes & Borland.Vcl.TConsistentAttributes.caBold) != 0) && ((reText.SelAttributes.Style & Borland.Vcl.TFontStyles.fsBold) != 0)));
                tbtnItalic.Down = ((((reText.SelAttributes.ConsistentAttributes & Borland.Vcl.TConsistentAttributes.caItalic) != 0) && ((reText.SelAttributes.Style & Borland.Vcl.TFontStyles.fsItalic) != 0)));
                tbtnUnderline.Down = ((((reText.SelAttributes.ConsistentAttributes & Borland.Vcl.TConsistentAttributes.caUnderline) != 0) && ((reText.SelAttributes.Style & Borland.Vcl.TFontStyles.fsUnderline) != 0)));
                // At most one alignment button is down. An alignment other than left, center or
                // right leaves all three up.
                tbtnAllignLeft.Down = (reText.Paragraph.Alignment == Borland.Vcl.TAlignment.taLeftJustify);
                tbtnAllignCenter.Down = (reText.Paragraph.Alignment == Borland.Vcl.TAlignment.taCenter);
                tbtnAllignRight.Down = (reText.Paragraph.Alignment == Borland.Vcl.TAlignment.taRightJustify);
            }
            finally {
                ResetStopOnClickChecked(lWasSet);
            }
        }
        
        /// <summary>
        /// Works as a guarded push. It returns true only when this call set the flag, and the
        /// matching Reset clears the flag only when given that true. Example: an outer handler gets
        /// true, a nested call gets false, the nested Reset does nothing, and the outer Reset
        /// clears the flag.
        /// </summary>
        internal bool SetStopSelChangedChecked()
        {
            bool Result = !FStopSelectionChangedHandling;
            if (Result) {
                FStopSelectionChangedHandling = true;
            }
            return Result;
        }
        
        internal void ResetStopSelChangedChecked([System.Runtime.InteropServices.In] bool aPushWasSet)
        {
            if (aPushWasSet) {
                FStopSelectionChangedHandling = false;
            }
        }
        
        /// <summary>
        /// Same guarded push and reset pattern, applied to the click flag.
        /// </summary>
        internal bool SetStopOnClickChecked()
        {
            bool Result = !FStopOnClickHandling;
            if (Result) {
                FStopOnClickHandling = true;
            }
            return Result;
        }
        
        internal void ResetStopOnClickChecked([System.Runtime.InteropServices.In] bool aPushWasSet)
        {
            if (aPushWasSet) {
                FStopOnClickHandling = false;
            }
        }
        
        public void LoadFromObj(string aText)
        {
            // The result is discarded and Reset receives true, so the flag is cleared at the end
            // even if it was already set on entry.
            SetStopSelChangedChecked();
            try {
                Borland.Vcl.TStringStream lStream;
                lStream = new Borland.Vcl.TStringStream(aText);
                try {
                    // With PlainText false the stream is parsed as rich text rather than shown
                    // literally. Position 0 makes reading start at the beginning of the stream.
                    reText.PlainText = false;
                    lStream.Position = 0;
                    reText.Lines.LoadFromStream(lStream);
                }
                finally {
                    lStream.Free();
                }
            }
            finally {
                ResetStopSelChangedChecked(true);
            }
            // Runs after the flag is cleared, so the controls show the formatting of the loaded
            // content at the caret.
            HandleSelectionChanged();
        }
        
        public string SaveToObj()
        {
            string result;
            // Rich-text mode is forced so the content is written as RTF. An editor with no lines
            // returns an empty string rather than an RTF document.
            reText.PlainText = false;
            if (reText.Lines.Count == 0) {
                result = "";
            }
            else {
                Borland.Vcl.TStringStream lStream = new Borland.Vcl.TStringStream();
                try {
                    reText.Lines.SaveToStream(lStream);
                    result = lStream.DataString;
                }
                finally {
                    lStream.Free();
                }
            }
            return result;
        }
        
        public void HideTag()
        {
            // Hides the Add Tag button and its separator. The popup menu still exists, but in this
            // class only tbtnAddTagClick opens it.
            tbtnTagSeparator.Visible = false;
            tbtnAddTag.Visible = false;
        }
        
        public TfmRTFTextForm(System.ComponentModel.Component AOwner) : 
                base(AOwner)
        {
        }
        
        [Borland.Delphi.TIdentifierAttribute("CreateNew")]
        public TfmRTFTextForm(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310) 0)] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 b) : 
                base(AOwner, Dummy, b)
        {
        }

        static TfmRTFTextForm()
        {
            // Forces the unit type's static initializer to run before this class is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(eReportRTFTextForm.Units.eReportRTFTextForm).TypeHandle);
        }
    }
    
}
