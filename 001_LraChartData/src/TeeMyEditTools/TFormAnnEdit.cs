/*
 * Edits the annotation tools of a chart passed in through the form's Tag, hosting each tool's
 * editor form in Panel1. A caller sets bInAddNewMode and iSelectedIndex after FormCreate's
 * defaults and before the form is shown. In add mode FormShow hides the list and relabels the
 * buttons, so Delete acts as OK and Close as Cancel. In edit mode the user can add tools from the
 * gallery, delete them or reorder them. FillTools rebuilds the list, and LBToolsClick replaces the
 * hosted editor whenever the selection changes.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Chart;
using LraBaseForm;
using TeeAnnToolEdit;
using TeEngine;
using TeeProcs;
using TeeTools;
using TeeToolsGallery;
using static TeePenDlg.Units.TeePenDlg;
using static TeeProcs.Units.TeeProcs;
using static TeeToolsGallery.Units.TeeToolsGallery;
using static Borland.Vcl.Units.SysUtils;

namespace TeeMyEditTools
{
	using LraConstants = global::LraConstants.Units.LraConstants;

	[TUnitName("TeeMyEditTools")]
	public class TFormAnnEdit : TAForm
	{
		public TListBox LBTools;

		public TPanel Panel1;

		public TSplitter Splitter1;

		public TPanel Panel3;

		public TButton btnClose;

		public TButton btnDelete;

		public TButton btnAdd;

		public TButton btnHelp;

		public TCustomChart Chart;

		/// <summary>
		/// True makes the form a single-annotation add dialog; FormCreate sets it to false.
		/// </summary>
		public bool bInAddNewMode;

		/// <summary>
		/// List index to select on show; -1 means none was given.
		/// </summary>
		public int iSelectedIndex;

		public void LBToolsClick(object Sender)
		{
			DeleteForm();
			// The editor class is looked up through the VCL class registry, so a tool whose editor
			// is not registered leaves Panel1 empty.
			TClass EditorFormClass = TClass.Of(Borland.Vcl.Units.Classes.GetClass(TCustomChartElement.EditorClass(TObjectHelper.ClassType(CurrentTool()))));
			if (EditorFormClass != null)
			{
				TForm b = EditorFormClass.Create(this) as TForm;
				b.Align = TAlign.alClient;
				TeeMyPenDlg.Units.TeeMyPenDlg.AddFormTo(b, Panel1, CurrentTool());
				if (bInAddNewMode)
				{
					// In add mode the editor is cast to TAnnotationToolEdit and its text is
					// selected, so typing replaces it.
					TAnnotationToolEdit TAnnotationToolEdit = (TAnnotationToolEdit)b;
					TAnnotationToolEdit.MemoText.SetFocus();
					TAnnotationToolEdit.MemoText.HideSelection = false;
					TAnnotationToolEdit.MemoText.SelectAll();
					TeeMyEditTools.Units.TeeMyEditTools.SetHelpContextToAll(b, 1165);
				}
				else
				{
					TeeMyEditTools.Units.TeeMyEditTools.SetHelpContextToAll(b, 1166);
				}
			}
		}
		public void BDeleteClick(object Sender)
		{
			// In add mode this button is captioned OK by FormShow and simply closes the dialog
			// with mrOk.
			if (bInAddNewMode)
			{
				base.ModalResult = (TModalResult)Controls.mrOk;
			}
			else if (CurrentTool() != null)
			{
				string Msg = LraConstants.MSG_COMMENT;
				if (TeeYesNoDelete(Msg, (TControl)null))
				{
					// The index is captured before the list is rebuilt; with four items, deleting
					// index 2 selects index 1, while deleting index 0 or 1 selects the last
					// remaining item.
					int ItemIndex = this.LBTools.ItemIndex;
					CurrentTool().Free();
					DeleteForm();
					FillTools();
					TListBox LBTools = this.LBTools;
					if (ItemIndex > 1)
					{
						LBTools.ItemIndex = ItemIndex - 1;
					}
					else if (LBTools.Items.Count > 0)
					{
						LBTools.ItemIndex = LBTools.Items.Count - 1;
					}
					// Despite its name, Enabled is true when nothing is selected, so Delete is
					// enabled only with a selection.
					bool Enabled = LBTools.ItemIndex == -1;
					btnDelete.Enabled = !Enabled;
					if (btnDelete.Enabled)
					{
						LBToolsClick(this);
					}
				}
			}
		}
		public void BAddClick(object Sender)
		{
			TTeeToolsGallery TTeeToolsGallery = new TTeeToolsGallery(this);
			try
			{
				if (TTeeToolsGallery.ShowModal() == Controls.mrOk)
				{
					// The chart's owner is the default, but if any existing tool is owned by the
					// chart itself, the new tool gets the same owner.
					Component Owner = (Component)TComponentHelper.get_Owner(Chart);
					for (int i = 0; i < Chart.Tools.Count; i++)
					{
						if (object.Equals(TComponentHelper.get_Owner(Chart.Tools.get_Items(i)), Chart))
						{
							Owner = Chart;
							break;
						}
					}
					TTeeCustomTool Tool = TTeeToolsGallery.SelectedTool().Create(Owner) as TTeeCustomTool;
					Tool.ParentChart = Chart;
					// The name is made unique among the owner's components.
					Tool.Name = TeeGetUniqueName(Owner, "ChartTool");
					FillTools();
					LBTools.ItemIndex = LBTools.Items.Count - 1;
					LBTools.SetFocus();
					LBToolsClick(this);
				}
			}
			finally
			{
				TTeeToolsGallery.Free();
			}
		}
		public void FormShow(object Sender)
		{
			if (bInAddNewMode)
			{
				base.HelpContext = 1165;
				btnClose.Caption = LraConstants.CAP_CANCEL;
				btnDelete.Caption = LraConstants.CAP_OK;
				btnDelete.Default = true;
				btnAdd.Visible = false;
				LBTools.Visible = false;
				Splitter1.Visible = false;
				// Hiding the list shrinks the form by its width and moves each button left by that
				// amount.
				base.Width -= LBTools.Width;
				btnClose.Left -= LBTools.Width;
				btnDelete.Left -= LBTools.Width;
				btnHelp.Left -= LBTools.Width;
				base.Caption = (LraConstants.CAP_ADD_COMMENT);
			}
			else
			{
				base.HelpContext = 1166;
				btnDelete.Default = false;
				base.Caption = (LraConstants.CAP_EDIT_COMMENT);
			}
			// The chart arrives through Tag; if it is not a TCustomChart, nothing is listed.
			Chart = base.Tag as TCustomChart;
			if (Chart != null)
			{
				FillTools();
				TListBox LBTools = this.LBTools;
				if (LBTools.Items.Count > 0)
				{
					// Add mode opens the last annotation, edit mode opens iSelectedIndex when
					// given, and otherwise the first.
					if (bInAddNewMode)
					{
						LBTools.ItemIndex = LBTools.Items.Count - 1;
					}
					else if (iSelectedIndex != -1)
					{
						LBTools.ItemIndex = iSelectedIndex;
					}
					else
					{
						LBTools.ItemIndex = 0;
					}
					LBToolsClick(this);
				}
			}
			TeeTranslateControl(this);
		}
		public void FormCreate(object Sender)
		{
			bInAddNewMode = false;
			iSelectedIndex = -1;
		}
		public void BMoveUpClick(object Sender)
		{
			TListBox LBTools = this.LBTools;
			SwapTool(LBTools.ItemIndex, LBTools.ItemIndex - 1);
		}
		public void BMoveDownClick(object Sender)
		{
			TListBox LBTools = this.LBTools;
			SwapTool(LBTools.ItemIndex, LBTools.ItemIndex + 1);
		}
		public void btnCloseClick(object Sender)
		{
			if (bInAddNewMode)
			{
				// Answering No sets mrNone, which keeps the dialog open.
				if (Borland.Vcl.Units.Dialogs.MessageDlg(LraConstants.MSG_CAN_COMMENT, TMsgDlgType.mtConfirmation, Borland.Vcl.Units.Dialogs.mbYesNo, 0) == Controls.mrYes)
				{
					base.ModalResult = (TModalResult)Controls.mrCancel;
				}
				else
				{
					base.ModalResult = (TModalResult)Controls.mrNone;
				}
			}
			else
			{
				base.ModalResult = (TModalResult)Controls.mrCancel;
			}
		}
		public void LBToolsDrawItem(TWinControl Control, int Index, TRect Rect, TOwnerDrawState State)
		{
			// Each row is drawn from the tool object stored with its item.
			TeeDrawTool(LBTools, Index, Rect, State, (TTeeCustomTool)LBTools.Items.get_Objects(Index));
		}
		public void btnHelpClick(object Sender)
		{
			if (bInAddNewMode)
			{
				Borland.Vcl.Units.Forms.Application.HelpCommand(1, 1165);
			}
			else
			{
				Borland.Vcl.Units.Forms.Application.HelpCommand(1, 1166);
			}
		}
		internal TTeeCustomTool CurrentTool()
		{
			return (TTeeCustomTool)LBTools.Items.get_Objects(LBTools.ItemIndex);
		}
		internal void DeleteForm()
		{
			// Panel1 holds only the current editor form, which is freed before another is created.
			if (Panel1.ControlCount > 0)
			{
				Panel1.get_Controls(0).Free();
			}
		}
		internal void FillTools()
		{
			// num numbers only the annotations, so tools [annotation, other, annotation] are
			// listed with suffixes 1 and 2.
			int num = 1;
			TListBox LBTools = this.LBTools;
			LBTools.Clear();
			int count = Chart.Tools.Count;
			int num2 = count - 1;
			int num3 = 0;
			if (num2 >= num3)
			{
				// num2 becomes the tool count, so the do-while visits indices 0 to count-1 and is
				// skipped entirely when there are no tools.
				num2++;
				do
				{
					if (Chart.Tools.get_Items(num3) is TAnnotationTool)
					{
						LBTools.Items.AddObject(LraConstants.UG_NOTES + IntToStr(num), Chart.Tools.get_Items(num3));
						num++;
					}
					num3++;
				}
				while (num3 != num2);
			}
			// Enabled by the count of listed annotations, so the button is disabled with an empty
			// list.
			btnDelete.Enabled = LBTools.Items.Count > 0;
		}
		internal void SwapTool(int A, int B)
		{
			// The list indexes are mapped to the Chart.Tools indexes of the same tools, since the
			// list holds only annotations.
			TTeeCustomTool ToolA = (TTeeCustomTool)LBTools.Items.get_Objects(A);
			TTeeCustomTool ToolB = (TTeeCustomTool)LBTools.Items.get_Objects(B);
			// The list rows are swapped first, while A and B are still list indexes.
			LBTools.Items.Exchange(A, B);
			TCustomChart chart = Chart;
			A = chart.Tools.IndexOf(ToolA);
			B = chart.Tools.IndexOf(ToolB);
			chart.Tools.Exchange(A, B);
			// Component indexes are swapped too, so the owner's component order follows the new
			// tool order; Invalidate then redraws the chart.
			int componentIndex = TComponentHelper.get_ComponentIndex(chart.Tools.get_Items(A));
			TComponentHelper.set_ComponentIndex(chart.Tools.get_Items(A), TComponentHelper.get_ComponentIndex(chart.Tools.get_Items(B)));
			TComponentHelper.set_ComponentIndex(chart.Tools.get_Items(B), componentIndex);
			chart.Invalidate();
		}

		static TFormAnnEdit()
		{
			// Forces the unit class's static constructor to run before this form is first used.
			RuntimeHelpers.RunClassConstructor(typeof(TeeMyEditTools.Units.TeeMyEditTools).TypeHandle);
		}

		public TFormAnnEdit(Component AOwner)
			: base(AOwner)
		{
		}
	}
}
