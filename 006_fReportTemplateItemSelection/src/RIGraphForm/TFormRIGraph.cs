/*
 * Edits one graph report item. InternalLoadFromObj copies the item into the controls and keeps it
 * in FObj. InternalSaveToObj writes the controls back into the item it is given. The filter editor
 * lives in the Filter tab and loads and saves the item's filter at those same two points.
 * FormCreate must run before a load, because loading calls FFilterEditor.
 */
using System;
using System.ComponentModel;
using System.IO;
using Borland.Vcl;
using Analysis.Reporting.ReportItems;
using ReportItemFilterForm;

namespace RIGraphForm
{
	/// <summary>
	/// Editor of a graph report item: the graph (by the name of its graph template), its title,
	/// granularity, grouping by result, and its filter.
	/// </summary>
	[Borland.Delphi.TUnitName("RIGraphForm")]
	public partial class TFormRIGraph : RIForm.TRIEditForm
	{
		public cxPC.TcxPageControl Pages;
		public cxPC.TcxTabSheet tsParameters;
		public cxPC.TcxTabSheet tsFilter;
		public Borland.Vcl.TLabel labGraphName;
		public cxButtonEdit.TcxButtonEdit boxGraphName;
		public Borland.Vcl.TLabel labTitle;
		public cxTextEdit.TcxTextEdit edTitle;
		public Borland.Vcl.TLabel labGranularity;
		public cxSpinEdit.TcxSpinEdit edGranularity;
		public cxCheckBox.TcxCheckBox boxGroupByResult;

		internal RIGraph FObj = null;
		internal TRIFilterForm FFilterEditor = null;

		public TFormRIGraph(Component AOwner) : base(AOwner)
		{
		}

		public void FormCreate(object Sender)
		{
			// The filter editor is built inside tsFilter and fills it. The Parameters tab is then
			// made the one shown first.
			FFilterEditor = TRIFilterForm.CreateInParent(TRIFilterForm.MetaClass.Instance, tsFilter);
			Pages.ActivePage = tsParameters;
		}

		public void edTitlePropertiesChange(object Sender)
		{
			// Until a load has set FObj, title edits change only the control and do not notify the
			// form manager.
			if (FObj != null && FFormManager != null)
			{
				FObj.GraphTitle = edTitle.Text;
				FFormManager.OnChangeRITitle();
			}
		}

		/// <summary>
		/// Asks for the graph's name; a name with no graph template (name.def in the dat
		/// directory), or no open analysis to draw it in, is refused.
		/// </summary>
		public void boxGraphNamePropertiesButtonClick(object Sender, int AButtonIndex)
		{
			string vName = boxGraphName.Text;
			if (!Borland.Vcl.Units.Dialogs.InputQuery(labGraphName.Caption, labGraphName.Caption, ref vName))
			{
				return;
			}
			// Both conditions must hold: a main form object exists, and a template file is found.
			// For example, the name Hits is looked up as the dat directory path followed directly
			// by Hits.def.
			if (MainUnitInf.Units.MainUnitInf.MainFormObj == null || !File.Exists(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + vName + ".def"))
			{
				Borland.Vcl.Units.Dialogs.MessageDlg(Units.RIGraphForm.MSG_GRAPH_NOT_AVAILABLE, TMsgDlgType.mtError, (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK), 0);
				return;
			}
			boxGraphName.Text = vName;
			// The title is taken from the name only when it is empty, so a title the user typed is
			// kept.
			if (edTitle.Text == "")
			{
				edTitle.Text = vName;
			}
		}

		internal RIGraph ConvertReportItem(ReportItem aObj)
		{
			// Anything that is not an RIGraph, null included, throws here. This guards both load
			// and save.
			if (!(aObj is RIGraph))
				throw new System.Exception("Parameter should have RIGraph class");
			return (RIGraph)aObj;
		}

		protected internal override void InternalLoadFromObj(ReportItem aObj)
		{
			FObj = ConvertReportItem(aObj);
			boxGraphName.Text = FObj.GraphName;
			edTitle.Text = FObj.GraphTitle;
			edGranularity.Value = FObj.Granularity;
			boxGroupByResult.Checked = FObj.GroupByResult;
			FFilterEditor.LoadFromObject(FObj);
		}

		/// <summary>
		/// Writes into aObj rather than FObj, so the item saved is whichever one the caller passes.
		/// </summary>
		protected internal override void InternalSaveToObj(ReportItem aObj)
		{
			RIGraph obj = ConvertReportItem(aObj);
			obj.GraphName = boxGraphName.Text;
			obj.GraphTitle = edTitle.Text;
			obj.Granularity = Convert.ToInt32(edGranularity.Value);
			obj.GroupByResult = boxGroupByResult.Checked;
			FFilterEditor.SaveToObject(obj);
		}
	}
}
