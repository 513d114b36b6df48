/*
 * Result-collection options page. SetData reads a minimum granularity from GeneralSettings.txt,
 * stores the record in m_DataCollCfg and maps its fields onto radio buttons, a radio group, time
 * mask edits and an up-down. It then runs four click handlers to set the enabled states.
 * btnFilterOpClick lets the aggregation dialog edit m_DataCollCfg. GetData starts from
 * m_DataCollCfg, so those edits reach the caller, and then overwrites the fields this page
 * controls. CheckData validates the time frame without changing anything. SetMyParentInfo supplies
 * the parent that btnApplayNowClick casts to TAppOptionDlg.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace AppOptionsResultCollectionDlg
{
    public partial class TfrmAppOptionsResultCollection
    {
        /// <summary>
        /// The time-frame edits and their labels are usable only when the whole run is not
        /// selected, that is, when edges are filtered.
        /// </summary>
        public void rbAllscenarioClick(global::System.Object Sender)
        {
            if (rbAllscenario.Checked == true)
            {
                meFrom.Enabled = false;
                meFrom.Color = TColor.clBtnFace;
                meTo.Enabled = false;
                meTo.Color = TColor.clBtnFace;
                lbTo.Enabled = false;
                lbAfter1.Enabled = false;
                lbAfter2.Enabled = false;
                lbFilterframe.Enabled = false;
            }
            else
            {
                meFrom.Enabled = true;
                meFrom.Color = TColor.clWindow;
                meTo.Enabled = true;
                meTo.Color = TColor.clWindow;
                lbTo.Enabled = true;
                lbAfter1.Enabled = true;
                lbAfter2.Enabled = true;
                lbFilterframe.Enabled = true;
            }
        }

        /// <summary>
        /// Following SetData's mapping, item 0 is auto-load and item 1 is automatic web granularity
        /// without aggregation. Only item 2 enables the aggregation filter button.
        /// </summary>
        public void rgCompDataCfgClick(global::System.Object Sender)
        {
            if (rgCompDataCfg.ItemIndex == 2)
            {
                btnFilterOp.Enabled = true;
            }
            else
            {
                btnFilterOp.Enabled = false;

            }
        }

        public TfrmAppOptionsResultCollection(global::System.ComponentModel.Component AOwner) : base(AOwner) {}

        [global::Borland.Delphi.TIdentifierAttribute("CreateNew")]
        public TfrmAppOptionsResultCollection(global::System.ComponentModel.Component AOwner, [global::System.Runtime.InteropServices.DefaultParameterValueAttribute(0)] int Dummy, [global::System.Runtime.InteropServices.DefaultParameterValueAttribute(TCustomForm.__n0be0df517a220723ab663310.wpDefault), global::System.Runtime.InteropServices.InAttribute()] TCustomForm.__n0be0df517a220723ab663310 CreateMode) : base(AOwner, Dummy, CreateMode) {}

        /// <summary>
        /// The dialog gets the stored record and the minimum granularity. Only OK writes its result
        /// back into m_DataCollCfg; Cancel discards the edits. The dialog is freed in both cases.
        /// </summary>
        public void btnFilterOpClick(global::System.Object Sender)
        {
            AggCfgDlg.TAggConfigDlg fDlg = new AggCfgDlg.TAggConfigDlg(null);
            fDlg.SetData(m_DataCollCfg, m_MinGranWithNoVuser);
            if (fDlg.ShowModal() == Controls.mrOk)
            {
                fDlg.GetData(ref m_DataCollCfg);
            }

            fDlg.Free();
            fDlg = null;
        }

        /// <summary>
        /// Summary-only data disables the radio group and the filter button. Otherwise the filter
        /// button follows rgCompDataCfgClick.
        /// </summary>
        public void rbFullDataClick(global::System.Object Sender)
        {
            rgCompDataCfg.Enabled = !rbSummary.Checked;
            if (rgCompDataCfg.Enabled == true)
            {
                rgCompDataCfgClick(null);
            }
            else
            {
                btnFilterOp.Enabled = false;
            }

            // Apply-now needs both a single result in the session, as set by SetMyParentInfo, and
            // a mode other than summary-only.
            btnApplayNow.Enabled = m_OneResultInSes && !rbSummary.Checked;
        }

        /// <summary>
        /// After confirmation returns 1, m_Parent is cast to TAppOptionDlg. The cast fails if the
        /// parent is another form type.
        /// </summary>
        public void btnApplayNowClick(global::System.Object Sender)
        {
            if (Lra_Functions.Units.Lra_Functions.MyMessageDlg(LraConstants.Units.LraConstants.REGEN_CUR_SES, global::Borland.Vcl.TMsgDlgType.mtConfirmation, (global::Borland.Vcl.TMsgDlgButtons.mbOK | global::Borland.Vcl.TMsgDlgButtons.mbCancel), -1) == 1)
            {
                ((AppOptionsDlg.TAppOptionDlg)m_Parent).ApplayNowCalled();
            }
        }

        /// <summary>
        /// The threshold edit and up-down are enabled only for the conditional copy mode.
        /// </summary>
        public void gbErrorDBCopyChanged(global::System.Object Sender)
        {
            if (rbErrCopyIf.Checked == true)
            {
                edThreshold.Enabled = true;
                udErrCopyThreshold.Enabled = true;
            }
            else
            {
                edThreshold.Enabled = false;
                udErrCopyThreshold.Enabled = false;
            }
        }
#pragma warning disable 108,114
        /// <summary>
        /// Stored record that GetData starts from and the aggregation dialog edits in place.
        /// </summary>
        internal LRTypes.DataCollectionCfgRec m_DataCollCfg;
        /// <summary>
        /// Read from the MiNoVuserAgGran key, with 120 when the key is absent, and passed on to the
        /// aggregation dialog.
        /// </summary>
        internal int m_MinGranWithNoVuser;
        internal LraBaseForm.TAForm m_Parent;
        internal bool m_OneResultInSes;
        public void SetData(LRTypes.DataCollectionCfgRec DataCollCfg)
        {
            if (Lra_Functions.Units.Lra_Functions.g_ProductCode == 2)
            {
                // replace scenario & step in multy products
                rbAllscenario.Caption = SysUtils.StringReplace(rbAllscenario.Caption, LraConstants.Units.LraConstants.SCENARIO_STR, LraConstants.Units.LraConstants.STEP_STR, TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
                rbFilteredges.Caption = SysUtils.StringReplace(rbFilteredges.Caption, LraConstants.Units.LraConstants.SCENARIO_STR, LraConstants.Units.LraConstants.STEP_STR, TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
                lbAfter1.Caption = SysUtils.StringReplace(lbAfter1.Caption, LraConstants.Units.LraConstants.SCENARIO_STR, LraConstants.Units.LraConstants.STEP_STR, TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
                lbAfter2.Caption = SysUtils.StringReplace(lbAfter2.Caption, LraConstants.Units.LraConstants.SCENARIO_STR, LraConstants.Units.LraConstants.STEP_STR, TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
            }

            MyIniFiles.TMyMemIniFile GenreralIniMemFile = new MyIniFiles.TMyMemIniFile(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "GeneralSettings.txt", false);
            m_MinGranWithNoVuser = GenreralIniMemFile.ReadInteger("General", "MiNoVuserAgGran", 120);

            GenreralIniMemFile.Free();
            GenreralIniMemFile = null;
            m_DataCollCfg = DataCollCfg;
            // DataCreationMode values 0, 1 and 2 each select one radio button. Any other value
            // leaves all three buttons as they were.
            switch (DataCollCfg.DataCreationMode)
            {
                case 0:
                    rbSummaryAndFull.Checked = true;
                    break;
                case 1:
                    rbSummary.Checked = true;
                    break;
                case 2:
                    rbFullData.Checked = true;
                    break;
            }

            rbFilteredges.Checked = DataCollCfg.bFilterEdges;

            // Edge times are stored in seconds and shown as time strings. GetData and CheckData
            // convert them back with TimeStrToSeconds.
            meTo.Text = Lra_Functions.Units.Lra_Functions.GetHHHTimeString(DataCollCfg.iEdgeEndTime);
            meFrom.Text = Lra_Functions.Units.Lra_Functions.GetHHHTimeString(DataCollCfg.iEdgeStartTime);

            // Auto-load takes precedence. Item 1 requires aggregation off and automatic web
            // granularity on. Every other combination maps to item 2.
            if (DataCollCfg.bAutoLoadConfigure == true)
            {
                rgCompDataCfg.ItemIndex = 0;
            }
            else
            {
                if (DataCollCfg.bUseAggregation == false && DataCollCfg.bUseAutoWebGranu == true)
                {
                    rgCompDataCfg.ItemIndex = 1;
                }
                else
                {
                    rgCompDataCfg.ItemIndex = 2;
                }
            }

            udErrCopyThreshold.Position = (Int16)DataCollCfg.iErrCopyThereshold;
            // Any mode other than cmAlways or cmNever selects the conditional button.
            switch (DataCollCfg.ErrCopyMode)
            {
                case global::LRTypes.TConsolidationMode.cmAlways:
                    rbErrCopyAlways.Checked = true;
                    break;
                case global::LRTypes.TConsolidationMode.cmNever:
                    rbErrCopyNever.Checked = true;
                    break;
                default:
                    rbErrCopyIf.Checked = true;
                    break;
            }

            // The handlers run after all controls are loaded. rbFullDataClick comes after
            // rgCompDataCfgClick, so summary-only mode has the final word on the filter button.
            rbAllscenarioClick(null);
            rgCompDataCfgClick(null);
            rbFullDataClick(null);
            gbErrorDBCopyChanged(null);
        }

        /// <summary>
        /// Fields not handled below keep their values from m_DataCollCfg.
        /// </summary>
        public void GetData(ref LRTypes.DataCollectionCfgRec DataCollCfg)
        {
            PCLoggerFactory.TPCLoggerSingleton pcLogger = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
            pcLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TfrmAppOptionsResultCollection.GetData was entered", "", -1);
            DataCollCfg = m_DataCollCfg;
            // If none of the three buttons is checked, DataCreationMode keeps its stored value.
            if (rbSummaryAndFull.Checked == true)
            {
                DataCollCfg.DataCreationMode = 0;
            }
            
            if (rbSummary.Checked == true)
            {
                DataCollCfg.DataCreationMode = 1;
            }

            if (rbFullData.Checked == true)
            {
                DataCollCfg.DataCreationMode = 2;
            }

            if (rgCompDataCfg.ItemIndex == 0)
            {
                DataCollCfg.bAutoLoadConfigure = true;
            }
            else
            {
                DataCollCfg.bAutoLoadConfigure = false;
            }

            // Only item 1 writes the two aggregation flags. Items 0 and 2 keep the flags from
            // m_DataCollCfg, such as those set through the aggregation dialog.
            if (rgCompDataCfg.ItemIndex == 1)
            {
                DataCollCfg.bUseAggregation = false;
                DataCollCfg.bUseAutoWebGranu = true;
            }

            
            if (rbErrCopyAlways.Checked == true)
            {
                DataCollCfg.ErrCopyMode = global::LRTypes.TConsolidationMode.cmAlways;
            }

            if (rbErrCopyNever.Checked == true)
            {
                DataCollCfg.ErrCopyMode = global::LRTypes.TConsolidationMode.cmNever;
            }

            if (rbErrCopyIf.Checked == true)
            {
                DataCollCfg.ErrCopyMode = global::LRTypes.TConsolidationMode.cmIF;
            }


            DataCollCfg.bFilterEdges = rbFilteredges.Checked;

            // If the start is not before the end, for example 600 seconds to 300 seconds, a
            // message is shown and the method returns. Fields already written above stay changed,
            // and the threshold below is not written.
            if (rbFilteredges.Checked == true)
            {
                try
                {
                    int intfrom = Convert.ToInt32(LraTime.Units.LraTime.TimeStrToSeconds(meFrom.Text));
                    int intto = Convert.ToInt32(LraTime.Units.LraTime.TimeStrToSeconds(meTo.Text));
                    if (intfrom >= intto)
                    {
                        Lra_Functions.Units.Lra_Functions.MyMessageDlg(LraConstants.Units.LraConstants.ANA_TIME_FARME_WRONG, global::Borland.Vcl.TMsgDlgType.mtInformation, global::Borland.Vcl.TMsgDlgButtons.mbOK, -1);
                        return;
                    }
                    

                    DataCollCfg.iEdgeStartTime = intfrom;
                    DataCollCfg.iEdgeEndTime = intto;

                }
                catch (System.Exception e)
                {
                    // If either time string fails to parse, fixed fallback values replace the time
                    // frame and also reset BaseAggGran and iWebGranu.
                    DataCollCfg.iEdgeStartTime = 0;
                    DataCollCfg.iEdgeEndTime = 84600;
                    DataCollCfg.BaseAggGran = 1;
                    DataCollCfg.bFilterEdges = rbFilteredges.Checked;
                    DataCollCfg.iWebGranu = 5;
                   
                }
            }

            // A threshold that does not parse as an integer becomes 150, the same value SetDefault
            // shows, and the raw text is logged.
            try
            {
                DataCollCfg.iErrCopyThereshold = SysUtils.StrToInt(edThreshold.Text);
            }
            catch (System.Exception e)
            {
                DataCollCfg.iErrCopyThereshold = 150;
                pcLogger.Log(RCW_PCLogger.LogLevel.LogInfo, "TfrmAppOptionsResultCollection.GetData error in copy Error mdb threshold. Value = " + edThreshold.Text, "", -1);
            }

            pcLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TfrmAppOptionsResultCollection.GetData ended", "", -1);
        }

        /// <summary>
        /// Resets only the controls. It does not touch m_DataCollCfg and does not run the click
        /// handlers.
        /// </summary>
        public void SetDefault()
        {
            rgCompDataCfg.ItemIndex = 0;
            rbFullData.Checked = true;
            rbAllscenario.Checked = true;
            rbErrCopyIf.Checked = true;
            edThreshold.Text = "150";
        }

        /// <summary>
        /// m_OneResultInSes is kept so that rbFullDataClick can later combine it with the
        /// summary-only state.
        /// </summary>
        public void SetMyParentInfo(LraBaseForm.TAForm fParent, bool bOneResultInSes)
        {
            m_Parent = fParent;
            btnApplayNow.Enabled = bOneResultInSes;
            m_OneResultInSes = bOneResultInSes;
        }

        /// <summary>
        /// An empty result means the input is valid. When edges are filtered, equal, reversed or
        /// unparseable times return ANA_TIME_FARME_WRONG, using the same checks as GetData.
        /// </summary>
        public string CheckData()
        {
            string Result = "";
            int intfrom;
            int intto;
            if (rbAllscenario.Checked == false)
            {
                try
                {
                    intfrom = Convert.ToInt32(LraTime.Units.LraTime.TimeStrToSeconds(meFrom.Text));
                    intto = Convert.ToInt32(LraTime.Units.LraTime.TimeStrToSeconds(meTo.Text));
                    if (intfrom >= intto)
                    {
                        Result = LraConstants.Units.LraConstants.ANA_TIME_FARME_WRONG;
                    }
                   
                }
                catch(System.Exception e)
                {
                    Result = LraConstants.Units.LraConstants.ANA_TIME_FARME_WRONG;
                }
            }


            return Result;
        }
#pragma warning restore 108,114
    }
}
