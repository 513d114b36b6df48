/*
 * Edits a flow settings object through a dialog. Assigning FlowSettings copies its values into the
 * check boxes and spin edit, and turns the correlation panel on or off. On show, the form builds a
 * tree of time-based graph templates and checks those named in the settings' chart list. OK writes
 * the controls back into that same settings object. m_FlowSettings is the shared state, and
 * m_FormShown makes sure the chart list is replaced only after the tree exists. Set Default fills
 * the controls from fresh factory defaults and leaves the stored settings alone until OK.
 */
using System;
using System.Collections;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Wrapper;
using LraBaseForm;
using VCLWinFormsWorkarounds.Units;
using SIL.FieldWorks.Common.Controls;
namespace FlowAdvancedForm
{
	[Borland.Delphi.TUnitNameAttribute("FlowAdvancedForm")]
	public partial class TFlowAdvancedForm : LraBaseForm.TAForm
	{
		public Borland.Vcl.TButton btnOK;
		public Borland.Vcl.TButton btnCancel;
		public Borland.Vcl.TButton btnHelp;
		public Borland.Vcl.TCheckBox chkCorrelations;
		public Borland.Vcl.TCheckBox chkErrors;
		public Borland.Vcl.TCheckBox chkAlerts;
		public Borland.Wrapper.TImpTriStateTreeView ImpTriStateTreeView1;
		public Borland.Vcl.TLabel lblFindCorrelations;
		public Borland.Vcl.TPanel pnlTreeList;
		public Borland.Vcl.TCheckBox chkShowInsufficient;
		public Borland.Vcl.TLabel lblShowCorrelations;
		public Borland.Vcl.TLabel lblPercentMatch;
		public Borland.Vcl.TSpinEdit spinPercent;
		public Borland.Vcl.TLabel lblIncludeTheFollowing;
		public Borland.Vcl.TButton btnSetDefault;
		public Borland.Vcl.TPanel pnlCorrelations;
		public Borland.Vcl.TCheckBox chkAutoAdjustToSLA;
		/// <summary>
		/// Settings being edited. SaveSettings writes into this same reference, so the caller's
		/// object changes in place.
		/// </summary>
		internal FlowSettings.TFlowSettings m_FlowSettings;
		internal SIL.FieldWorks.Common.Controls.TriStateTreeView m_Tree;
		/// <summary>
		/// Set only at the end of DoOnShow. SaveSettings checks it so that an unbuilt, empty tree
		/// never replaces ChartsToCorrelate.
		/// </summary>
		internal bool m_FormShown;
		public void btnHelpClick(object Sender)
		{
			Borland.Vcl.Units.Forms.Application.HelpContext(1029);
		}
		public void chkCorrelationsClick(object Sender)
		{
			EnableDisablePanel(chkCorrelations.Checked);
		}
		public void btnSetDefaultClick(object Sender)
		{
			SetDefaultValues();
		}
		public void FormShow(object Sender)
		{
			DoOnShow();
		}
		public void btnOKClick(object Sender)
		{
			SaveSettings();
		}
		public void FormCreate(object Sender)
		{
			m_Tree = ImpTriStateTreeView1.Control as TriStateTreeView;
			m_Tree.Scrollable = false;
			m_Tree.Scrollable = true;
		}
		/// <summary>
		/// Builds a root "Graphs" node with one child per template section. Under each child it
		/// adds only templates with a time-based X axis. Each leaf's Tag holds the template name,
		/// which SetCheckedFromTagData and GetCheckedTagData match against the ChartsToCorrelate
		/// strings. Leaves whose event has data turn blue, and so does a section with at least one
		/// such leaf.
		/// </summary>
		internal void BuildGraphsTree()
		{
			int I;
			int J;
			System.Windows.Forms.TreeNode GraphTypeNode = new System.Windows.Forms.TreeNode
				("Graphs");
			m_Tree.Nodes.Clear();
			m_Tree.Nodes.Add(GraphTypeNode);
			LraChart.TLra_ChartTemplateTree GraphsTree = new LraChart.TLra_ChartTemplateTree
				();
			Borland.Vcl.TStringList GraphTypesNames = GraphsTree.GetTreeSections();
			for (I = 0; I <= ((Borland.Vcl.TStrings)GraphTypesNames).Count - 1; I++)
			{
				bool hasData = false;
				System.Windows.Forms.TreeNode Node = new System.Windows.Forms.TreeNode(((
					Borland.Vcl.TStrings)GraphTypesNames).get_Strings(I));
				GraphTypeNode.Nodes.Add(Node);
				LraChart.TLra_ChartTemplate[] Templates = GraphsTree.GetNodes(I);
				// A null template array gives an upper bound of -1, so the section is added with
				// no children.
				for (J = 0; J <= (Templates != null ? Templates.Length : 0) - 1; J++)
				{
					LraChart.TLra_ChartTemplate GraphTemplate = Templates[J];
					// Comparing with == true skips both null templates and those without a
					// time-based axis.
					if (GraphTemplate?.TimeBasedXAxis == true)
					{
						var childNode = new System.Windows.Forms.TreeNode(((LraChart.TLra_Document)
							GraphTemplate).ChartTitle);
						Node.Nodes.Add(childNode);
						childNode.Tag = ((LraChart.TLra_Document)GraphTemplate).GetTemplateName();
						if (HasData(GraphTemplate.EventType, GraphTemplate.EventName))
						{
							hasData = true;
							childNode.ForeColor = VCLWinFormsWorkarounds.Units.
								VCLWinFormsWorkarounds.TColorToColor(Borland.Vcl.Units.Graphics.clBlue);
						}
					}
				}
				if (hasData)
				{
					Node.ForeColor = VCLWinFormsWorkarounds.Units.VCLWinFormsWorkarounds.
						TColorToColor(Borland.Vcl.Units.Graphics.clBlue);
				}
			}
			// Freed only after every node has copied the titles and names it needs.
			GraphsTree.Free();
		}
		/// <summary>
		/// Asks the main form's result manager whether any data exists for this event type and
		/// name.
		/// </summary>
		internal bool HasData(string EventType, string EventName)
		{
			bool result = MainUnitInf.Units.MainUnitInf.MainFormObj.ResultManager.
				CheckIfDataExistForEventEx(EventType, EventName);
			return result;
		}
		/// <summary>
		/// Needs a non-null settings object. The rate is stored as a fraction and shown as a
		/// percentage: 0.2 * 100 gives 20 in the spin edit.
		/// </summary>
		internal void SetUIFromFlowSettings(FlowSettings.TFlowSettings FlowSettings)
		{
			chkCorrelations.Checked = FlowSettings.AnalyzeCorrelations;
			chkErrors.Checked = FlowSettings.AnalyzeErrors;
			// Always cleared, which matches SaveSettings always writing false for alerts.
			chkAlerts.Checked = false;
			chkShowInsufficient.Checked = FlowSettings.ShowLinesWithInsufficientData;
			chkAutoAdjustToSLA.Checked = FlowSettings.AutoAdjustToSLA;
			spinPercent.Value = System.Convert.ToInt32(FlowSettings.ShowLinesWithAtLeastThisCorrRate * 
				100);
		}
		/// <summary>
		/// Needs BuildGraphsTree to have run first, because it reads Nodes[0]. It unchecks the
		/// root, then checks the nodes whose Tag appears in ChartsToCorrelate.
		/// </summary>
		internal void SetTreeFromFlowSettings(FlowSettings.TFlowSettings FlowSettings)
		{
			m_Tree.SetChecked(m_Tree.Nodes[0], SIL.FieldWorks.Common.Controls.TriStateTreeView.CheckState
				.Unchecked);
			m_Tree.SetCheckedFromTagData(Lra_Functions.Units.Lra_Functions.StringListToEnumerable(
				FlowSettings.ChartsToCorrelate), SIL.FieldWorks.Common.Controls.TriStateTreeView.CheckState
				.Checked);
			m_Tree.Nodes[0].Expand();
		}
		/// <summary>
		/// Sets the panel, each of its child controls and the tree wrapper to the same enabled
		/// state.
		/// </summary>
		internal void EnableDisablePanel(bool Value)
		{
			int I;
			pnlCorrelations.Enabled = Value;
			for (I = 0; I <= ((Borland.Vcl.TWinControl)pnlCorrelations).ControlCount - 1; I++)
			{
				((Borland.Vcl.TWinControl)pnlCorrelations).get_Controls(I).Enabled = Value;
			}
			ImpTriStateTreeView1.Enabled = Value;
		}
		[System.ComponentModel.Browsable(false)]
		public FlowSettings.TFlowSettings FlowSettings
		{
			get
			{
				FlowSettings.TFlowSettings result = m_FlowSettings;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
set
			{
				// Stores the reference without copying it, then refreshes the controls. A null
				// value fails in SetUIFromFlowSettings.
				m_FlowSettings = value;
				SetUIFromFlowSettings(m_FlowSettings);
				EnableDisablePanel(m_FlowSettings.AnalyzeCorrelations);
			}
		}
		/// <summary>
		/// Changes only the controls and the tree. m_FlowSettings keeps its values until
		/// SaveSettings runs.
		/// </summary>
		public void SetDefaultValues()
		{
			FlowSettings.TFlowSettings FlowSettings = FlowSettingsFactory.
				TFlowSettingsFactory.CreateFlowSettings(FlowSettingsFactory.
				TFlowSettingsFactory.ClassRefTypes.Instance);
			SetUIFromFlowSettings(FlowSettings);
			SetTreeFromFlowSettings(FlowSettings);
		}
		/// <summary>
		/// Shows or hides all four buttons together. The form is borderless when they are hidden
		/// and a dialog border when they are shown.
		/// </summary>
		public void ShowHideButtons(bool Visible)
		{
			btnHelp.Visible = Visible;
			btnOK.Visible = Visible;
			btnCancel.Visible = Visible;
			btnSetDefault.Visible = Visible;
			if (!Visible)
			{
				base.BorderStyle = Borland.Vcl.TFormBorderStyle.bsNone;
			}
			else
			{
				base.BorderStyle = Borland.Vcl.TFormBorderStyle.bsDialog;
			}
		}
		public void SaveSettings()
		{
			m_FlowSettings.AnalyzeCorrelations = chkCorrelations.Checked;
			m_FlowSettings.AnalyzeErrors = chkErrors.Checked;
			m_FlowSettings.AnalyzeAlerts = false;
			if (m_FormShown)
			{
				m_FlowSettings.ChartsToCorrelate = Lra_Functions.Units.Lra_Functions.
					EnumerableToStringList((IEnumerable)m_Tree.GetCheckedTagData());
			}
			m_FlowSettings.AutoAdjustToSLA = chkAutoAdjustToSLA.Checked;
			m_FlowSettings.ShowLinesWithInsufficientData = chkShowInsufficient.Checked;
			// Turns the percentage back into a fraction: 20 becomes 0.2.
			m_FlowSettings.ShowLinesWithAtLeastThisCorrRate = System.Convert.ToInt32(
				spinPercent.Value) / 100.0;
		}
		public void DoOnShow()
		{
			// Reads the tree control again before building, so the tree reference is set even if
			// FormCreate has not run.
			m_Tree = ImpTriStateTreeView1.Control as TriStateTreeView;
			BuildGraphsTree();
			SetTreeFromFlowSettings(m_FlowSettings);
			m_FormShown = true;
		}
		public TFlowAdvancedForm(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		[Borland.Delphi.TIdentifierAttribute("CreateNew")]
		public TFlowAdvancedForm(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue
			(0)] int Dummy, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValue
			(default(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 
			BorderStyle) : base(AOwner, Dummy, BorderStyle)
		{
		}
	}
}
