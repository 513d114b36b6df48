/*
 * Shows a database file's size next to a question and a compact button. SetDataBase looks the file
 * up and, when it is found, writes its size in megabytes to a label. The Relevant property,
 * through SetRelevant, enables or disables the question and the compact button together. The
 * compact and cancel buttons close the modal dialog with mrOk or mrCancel for the caller to test.
 * SetResultManager only stores the manager it is given.
 */
namespace CompDbDlg
{
	using System.ComponentModel;

	using System;

	using Borland.Vcl.Units;

	using AnalysisIconsForm;

	using LraResult;



	
	[Borland.Delphi.TUnitNameAttribute("CompDbDlg")]
	public partial class TLraCompDbDlg : LraBaseForm.TAForm 
	{


    	#region Component Tags .NET
		public Borland.Vcl.TMemo mmDesc;
		
		public Borland.Vcl.TLabel lbSizeRec;
		
		public Borland.Vcl.TLabel lbFileSize;
		
		public Borland.Vcl.TLabel lbQuestion;

		public Borland.Vcl.TButton ButtonCompact;

		public Borland.Vcl.TButton btnCancel;
		

		#endregion Component tags

		#region Private Member Variables
		internal bool m_bRelevant; 
		internal LraResult.TLra_ResultMgr m_ResultManager; 
		#endregion
	
		#region Event Handlers
		public void ButtonCompactClick(System.Object Sender) 
		{
			 // Setting ModalResult ends ShowModal and hands mrOk back to the caller.
			 ModalResult = Borland.Vcl.TModalResult.mrOk;
		}

		public void btnCancelClick(System.Object Sender) 
		{
			ModalResult = Borland.Vcl.TModalResult.mrCancel;
		}
		
		public void FormShow(System.Object Sender) 
		{
			ButtonCompact.SetFocus();
		}

		#endregion Event Handlers		

		internal void SetSize(long fSize) 
		{
			 int tSize;
			
			// Divides bytes by one million and adds 0.499 before rounding, which pushes most
			// fractions up: 1,200,000 bytes gives 1.699 and shows 2 MB, 1,000,000 gives 1.499 and
			// shows 1 MB, and 0 shows 0 MB.
			tSize = (int)Convert.ToInt64(System.Math.Round(fSize / 1000000.0 + 0.499));
			lbFileSize.Caption = SysUtils.IntToStr(tSize) + " MB";
		}

		internal void SetRelevant(bool Mode) 
		{
			m_bRelevant = Mode;
			lbQuestion.Enabled = m_bRelevant;
			ButtonCompact.Enabled = m_bRelevant;
		}

		public bool SetDataBase(string DBLocation) 
		{
			int FileResult;
			Borland.Vcl.TSearchRec FileDetails = default(Borland.Vcl.TSearchRec);
			bool returnResult = false;
		
			FileResult = SysUtils.FindFirst(DBLocation, SysUtils.faAnyFile, ref FileDetails);
			// FindFirst returns 0 on a match; otherwise the size label keeps its previous text and
			// false is returned.
			if(FileResult == 0) 
			{
				SetSize(FileDetails.Size);
				returnResult = true;
			}
			// Set directly rather than through SetRelevant, so the enabled state of the question
			// and the button is not changed here.
			m_bRelevant = true;
			// Runs whether or not the search matched, so the search record is closed on both
			// paths.
			SysUtils.FindClose(ref FileDetails);
			
			return returnResult;
		}

		public void SetResultManager(LraResult.TLra_ResultMgr ResultMgr) 
		{
			m_ResultManager = ResultMgr;
		}

		#region SharpDev Properties .NET
		[Browsable(false)]
		public bool Relevant 
		{
			get 
			{
				System.Boolean result = m_bRelevant;
				return result;
			}
			set 
			{
				// Routes through SetRelevant so the controls follow the new value.
				SetRelevant(value);
			}
		}
		#endregion SharpDev Properties  

		#region SharpDevelopider Constructor
        #pragma warning disable 219

		static TLraCompDbDlg()
		{System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CompDbDlg.Units.CompDbDlg).TypeHandle);

		}
        #pragma warning restore 219
		
		public TLraCompDbDlg(System.ComponentModel.Component AOwner) : base(AOwner)
		{

		}


        [Borland.Delphi.TIdentifierAttribute("CreateNew")]
        public TLraCompDbDlg(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310)(0))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e) : base(AOwner, Dummy, e)
        { 

        }
        #endregion Constructor
   
	}
}
