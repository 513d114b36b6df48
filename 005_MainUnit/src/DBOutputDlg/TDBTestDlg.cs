/*
 * Displays four status labels, each paired with a ...P and a ...F image. FormCreate copies the
 * icons of the two connection images to the other three pairs, so only those two need icons at
 * design time. SetConnectionError stores a message and reveals a button that displays that message
 * in a message box. Closing the dialog clears the message and hides the button again.
 */
namespace DBOutputDlg
{
	using System.ComponentModel;

	using System;

	using AnalysisIconsForm;

	using Borland.Vcl.Units;


	
	[Borland.Delphi.TUnitNameAttribute("DBOutputDlg")]
	public partial class TDBTestDlg : LraBaseForm.TAForm 
	{


    	#region Component Tags .NET
		public Borland.Vcl.TLabel edConnection;

		public Borland.Vcl.TLabel edShaDir;
		
		public Borland.Vcl.TLabel edWrite;
		
		public Borland.Vcl.TLabel edSync;

		public Borland.Vcl.TButton btnClose;

		public Borland.Vcl.TImage ImgConnP;
		
		public Borland.Vcl.TImage ImgDirExP;
		
		public Borland.Vcl.TImage ImgWriteP;
		
		public Borland.Vcl.TImage ImgSyncP;

		public Borland.Vcl.TImage ImgConnF;
		
		public Borland.Vcl.TImage ImgDirExF;
		
		public Borland.Vcl.TImage ImgWriteF;
		
		public Borland.Vcl.TImage ImgSyncF;
		
		public Borland.Vcl.TBitBtn btnVError;
		

		#endregion Component tags

		#region Private Member Variables
		/// <summary>
		/// Text shown by the error button; set by SetConnectionError and reset to empty on close.
		/// </summary>
		internal string m_ConnectionError; 
		#endregion
	
		#region Event Handlers
		public void btnCloseClick(System.Object Sender) 
		{
			Close();
			// Cleared after Close so a later showing of the same form instance starts without an
			// old message.
			m_ConnectionError="";
			btnVError.Visible=false;
		}

        public void btnVErrorClick(System.Object Sender) 
        {
			
            // Shows whatever message was last stored, which is empty if none has been set since
            // the last close.
            Dialogs.ShowMessage(m_ConnectionError);
        }
		public void FormCreate(System.Object Sender) 
		{
			// The ...P images all take the connection ...P icon, and the ...F images below take
			// the connection ...F icon.
			ImgDirExP.Picture.Icon=ImgConnP.Picture.Icon;
			ImgWriteP.Picture.Icon=ImgConnP.Picture.Icon;
			ImgSyncP.Picture.Icon=ImgConnP.Picture.Icon;
				
			ImgDirExF.Picture.Icon=ImgConnF.Picture.Icon;
			ImgWriteF.Picture.Icon=ImgConnF.Picture.Icon;
			ImgSyncF.Picture.Icon=ImgConnF.Picture.Icon;
		}
		#endregion Event Handlers


		public void SetConnectionError(string sErrMsg) 
		{
	
			// The button is revealed and the text stored together, so the button never appears
			// without a message to show.
			btnVError.Visible = true;
			m_ConnectionError=sErrMsg;

		}

	
		#region SharpDevelopider Constructor
        #pragma warning disable 219

		static TDBTestDlg()
		{System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBOutputDlg.Units.DBOutputDlg).TypeHandle);

		}
        #pragma warning restore 219
		
		public TDBTestDlg(System.ComponentModel.Component AOwner) : base(AOwner)
		{

		}


        [Borland.Delphi.TIdentifierAttribute("CreateNew")]
        public TDBTestDlg(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310)(0))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e) : base(AOwner, Dummy, e)
        { 

        }
        #endregion Constructor
   
	}
}
