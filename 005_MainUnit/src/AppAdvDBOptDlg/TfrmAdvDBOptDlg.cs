/*
 * Edits three flags of a database configuration record through check boxes. SetData loads
 * bUseParallelImport, bManagedIndexes and bUseMSSQLSpecOptions into the boxes and enables the
 * special-parameters box only when DBType is 2. GetData writes the same three flags back into the
 * caller's record and leaves its other fields alone. A caller therefore loads with SetData before
 * showing the dialog and reads back with GetData afterwards.
 */
namespace AppAdvDBOptDlg
{
	using System.ComponentModel;

	using Borland.Vcl.Units;

	using System;


	[Borland.Delphi.TUnitNameAttribute("AppAdvDBOptDlg")]
	public partial class TfrmAdvDBOptDlg : LraBaseForm.TAForm 
	{


    	#region Component Tags .NET
		public Borland.Vcl.TPanel Panel1;

		public Borland.Vcl.TGroupBox grpPerformance;
		
		public Borland.Vcl.TMemo memPerfText;
		
		public Borland.Vcl.TCheckBox chbParallelImport;
		
		public Borland.Vcl.TCheckBox chbManagedIndexes;
		public Borland.Vcl.TCheckBox chkMSSQL;

		public Borland.Vcl.TButton btnOK;
		
		public Borland.Vcl.TButton btnCancel;
		
		public Borland.Vcl.TButton btnHelp;
		
		public Borland.Vcl.TCheckBox chbSpecImportParameters;
		
		public Borland.Vcl.TMemo memParallelImport;
		

		#endregion Component tags
			
		#region Event Handlers
		public void btnHelpClick(System.Object Sender) 
		{
			// Sends a fixed help command and context number to the application help system;
			// neither value depends on dialog state.
			Borland.Vcl.Units.Forms.Application.HelpCommand(
				1,
				5571);
		}
		#endregion Event Handlers

		public void SetData(LRTypes.DBConfigRec DBData) 
		{
			chbParallelImport.Checked = DBData.bUseParallelImport;
			chbManagedIndexes.Checked = DBData.bManagedIndexes;
			chbSpecImportParameters.Checked = DBData.bUseMSSQLSpecOptions;
			// Can be applied to mssql server only
			chbSpecImportParameters.Enabled = DBData.DBType == 2;
        }

		public void GetData(ref LRTypes.DBConfigRec DBData) 
		{
			DBData.bUseParallelImport = chbParallelImport.Checked;
			DBData.bManagedIndexes = chbManagedIndexes.Checked;
			// A disabled special-parameters box still holds the state SetData loaded, so for other
			// database types this flag comes back unchanged.
			DBData.bUseMSSQLSpecOptions = chbSpecImportParameters.Checked;
        }

        #pragma warning disable 219
		/// <summary>
		/// Forces the class constructor of the unit's companion type to run before this form type
		/// is first used.
		/// </summary>
		static TfrmAdvDBOptDlg()
		{System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AppAdvDBOptDlg.Units.AppAdvDBOptDlg).TypeHandle);
		}
        #pragma warning restore 219
		
		public TfrmAdvDBOptDlg(System.ComponentModel.Component AOwner) : base(AOwner)
		{

		}


        [Borland.Delphi.TIdentifierAttribute("CreateNew")]
        public TfrmAdvDBOptDlg(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310)(0))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e) : base(AOwner, Dummy, e)
        { 

        }

	}
}
