/*
 * Shows the alert rules of an XML file as rows in a scroll box, one row per child of the root
 * "alerts" element, and writes edited values and enabled flags back on save. Its state lives in
 * statics of AlertsConfig.Units.AlertsConfig: the loaded XML document, the row array
 * mapEditsAndNodes and the top of the last row separator. Init must run before the form is shown
 * to pick the file; FormShow then calls cmdLoadClick, which builds each row through addRuleToUI
 * and parseRuleAndPrepareString. When the session already holds results, Save is hidden and row
 * controls are disabled. cmdSaveClick copies the controls back into the XML, saves it and asks the
 * alert manager to reread it.
 */
namespace AlertsConfig {
    using System;
    using System.ComponentModel;
    using LraBaseForm;
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using Math = System.Math;


    [Borland.Delphi.TUnitName("AlertsConfig")]
    public partial class TAlertsConfigDlg : LraBaseForm.TAForm {
        public Borland.Vcl.TScrollBox boxAlertsArea;
        public Borland.Vcl.TButton cmdLoad;
        public Borland.Vcl.TButton cmdSave;
        public Borland.Vcl.TButton cmdCancel;
        public Borland.Vcl.TButton cmdHelp;
        public Borland.Vcl.TLabel NoteDesc;
        public Borland.Vcl.TLabel NoteHeader;
        public Borland.Vcl.TLabel lblTitleEnabled;
        public Borland.Vcl.TLabel lblTitleDescription;
        public Borland.Vcl.TShape rectTitleBackground;
        public Borland.Vcl.TLabel Label1;
        public Borland.Vcl.TShape lineHorizontalSeparator;
        public Borland.Vcl.TShape lineVerticalSeparatorThreashold;
        public Borland.Vcl.TShape lineVerticalSeparator;
        /// <summary>
        /// Set by Init; both loading and saving use this path.
        /// </summary>
        internal string m_XMLFileName;
        
        /// <summary>
        /// Clears the rows from any earlier load, then rebuilds them from the file. Load errors are
        /// swallowed, so a missing or unreadable file gives an empty document and no rows.
        /// </summary>
        public void cmdLoadClick(object Sender) {
            TEditNodePair[] shownRows = AlertsConfig.Units.AlertsConfig.mapEditsAndNodes;
            if (shownRows != null) {
                for (int row = 0; row < shownRows.Length; ++row) {
                    // Each control is taken out of the scroll box and out of the form's
                    // components, so the rows built next can use the same "chkN" names without
                    // clashing with old ones.
                    removeRowControl(shownRows[row].lblBefore);
                    removeRowControl(shownRows[row].txtEdit);
                    removeRowControl(shownRows[row].lblAfter);
                    removeRowControl(shownRows[row].chkEnabled);
                    removeRowControl(shownRows[row].lineSeparator);
                }
            }
            AlertsConfig.Units.AlertsConfig.mapEditsAndNodes = null;
            // Layout restarts just below the fixed header separator line.
            AlertsConfig.Units.AlertsConfig.lastHorizontalSeparatorLineTop = lineHorizontalSeparator.Top;
            AlertsConfig.Units.AlertsConfig.xmlDocument = Borland.Vcl.Units.XmlDoc.NewXMLDocument("1.0");
            try {
                AlertsConfig.Units.AlertsConfig.xmlDocument.LoadFromFile(m_XMLFileName);
            }
            catch {}
            AlertsConfig.Units.AlertsConfig.xmlDocument.SetActive(true);
            Borland.Vcl.IXMLNode Node = AlertsConfig.Units.AlertsConfig.xmlDocument.GetDocumentElement();
            // The root name check is ordinal and therefore case-sensitive; any other root leaves
            // the dialog with no rows.
            if ((Node != null) && (string.CompareOrdinal(Node.GetNodeName(), "alerts") == 0)) {
                try {
                    int count = AlertsConfig.Units.AlertsConfig.xmlDocument.GetDocumentElement().GetChildNodes().GetCount();
                    TEditNodePair[] oldArray = AlertsConfig.Units.AlertsConfig.mapEditsAndNodes;
                    // One slot per child node, so a row's array index equals its child index; the
                    // checkbox name and later lookups rely on this.
                    TEditNodePair[] newArray = new TEditNodePair[count > 0 ? count : 0];
                    if ((oldArray != null) && (count > 0)) {
                        int copyLength = oldArray.Length;
                        if (copyLength > count) copyLength = count;
                        if (copyLength > 0) Array.Copy(oldArray, newArray, copyLength);
                    }
                    AlertsConfig.Units.AlertsConfig.mapEditsAndNodes = newArray;
                    for (int index = 0; index < count; ++index) {
                        IXMLNode childNodeAlert = AlertsConfig.Units.AlertsConfig.xmlDocument.GetDocumentElement().GetChildNodes().Get(index);
                        // A rule that throws, for example one with no "enabled" child, is skipped;
                        // its slot keeps whatever fields were set before the failure, and the
                        // remaining rules are still shown.
                        try {
                            addRuleToUI(childNodeAlert, index);
                        }
                        catch {}
                    }
                }
                catch {}
            }
        }

        /// <summary>
        /// A null check is needed because rows without a numeric value have no edit.
        /// </summary>
        private void removeRowControl(Borland.Vcl.TControl ctrl) {
            if (ctrl == null) return;
            boxAlertsArea.RemoveControl(ctrl);
            RemoveComponent(ctrl);
        }
        
        /// <summary>
        /// The edits must be copied into the XML nodes before saving, or the file would keep the
        /// old values. The reread is skipped when there is no session or alert manager.
        /// </summary>
        public void cmdSaveClick(object Sender) {
            updateValuesFromEdits();
            AlertsConfig.Units.AlertsConfig.xmlDocument.SaveToFile(m_XMLFileName);
            if ((SessionMgr.Units.SessionMgr.GSessionMgr != null) && (SessionMgr.Units.SessionMgr.GSessionMgr.AlertManager != null)) {
                SessionMgr.Units.SessionMgr.GSessionMgr.AlertManager.ReadConfigFiles(1, m_XMLFileName);
            }
            Close();
        }
        
        /// <summary>
        /// Alignment comes after loading because it stretches every row separator that loading
        /// created.
        /// </summary>
        public void FormShow(object Sender) {
            cmdLoadClick(null);
            AlignAllControls();
        }
        
        public void cmdHelpClick(object Sender) {
            Borland.Vcl.Units.Forms.Application.HelpContext(723);
        }
        
        /// <summary>
        /// Recovers the row index from the checkbox name built in addRuleToUI: MidStr from the
        /// 1-based position 4 skips "chk", so "chk12" gives "12" and row 12. Only the row's labels
        /// and edit change here; the XML node is updated on save.
        /// </summary>
        internal void onClick_EnableRuleCheckbox(object Sender) {
            Borland.Vcl.TCheckBox chkEnableForBox = Sender as Borland.Vcl.TCheckBox;
            string tagAsString = Borland.Vcl.Units.StrUtils.MidStr(chkEnableForBox.Name, 4, 5000);
            int tag = Borland.Vcl.Units.SysUtils.StrToInt(tagAsString);
            bool bEnabled = chkEnableForBox.Checked;
            AlertsConfig.Units.AlertsConfig.mapEditsAndNodes[tag].lblBefore.Enabled = bEnabled;
            AlertsConfig.Units.AlertsConfig.mapEditsAndNodes[tag].lblAfter.Enabled = bEnabled;
            if (AlertsConfig.Units.AlertsConfig.mapEditsAndNodes[tag].txtEdit != null)
                AlertsConfig.Units.AlertsConfig.mapEditsAndNodes[tag].txtEdit.Enabled = bEnabled;
        }
        
        /// <summary>
        /// When the session has results, the edit and checkbox are disabled whatever the rule's
        /// enabled flag, so loaded results' alert settings cannot be changed. txtValue is null for
        /// rows without a value.
        /// </summary>
        internal void addControlsToDialog(Borland.Vcl.TLabel lblBefore, Borland.Vcl.TLabel lblAfter, Borland.Vcl.TEdit txtValue, Borland.Vcl.TCheckBox chkEnabled, Borland.Vcl.TShape lineRowSeparator) {
            if (SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.GetResultCount() != 0) {
                if (txtValue != null) txtValue.Enabled = false;
                chkEnabled.Enabled = false;
            }
            else {
                if (txtValue != null) txtValue.Enabled = true;
                chkEnabled.Enabled = true;
            }
            boxAlertsArea.InsertControl(lblBefore);
            if (txtValue != null) boxAlertsArea.InsertControl(txtValue);
            boxAlertsArea.InsertControl(lblAfter);
            boxAlertsArea.InsertControl(chkEnabled);
            boxAlertsArea.InsertControl(lineRowSeparator);
        }
        
        /// <summary>
        /// Splits the rule's "condition" text around bracketed tokens. Only an "enabled" value of
        /// exactly "1" counts as enabled. Trace: "CPU above [x] percent" finds "[" at 11, so the
        /// before text is "CPU above ", the token is "x" and the remaining " percent" becomes the
        /// after text once no "[" is left. Each token goes to substituteTokenToString, which is
        /// told whether it is the last one.
        /// </summary>
        internal void parseRuleAndPrepareString(Borland.Vcl.IXMLNode xmlRuleNode, int index, ref bool bEnabled, ref string strTextBefore, ref string strTextAfter, ref string strTextEdit, ref bool bUseDialog) {
            strTextBefore = "";
            strTextAfter = "";
            bUseDialog = false;
            // Cleared so that a rule with no token keeps a null value node, and
            // updateValuesFromEdits then skips its edit.
            AlertsConfig.Units.AlertsConfig.mapEditsAndNodes[index].xmlValueNode = null;
            Borland.Vcl.IXMLNode enabledNode = xmlRuleNode.GetChildNodes().FindNode("enabled");
            AlertsConfig.Units.AlertsConfig.mapEditsAndNodes[index].xmlEnabledNode = enabledNode;
            string enabledString = System.Convert.ToString(enabledNode.GetNodeValue());
            if (string.CompareOrdinal(enabledString, "1") != 0) bEnabled = false;
            else bEnabled = true;
            string ruleCondition = System.Convert.ToString(xmlRuleNode.GetChildValue("condition"));
            int brackPos = Borland.Delphi.Units.System.Pos("[", ruleCondition);


            bool bFinished = brackPos == 0;
            while (!bFinished) {
                strTextBefore = strTextBefore + Borland.Vcl.Units.StrUtils.LeftStr(ruleCondition, brackPos - 1);
                ruleCondition = Borland.Vcl.Units.StrUtils.RightStr(ruleCondition, ruleCondition.Length - brackPos);
                brackPos = Borland.Delphi.Units.System.Pos("]", ruleCondition);
                // An unmatched "[" makes the whole original condition the before text, and parsing
                // stops.
                if (brackPos == 0) {
                    strTextBefore = System.Convert.ToString(xmlRuleNode.GetChildValue("condition"));
                    return;
                }
                string token = Borland.Vcl.Units.StrUtils.LeftStr(ruleCondition, brackPos - 1);
                ruleCondition = Borland.Vcl.Units.StrUtils.RightStr(ruleCondition, ruleCondition.Length - brackPos);
                brackPos = Borland.Delphi.Units.System.Pos("[", ruleCondition);
                bFinished = brackPos == 0;
                substituteTokenToString(xmlRuleNode, token, index, bFinished, ref strTextBefore, ref strTextAfter, ref bUseDialog, ref strTextEdit);
            }
            strTextAfter = strTextAfter + ruleCondition;
        }
        
        /// <summary>
        /// The label starts at 1x1 with AutoSize on, so its final size follows the caption set
        /// afterwards.
        /// </summary>
        internal void initializeLabel(ref Borland.Vcl.TLabel lbl) {
            lbl.Width = 1;
            lbl.Height = 1;
            lbl.AutoSize = true;
        }
        
        /// <summary>
        /// Builds one row just below the previous separator. The row height is the larger of the
        /// edit height plus 6 and the label height plus 2, and every control is centered vertically
        /// in it. Example: an edit 21 high gives 27 and a label 13 high gives 15, so the row is 27
        /// and the label sits 7 below the row top. The separator then goes at the row bottom, which
        /// becomes the start of the next row.
        /// </summary>
        internal void addRuleToUI(Borland.Vcl.IXMLNode xmlRuleNode, int index) {
            bool bEnabled = default(bool);
            string strTextBefore = default(string);
            string strTextAfter = default(string);
            string strTextEdit = default(string);
            bool bUseDialog = default(bool);
            parseRuleAndPrepareString(xmlRuleNode, index, ref bEnabled, ref strTextBefore, ref strTextAfter, ref strTextEdit, ref bUseDialog);
            int separatorAtTop = AlertsConfig.Units.AlertsConfig.lastHorizontalSeparatorLineTop + 1;
            Borland.Vcl.TLabel lblCondition = new Borland.Vcl.TLabel(this);
            initializeLabel(ref lblCondition);
            lblCondition.Caption = strTextBefore;
            lblCondition.Left = lineVerticalSeparator.Left + 6;
            // Keeps the condition inside the column between the two vertical lines, with 6 pixels
            // of padding each side; wrapping is turned on only when the text, measured with
            // NoteDesc's canvas, is wider than that.
            lblCondition.Constraints.MaxWidth = (int)(lineVerticalSeparatorThreashold.Left - 6 - lblCondition.Left);
            lblCondition.WordWrap = NoteDesc.Canvas.TextWidth(strTextBefore) > lblCondition.Constraints.MaxWidth;
            lblCondition.Enabled = bEnabled;
            AlertsConfig.Units.AlertsConfig.mapEditsAndNodes[index].lblBefore = lblCondition;
            Borland.Vcl.TEdit txt = null;
            int dataWidth = 0;
            int dataHeight = 0;
            int dataLeft = lineVerticalSeparatorThreashold.Left + 6;
            if (bUseDialog) {
                txt = new Borland.Vcl.TEdit(this);
                txt.Width = 40;
                // The file stores '.' as the decimal point but the edit shows the locale
                // separator, so "2.5" appears as "2,5" where the separator is a comma;
                // updateValuesFromEdits reverses this.
                txt.Text = Borland.Vcl.Units.SysUtils.StringReplace(strTextEdit, ".", Borland.Vcl.Units.SysUtils.DecimalSeparator.ToString(), Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
                txt.Left = dataLeft;
                dataWidth = txt.Width;
                dataHeight = txt.Height + 2;
                txt.Enabled = bEnabled;
            }
            AlertsConfig.Units.AlertsConfig.mapEditsAndNodes[index].txtEdit = txt;
            // dataHeight is 0 when there is no edit, so the label height alone sets the row.
            int nRowHeight = global::System.Math.Max(dataHeight + 4, lblCondition.Height + 2);
            lblCondition.Top = separatorAtTop + (nRowHeight - lblCondition.Height) / 2;
            if (bUseDialog) {
                txt.Top = separatorAtTop + (nRowHeight - dataHeight) / 2;
            }
            Borland.Vcl.TLabel lblConclusion = new Borland.Vcl.TLabel(this);
            initializeLabel(ref lblConclusion);
            lblConclusion.Caption = strTextAfter;
            // With no edit, dataWidth is 0 and the after text starts 6 pixels right of the
            // threshold line.
            lblConclusion.Left = dataLeft + dataWidth + 6;
            lblConclusion.Enabled = bEnabled;
            lblConclusion.Top = separatorAtTop + (nRowHeight - lblConclusion.Height) / 2;
            AlertsConfig.Units.AlertsConfig.mapEditsAndNodes[index].lblAfter = lblConclusion;
            AlertsConfig.Units.AlertsConfig.lastHorizontalSeparatorLineTop = separatorAtTop + nRowHeight;
            Borland.Vcl.TShape lineRowSeparator = new Borland.Vcl.TShape(this);
            lineRowSeparator.Shape = Borland.Vcl.TShapeType.stRectangle;
            lineRowSeparator.Top = AlertsConfig.Units.AlertsConfig.lastHorizontalSeparatorLineTop;
            lineRowSeparator.Height = 1;
            lineRowSeparator.Left = 0;
            // Starting width only; AlignAllControls stretches it to the area's width.
            lineRowSeparator.Width = 500;
            lineRowSeparator.Pen.Color = (Borland.Vcl.TColor)0xc0c0c0;
            AlertsConfig.Units.AlertsConfig.mapEditsAndNodes[index].lineSeparator = lineRowSeparator;
            Borland.Vcl.TCheckBox chkEnable = new Borland.Vcl.TCheckBox(this);
            chkEnable.Left = 17;
            chkEnable.Width = 16;
            chkEnable.Height = 16;
            chkEnable.Checked = bEnabled;
            chkEnable.ShowHint = false;
            // The index in the name is parsed back by onClick_EnableRuleCheckbox.
            chkEnable.Name = "chk" + Borland.Vcl.Units.SysUtils.IntToStr(index);
            chkEnable.Top = separatorAtTop + (nRowHeight - chkEnable.Height) / 2;
            chkEnable.OnClick = onClick_EnableRuleCheckbox;
            AlertsConfig.Units.AlertsConfig.mapEditsAndNodes[index].chkEnabled = chkEnable;
            addControlsToDialog(lblCondition, lblConclusion, txt, chkEnable, lineRowSeparator);
        }
        
        /// <summary>
        /// Writes each row back into its XML nodes. Values change only for rows that have both a
        /// value node and an edit, with the locale separator turned back into '.'. Enabled is
        /// written as '1' or '0'.
        /// </summary>
        internal void updateValuesFromEdits() {
            int i;
            int iLimit = (AlertsConfig.Units.AlertsConfig.mapEditsAndNodes != null) ? AlertsConfig.Units.AlertsConfig.mapEditsAndNodes.Length : 0;
            for(i=0; i<iLimit; i++) {
                if ((AlertsConfig.Units.AlertsConfig.mapEditsAndNodes[i].xmlValueNode != null) && (AlertsConfig.Units.AlertsConfig.mapEditsAndNodes[i].txtEdit != null)) {
                    AlertsConfig.Units.AlertsConfig.mapEditsAndNodes[i].xmlValueNode.SetNodeValue(Borland.Vcl.Units.SysUtils.StringReplace(AlertsConfig.Units.AlertsConfig.mapEditsAndNodes[i].txtEdit.Text, Borland.Vcl.Units.SysUtils.DecimalSeparator.ToString(), ".", Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase));
                }
                if ((AlertsConfig.Units.AlertsConfig.mapEditsAndNodes[i].xmlEnabledNode != null) && (AlertsConfig.Units.AlertsConfig.mapEditsAndNodes[i].chkEnabled != null)) {
                    if (AlertsConfig.Units.AlertsConfig.mapEditsAndNodes[i].chkEnabled.Checked)
                        AlertsConfig.Units.AlertsConfig.mapEditsAndNodes[i].xmlEnabledNode.SetNodeValue('1');
                    else
                        AlertsConfig.Units.AlertsConfig.mapEditsAndNodes[i].xmlEnabledNode.SetNodeValue('0');
                }
            
            }
        
        }
        
        /// <summary>
        /// Stretches the header and all separators to the larger of the scrollable range and the
        /// visible client area, so they span the content even when it is smaller than the box. The
        /// vertical lines are brought to the front so they are drawn over row controls.
        /// </summary>
        internal void AlignAllControls() {
            lineVerticalSeparator.BringToFront();
            lineVerticalSeparatorThreashold.BringToFront();
            int maxSectionRight = boxAlertsArea.HorzScrollBar.Range;
            if (boxAlertsArea.ClientWidth > maxSectionRight)
                maxSectionRight = boxAlertsArea.ClientWidth;
            int maxSectionBottom = boxAlertsArea.VertScrollBar.Range;
            if (boxAlertsArea.ClientHeight > maxSectionBottom)
                maxSectionBottom = boxAlertsArea.ClientHeight;
            rectTitleBackground.Width = maxSectionRight - rectTitleBackground.Left;
            lineHorizontalSeparator.Width = maxSectionRight - lineHorizontalSeparator.Left;
            lineVerticalSeparator.Height = maxSectionBottom - lineVerticalSeparator.Top;
            lineVerticalSeparatorThreashold.Height = maxSectionBottom - lineVerticalSeparatorThreashold.Top;
            int i;
            int iLimit = (AlertsConfig.Units.AlertsConfig.mapEditsAndNodes != null ) ? AlertsConfig.Units.AlertsConfig.mapEditsAndNodes.Length : 0;
            for(i=0; i<iLimit; i++) {
                if (AlertsConfig.Units.AlertsConfig.mapEditsAndNodes[i].lineSeparator != null)
                    AlertsConfig.Units.AlertsConfig.mapEditsAndNodes[i].lineSeparator.Width = maxSectionRight - AlertsConfig.Units.AlertsConfig.mapEditsAndNodes[i].lineSeparator.Left;
            }
        
        }
        
        /// <summary>
        /// Picks the rules file. With results in the session it uses the results' alerts path and
        /// hides Save; otherwise it uses Diagnostics\Alerts\SAP_Rules.xml under LrDatDir.
        /// </summary>
        public void Init(string LrDatDir) {
            base.HelpContext = 723;
            AlertsConfig.Units.AlertsConfig.lastHorizontalSeparatorLineTop = lineHorizontalSeparator.Top;
    
            if (SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.GetResultCount() != 0)
            {
                m_XMLFileName = SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.AlertsPath;
                cmdSave.Visible = false;
            }
            else
            {
                m_XMLFileName = System.IO.Path.Combine(LrDatDir, "Diagnostics", "Alerts", "SAP_Rules.xml");
                cmdSave.Visible = true;
            }
        }
        
        /// <summary>
        /// Makes the AlertsConfig unit's class constructor run before the dialog's statics are
        /// used.
        /// </summary>
        static TAlertsConfigDlg() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AlertsConfig.Units.AlertsConfig).TypeHandle);
        }
        
        public TAlertsConfigDlg(System.ComponentModel.Component AOwner) : base(
            AOwner) {
        }
        
        [Borland.Delphi.TIdentifier("CreateNew")]
        public TAlertsConfigDlg(System.ComponentModel.Component AOwner, int Dummy = 0, Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e = 0) : base(AOwner, 
            Dummy, e) {
        }
    }
}
