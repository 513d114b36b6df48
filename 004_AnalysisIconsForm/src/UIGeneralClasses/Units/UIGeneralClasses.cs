/*
 * Static facade that keeps one shared progress object and one wait dialog, and routes progress
 * updates, stop checks and messages through them. UpdateProgress and UpdateProgressUI create the
 * progress object lazily, using the type, owner and status bar stored by InitializeProgress and
 * SetProgressObjectType. CloseProgress frees the object, and SetProgressObjectType frees it when
 * the type changes. Command codes are queued in a fixed array under a critical section and later
 * flushed to the progress object in queue order. Almost every progress operation does nothing
 * while COMServerMode is true or while no progress object exists.
 */
using sys = System;
using Borland.Vcl;
using Borland.Delphi.Units;
using Borland.Delphi;
using Borland.Vcl.Units;
using Analysis.CommonUI;
using Lra_Functions.Units;
using System;
using System.Windows.Forms;
using LraConstants.Units;
using LraWaitDlg.Units;
using LRProgressForm.Units;
using TDStBar.Units;
using LraBaseClasses.Units;


namespace UIGeneralClasses.Units
{
    public sealed class UIGeneralClasses
    {
        #region Static fields
        /// <summary>
        /// Caps both the command queue and the template stack at 30 entries; their arrays have 31
        /// slots, so index 30 stays writable after the count stops growing.
        /// </summary>
        public const byte MAX_PROG_CMD_NUMBER = 30;
        /// <summary>
        /// Created lazily by UpdateProgress or UpdateProgressUI, and set back to null by
        /// CloseProgress or by SetProgressObjectType when the type changes.
        /// </summary>
        public static TUIProgress GUIProgress = null;
        public static bool GWaitCancelled;
        /// <summary>
        /// Type handed to the TUIProgress constructor on the next lazy creation;
        /// ProgressStopedOnExists reports a stop only when this is 0.
        /// </summary>
        public static int pType = 0;
        public static sys.ComponentModel.Component DOwner;
        public static TDStBar.TTDStatusBar DStsBar;
        /// <summary>
        /// Last position applied, which lets silent mode skip repeated values. CloseProgress resets
        /// it to -1, and SyncProgressFromSilentMode reapplies it unless it is 0.
        /// </summary>
        public static int SMProgress = -1;
        /// <summary>
        /// Multiplier applied to incoming values in UpdateProgressSilentMode before they are capped
        /// at 100.
        /// </summary>
        public static double ProgressFactor = 1;
        public static int PendingCommandsNumber = 0;
        public static string GMsgString;
        public static TMsgDlgType GMsgDlgType;
        public static TMsgDlgButtons GButtons;
        public static TProgCommRec[] CommandsArray = new TProgCommRec[31];
        /// <summary>
        /// Used as a stack: names come back from GetNextTemplateName in reverse order of addition.
        /// </summary>
        public static string[] TemplateNamesArray = new string[31];
        public static int CreatedTempalteNumber = 0;
        /// <summary>
        /// Raised while AddPendingProgressCommand fills a slot; ExcePendingProgressCommands stops
        /// early when it sees the flag set.
        /// </summary>
        public static bool bEditingCmdList = false;
        public static TThread GLThread;
        public static _RTL_CRITICAL_SECTION CrSec;
        public static string StsBarPrefix = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:FD_IMPORT");
        /// <summary>
        /// ShowSynchronizedMsg sets this before asking the thread to show a dialog, and returns
        /// whatever value it holds afterwards.
        /// </summary>
        public static ushort gDlgRetVal = 5; // = IDCANCEL;
        internal static LraWaitDlg.TWaitDlg GWaitDialg = null;
        #endregion Static fields

        static UIGeneralClasses()
        {

        }

        #region Static methods

        /// <summary>
        /// Commands sent while no progress object exists are dropped. Queuing and flushing both
        /// happen inside the same critical section, so the two cannot interleave.
        /// </summary>
        public static void HandlePendingProgressCommand(int Code, bool Bool = false, string strData1 = "",
            string strData2 = "", int intData1 = -1)
        {
            if (GUIProgress != null)
            {
                Windows.EnterCriticalSection(ref CrSec);
                if (Code == -1) /* To execute all pending command */
                {
                    ExcePendingProgressCommands();
                }
                else
                {
                    AddPendingProgressCommand(Code, Bool, strData1, strData2, intData1);
                }

                Windows.LeaveCriticalSection(ref CrSec);
            }
        }

        /// <summary>
        /// Fills the slot at the current count and then advances the count. For example, with 3
        /// pending commands the new one goes to slot 3 and the count becomes 4. Once the count
        /// reaches 30 it stops advancing, so each later command overwrites slot 30.
        /// </summary>
        public static void AddPendingProgressCommand(int Code, bool Bool = false, string strData1 = "",
            string strData2 = "", int intData1 = -1)
        {
            bEditingCmdList = true;

            CommandsArray[PendingCommandsNumber].cCode = Code;
            CommandsArray[PendingCommandsNumber].ExtraData1 = strData1;
            CommandsArray[PendingCommandsNumber].ExtraData2 = strData2;
            CommandsArray[PendingCommandsNumber].ExtraData3 = intData1;
            CommandsArray[PendingCommandsNumber].bBool = Bool;
            if (PendingCommandsNumber < MAX_PROG_CMD_NUMBER)
            {
                PendingCommandsNumber++;
            }

            bEditingCmdList = false;
        }

        /// <summary>
        /// Runs slots 0 to count-1 in order, and codes that match no case are skipped. If the
        /// editing flag is seen, it returns before the count is reset, so the whole queue stays
        /// pending, including the commands already run.
        /// </summary>
        public static void ExcePendingProgressCommands()
        {
            int I; 

            for (I = 0; PendingCommandsNumber > I; I++)
            {
                if (bEditingCmdList)
                {
                    return;
                }

                // Each case calls GetProgressObject, which returns GUIProgress without a null
                // check; HandlePendingProgressCommand calls this method only when that object
                // exists.
                switch(CommandsArray[I].cCode)
                {
                    case 0: // SET_BTN_CANCEL_ENABLED
                        GetProgressObject().SetBtnCancel(CommandsArray[I].bBool);
                        break;
                    case 9: // SET_BTN_CANCEL_SHOW
                        GetProgressObject().ProgressForm.btnCancel.Visible = CommandsArray[I].bBool;
                        break;                  
                    case 1: // CLEAR_BIG_TEXT
                        GetProgressObject().ClearBigText();
                        break;
                    case 2: // SET_RESULT_NAME    
                        GetProgressObject().SetResultNameSafe(CommandsArray[I].ExtraData1);
                        break;
                    case 3: // SET_CAPTION
                        GetProgressObject().SetCaptionSafe(CommandsArray[I].ExtraData1);
                        break;
                    case 4: // SET_BIG_TEXT
                        GetProgressObject().SetBigTextSafe(CommandsArray[I].ExtraData1);
                        break;
                    case 5: // SET_GROUP_USER
                        GetProgressObject().SetGroupAndVuserSafe(CommandsArray[I].ExtraData1, CommandsArray[I].ExtraData2);
                        break;
                    case 6: // SET_ENA_GROUP_USER
                        GetProgressObject().SetEnaGroupAndVuserSafe(CommandsArray[I].bBool);
                        break;
                    case 8: //SYNC_MAX_PROG_BAR
                        GetProgressObject().UpdateMaxProgressBarSafe(CommandsArray[I].ExtraData3);
                        break;
                    case 10: // SET_STOP_BTN_CAPTION
                        GetProgressObject().ProgressForm.StopMsg = CommandsArray[I].ExtraData1;
                        break;
                }
            }
            PendingCommandsNumber = 0;
        }

        /// <summary>
        /// Blanks the first status panel and rewinds its progress bar, but only when a status bar
        /// was supplied to InitializeProgress.
        /// </summary>
        public static void ClearStsBar()
        {
            if (DStsBar != null)
            {
                DStsBar.Panels[0].Text = "";
                DStsBar.ProgressBar.Position = 0;
            }
        }

        public static void UpdateProgress(int iProg)
        {
            if (Lra_Functions.Units.Lra_Functions.COMServerMode == false)
            {
                // A progress object is created only for values below 90. For example, a first call
                // with 95 and no object does nothing, so a late update cannot open a new window.
                if ((GUIProgress == null) && (iProg < 90))
                {
                    GUIProgress = new TUIProgress(pType, DOwner);
                    GUIProgress.StatusBar = DStsBar;
                }
                if (GUIProgress != null)
                {
                    // Type 0 applies the raw value directly; any other type goes through the
                    // scaled and deduplicated silent-mode path.
                    if (GUIProgress.PRogressType == 0)
                    {
                        GUIProgress.SetPosition(iProg);
                        SMProgress = iProg;
                    }
                    else
                    {
                        UpdateProgressSilentMode(iProg);
                    }
                }
            }
        }

        /// <summary>
        /// Same lazy creation as UpdateProgress, but it always applies the raw value, whatever the
        /// progress type.
        /// </summary>
        public static void UpdateProgressUI(int iProg)
        {
            if (Lra_Functions.Units.Lra_Functions.COMServerMode == false)
            {
                if ((GUIProgress == null) && (iProg < 90))
                {
                    GUIProgress = new TUIProgress(pType, DOwner);
                    GUIProgress.StatusBar = DStsBar;
                }
                if (GUIProgress != null)
                {
                    SMProgress = iProg;
                    GUIProgress.SetPosition(iProg);
                }
            }
        }

        /// <summary>
        /// Flushes queued commands, then reapplies the last recorded position. The reapply is
        /// skipped only when that position is 0, so -1 from CloseProgress would still be applied.
        /// </summary>
        public static void SyncProgressFromSilentMode()
        {
            if ((Lra_Functions.Units.Lra_Functions.COMServerMode == false) && (GUIProgress != null))
            {
                HandlePendingProgressCommand(-1);
                if (SMProgress != 0)
                {
                    UpdateProgressUI(SMProgress);
                }
            }
        }

        public static void UpdateProgressSilentMode(int iProg)
        {
            if (Lra_Functions.Units.Lra_Functions.COMServerMode == false)
            {
                // Scales and caps the value. For example, factor 0.5 and value 45 give 22.5, which
                // Math.Round's default to-even rounding turns into 22. The checked cast throws
                // OverflowException if the product falls outside the long range.
                int PosNow = (int)global::System.Math.Min(checked((long)System.Math.Round(ProgressFactor * iProg)), 100L);
                // Unchanged positions cause no UI call. The assignment after UpdateProgressUI also
                // records the value when that call created nothing because the value was 90 or
                // above.
                if (SMProgress != PosNow)
                {
                    UpdateProgressUI(PosNow);
                    SMProgress = PosNow;
                }
            }
        }

        public static ushort ShowSynchronizedMsg(string Msg, TMsgDlgType DlgType = TMsgDlgType.mtError,
            TMsgDlgButtons Buttons = TMsgDlgButtons.mbOK)
        {
            ushort Result;

            // In COM server mode no dialog is shown, and the result is 1, which the code labels
            // IDOK.
            if (Lra_Functions.Units.Lra_Functions.COMServerMode == true)
            {
                Result = 1; //IDOK
                gDlgRetVal = 1;
            }
            else
            {
                GMsgString = Msg;
                GMsgDlgType = DlgType;
                GButtons = Buttons;

                // Resetting the value first means 5 is returned unless it changes during the call.
                // GLThread must be a TBaseSyncThread, or the cast throws InvalidCastException.
                gDlgRetVal = 5; // = IDCANCEL;
                ((LraBaseClasses.TBaseSyncThread)GLThread).ShowMsgDlgFromMainThreadContext();

                Result = gDlgRetVal;
            }

            return Result;
        }

        /// <summary>
        /// Unlike ShowSynchronizedMsg, this method has no COM server mode check. It shares
        /// GMsgString with the dialog path.
        /// </summary>
        public static void ShowSynchronizedStsBarMsg(string Msg)
        {
            GMsgString = Msg;
            ((LraBaseClasses.TBaseSyncThread)GLThread).ShowStsBarFromMainThreadContext();
        }

        /// <summary>
        /// Setting the type may free an existing object of a different type. The owner and status
        /// bar are used the next time a progress object is created.
        /// </summary>
        public static void InitializeProgress(int ProgressType, System.ComponentModel.Component AOwner, TDStBar.TTDStatusBar AStsBar)
        {
            if (Lra_Functions.Units.Lra_Functions.COMServerMode == false)
            {
                SetProgressObjectType(ProgressType);
                DOwner = AOwner;
                DStsBar = AStsBar;
            }
        }

        public static TUIProgress GetProgressObject()
        {
            TUIProgress Result = GUIProgress;
            return Result;
        }

        /// <summary>
        /// Discards queued commands along with the object, and resets the recorded position even
        /// when no object existed.
        /// </summary>
        public static void CloseProgress()
        {
            if (GUIProgress != null)
            {
                GUIProgress.Close();
                GUIProgress.Free();
                GUIProgress = null;
                PendingCommandsNumber = 0;
            }
            SMProgress = -1;
        }

        public static void HideProgress()
        {
            if (GUIProgress != null)
            {
                GUIProgress.Hide();
            }
        }

        public static void ShowProgress()
        {
            if (GUIProgress != null)
            {
                GUIProgress.Show();
                GUIProgress.Repaint();
            }
        }

        /// <summary>
        /// Returns 0 when there is no progress object to show.
        /// </summary>
        public static int ShowProgressModal()
        {
            int Result;

            if (GUIProgress != null)
            {
                Result = GUIProgress.ShowModal();
            }
            else
            {
                Result = 0;
            }

            return Result;
        }

        /// <summary>
        /// Wraps func.Invoke in a new EventHandler; a null func adds null, which leaves the event
        /// unchanged.
        /// </summary>
        public static void IncludeStopProgressHandler(ProgressStopedProc func)
        {
            if (GUIProgress != null)
                GUIProgress.StopProgress += (func == null) ? null : new EventHandler(func.Invoke);
        }

        /// <summary>
        /// Removal compares delegate target and method, so only the same func instance that was
        /// added gets unhooked.
        /// </summary>
        public static void ExcludeStopProgressHandler(ProgressStopedProc func)
        {
            if (GUIProgress != null)
                GUIProgress.StopProgress -= (func == null) ? null : new EventHandler(func.Invoke);
        }

        /// <summary>
        /// There is no null check here: the progress object must exist before this is called.
        /// </summary>
        public static void StopProgressWaitForModalResult()
        {
            GUIProgress.StopWaitForModalResultSafe();
        }

        /// <summary>
        /// There is no null check here either; it returns the object's result unchanged.
        /// </summary>
        public static int ShowAndWaitForModalResultSafe()
        {
            int RetVal = GUIProgress.ShowAndWaitForModalResultSafe();
            return RetVal;
        }

        /// <summary>
        /// With no progress object this reports true, so loops that check it end. In COM server
        /// mode it always reports false.
        /// </summary>
        public static bool ProgressStoped()
        {
            bool Result;

            if (Lra_Functions.Units.Lra_Functions.COMServerMode == true)
            {
                Result = false;
            }
            else if (GUIProgress != null)
            {
                Result = GUIProgress.StopImport;
            }
            else
            {
                Result = true;
            }

            return Result;
        }

        /// <summary>
        /// Unlike ProgressStoped, this reports false when no object exists, and it also reports
        /// false unless the type is 0.
        /// </summary>
        public static bool ProgressStopedOnExists()
        {
            bool Result = false;

            if ((GUIProgress != null) && (pType == 0))
            {
                Result = GUIProgress.StopImport;
            }

            return Result;
        }

        /// <summary>
        /// Sets the flag that ProgressStoped and ProgressStopedOnExists read.
        /// </summary>
        public static void StopDataImport()
        {
            if (GUIProgress != null)
            {
                GUIProgress.StopImport = true;
            }
        }

        public static void RepaintProgress()
        {
            if (GUIProgress != null)
            {
                GUIProgress.Repaint();
            }
        }
       
        public static void SelectivlyRepaintProgress()
        {
            if (GUIProgress != null)
            {
                GUIProgress.Repaint();
            }
        }

        /// <summary>
        /// Freeing the object on a type change makes the next UpdateProgress build one of the new
        /// type.
        /// </summary>
        public static void SetProgressObjectType(int dType)
        {
            if (Lra_Functions.Units.Lra_Functions.COMServerMode == false)
            {
                pType = dType;
                if ((GUIProgress != null) && (GUIProgress.PRogressType != dType))
                {
                    GUIProgress.Free();
                    GUIProgress = null;
                }
            }
        }

        /// <summary>
        /// Once 30 names are stored, further names are ignored.
        /// </summary>
        public static void AddTemplateNameToTemplateList(string TemplateName)
        {
            if (CreatedTempalteNumber != MAX_PROG_CMD_NUMBER)
            {
                TemplateNamesArray[CreatedTempalteNumber] = TemplateName;
                CreatedTempalteNumber++;
            }
        }

        /// <summary>
        /// Pops the most recent name. For example, adding "A" then "B" returns "B", then "A", then
        /// "".
        /// </summary>
        public static string GetNextTemplateName()
        {
            string Result;

            if (CreatedTempalteNumber > 0)
            {
                CreatedTempalteNumber--;
                Result = TemplateNamesArray[CreatedTempalteNumber];
            }
            else
            {
                Result = "";
            }

            return Result;
        }

        /// <summary>
        /// Must be paired with EndEmulateModal using the same record, which holds the window to
        /// restore and the list of disabled windows.
        /// </summary>
        public static void StartEmulateModal(ref TEmulateModalRec EmulateModal)
        {
            EmulateModal.ActiveWindow = Windows.GetActiveWindow();
            EmulateModal.WindowList = Forms.DisableTaskWindows(IntPtr.Zero);
        }

        /// <summary>
        /// Re-enables the windows disabled by StartEmulateModal, then reactivates the window that
        /// was active before.
        /// </summary>
        public static void EndEmulateModal(ref TEmulateModalRec EmulateModal)
        {
            Forms.EnableTaskWindows(EmulateModal.WindowList);
            Windows.SetActiveWindow(EmulateModal.ActiveWindow);
        }

        /// <summary>
        /// Closes any existing dialog first, so at most one is ever held. The owner is the one
        /// stored by InitializeProgress, and the caption changes only when a non-empty one is
        /// given.
        /// </summary>
        public static void ShowWaitDialog(string MainText, string SecText = "", string sCaption = "")
        {
            CloseWaitDialog();            
            GWaitDialg = new LraWaitDlg.TWaitDlg(DOwner);
            GWaitDialg.SetTextEx(MainText);
            GWaitDialg.SetSecondText(SecText);
            if (!string.IsNullOrEmpty(sCaption))
            {
                GWaitDialg.Caption = sCaption;
            }
            GWaitDialg.Show();
            GWaitDialg.Repaint();
        }

        /// <summary>
        /// Resets the cancel flag, grows the dialog to make room, and centres a 75-pixel button.
        /// For example, a width of 300 gives a left edge of (300-75)/2 = 112 under integer
        /// division. Setting Cancel lets the Esc key trigger the button.
        /// </summary>
        public static void ShowCancelOnWaitDialog()
        {
            if (GWaitDialg != null)
            {
                GWaitCancelled = false;
                GWaitDialg.Height = 119;
                TButton Button = new TButton(GWaitDialg);
                Button.Parent = GWaitDialg;
                Button.SetBounds((0 + GWaitDialg.Width - 75) / 2, 56, 75, 25);
                Button.Cancel = true;
                Button.Caption = Borland.Delphi.Units.System.LoadResString(typeof(UIGeneralClasses), "UIGeneralClasses:ShowCancelOnWaitDialog:rsStopButtonCaption");
                Button.OnClick = CancelWaitButtonClick;
            }
        }

        /// <summary>
        /// Only records the click in GWaitCancelled; nothing here closes or hides the dialog.
        /// </summary>
        public static void CancelWaitButtonClick(System.Object Sender)
        {
            GWaitCancelled = true;
        }

        /// <summary>
        /// FreeAndNil needs a ref of type object, so the dialog goes through a local variable.
        /// Copying the nulled local back clears GWaitDialg.
        /// </summary>
        public static void CloseWaitDialog()
        {
            if (GWaitDialg != null)
            {
                System.Object O = GWaitDialg;
                SysUtils.FreeAndNil(ref O);
                GWaitDialg = O as LraWaitDlg.TWaitDlg;
            }
        }

        public static void HideWaitDialog()
        {
            if (GWaitDialg != null)
            {
                GWaitDialg.Hide();
            }
        }

        public static void SetWaitDialogCurrentText(string sText)
        {
            if (GWaitDialg != null)
            {
                GWaitDialg.SetTextEx(sText);
            }
        }

        public static void SetWaitDialogSecText(string sText)
        {
            if (GWaitDialg != null)
            {
                GWaitDialg.SetSecondText(sText);
            }
        }

        public static void SetStsBarPrefix(string inStr)
        {
            StsBarPrefix = inStr;
        }

        /// <summary>
        /// For each index from FromMenuInd to ToMenuInd inclusive, shows the item only if it has at
        /// least one visible child that is not a separator. Items with no children are hidden, and
        /// a range where ToMenuInd is below FromMenuInd changes nothing.
        /// </summary>
        public static void MenuItemSubVisible(TMenuItem ParentMenu, int FromMenuInd, int ToMenuInd)
        {
            int I;
            int J;
            TMenuItem NowMenu;
            bool HaveVis;

            if (ToMenuInd >= FromMenuInd)
            {
                for (I = FromMenuInd; ToMenuInd >= I; I++)
                {
                    NowMenu = ParentMenu[I];
                    HaveVis = false;
                    for (J = 0; NowMenu.Count - 1 >= J; J++)
                    {
                        if ((NowMenu[J].IsLine() == false) && (NowMenu[J].Visible == true))
                        {
                            HaveVis = true;
                            break;
                        }
                    }
                    NowMenu.Visible = HaveVis;
                }
            }
        }
        #endregion Static methods
    }
}
