/*
 * Shows one of two property layouts filled from a result manager, chosen by SetData's mode
 * argument. Mode 0 fills the caption and four rows from DataBaseConfigInfo. Any other mode fills
 * three rows from DataCollectionInfo and hides the fourth. Every caption comes from a resource
 * string, and in the second layout the first value is built as a separator-joined list of the
 * enabled aggregation types. Callers create the form, call SetData and then show it modally.
 */
namespace SQSPropDlg
{
	using System.ComponentModel;

	using Borland.Vcl.Units;


	using LraResult;
	
	
	[Borland.Delphi.TUnitNameAttribute("SQSPropDlg")]
	public partial class TSQPropDlg : LraBaseForm.TAForm 
	{


    	#region Component Tags .NET
		public Borland.Vcl.TLabel lbName1;

		public Borland.Vcl.TLabel lbName2;
		
		public Borland.Vcl.TLabel lbName4;
		
		public Borland.Vcl.TLabel lbName3;
		
		public Borland.Vcl.TLabel lbValue1;
		
		public Borland.Vcl.TLabel lbValue2;

		public Borland.Vcl.TButton btnClose;

		public Borland.Vcl.TEdit edValue3;
		
		public Borland.Vcl.TEdit edValue4;
		

		#endregion Component tags

		public void SetData(int iMode, LraResult.TLra_ResultMgr DataSource) 
		{
			// Only 0 selects the server layout; every other value falls to the aggregation layout.
			if(iMode == 0) 
			{
				Caption = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:SVR_SETTINGS");
                lbName1.Caption = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:SVR_NAME");
                lbName2.Caption = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:LOG_NAME");
                lbName4.Caption = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:DB_SHR_LOC");
                lbName3.Caption = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:DB_SVR_LOC");

                // Values come straight from the database configuration record, with no formatting.
                lbValue1.Caption = DataSource.DataBaseConfigInfo.sServerName;
                lbValue2.Caption = DataSource.DataBaseConfigInfo.sUserName;
                edValue3.Text = DataSource.DataBaseConfigInfo.sPhStorageLocation;
                edValue4.Text = DataSource.DataBaseConfigInfo.sLoStorageLocation;
            }
			else 
			{
				Caption = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:AGG_SETTINGS");
                lbName1.Caption = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:AGG_EVENTS"); 
                lbName2.Caption = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:AGG_CRIT");
                // lbName4 gets no caption in this layout; it is hidden further down together with
                // edValue4.
                lbName3.Caption = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:AGG_TIME_GRAN");

                // Cleared first because each following flag appends to it; with no flags set it
                // stays empty.
                lbValue1.Caption = "";
                if(DataSource.DataCollectionInfo.bAggOnTrnas) 
				{
                	// Each of the first four enabled types appends its name followed by the
                	// separator, and the last type adds no separator. With only transactions and
                	// web set, the text is name, separator, name, separator before trimming.
                	lbValue1.Caption = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:TRX_CONST") + Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:COMM_CONST");
                }
                if(DataSource.DataCollectionInfo.bAggOnDataPoints)
				{
                	lbValue1.Caption = lbValue1.Caption + Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:DP_CONST") + Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:COMM_CONST");
                }
                if(DataSource.DataCollectionInfo.bAggOnWeb) 
				{
                	lbValue1.Caption = lbValue1.Caption + Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:WEB_CONST") + Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:COMM_CONST");
                }
                if(DataSource.DataCollectionInfo.bAggOnErrors) 
				{
                	lbValue1.Caption = lbValue1.Caption + Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:ERR_CONST") + Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:COMM_CONST");
                }
                if(DataSource.DataCollectionInfo.bAggOnMon) 
				{
                	lbValue1.Caption = lbValue1.Caption + Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MON_CONST");
                }
                // Removes one trailing character when it equals the whole separator string, so the
                // list does not end in a separator; an empty list is skipped by the null-or-empty
                // test.
                string tString = lbValue1.Caption;
                if (!string.IsNullOrEmpty(tString))
                {
                    if (tString[tString.Length - 1].ToString() == Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:COMM_CONST")) 
					{
                		tString = tString.Substring(0, tString.Length - 1);
                		lbValue1.Caption = tString;
                    }
                }

                lbValue2.Caption = DataSource.DataCollectionInfo.AggIgnoreUIFields;
                // BaseAggGran is an integer, formatted as decimal text for the edit box.
                edValue3.Text = SysUtils.IntToStr(DataSource.DataCollectionInfo.BaseAggGran);
                // The fourth row has no value in this layout, so both its name label and its edit
                // box are hidden.
                edValue4.Visible = false;
                lbName4.Visible = false;
            }
        }


		#region SharpDevelopider Constructor
        #pragma warning disable 219

		static TSQPropDlg()
		{System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SQSPropDlg.Units.SQSPropDlg).TypeHandle);

		}
        #pragma warning restore 219
		
		public TSQPropDlg(System.ComponentModel.Component AOwner) : base(AOwner)
		{

		}


        [Borland.Delphi.TIdentifierAttribute("CreateNew")]
        public TSQPropDlg(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310)(0))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e) : base(AOwner, Dummy, e)
        { 

        }
        #endregion Constructor
   
	}
}
