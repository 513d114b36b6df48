/*
 * Aggregation settings dialog. SetData loads a data-collection record into checkboxes and spin
 * controls, then calls rbGroupByClick so each control's enabled state and colour match the
 * selected radio button. The rest are event handlers. Two change handlers stop the granularity
 * edits going below their spin control's Min. cbVuIdClick moves the aggregation minimum between 1
 * and m_MinGranWithNoVuser, so SetData must run first to set that field.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Borland.Delphi;
using System.Text.RegularExpressions;
using Borland.Vcl;
using Borland.Vcl.Units;


namespace AggCfgDlg
{
    public partial class TAggConfigDlg
    {
        /// <summary>
        /// Every group-by control takes its enabled state from rbGroupBy.Checked, and the manual
        /// web-granularity controls take the opposite state. SetData calls this with a null Sender,
        /// so Sender must not be used.
        /// </summary>
        public void rbGroupByClick(global::System.Object Sender)
        {
            cbTrans.Enabled = rbGroupBy.Checked;
            cbWeb.Enabled = rbGroupBy.Checked;
            cbMon.Enabled = rbGroupBy.Checked;
            cbDataPoints.Enabled = rbGroupBy.Checked;
            cbErrors.Enabled = rbGroupBy.Checked;
            lbSelectDType.Enabled = rbGroupBy.Checked;
            lbgbCreteria.Enabled = rbGroupBy.Checked;
            cbVuId.Enabled = rbGroupBy.Checked;
            cbGroupN.Enabled = rbGroupBy.Checked;
            cbScriptN.Enabled = rbGroupBy.Checked;
            ibUseGran.Enabled = rbGroupBy.Checked;
            edAggGran.Enabled = rbGroupBy.Checked;
            spAggGran.Enabled = rbGroupBy.Checked;
            lbAggsec.Enabled = rbGroupBy.Checked;
            // cbFailVu is enabled only when the VU id box is both enabled and checked. With
            // group-by off it is disabled whatever its check state.
            cbFailVu.Enabled = cbVuId.Enabled && cbVuId.Checked;

            edWenGran.Enabled = !rbGroupBy.Checked;
            edWenGran.Color = TColor.clBtnFace;
            spWeb.Enabled = !rbGroupBy.Checked;
            lbWebsec.Enabled = !rbGroupBy.Checked;
            lbManWeb.Enabled = !rbGroupBy.Checked;

            // The active edit gets the window colour and the inactive one the button-face colour,
            // so the look of each edit matches its Enabled state.
            if (rbGroupBy.Checked == true)
            {
                edAggGran.Color = TColor.clWindow;
                edWenGran.Color = TColor.clBtnFace;
            }
            else
            {
                edAggGran.Color = TColor.clBtnFace;
                edWenGran.Color = TColor.clWindow;
            }
        }

        /// <summary>
        /// Empty text is ignored, so the user can clear the box while typing. Text that is not a
        /// number, or that is below spWeb.Min, shows an error and resets both the edit and the spin
        /// to Min. For example, with Min 1, typing 0 shows the message and puts "1" back. Only the
        /// lower bound is checked.
        /// </summary>
        public void edWenGranChange(global::System.Object Sender)
        {
            if (!string.IsNullOrEmpty(edWenGran.Text))
            {
                try
                {
                    // StrToInt raises on non-numeric text such as "abc", which sends control to
                    // the catch branch with the same reset.
                    int k = SysUtils.StrToInt(edWenGran.Text);
                    if (k < spWeb.Min)
                    {
                        Lra_Functions.Units.Lra_Functions.MyMessageDlg(LraConstants.Units.LraConstants.SPIN_MSG_MIN1 + SysUtils.IntToStr(spWeb.Min) + LraConstants.Units.LraConstants.SPIN_MSG_MIN2, global::Borland.Vcl.TMsgDlgType.mtError, global::Borland.Vcl.TMsgDlgButtons.mbOK, -1);
                        spWeb.Position = spWeb.Min;
                        edWenGran.Text = SysUtils.IntToStr(spWeb.Min);
                    }
                }
                catch (System.Exception e)
                {
                    Lra_Functions.Units.Lra_Functions.MyMessageDlg(LraConstants.Units.LraConstants.SPIN_MSG_MIN1 + SysUtils.IntToStr(spWeb.Min) + LraConstants.Units.LraConstants.SPIN_MSG_MIN2, global::Borland.Vcl.TMsgDlgType.mtError, global::Borland.Vcl.TMsgDlgButtons.mbOK, -1);
                    edWenGran.Text = SysUtils.IntToStr(spWeb.Min);
                    spWeb.Position = spWeb.Min;
                }
            }
        }

        /// <summary>
        /// Works like edWenGranChange but against spAggGran.Min. That minimum can be 1 or
        /// m_MinGranWithNoVuser, depending on the VU id checkbox.
        /// </summary>
        public void edAggGranChange(global::System.Object Sender)
        {
            if (!string.IsNullOrEmpty(edAggGran.Text))
            {
                try
                {
                    int k = SysUtils.StrToInt(edAggGran.Text);
                    if (k < spAggGran.Min)
                    {
                        Lra_Functions.Units.Lra_Functions.MyMessageDlg(LraConstants.Units.LraConstants.SPIN_MSG_MIN1 + SysUtils.IntToStr(spAggGran.Min) + LraConstants.Units.LraConstants.SPIN_MSG_MIN2, global::Borland.Vcl.TMsgDlgType.mtError, global::Borland.Vcl.TMsgDlgButtons.mbOK, -1);
                        spAggGran.Position = spAggGran.Min;
                        edAggGran.Text = SysUtils.IntToStr(spAggGran.Min);
                    }
                }
                catch (System.Exception e)
                {
                    Lra_Functions.Units.Lra_Functions.MyMessageDlg(LraConstants.Units.LraConstants.SPIN_MSG_MIN1 + SysUtils.IntToStr(spAggGran.Min) + LraConstants.Units.LraConstants.SPIN_MSG_MIN2, global::Borland.Vcl.TMsgDlgType.mtError, global::Borland.Vcl.TMsgDlgButtons.mbOK, -1);
                    edAggGran.Text = SysUtils.IntToStr(spAggGran.Min);
                    spAggGran.Position = spAggGran.Min;
                }
            }
        }

        /// <summary>
        /// Unchecking VU id shows a warning and raises both Min and Position to
        /// m_MinGranWithNoVuser. For example, with 120 the spin becomes Min 120 and Position 120,
        /// even if it was higher before. Checking it again sets Min back to 1 but leaves Position
        /// where it is.
        /// </summary>
        public void cbVuIdClick(global::System.Object Sender)
        {
            if (!cbVuId.Checked)
            {
                Lra_Functions.Units.Lra_Functions.MyMessageDlg(LraConstants.Units.LraConstants.NO_VU_AGG_WORN1 + LraConstants.Units.LraConstants.NO_VU_AGG_WORN2 + SysUtils.IntToStr(m_MinGranWithNoVuser), global::Borland.Vcl.TMsgDlgType.mtWarning, global::Borland.Vcl.TMsgDlgButtons.mbOK, -1);
                spAggGran.Min = (Int16)m_MinGranWithNoVuser;
                spAggGran.Position = (Int16)(m_MinGranWithNoVuser);
                cbFailVu.Enabled = false;
            }
            else
            {
                spAggGran.Min = (Int16)1;
                cbFailVu.Enabled = true;
            }
        }

        public void btnHelpClick(global::System.Object Sender)
        {
            Borland.Vcl.Units.Forms.Application.HelpCommand(Windows.HELP_CONTEXT, 544);
        }

        public TAggConfigDlg(global::System.ComponentModel.Component AOwner) : base(AOwner) {}

        [global::Borland.Delphi.TIdentifierAttribute("CreateNew")]
        public TAggConfigDlg(global::System.ComponentModel.Component AOwner, [global::System.Runtime.InteropServices.DefaultParameterValueAttribute(0)] int Dummy, [global::System.Runtime.InteropServices.DefaultParameterValueAttribute(TCustomForm.__n0be0df517a220723ab663310.wpDefault), global::System.Runtime.InteropServices.InAttribute()] TCustomForm.__n0be0df517a220723ab663310 CreateMode) : base(AOwner, Dummy, CreateMode) {}

#pragma warning disable 108,114
        /// <summary>
        /// Minimum aggregation granularity used when VU id is not grouped on. It is set only in
        /// SetData.
        /// </summary>
        internal int m_MinGranWithNoVuser;
        /// <summary>
        /// AggIgnoreFields is a comma-delimited list. Each of the three names found in it checks
        /// its box, and names that are absent leave their box unchanged.
        /// </summary>
        public void SetData(global::LRTypes.DataCollectionCfgRec DataCollCfg, int MinGranWithNoVuser)
        {
            m_MinGranWithNoVuser = MinGranWithNoVuser;
            global::Borland.Vcl.TStringList SL = new global::Borland.Vcl.TStringList();
            Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(DataCollCfg.AggIgnoreFields, SL, false);
            if (SL.IndexOf("Vuser ID") != -1)
            {
                cbVuId.Checked = true;
            }

            if (SL.IndexOf("Group ID") != -1)
            {
                cbGroupN.Checked = true;
            }

            if (SL.IndexOf("Script ID") != -1)
            {
                cbScriptN.Checked = true;
            }

            // The list is needed only for the three lookups above, so it is freed here.
            SL.Free();
            SL = null;
            cbFailVu.Checked = DataCollCfg.bNoAggOnFailedVu;
            spAggGran.Position = (Int16)DataCollCfg.BaseAggGran;
            cbTrans.Checked = DataCollCfg.bAggOnTrnas;
            cbDataPoints.Checked = DataCollCfg.bAggOnDataPoints;
            cbMon.Checked = DataCollCfg.bAggOnMon;
            cbWeb.Checked = DataCollCfg.bAggOnWeb;
            cbErrors.Checked = DataCollCfg.bAggOnErrors;
            spWeb.Position = (Int16)DataCollCfg.iWebGranu;
            // Group-by is chosen when either aggregation or automatic web granularity is on.
            // Manual granularity is chosen only when both are off.
            if (DataCollCfg.bUseAggregation == true || DataCollCfg.bUseAutoWebGranu == true)
            {
                rbGroupBy.Checked = true;
            }
            else
            {
                rbManWebGran.Checked = true;
            }

            // Applies the same minimum as cbVuIdClick's unchecked branch, but without the warning
            // and without moving Position, which was loaded above.
            if (!cbVuId.Checked)
            {
                spAggGran.Min = (Int16)m_MinGranWithNoVuser;
            }

            // Runs last so that the enabled states reflect all the values just loaded.
            rbGroupByClick(null);
        }
#pragma warning restore 108,114
    }
}
