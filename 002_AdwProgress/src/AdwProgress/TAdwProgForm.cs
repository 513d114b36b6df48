/*
 * Shows the progress of a multi-file job: a progress bar plus up to ten file rows inside
 * sbFilesInfo, each row made of a name edit, a success image, a failure image and an error button.
 * Callers size the bar with UpdateMax, advance it with UpdateProgress, fill rows with
 * AddFileToList, mark them with SetFileStatus and attach messages with AddErrorMsg or
 * AddErrorMsges. Row controls are looked up by name at run time, joining a prefix with a 1-based
 * number. Each row's messages live in m_ErrMsgLits, created on demand and freed on destroy, and
 * its error button opens them in a TMemoMsgForm.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using System;
using LraBaseForm.Units;
using LraConstants.Units;
using MemoMsg.Units;
using System.ComponentModel;

namespace AdwProgress
{
	[Borland.Delphi.TUnitName("AdwProgress")]
	public class TAdwProgForm : LraBaseForm.TAForm
	{
		public Borland.Vcl.TProgressBar pbImportData;
		
		public Borland.Vcl.TScrollBox sbFilesInfo;
		
		public Borland.Vcl.TImage imgSucess1;
		
		public Borland.Vcl.TButton btnError1;
		
		public Borland.Vcl.TImage imgSucess2;
		
		public Borland.Vcl.TImage imgSucess3;
		
		public Borland.Vcl.TImage imgSucess4;
		
		public Borland.Vcl.TImage imgSucess5;
		
		public Borland.Vcl.TImage imgSucess6;
		
		public Borland.Vcl.TImage imgSucess9;
		
		public Borland.Vcl.TImage imgSucess7;
		
		public Borland.Vcl.TImage imgSucess8;
		
		public Borland.Vcl.TImage imgSucess10;
		
		public Borland.Vcl.TImage imgFaile1;
		
		public Borland.Vcl.TImage imgFaile2;
		
		public Borland.Vcl.TImage imgFaile6;
		
		public Borland.Vcl.TImage imgFaile4;
		
		public Borland.Vcl.TImage imgFaile8;
		
		public Borland.Vcl.TImage imgFaile3;
		
		public Borland.Vcl.TImage imgFaile7;
		
		public Borland.Vcl.TImage imgFaile9;
		
		public Borland.Vcl.TImage imgFaile5;
		
		public Borland.Vcl.TImage imgFaile10;
		
		public Borland.Vcl.TEdit edFileName1;
		
		public Borland.Vcl.TEdit edFileName2;
		
		public Borland.Vcl.TEdit edFileName3;
		
		public Borland.Vcl.TEdit edFileName4;
		
		public Borland.Vcl.TEdit edFileName5;
		
		public Borland.Vcl.TEdit edFileName6;
		
		public Borland.Vcl.TEdit edFileName7;
		
		public Borland.Vcl.TEdit edFileName8;
		
		public Borland.Vcl.TEdit edFileName9;
		
		public Borland.Vcl.TEdit edFileName10;
		
		public Borland.Vcl.TButton btnError2;
		
		public Borland.Vcl.TButton btnError3;
		
		public Borland.Vcl.TButton btnError4;
		
		public Borland.Vcl.TButton btnError5;
		
		public Borland.Vcl.TButton btnError8;
		
		public Borland.Vcl.TButton btnError6;
		
		public Borland.Vcl.TButton btnError7;
		
		public Borland.Vcl.TButton btnError9;
		
		public Borland.Vcl.TButton btnError10;
		
		public Borland.Vcl.TButton btnClose;
		/// <summary>
		/// Error messages per file row, indexed from 0 (row n uses slot n-1); a slot stays null
		/// until the first message for that row arrives.
		/// </summary>
		internal Borland.Vcl.TStringList[] m_ErrMsgLits = new Borland.Vcl.TStringList[10] { null, null, null, null, null, null, null, null, null, null};
		
		public Borland.Vcl.TLabel lbInit;
		/// <summary>
		/// Number of rows filled so far by AddFileToList, which is also the 1-based number of the
		/// last filled row.
		/// </summary>
		internal int m_FileCount;
		
		public void btnCloseClick(System.Object Sender)
		{
			this.Close();
		}
		
		public void btnError2Click(System.Object Sender)
		{
			// Button 2 shows slot 1, because button numbers are 1-based and slots are 0-based.
			this.DisplayErrors(1);
		}
		
		public void FormCreate(System.Object Sender)
		{

			// Starts with no lists; AddErrorMsg and AddErrorMsges create them when first needed.
			for (int i = 0; i != 10; i++)
				m_ErrMsgLits[i] = null;
		}
		
		public void FormDestroy(System.Object Sender)
		{
			// Frees only the slots that were created; null slots are skipped.
			for (int i = 0; i != 10; i++)
				if (m_ErrMsgLits[i] != null)
					m_ErrMsgLits[i].Free();
		}
		
		public void btnError1Click(System.Object Sender)
		{
			this.DisplayErrors(0);
		}
		
		public void btnError3Click(System.Object Sender)
		{
			this.DisplayErrors(2);
		}
		
		public void btnError4Click(System.Object Sender)
		{
			this.DisplayErrors(3);
		}
		
		public void btnError5Click(System.Object Sender)
		{
			this.DisplayErrors(4);
		}
		
		public void btnError6Click(System.Object Sender)
		{
			this.DisplayErrors(5);
		}
		
		public void btnError7Click(System.Object Sender)
		{
			this.DisplayErrors(6);
		}
		
		public void btnError8Click(System.Object Sender)
		{
			this.DisplayErrors(7);
		}
		
		public void btnError9Click(System.Object Sender)
		{
			this.DisplayErrors(8);
		}
		
		public void btnError10Click(System.Object Sender)
		{
			this.DisplayErrors(9);
		}
		
		/// <summary>
		/// Linear search by exact, case-sensitive name among the direct children of sbFilesInfo
		/// only; returns null when nothing matches, so controls placed elsewhere on the form are
		/// never found.
		/// </summary>
		internal Borland.Vcl.TControl GetControlbyName(string CntrlName)
		{
			Borland.Vcl.TControl Result;
			int i;
			Result = null;
			for (
				i = 0; (i <= sbFilesInfo.ControlCount - 1); i+= 1
			)
			{
				if (string.CompareOrdinal(sbFilesInfo.get_Controls(i).Name, CntrlName) == 0)
				{
					Result = sbFilesInfo.get_Controls(i);
					break;
				}
			}
			return Result;
		}
		
		internal Borland.Vcl.TButton GetFileBtnByIndex(int Index)
		{
			Borland.Vcl.TButton Result;
			// Index is 1-based, so 3 gives btnError3; a number with no such button yields null.
			Result = (Borland.Vcl.TButton)(GetControlbyName(("btnError" + Borland.Vcl.Units.SysUtils.IntToStr(Index))));
			return Result;
		}
		
		internal Borland.Vcl.TEdit GetFileEditByIndex(int Index)
		{
			Borland.Vcl.TEdit Result;
			Result = (Borland.Vcl.TEdit)(GetControlbyName(("edFileName" + Borland.Vcl.Units.SysUtils.IntToStr(Index))));
			return Result;
		}
		
		internal Borland.Vcl.TImage GetFileImgByIndex(int Index, bool bSuccess)
		{
			Borland.Vcl.TImage Result;
			if (bSuccess)
			{
				Result = (Borland.Vcl.TImage)(GetControlbyName(("imgSucess" + Borland.Vcl.Units.SysUtils.IntToStr(Index))));
			}
			else
			{
				// Failure images use the prefix imgFaile, so bSuccess false with Index 2 looks up
				// imgFaile2.
				Result = (Borland.Vcl.TImage)(GetControlbyName(("imgFaile" + Borland.Vcl.Units.SysUtils.IntToStr(Index))));
			}
			return Result;
		}
		
		public void UpdateProgress(int iProg)
		{
			pbImportData.Position = iProg;
			// Repaint draws the new position at once rather than waiting for the next paint
			// message.
			this.Repaint();
		}
		
		public void SetFileStatus(int Index, bool bSuccess)
		{
			Borland.Vcl.TImage Img;
			// Index is 0-based; adding 1 maps it to the 1-based control names, so Index 0 shows
			// imgSucess1 or imgFaile1. Index must stay in 0..9 for the image to exist.
			Img = GetFileImgByIndex(Index + 1, bSuccess);
			Img.Visible = true;
			this.Repaint();
            // Blocks the calling thread for one second after the repaint.
            System.Threading.Thread.Sleep(1000);
		}
		
		public void AddFileToList(string FileName)
		{
			Borland.Vcl.TEdit Edt;
			// Incremented before the lookup, so the first call fills edFileName1 and the tenth
			// fills edFileName10; rows exist for ten files only.
			m_FileCount++;
			Edt = GetFileEditByIndex(m_FileCount);
			Edt.Text = FileName;
			Edt.Visible = true;
			this.Repaint();
            System.Threading.Thread.Sleep(1000);
		}
		
		public void UpdateMax(int iMax)
		{
			// Sets only the top of the range; it neither repaints nor changes Position.
			pbImportData.Max = iMax;
		}
		
		public void AddErrorMsg(int index, string sMsg)
		{
			Borland.Vcl.TButton Btn;
			// index is 0-based for m_ErrMsgLits and shifted by one for the button name, so index 0
			// reveals btnError1 and appends to slot 0.
			Btn = GetFileBtnByIndex(index + 1);
			Btn.Visible = true;
			if (m_ErrMsgLits[index] == null)
			{
				m_ErrMsgLits[index] = new Borland.Vcl.TStringList();
			}
			m_ErrMsgLits[index].Add(sMsg);
		}
		
		public void AddErrorMsges(int index, Borland.Vcl.TStringList sMsg)
		{
			Borland.Vcl.TButton Btn;
			// An empty list changes nothing: the button keeps its visibility and no slot is
			// created.
			if (sMsg.Count != 0)
			{
				Btn = GetFileBtnByIndex(index + 1);
				Btn.Visible = true;
				if (m_ErrMsgLits[index] == null)
				{
					m_ErrMsgLits[index] = new Borland.Vcl.TStringList();
				}
				for (
					int i = 0; (i <= sMsg.Count - 1); i+= 1
				)
				{
					// Strings are copied into the form's own list, so the caller keeps ownership
					// of sMsg.
					m_ErrMsgLits[index].Add(sMsg[i]);
				}
			}
		}
		
		public void DisplayErrors(int iFileArrIndex)
		{
			MemoMsg.TMemoMsgForm MF;
			// Owned by this form and freed right after the modal loop ends.
			MF = new MemoMsg.TMemoMsgForm(this);
			// The slot is still null when the row got no messages; Init then leaves the memo empty
			// and the memo form's show handler cancels it at once.
			MF.Init("Errors", (LraConstants.Units.LraConstants.MSG_F_ERR_DETECTED), "", m_ErrMsgLits[iFileArrIndex]);
			MF.ShowModal();
			MF.Free();
		}
		static TAdwProgForm()
		{
			// Forces the unit class's type initializer to run before this form's static use.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AdwProgress.Units.AdwProgress).TypeHandle);
		}
		public TAdwProgForm(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		[Borland.Delphi.TIdentifier("CreateNew")]
		public TAdwProgForm(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310)0)] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 u) : base(AOwner, Dummy, u)
		{
			// Same reset as FormCreate, for forms built through this constructor.
			for (int i = 0; i != 10; i++)
				m_ErrMsgLits[i] = null;
		}
	}
}
