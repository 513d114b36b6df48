/*
 * A VCL task pane form whose button handlers forward to a TTaskPane helper, which is created in
 * FormCreate and disposed in FormDestroy. Back, Next, Home and Drill clear the helper's EditState
 * before asking the data supplier or helper to act. The edit-view buttons switch EditState and
 * then either refresh the pane or apply the edit. Init, DoUpdateFromDataSupplier and
 * SetSelectedSeries delegate to the helper, so they need FormCreate to have run first.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using LraBaseForm;
using cxDropDownEdit;

namespace TaskPane
{
	[TUnitNameAttribute("TaskPane")]
	public class TTaskPaneForm : TAForm
	{
		public TScrollBox pnlTaskPane;
		public TPanel pnlNxtAvl;
		public TLabel lblNextAvStep;
		public TButton btDrill;
		public TPanel pnlFilterGroupView;
		public TPanel pnlFilterView;
		public TLabel lblCrntSettingView;
		public TMaskEdit meTimeFromView;
		public TMaskEdit meTimeToView;
		public TLabel lblFilterTxValView;
		public TLabel lblFilterDsValView;
		public TLabel lblFilterServerValView;
		public TLabel lblTimeFromView;
		public TLabel lblTimeToView;
		public TLabel lblFilterTxView;
		public TLabel lblFilterDsView;
		public TLabel lblFilterServerView;
		public TButton btFilterOKView;
		public TLabel lblGroupView;
		public TPanel pnlFilterGroupEdit;
		public TPanel pnlFilterEdit;
		public TRadioButton rbFilterByEdit;
		public TLabel lblTimeFromEdit;
		public TLabel lblTimeToEdit;
		public TLabel lblFilterTxEdit;
		public TLabel lblFilterDsEdit;
		public TLabel lblFilterServerEdit;
		public TButton btFilterOKEdit;
		public TButton btFilterCancelEdit;
		public TMaskEdit meTimeFromEdit;
		public TMaskEdit meTimeToEdit;
		public TBevel Bevel2Edit;
		public TRadioButton rbGroupEdit;
		public TPanel pnlGroupByEdit;
		public TRadioButton rbByServerEdit;
		public TRadioButton rbByTxEdit;
		public TBevel Bevel1;
		public TToolBar ToolBar1;
		public TToolButton tbNext;
		public TToolButton tbBack;
		public TToolButton tbSeperator;
		public TToolButton tbHome;
		public TToolButton tbHelp;
		public TBevel Bevel3;
		public TImageList ImageList1;
		public TPanel pnlGrouped;
		public TLabel lblGroupedNote;
		public TPanel pnlBtns;
		public TcxComboBox cbBreakdown;
		public TcxComboBox cbGroupEdit;
		public TcxComboBox cbFilterTxEdit;
		public TcxComboBox cbFilterDsEdit;
		public TcxComboBox cbFilterServerEdit;
		/// <summary>
		/// Assigned only in FormCreate, and every handler dereferences it, so no handler may run
		/// before FormCreate.
		/// </summary>
		internal TTaskPane SapTaskPane;
		
		public TTaskPaneForm(Component AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// The helper is built before the hints are set; each of the six hinted buttons also gets
		/// ShowHint enabled so its hint is displayed.
		/// </summary>
		public void FormCreate(object Sender)
		{
			SapTaskPane = new TTaskPane(this);
			tbBack.Hint = LraConstants.Units.LraConstants.SAP_BACK_TOOL_TIP();
			tbNext.Hint = LraConstants.Units.LraConstants.SAP_NEXT_TOOL_TIP();

			tbHome.Hint = LraConstants.Units.LraConstants.SAP_HOME_TOOL_TIP();
			tbHelp.Hint = LraConstants.Units.LraConstants.SAP_HELP_TOOL_TIP();
			btFilterOKView.Hint = LraConstants.Units.LraConstants.SAP_EDIT_TOOL_TIP();
			btDrill.Hint = LraConstants.Units.LraConstants.SAP_APPLY_TOOL_TIP();

			tbBack.ShowHint = true;
			tbNext.ShowHint = true;
			tbHome.ShowHint = true;
			tbHelp.ShowHint = true;
			btFilterOKView.ShowHint = true;
			btDrill.ShowHint = true;
		}
		
		public void FormDestroy(object Sender)
		{
			SapTaskPane.Dispose();
		}
		
		public void btDrillClick(object Sender)
		{
			// Clears edit mode first, so the drill starts from view mode.
			SapTaskPane.EditState = false;
			SapTaskPane.DoDrill();
		}
		public void tbBackClick(object Sender)
		{
			// Undo runs only when the supplier reports it can. Otherwise the click does nothing
			// and EditState is left unchanged.
			if(SapTaskPane.mDataSupplier.CanUndo())
			{
				SapTaskPane.EditState = false;
				SapTaskPane.mDataSupplier.GoUndo();
			}
		}
		public void tbNextClick(object Sender)
		{
			if(SapTaskPane.mDataSupplier.CanRedo())
			{
				SapTaskPane.EditState = false;
				SapTaskPane.mDataSupplier.GoRedo();
			}
		}

		public void tbHomeClick(object Sender)
		{
			SapTaskPane.EditState = false;
			SapTaskPane.mDataSupplier.GoHome();
		}

		/// <summary>
		/// Unlike the other toolbar buttons, Help leaves EditState as it is.
		/// </summary>
		public void tbHelpClick(object Sender)
		{
			SapTaskPane.mDataSupplier.GoHelp();
		}

		/// <summary>
		/// This view-mode button enters edit mode by setting EditState true and then refreshing the
		/// pane from the supplier.
		/// </summary>
		public void btFilterOKViewClick(object Sender)
		{
			SapTaskPane.EditState = true;
			SapTaskPane.DoUpdateFromDataSupplier();
		}

		/// <summary>
		/// Leaves edit mode and reloads from the supplier without calling ApplyEdit, so pending
		/// edits are dropped.
		/// </summary>
		public void btFilterCancelEditClick(object Sender)
		{
			SapTaskPane.EditState = false;
			SapTaskPane.DoUpdateFromDataSupplier();
		}

		/// <summary>
		/// EditState is cleared before ApplyEdit, so the pane is back in view mode when the edit is
		/// applied.
		/// </summary>
		public void btFilterOKEditClick(object Sender)
		{
			SapTaskPane.EditState = false;
			SapTaskPane.ApplyEdit();
		}

		/// <summary>
		/// Callers may omit FileName, and it then defaults to an empty string.
		/// </summary>
		public void Init(TaskPaneDataSupplierInterface.ITaskPaneDataSupplier TaskPaneDataSupplier
		               , [DefaultParameterValue("")] string FileName)
		{
			SapTaskPane.Init(TaskPaneDataSupplier, FileName);
		}

		/// <summary>
		/// Back and Next are enabled only here, after the refresh. Their click handlers do not
		/// update them.
		/// </summary>
		public void DoUpdateFromDataSupplier()
		{
			SapTaskPane.DoUpdateFromDataSupplier();
			tbBack.Enabled = SapTaskPane.mDataSupplier.CanUndo();
			tbNext.Enabled = SapTaskPane.mDataSupplier.CanRedo();
		}

		public void SetSelectedSeries([In] string sSeriesTitle)
		{
			SapTaskPane.SetSelectedSeries(sSeriesTitle);
		}
	}
}
