// Stand-in for Delphi's Dialogs and FileCtrl units (Borland.Vcl.Dialogs / Borland.Vcl.Units.Dialogs): MessageDlg,
// ShowMessage, InputQuery and the open, save and color dialogs, on Win Forms dialogs.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Borland.Delphi;

namespace Borland.Vcl
{
    public enum TMsgDlgType { mtWarning, mtError, mtInformation, mtConfirmation, mtCustom }
    /// <summary>One dialog button; a set of them (TMsgDlgButtons) has bit 1 shl ord(button).</summary>
    public enum TMsgDlgBtn { mbYes, mbNo, mbOK, mbCancel, mbAbort, mbRetry, mbIgnore, mbAll, mbNoToAll, mbYesToAll, mbHelp }
    [Flags] public enum TMsgDlgButtons
    {
        mbYes = 1, mbNo = 2, mbOK = 4, mbCancel = 8, mbAbort = 16, mbRetry = 32, mbIgnore = 64, mbAll = 128, mbNoToAll = 256, mbYesToAll = 512, mbHelp = 1024,
        mbYesNo = mbYes | mbNo, mbYesNoCancel = mbYes | mbNo | mbCancel, mbOKCancel = mbOK | mbCancel, mbAbortRetryIgnore = mbAbort | mbRetry | mbIgnore
    }
    public enum TOpenOption { ofReadOnly, ofOverwritePrompt, ofHideReadOnly, ofNoChangeDir, ofShowHelp, ofNoValidate, ofAllowMultiSelect, ofExtensionDifferent, ofPathMustExist, ofFileMustExist, ofCreatePrompt, ofShareAware, ofNoReadOnlyReturn, ofNoTestFileCreate, ofNoNetworkButton, ofNoLongNames, ofOldStyleDialog, ofNoDereferenceLinks, ofEnableIncludeNotify, ofEnableSizing }
    /// <summary>A set of TOpenOption: bit 1 shl ord(option).</summary>
    [Flags] public enum TOpenOptions { ofReadOnly = 1, ofOverwritePrompt = 2, ofHideReadOnly = 4, ofNoChangeDir = 8, ofAllowMultiSelect = 64, ofPathMustExist = 256, ofFileMustExist = 512, ofEnableSizing = 1 << 19 }

    [Flags] public enum TSelectDirExtOpts { sdNewFolder = 1, sdShowEdit = 2, sdShowShares = 4, sdNewUI = 8, sdShowFiles = 16, sdValidateDir = 32 }

    public partial class TCommonDialog : TComponent
    {
        public TCommonDialog(Component AOwner) : base(AOwner) { }
        public int HelpContext;
    }

    public partial class TOpenDialog : TCommonDialog
    {
        public string FileName = "", Filter = "", InitialDir = "", DefaultExt = "", Title = "";
        public int FilterIndex = 1;
        public TOpenOptions Options = TOpenOptions.ofHideReadOnly | TOpenOptions.ofEnableSizing;
        public readonly TStringList Files = new TStringList();
        public TOpenDialog(Component AOwner) : base(AOwner) { }
        protected virtual FileDialog Make() { return new OpenFileDialog { Multiselect = (Options & TOpenOptions.ofAllowMultiSelect) != 0, CheckFileExists = (Options & TOpenOptions.ofFileMustExist) != 0 }; }
        /// <summary>Shows the dialog; true when the user chose a file.</summary>
        public virtual bool Execute()
        {
            using (FileDialog D = Make())
            {
                D.FileName = FileName; try { D.Filter = Filter; } catch (ArgumentException) { } /* Windows shows a filter of no pairs as none */ D.FilterIndex = FilterIndex; D.InitialDirectory = InitialDir != "" ? InitialDir : Environment.CurrentDirectory; /* Windows starts in the current folder */
                D.DefaultExt = DefaultExt; D.Title = Title; D.RestoreDirectory = (Options & TOpenOptions.ofNoChangeDir) != 0;
                if (D.ShowDialog() != DialogResult.OK) return false;
                // Spelled as Windows answers it: the callers cut the path at its backslashes (MONO_IOMAP=all maps them back).
                FileName = D.FileName.Replace('/', '\\'); FilterIndex = D.FilterIndex;
                Files.Clear(); foreach (string F in D.FileNames) Files.Add(F.Replace('/', '\\'));
                return true;
            }
        }
    }

    public partial class TSaveDialog : TOpenDialog
    {
        public TSaveDialog(Component AOwner) : base(AOwner) { }
        protected override FileDialog Make() { return new SaveFileDialog { OverwritePrompt = (Options & TOpenOptions.ofOverwritePrompt) != 0 }; }
    }

    public partial class TColorDialog : TCommonDialog
    {
        public TColor Color;
        public TColorDialog(Component AOwner) : base(AOwner) { }
        public bool Execute()
        {
            using (ColorDialog D = new ColorDialog { Color = TColorHelper.ToColor(Color) })
            {
                if (D.ShowDialog() != DialogResult.OK) return false;
                Color = TColorHelper.FromColor(D.Color);
                return true;
            }
        }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Dialogs
    {
        public const TMsgDlgButtons mbOK = TMsgDlgButtons.mbOK, mbOKCancel = TMsgDlgButtons.mbOKCancel, mbYesNo = TMsgDlgButtons.mbYesNo;

        /// <summary>A message box with the given buttons; returns the TModalResult (as int) of the button pressed.</summary>
        public static int MessageDlg(string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons, int HelpCtx)
        {
            // HelpCtx is not used here, unlike Delphi, where it names the help topic that F1 or
            // the Help button opens.
            string Caption = DlgType == TMsgDlgType.mtWarning ? "Warning" : DlgType == TMsgDlgType.mtError ? "Error" : DlgType == TMsgDlgType.mtInformation ? "Information" : DlgType == TMsgDlgType.mtConfirmation ? "Confirm" : Forms.Application.Title;
            MessageBoxIcon I = DlgType == TMsgDlgType.mtWarning ? MessageBoxIcon.Warning : DlgType == TMsgDlgType.mtError ? MessageBoxIcon.Error : DlgType == TMsgDlgType.mtInformation ? MessageBoxIcon.Information : DlgType == TMsgDlgType.mtConfirmation ? MessageBoxIcon.Question : MessageBoxIcon.None;
            bool Has(TMsgDlgButtons B) => (Buttons & B) != 0;
            MessageBoxButtons MB;
            // Buttons are fitted to the nearest Win Forms set, unlike Delphi, which shows exactly
            // the buttons asked for. mbAbort or mbIgnore alone also shows Retry and Ignore,
            // mbRetry alone adds Cancel, and mbAll, mbNoToAll, mbYesToAll and mbHelp never show.
            if (Has(TMsgDlgButtons.mbYes) && Has(TMsgDlgButtons.mbNo)) MB = Has(TMsgDlgButtons.mbCancel) ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo;
            else if (Has(TMsgDlgButtons.mbAbort) || Has(TMsgDlgButtons.mbIgnore)) MB = MessageBoxButtons.AbortRetryIgnore;
            else if (Has(TMsgDlgButtons.mbRetry)) MB = MessageBoxButtons.RetryCancel;
            else if (Has(TMsgDlgButtons.mbOK) && Has(TMsgDlgButtons.mbCancel)) MB = MessageBoxButtons.OKCancel;
            else MB = MessageBoxButtons.OK;
            return (int)MessageBox.Show(Msg, Caption, MB, I);
        }
        /// <summary>
        /// DefaultButton is ignored here, unlike Delphi, where that button gets the focus and
        /// answers Enter.
        /// </summary>
        public static int MessageDlg(string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons, int HelpCtx, TMsgDlgBtn DefaultButton) { return MessageDlg(Msg, DlgType, Buttons, HelpCtx); }
        public static void ShowMessage(string Msg) { MessageBox.Show(Msg, Forms.Application.Title); }
        /// <summary>Asks for a line of text; true (and Value set) on OK.</summary>
        public static bool InputQuery(string ACaption, string APrompt, ref string Value)
        {
            using (Form F = new Form { Text = ACaption, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen, Width = 360, Height = 140, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false })
            {
                Label L = new Label { Text = APrompt, Left = 8, Top = 8, AutoSize = true };
                TextBox T = new TextBox { Text = Value, Left = 8, Top = 30, Width = 330 };
                Button Ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 180, Top = 64 };
                Button Cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 262, Top = 64 };
                F.Controls.AddRange(new Control[] { L, T, Ok, Cancel });
                F.AcceptButton = Ok; F.CancelButton = Cancel;
                if (F.ShowDialog() != DialogResult.OK) return false;
                Value = T.Text;
                return true;
            }
        }
    }

    public sealed partial class FileCtrl
    {
        /// <summary>Asks for a folder; true (and Directory set) on OK.</summary>
        public static bool SelectDirectory(string Caption, string Root, ref string Directory, TSelectDirExtOpts Options = 0, TWinControl Parent = null)
        {
            // Root is ignored here, unlike Delphi, which roots the folder tree at it.
            using (FolderBrowserDialog D = new FolderBrowserDialog { Description = Caption, SelectedPath = Directory, ShowNewFolderButton = (Options & TSelectDirExtOpts.sdNewFolder) != 0 || Options == 0 })
            {
                if (D.ShowDialog() != DialogResult.OK) return false;
                Directory = D.SelectedPath;
                return true;
            }
        }
    }
}
