/*
 * Lets the user choose whether URLs use logical or physical names, and shows a hint label about
 * each choice. Moving the mouse over a radio button loads that button's hint from a resource
 * string, and moving over the form's own surface clears it, so the hint follows the pointer.
 * SetData, GetData and SetDefault map the choice to and from the bUseURLLogicalName flag.
 * CheckData reports no error.
 */
namespace AppOptionsWebPageBreakdownDlg
{
	using System.ComponentModel;

	using Borland.Vcl.Units;

	using System;




	using LraConstants;
		
	using LRTypes;
	
	
	[Borland.Delphi.TUnitNameAttribute("AppOptionsWebPageBreakdownDlg")]
	public partial class TfrmAppOptionsWebPageBreakdown : LraBaseForm.TAForm 
	{


    	#region Component Tags .NET
		public Borland.Vcl.TGroupBox gbURL;

		public Borland.Vcl.TRadioButton rbPhyName;
		
		public Borland.Vcl.TRadioButton rbLogName;
		
		public Borland.Vcl.TGroupBox gbHint;

		public Borland.Vcl.TLabel lbHint;
		

		#endregion Component tags
	
		#region Event Handlers
		public void rbLogNameMouseMove(System.Object Sender, Borland.Vcl.TShiftState Shift, int X, int Y) 
		{
			lbHint.Caption=Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:H_LOG_URL_NAMES");
		}

		public void FormMouseMove(System.Object Sender, Borland.Vcl.TShiftState Shift, int X, int Y) 
		{
			// Fires for the form's own surface, not its child controls, so hint text left by a
			// radio button disappears once the pointer reaches bare form area.
			lbHint.Caption="";
		}
		
		public void rbPhyNameMouseMove(System.Object Sender, Borland.Vcl.TShiftState Shift, int X, int Y) 
		{
			lbHint.Caption=Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:H_PH_URL_NAMES");
		}
		#endregion Event Handlers	

		public void SetData(LRTypes.TTBDCfgInfo BDCfgInfo) 
		{
			rbLogName.Checked = BDCfgInfo.bUseURLLogicalName;
			// Starts with an empty hint so text from an earlier display does not linger.
			lbHint.Caption = "";
		}

		public void GetData(ref LRTypes.TTBDCfgInfo BDCfgInfo) 
		{
			// Only the logical-name button is read, so any state in which it is unchecked is
			// stored as false.
			BDCfgInfo.bUseURLLogicalName = rbLogName.Checked;
		}
		
		public void SetDefault() 
		{
			rbLogName.Checked = true;
		}

		public string CheckData() 
		{
			// No check is performed; the result is always the empty string.
			string returnResult = "";
		
			return returnResult;
		}

		#region SharpDevelopider Constructor
        #pragma warning disable 219
		static TfrmAppOptionsWebPageBreakdown()
		{System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AppOptionsWebPageBreakdownDlg.Units.AppOptionsWebPageBreakdownDlg).TypeHandle);
		}
        #pragma warning restore 219
		
		public TfrmAppOptionsWebPageBreakdown(System.ComponentModel.Component AOwner) : base(AOwner)
		{

		}


        [Borland.Delphi.TIdentifierAttribute("CreateNew")]
        public TfrmAppOptionsWebPageBreakdown(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310)(0))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e) : base(AOwner, Dummy, e)
        { 

        }
        #endregion Constructor
   
	}
}
