/*
 * Implements a dialog for choosing where the program keeps its database: an Access/Jet file or a
 * SQL Server with a shared storage folder. SetData loads a DBConfigRec into the controls and
 * GetData writes it back. Nearly every edit handler resets m_ConfigTestResult to 0. When SQL
 * Server is selected, GetData refuses to save until the Test button has produced a positive
 * result. The Test button runs TestSyncLogicalToPhysical or TestADOJetConnection, and both report
 * each step as a pass or fail image in a TDBTestDlg that exists only during that click. The mouse
 * handlers only place explanatory text in lbHint.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Borland.Vcl.Units;
using Borland.Delphi;
using Borland.Delphi.Units;
using System.ComponentModel;
using Borland.Vcl;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using AppAdvDBOptDlg;

namespace AppOptionsDatabaseDlg
{
    using Lra_Functions = Lra_Functions.Units.Lra_Functions;
    using LraConstants = LraConstants.Units.LraConstants;
    using AdwGeneral = AdwGeneral.Units.AdwGeneral;

    [TUnitNameAttribute("AppOptionsDatabaseDlg")]
    public partial class TfrmAppOptionsDatabase : LraBaseForm.TAForm
    {  
        public Borland.Vcl.TRadioButton rbAccess2000;
        public Borland.Vcl.TRadioButton rbSQLServer;
        public Borland.Vcl.TComboBox cmbServers;
        public Borland.Vcl.TEdit edUser;
        public Borland.Vcl.TEdit edStorLoc;
        public Borland.Vcl.TLabel labUserName;
        public Borland.Vcl.TEdit edPswd;
        public Borland.Vcl.TButton btnTestConn;
        public Borland.Vcl.TADOConnection TestConnection;
        public Borland.Vcl.TCheckBox chbWinSec;
        public Borland.Vcl.TButton btnCompDB;
        public Borland.Vcl.TADOCommand TestCommand;
        public Borland.Vcl.TBevel bevTop;
        public Borland.Vcl.TGroupBox gbHint;
        public Borland.Vcl.TLabel lbHint;
        public Borland.Vcl.TCheckBox chbUseLocalHost;
        public Borland.Vcl.TButton btnAdvanced;
        public Borland.Vcl.TLabel labLogicalLocation;
        public Borland.Vcl.TLabel labPhisicalLocation;
        public Borland.Vcl.TLabel LabLocalStorage;
        public Borland.Vcl.TEdit edPhStorLoc;
        public Borland.Vcl.TButton btnDirBrowse;
        public Borland.Vcl.TComboBox cmbNetworkFolders;
        public Borland.Vcl.TCheckBox chbRemoteMode;
        public Borland.Vcl.TBitBtn btnNetworkRefresh;
        public Borland.Vcl.TGroupBox gbServerDetails;
        public Borland.Vcl.TLabel labServerName;
        public Borland.Vcl.TLabel labPassword;
        public Borland.Vcl.TGroupBox gbSharedFolderDetails;
        public Borland.Vcl.TLabel labSharedFolderOnMSSQL;
        public Borland.Vcl.TPanel pnlButtons;
        public Borland.Vcl.TLabel labSharedFolderOnAnalysisHost;
        /// <summary>
        /// Assigned in SetData; UpdateEnabled and btnCompDBClick call into it, so SetData must run
        /// before either.
        /// </summary>
        internal LraResult.TLra_ResultMgr m_ResultMgr;
        /// <summary>
        /// Created and freed inside btnTestConnClick; the two test methods write into it and need
        /// it non-null while they run.
        /// </summary>
        internal DBOutputDlg.TDBTestDlg m_TestDBDlg;
        /// <summary>
        /// Outcome of the last test: 1 passed, 0 untested or connection failed, -1 folder missing
        /// or invalid, -2 write failed, -3 sync failed, -5 Jet test failed. GetData and CheckData
        /// treat anything below 1 with SQL Server selected as not tested.
        /// </summary>
        internal int m_ConfigTestResult;
        /// <summary>
        /// Database named in the SQL Server test connection string; comes from GeneralSettings.txt,
        /// otherwise "master".
        /// </summary>
        internal string m_DefSQSDatabase;
        /// <summary>
        /// Set by GetServerNames so the server list is fetched at most once per SetData.
        /// </summary>
        internal bool m_bGotServerNames;
        /// <summary>
        /// DBType of the record given to SetData; 2 means SQL Server.
        /// </summary>
        internal int m_InitDBType;
        /// <summary>
        /// One-shot flag, armed by SetData and consumed by the first radio click that selects SQL
        /// Server.
        /// </summary>
        internal bool m_NeedToSet;
        /// <summary>
        /// Holds the loaded record so the advanced dialog can edit its options; GetData copies only
        /// four flags back from it.
        /// </summary>
        internal LRTypes.DBConfigRec advDBDAta;

        public TfrmAppOptionsDatabase(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// Shared click handler for both database radio buttons.
        /// </summary>
        public void RdioClicked(object Sender)
        {
            // The server list is enumerated lazily, the first time SQL Server is chosen.
            if (rbSQLServer.Checked) CheckServerNames();
            UpdateEnabled();
            // Must follow UpdateEnabled, which enables user and password whenever SQL Server is
            // on; this call greys them again if Windows security is ticked.
            chbWinSecClick(Sender);
            // SetData marks the loaded settings as tested (1). On the first switch from a non-SQL
            // Server record to SQL Server, the result drops to 0 so the new choice must be tested.
            // Example: DBType 1 loaded, user picks SQL Server, and GetData then blocks until Test
            // passes.
            if ( ( m_InitDBType != 2 ) && rbSQLServer.Checked && m_NeedToSet ) 
            {
                m_ConfigTestResult = 0;
                m_NeedToSet = false;
            }
        }
        
        /// <summary>
        /// Runs the test for the selected database type, shows the result dialog modally and stores
        /// the outcome in m_ConfigTestResult.
        /// </summary>
        public void btnTestConnClick(object Sender)
        {
            try {
            // Cleared first so the finally block frees only a dialog created during this click.
            m_TestDBDlg = null;

            if (rbSQLServer.Checked)
            {
                m_TestDBDlg = new DBOutputDlg.TDBTestDlg(this);
                m_ConfigTestResult = TestSyncLogicalToPhysical();
                m_TestDBDlg.ShowModal();
            }

            else
            {
                // Reads the Jet text engine's Format setting; when the key or value is absent,
                // Format stays empty and the delimiter defaults to a comma.
                string Format = "";
                Microsoft.Win32.RegistryKey RK = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Jet\4.0\Engines\Text\",false);
                if ( RK != null ) {
                  try {
                    Format = RK.GetValue("Format", "").ToString();
                  } 
                  finally {
                    RK.Close();
                  }
                }
                char delimeter = ',';
                if ( Format == "CSVDelimited" ) delimeter = ',';
                else if ( Format == "Delimited(;)" ) delimeter = ';';
                  
                // The program's own delimiter must equal the one Jet will use; a mismatch shows
                // the folder step as failed.
                char RealDelimeter = Lra_Functions.GetDelimeterChar();

                m_TestDBDlg = new DBOutputDlg.TDBTestDlg(this); 
                bool bFlag = RealDelimeter == delimeter;
                
                if (bFlag)
                {
                    m_TestDBDlg.ImgDirExP.Visible = true;
                }
                else
                {
                 m_TestDBDlg.ImgDirExF.Visible = true;   
                }
                
                // The connection step is independent of the delimiter check; both images are shown
                // either way.
                bool bImgConnP = TestADOJetConnection();

                if(bImgConnP)
                {
                    m_TestDBDlg.ImgConnP.Visible = true;
                }
                else
                {
                    m_TestDBDlg.ImgConnF.Visible = true;   
                }
                
                // In this branch the folder row shows the delimiter text, and the write and sync
                // rows are hidden.
                m_TestDBDlg.edShaDir.Caption = LraConstants.MATC_DELIM;
                
                m_TestDBDlg.edWrite.Visible = false;
                m_TestDBDlg.edSync.Visible = false;
                
                // Both checks must pass for 1; any other combination stores -5.
                if (bImgConnP && bFlag )
                {
                    m_ConfigTestResult = 1;   
                }
                else
                {
                    m_ConfigTestResult = -5;
                }
                m_TestDBDlg.ShowModal();
                
            }
            }
            finally {
            // Runs even if a test throws, so the dialog is released on every path.
            if (m_TestDBDlg != null) m_TestDBDlg.Free();
            }
        }

        public void chbWinSecClick(object Sender)
        {
   
          // Credentials are editable only for SQL Server without Windows security; otherwise both
          // edits are disabled and painted button-face grey.
          bool bNotWinSec = !chbWinSec.Checked && rbSQLServer.Checked;

          edUser.Enabled    = bNotWinSec;
          labUserName.Enabled = bNotWinSec;
          labPassword.Enabled = bNotWinSec;
          edPswd.Enabled      = bNotWinSec;

          TColor ServerColor = bNotWinSec ? TColor.clWindow : TColor.clBtnFace;
          edUser.Color     = ServerColor;
          edPswd.Color     = ServerColor;
                    
        }

        /// <summary>
        /// Offers to compact the database of the first stored result; with no results the dialog is
        /// opened with Relevant set to false.
        /// </summary>
        public void btnCompDBClick(object Sender)
        {
            CompDbDlg.TLraCompDbDlg LraCompactDlg = new CompDbDlg.TLraCompDbDlg(null);

            if (m_ResultMgr.GetResultCount() > 0) 
            {
                LraCompactDlg.SetDataBase(m_ResultMgr.GetResult(0).ResultDBName);
                LraCompactDlg.SetResultManager(m_ResultMgr);
            }
            else LraCompactDlg.Relevant = false;


            if (LraCompactDlg.ShowModal() == Borland.Vcl.Units.Controls.mrOk)
            {   
                 try
                 {
                   // The wait dialog is closed in finally, so it disappears even if compacting
                   // throws.
                   UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(LraConstants.COMPACTING_DB, LraConstants.PWAIT, "");


                 m_ResultMgr.CompactDataBase();
                  
                 }
                 finally
                 {
                   UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
                 }
            }
            LraCompactDlg.Free();

        }

        /// <summary>
        /// Shared change handler: any edited value invalidates the previous test.
        /// </summary>
        public void ComponentDataChanged(object Sender)
        {
           m_ConfigTestResult = 0;
        }
        
        public void edPswdMouseMove(object Sender, TShiftState Shift, int X, int Y)
        {
          lbHint.Caption = LraConstants.H_PSWD;
        }

        /// <summary>
        /// Clears the hint when the pointer is over the bare form; the control handlers below each
        /// set their own text.
        /// </summary>
        public void FormMouseMove(object Sender, TShiftState Shift, int X, int Y)
        {
          lbHint.Caption = "";	
        }

        public void edUserMouseMove(object Sender, TShiftState Shift, int X, int Y)
        {
          lbHint.Caption = LraConstants.H_SQ_LOGIN;
        }

        public void edStorLocMouseMove(object Sender, TShiftState Shift, int X, int Y)
        {
          lbHint.Caption = LraConstants.H_SQ_SHR_DIR;
        }

        public void chbWinSecMouseMove(object Sender, TShiftState Shift, int X, int Y)
        {
          lbHint.Caption = LraConstants.H_SQ_WIN_SEC;
        }

        public void cmbServersDropDown(object Sender)
        {
          CheckServerNames();  
          lbHint.Caption = LraConstants.H_SQ_SEL_SVR;
        }
  
        public void rbAccess2000MouseMove(object Sender, TShiftState Shift, int X, int Y)
        {
          // The hint is assembled from a shared prefix and suffix around a database-specific
          // middle part.
          lbHint.Caption = LraConstants.H_GEN_ANA_DB1 + LraConstants.H_ACCESS2000 + LraConstants.H_GEN_ANA_DB2;
        }

        public void rbSQLServerMouseMove(object Sender, TShiftState Shift, int X, int Y)
        {
          lbHint.Caption = LraConstants.H_GEN_ANA_DB1 + LraConstants.H_SQS + LraConstants.H_GEN_ANA_DB2;
        }

        public void btnDirBrowseClick(object Sender)
        {
           string Dir = "";
           // Browsing starts at the UNC root built from the server text, e.g. "SRV1" gives
           // "\\SRV1". The edit changes only when the user confirms a folder.
           if (FileCtrl.SelectDirectory(LraConstants.HED_SELECT_LOGSQS_DIR, @"\\" + cmbServers.Text, ref Dir, TSelectDirExtOpts.sdNewUI, null)) edStorLoc.Text = Dir;
        }

        public void chbParallelImportMouseMove(object Sender, TShiftState Shift, int X, int Y)
        {
            lbHint.Caption = LraConstants.H_IMPORT_PARALLEL;
        }

        public void chbUseLocalHostMouseMove(object Sender, TShiftState Shift, int X, int Y)
        {
            lbHint.Caption = LraConstants.H_IMPORT_REMOTELY;
        }

        public void chbManagedIndexesMouseMove(object Sender, TShiftState Shift, int X, int Y)
        {
            lbHint.Caption = LraConstants.H_MANAGED_INDEXES;
        }
        
        public void chbSpecImportParametersMouseMove(object Sender, TShiftState Shift, int X, int Y)
        {
            lbHint.Caption = LraConstants.H_SPECIAL_PARAMS;
        }

        public void btnAdvancedClick(object Sender)
        {
          ChangeAdvData();	
        }

        /// <summary>
        /// Repeats the last four enable rules of UpdateEnabled and invalidates the test, because
        /// the remote mode changes which sync check runs.
        /// </summary>
        public void chbRemoteModeClick(object Sender)
        {
            labSharedFolderOnAnalysisHost.Enabled = chbRemoteMode.Checked;
            LabLocalStorage.Enabled = chbRemoteMode.Checked;
            cmbNetworkFolders.Enabled = chbRemoteMode.Checked;
            btnNetworkRefresh.Enabled = chbRemoteMode.Checked;

            m_ConfigTestResult = 0;
        }

        public void chbRemoteModeMouseMove(object Sender, TShiftState Shift, int X, int Y)
        {
            lbHint.Caption = LraConstants.H_LOCAL_MODE;
        }

        public void btnNetworkRefreshClick(object Sender)
        {
            FillNetworkCombo();
        }

        public void cmbNetworkFoldersChange(object Sender)
        {
            m_ConfigTestResult = 0;
        }

        /// <summary>
        /// Checks that two paths name the same writable folder. A probe file is written through the
        /// physical path and must then be visible through the network path. Returns false if either
        /// folder is missing, the write throws or the file does not appear.
        /// </summary>
        public bool CheckNetworkPath([In] string aNetworkPath, [In] string aPhysicalPath)
        {
          bool result = false;

          if (FileCtrl.DirectoryExists(aNetworkPath) && FileCtrl.DirectoryExists(aPhysicalPath))
          {
              
              // A unique name keeps concurrent checks from seeing each other's probe files.
              string lFN = "t" + Lra_Functions.GenerateUniqString("") + "p.tmp";
              string ns = SysUtils.IncludeTrailingPathDelimiter(aNetworkPath);
              string ps = SysUtils.IncludeTrailingPathDelimiter(aPhysicalPath);

              try
              {
                 System.IO.File.WriteAllText(ps + lFN, "D");
                 if (!SysUtils.FileExists(ns + lFN)) return result;
                 result = true;
              }
              catch(Exception E){}

              // Removes the probe file after a successful check or a write that threw.
              Lra_Functions.SafeDeleteFile(ps + lFN);
          }
          return result;
        }

        public void cmbNetworkFoldersMouseEnter(object Sender)
        {
            lbHint.Caption = LraConstants.H_SQ_NETWORK_PATH;
        }

        public void cmbNetworkFoldersMouseLeave(object Sender)
        {
            lbHint.Caption = "";
        }

        public void btnNetworkRefreshMouseMove(object Sender, TShiftState Shift, int X, int Y)
        {
            lbHint.Caption = LraConstants.H_REFRESH_SHARED_PATHS;
        }

        public void edPhStorLocMouseEnter(object Sender)
        {
            lbHint.Caption = LraConstants.H_SQ_LOCAL_PATH;
        }

        /// <summary>
        /// Syncs the database type from the current radio first, so the advanced dialog sees the
        /// present choice; its edits are kept only when it closes with OK.
        /// </summary>
        protected internal void ChangeAdvData()
        {
          if (rbSQLServer.Checked) advDBDAta.DBType = 2;
          else advDBDAta.DBType = 1;
          AppAdvDBOptDlg.TfrmAdvDBOptDlg advDBOptDlg = new AppAdvDBOptDlg.TfrmAdvDBOptDlg(this);
          try {
          advDBOptDlg.SetData(advDBDAta);
          if ( advDBOptDlg.ShowModal() == Borland.Vcl.Units.Controls.mrOk ) advDBOptDlg.GetData(ref advDBDAta);
          }
          finally {
          advDBOptDlg.Free();  
          }
          
        }

        /// <summary>
        /// Lists this machine's shares as "\\MACHINE\share\" and stores each share's local path as
        /// the item's object. Example: share Data at C:\Data on PC1 gives text "\\PC1\Data\" and
        /// object "C:\Data\". GetData and TestSyncLogicalToPhysical read that object.
        /// </summary>
        protected internal void FillNetworkCombo()
        {
            int i;
            LraNetworks.SHARE_INFO_2[] tmp = LraNetworks.TNetShares.EnumNetShares(LraNetworks.TNetShares.NullParameter);
            cmbNetworkFolders.Clear();
            string strItem;
            string sh = "\\\\" + System.Environment.MachineName + "\\";
            // A null share array makes the upper bound -1, so the combo stays empty.
            for (i = 0; i <= (tmp != null ? tmp.Length : 0) - 1; i++)
            {
                strItem = SysUtils.IncludeTrailingPathDelimiter(sh + tmp[i].shi2_netname);
                cmbNetworkFolders.AddItem(strItem, SysUtils.IncludeTrailingPathDelimiter(tmp[i].shi2_path));
            }
        }

        /// <summary>
        /// Derives every enabled state and colour from the radio and remote-mode boxes; the four
        /// share controls also require remote mode.
        /// </summary>
        public void UpdateEnabled()
        {
          cmbServers.Enabled = rbSQLServer.Checked;
          edUser.Enabled = rbSQLServer.Checked;
          btnDirBrowse.Enabled = rbSQLServer.Checked;
          labServerName.Enabled = rbSQLServer.Checked;
          labUserName.Enabled = rbSQLServer.Checked;
          labPassword.Enabled = rbSQLServer.Checked;
          edPswd.Enabled = rbSQLServer.Checked;
          chbWinSec.Enabled = rbSQLServer.Checked;
          labLogicalLocation.Enabled = rbSQLServer.Checked;
          labPhisicalLocation.Enabled = rbSQLServer.Checked;
          edStorLoc.Enabled = rbSQLServer.Checked;
          edPhStorLoc.Enabled = rbSQLServer.Checked;
          labSharedFolderOnMSSQL.Enabled = rbSQLServer.Checked;
          chbRemoteMode.Enabled = rbSQLServer.Checked;
          labSharedFolderOnAnalysisHost.Enabled = rbSQLServer.Checked && chbRemoteMode.Checked;
          LabLocalStorage.Enabled = rbSQLServer.Checked && chbRemoteMode.Checked;
          cmbNetworkFolders.Enabled = rbSQLServer.Checked && chbRemoteMode.Checked;
          btnNetworkRefresh.Enabled = rbSQLServer.Checked && chbRemoteMode.Checked;
          gbSharedFolderDetails.Enabled = rbSQLServer.Checked; 

          TColor Col = rbSQLServer.Checked ? TColor.clWindow : TColor.clBtnFace;
          cmbServers.Color = Col;
          edUser.Color = Col;
          edStorLoc.Color = Col;          
          edPswd.Color = Col;
          edPhStorLoc.Color = Col;
          cmbNetworkFolders.Color = Col;
    
          // Compacting is offered only for Access and only when at least one result exists.
          btnCompDB.Enabled = !rbSQLServer.Checked && (m_ResultMgr.GetResultCount() > 0);      
        }
    
        /// <summary>
        /// Loads a record into the controls. The order matters: the radios and remote mode are set
        /// before UpdateEnabled, and chbWinSecClick runs after it to re-grey the credentials.
        /// </summary>
        public void SetData(LRTypes.DBConfigRec DBData, LraResult.TLra_ResultMgr inResultMgr, bool bIsConnToTD)
        {

          lbHint.Caption = "";  
          // Arms the one-shot reset in RdioClicked and forces a fresh server enumeration.
          m_NeedToSet = true;
          m_ResultMgr = inResultMgr;
          m_bGotServerNames = false;

          cmbServers.Text = DBData.sServerName;
          edUser.Text = DBData.sUserName;
          edStorLoc.Text = DBData.sLoStorageLocation;
          edPhStorLoc.Text = DBData.sPhStorageLocation;
          edPswd.Text = DBData.sPassword;
          chbWinSec.Checked = DBData.bUseWindowSecurety;
          // The default SQL Server database comes from the DataBase/SqlSrvDefDb key of
          // GeneralSettings.txt; a missing file or key leaves "master".
          string CurrPath = Lra_Functions.GetDatDirectoryPath() + "GeneralSettings.txt";
          m_DefSQSDatabase = "master";
          if (SysUtils.FileExists(CurrPath))
          {
           MyIniFiles.TMyMemIniFile TMI = new MyIniFiles.TMyMemIniFile(CurrPath, false);
           try {
           m_DefSQSDatabase = TMI.ReadString("DataBase", "SqlSrvDefDb", "master");
           }
           finally {
           TMI.Free();
           }
          }

          m_InitDBType = DBData.DBType;
          
          // Any DBType other than 2 is shown as Access.
          if (DBData.DBType == 2) rbSQLServer.Checked = true;
          else rbAccess2000.Checked = true;

          chbRemoteMode.Checked = DBData.bUseNetworkSQLMode;

          UpdateEnabled();
          // A loaded configuration counts as tested, so GetData accepts it unchanged until
          // something is edited.
          m_ConfigTestResult = 1;
          chbWinSecClick(null);
          
          // When bIsConnToTD is true the SQL Server option cannot be chosen, though a loaded SQL
          // Server selection stays checked.
          rbSQLServer.Enabled = !bIsConnToTD;          

          advDBDAta = DBData;

          FillNetworkCombo();

          // Re-selects the stored local share by exact text; a path no longer among the shares
          // leaves ItemIndex at -1.
          cmbNetworkFolders.ItemIndex = this.cmbNetworkFolders.Items.IndexOf(DBData.sLocalStorageLocation);    
        }

        /// <summary>
        /// Copies the controls back into DBData. When SQL Server is selected and the last test is
        /// below 1, it only shows a message and leaves DBData unchanged.
        /// </summary>
        public void GetData(ref LRTypes.DBConfigRec DBData)
        {
            
          if (m_ConfigTestResult < 1 && rbSQLServer.Checked)
          {
              Lra_Functions.MyMessageDlg(LraConstants.DB_PARAM_WHERE_NOT_CHECKED, TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, -1);
          }
          else
          {
              DBData.sServerName = cmbServers.Text;
              DBData.sUserName = edUser.Text;
              DBData.sLoStorageLocation = edStorLoc.Text;
              DBData.sPhStorageLocation = edPhStorLoc.Text;
              DBData.sPassword = edPswd.Text;
              DBData.bUseWindowSecurety = chbWinSec.Checked;

              DBData.sLocalStorageLocation = cmbNetworkFolders.Text;

              DBData.sLocalPhStorageLocation = "";
              // The physical path comes only from a listed item; typed text that matches no item
              // leaves it empty.
              if ((cmbNetworkFolders.ItemIndex >= 0) && (cmbNetworkFolders.Items.get_Objects(cmbNetworkFolders.ItemIndex) != null))
              {
                  DBData.sLocalPhStorageLocation = (string)cmbNetworkFolders.Items.get_Objects(cmbNetworkFolders.ItemIndex);                  
              }

              // The advanced flags come from advDBDAta: the loaded values, or the ones accepted in
              // the advanced dialog.
              DBData.bUseParallelImport = advDBDAta.bUseParallelImport;
              DBData.bImportRemotely = advDBDAta.bImportRemotely;
              DBData.bManagedIndexes = advDBDAta.bManagedIndexes;
              DBData.bUseMSSQLSpecOptions = advDBDAta.bUseMSSQLSpecOptions;

              DBData.bUseNetworkSQLMode = chbRemoteMode.Checked;
          
              // The stored test result lets the caller know how the settings were last verified.
              DBData.DBTestResult = m_ConfigTestResult;

              // Storage paths are saved with a trailing backslash, e.g. "\\SRV\Share" becomes
              // "\\SRV\Share\"; empty paths stay empty.
              if (!string.IsNullOrEmpty(DBData.sLoStorageLocation)) if (DBData.sLoStorageLocation[DBData.sLoStorageLocation.Length - 1] != '\\') DBData.sLoStorageLocation = DBData.sLoStorageLocation + "\\";
              if (!string.IsNullOrEmpty(DBData.sPhStorageLocation)) if (DBData.sPhStorageLocation[DBData.sPhStorageLocation.Length - 1] != '\\') DBData.sPhStorageLocation = DBData.sPhStorageLocation + "\\";

              if (rbSQLServer.Checked) DBData.DBType = 2;
              else DBData.DBType = 1;
          }
        }

        /// <summary>
        /// Fills the server combo from a temporary file written by GetSQLServerNames, one server
        /// name per line.
        /// </summary>
        public void GetServerNames()
        {
          // Set before the lookup, so CheckServerNames does not retry even when enumeration fails.
          m_bGotServerNames = true; 
          // The lookup is skipped when the OS name reports "WIN 9x".
          if (Lra_Functions.GetOSName() != "WIN 9x") // not for WIN 9x
          {
            string SN_Name = Lra_Functions.GetTempFileName(Lra_Functions.GetTempDir(), "Servers");
            try
            {
              // The callee receives the path with doubled backslashes, e.g. C:\Temp\x becomes
              // C:\\Temp\\x, while the reader below opens the original path.
              string S_Name = SysUtils.StringReplace(SN_Name, @"\", @"\\", TReplaceFlags.rfReplaceAll);

              lbHint.Caption = LraConstants.H_FETCH_SVR + " " + LraConstants.PWAIT;
              AppOptionsDatabaseDlg.Units.AppOptionsDatabaseDlg.GetSQLServerNames(S_Name);

              System.IO.StreamReader FR = System.IO.File.OpenText(SN_Name);

              // Sorting is switched on before filling, so servers appear alphabetically whatever
              // their order in the file.
              cmbServers.Sorted = true;
              
              cmbServers.Items.Clear();

              while (FR.Peek() != -1)
              {
                string F_Dir = FR.ReadLine();
                cmbServers.Items.Add(F_Dir);
              }
              FR.Close();
            }                                  
            catch (Exception E){}
            // Clears the progress hint and deletes the temporary file whether or not the lookup
            // succeeded.
            lbHint.Caption = "";     

            Lra_Functions.SafeDeleteFile(SN_Name);
          }
        }

        /// <summary>
        /// Tests SQL Server settings in sequence: connection, logical folder, write, then sync.
        /// Each failing step returns its code (0, -1, -2 or -3) after marking that step and every
        /// later step as failed in m_TestDBDlg, so m_TestDBDlg must exist. Returns 1 when
        /// everything passes.
        /// </summary>
        public int TestSyncLogicalToPhysical()
        {
          int Result;
          bool UNCCorrect = true;
            
          Result = 1;

          try{
          TestConnection.Errors.Clear();

          // Builds the connection string for type 2 with the default database; the user name is
          // trimmed but the password is used as typed.
          string ConnStr = AdwGeneral.BuildConnectionString(
                                                            2,
                                                            "",
                                                            chbWinSec.Checked, 
                                                            SysUtils.Trim(edUser.Text),
                                                            edPswd.Text,
                                                            m_DefSQSDatabase,
                                                            cmbServers.Text,
                                                            ""
                                                            );
             
          TestConnection.ConnectionString = ConnStr;
          TestConnection.Open();
          TestConnection.Close();
          }catch(Exception E)
          {

            Result = 0;

            // Prefers the last ADO error's description and falls back to the exception message
            // when the provider recorded none.
            int Index = TestConnection.Errors.Count;
            if (Index > 0)
            {
              Error TestConnError = TestConnection.Errors[Index - 1];
              string ErrDesc = TestConnError.Description;
              m_TestDBDlg.SetConnectionError(ErrDesc);
              TestConnection.Errors.Clear();
            }
            else
            {
              string ErrDesc = E.Message;
              m_TestDBDlg.SetConnectionError(ErrDesc);
            }

            m_TestDBDlg.ImgConnF.Visible = true;
            m_TestDBDlg.ImgDirExF.Visible = true;
            m_TestDBDlg.ImgWriteF.Visible = true;
            m_TestDBDlg.ImgSyncF.Visible = true;

           return Result;
          }

          m_TestDBDlg.ImgConnP.Visible = true;

          // The upper-cased server name seeds the probe file name.
          string SrvrName = SysUtils.UpperCase(cmbServers.Text);

          // Both the logical and the physical location are required before any file checks run.
          if ((SysUtils.Trim(edStorLoc.Text).Length == 0) || (SysUtils.Trim(edPhStorLoc.Text).Length == 0))
          {
            Result = -1;
            m_TestDBDlg.ImgDirExF.Visible = true;
            m_TestDBDlg.ImgWriteF.Visible = true;
            m_TestDBDlg.ImgSyncF.Visible = true;

            return Result;
          }

          // Adds a trailing backslash in the edit boxes themselves, so the user sees the
          // normalised value and the paths below join correctly.
          if (edStorLoc.Text[edStorLoc.Text.Length - 1] != '\\') edStorLoc.Text = edStorLoc.Text + "\\";
          if (edPhStorLoc.Text[edPhStorLoc.Text.Length - 1] != '\\') edPhStorLoc.Text = edPhStorLoc.Text + "\\";

          // The logical location must start with a backslash, e.g. "\\SRV\share\" passes and
          // "C:\share\" fails.
          if (edStorLoc.Text[0] != '\\') UNCCorrect = false;

          if ((!FileCtrl.DirectoryExists(edStorLoc.Text)) || (!UNCCorrect))
          {
            Result = -1;
            m_TestDBDlg.ImgDirExF.Visible = true;
            m_TestDBDlg.ImgWriteF.Visible = true;
            m_TestDBDlg.ImgSyncF.Visible = true;
            return Result;
          }
          else
          {
           m_TestDBDlg.ImgDirExP.Visible = true;
          }

          // Probe file D<unique>L.tmp is created through the logical path. A failed write is
          // caught silently, and the existence check below reports it as -2.
          string FN = @"D" + Lra_Functions.GenerateUniqString(SrvrName) + "L.tmp";
          string FileName = edStorLoc.Text + FN;

          try
          {
            System.IO.File.WriteAllText(FileName, "D");
          }
          catch(Exception E){}

          // CHECKING FOR WRITE ON LOG SQS
          if (!SysUtils.FileExists(FileName))
          {
            Result = -2;
            m_TestDBDlg.ImgWriteF.Visible = true;
            m_TestDBDlg.ImgSyncF.Visible = true;

            return Result;
          }
          else
          {
            m_TestDBDlg.ImgWriteP.Visible = true;
          }

          // CHECKING FOR X-COPY ON SQL SERVER
          // =================================
          
          if (chbRemoteMode.Checked)
          {
              // Remote mode skips the server-side copy and checks the chosen local share, which
              // must match a listed item exactly.
              if (string.IsNullOrEmpty(cmbNetworkFolders.Text))
              {
                  Result = -3;
                  m_TestDBDlg.ImgSyncF.Visible = true;
                  m_TestDBDlg.SetConnectionError("The following field is required when importing data directly from the Analysis machine: Shared folder path (on Analysis Host)");
                  return Result;
              }
              else
              {
                  int SelIdx = cmbNetworkFolders.Items.IndexOf(cmbNetworkFolders.Text);
                  if (SelIdx == -1)
                  {
                      Result = -3;
                      m_TestDBDlg.ImgSyncF.Visible = true;
                      m_TestDBDlg.SetConnectionError(SysUtils.Format("The path provided in Shared folder path (%s) (on Analysis Host) does not exist. Enter a valid path.", new object[] { cmbNetworkFolders.Text }));
                      return Result;
                  }
                  else
                  {
                      try
                      {
                          // Verifies the share's UNC path and its stored local path against each
                          // other with a probe file.
                          if (!CheckNetworkPath(cmbNetworkFolders.Items[SelIdx], (string)cmbNetworkFolders.Items.get_Objects(SelIdx)))
                          {
                              Result = -3;
                              m_TestDBDlg.ImgSyncF.Visible = true;
                              m_TestDBDlg.SetConnectionError(SysUtils.Format("The current user does not have access rights to the path provided in Shared folder path (%s) (on Analysis Host). Enter a path that the current user can access.", new object[] { cmbNetworkFolders.Text }));
                              return Result;
                          }                          
                      }                                  
                      catch(Exception E)
                      {
                          Result = -3;
                          m_TestDBDlg.ImgSyncF.Visible = true;
                          m_TestDBDlg.SetConnectionError(E.Message);
                          return Result;
                      }
                  }
              }
          }
          else
          {
              // Otherwise the server copies the probe file, via its physical path, to a C-prefixed
              // name in the same folder. Example: physical D:\Share\ and probe D1L.tmp produce
              // CD1L.tmp. Seeing that copy through the logical path shows that both paths reach
              // one folder.
              string CopyCommand = "copy \"" + edPhStorLoc.Text + FN + "\" \"" + edPhStorLoc.Text + "\"C" + FN;
              // Single quotes are doubled to keep the T-SQL literal intact, e.g. O'Brien becomes
              // O''Brien; xp_cmdshell runs the copy in the server's command shell.
              string xCopyCommand = "xp_cmdshell '" + CopyCommand.Replace("'", "''") + "'";
              try
              {
                  // Reopened because the connection was closed after the first test.
                  TestConnection.Open();
                  TestCommand.CommandText = xCopyCommand;
                  TestCommand.Execute();                  
              }
              catch(Exception E)
              {
                Result = -3;
                Lra_Functions.SafeDeleteFile(edStorLoc.Text + FN);
                m_TestDBDlg.ImgSyncF.Visible = true;
                TestConnection.Close();
                return Result;
              }

              TestConnection.Close();
              // The copy must now be visible through the logical path.
              FileName = edStorLoc.Text + "C" + FN;
              
              try
              {
                if (!SysUtils.FileExists(FileName))
                {
                  Result = -3; // Sync
                  m_TestDBDlg.ImgSyncF.Visible = true;
                  return Result;
                }
              }
              finally
              {
                // Both probe files are removed whether the copy was found or not.
                Lra_Functions.SafeDeleteFile(FileName);
                Lra_Functions.SafeDeleteFile(edStorLoc.Text + FN);
              }
          }

          // Reached only with no failure, so the sync step shows as passed; remote mode shows it
          // too once the share check succeeds.
          m_TestDBDlg.ImgSyncP.Visible = Result > 0;

          return Result;
        }

        /// <summary>
        /// Checks that Jet 4.0 can open a bundled database: loader2.mdb when Access is selected,
        /// loader.mdb otherwise. It opens a temporary copy, which is deleted in finally. Errors go
        /// to m_TestDBDlg, which must exist.
        /// </summary>
        public bool TestADOJetConnection()
        {
          bool Result = false;
          string ConnStr;

          string Path;
          if (rbAccess2000.Checked) Path = SysUtils.IncludeTrailingPathDelimiter(Lra_Functions.GetDatDirectoryPath()) + "loader2.mdb";
          else Path = SysUtils.IncludeTrailingPathDelimiter(Lra_Functions.GetDatDirectoryPath()) + "loader.mdb";

          string TmpPath = Lra_Functions.GetTempDir() + Lra_Functions.GenerateUniqString("XXX") + "tmp.mdb";
          
          
          // ...Files copieden in the temp directory....

          try{
            Windows.CopyFile(Path, TmpPath, false);
            
            int Attr = SysUtils.FileGetAttr(TmpPath);
            // Clears only the read-only bit and keeps the other attributes, so Jet can open the
            // copy normally.
            SysUtils.FileSetAttr(TmpPath, Attr & ~Windows.FILE_ATTRIBUTE_READONLY);
            
            ConnStr = SysUtils.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=%s;OLE DB Services = -2", new object[] { TmpPath });

            TestConnection.Errors.Clear();
            TestConnection.ConnectionString = ConnStr;
          
            TestConnection.Open();
            TestConnection.Close();
            Result = true;
          }catch(Exception E)
          {

            // Same error choice as the SQL Server test: last provider error first, otherwise the
            // exception message.
            int Count = TestConnection.Errors.Count;
            if (Count > 0)
            {
              Error Ex = TestConnection.Errors[Count - 1];
              string ErrDesc = Ex.Description;
              m_TestDBDlg.SetConnectionError(ErrDesc);
              TestConnection.Errors.Clear();
            }
            else
            {
              string ErrDesc = E.Message;
              m_TestDBDlg.SetConnectionError(ErrDesc);
            }
          }
          finally{
            Lra_Functions.LRASafeDeleteFile(TmpPath);
          }
          return Result;
        }

        /// <summary>
        /// Returns true only when this call performed the enumeration.
        /// </summary>
        public bool CheckServerNames()
        {
            bool result = false;   
            if (!m_bGotServerNames) { 
              GetServerNames(); 
              result = true;
            }
            return result;
        }

        /// <summary>
        /// Selects Access and reruns the radio handler so enabled states and colours match.
        /// </summary>
        public void SetDefault()
        {
            rbAccess2000.Checked = true;
            RdioClicked(null);
        }

        /// <summary>
        /// Returns the not-checked message under the same rule GetData uses, or null when the
        /// settings may be saved.
        /// </summary>
        public string CheckData()
        {
            string result = null;

            if (m_ConfigTestResult < 1 && rbSQLServer.Checked) result = LraConstants.DB_PARAM_WHERE_NOT_CHECKED;
            return result;
        }
    }
}
