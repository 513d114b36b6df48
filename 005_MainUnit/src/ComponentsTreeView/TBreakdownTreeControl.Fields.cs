namespace ComponentsTreeView
{
	/// <summary>The fields of TBreakdownTreeControl (the class's other file reads and writes
	/// them; no file declared them): the tree it fills, its pop-up menu and form, the graph whose
	/// breakdown it shows, the last selected node, and the hint shown for a node's label.</summary>
	public partial class TBreakdownTreeControl
	{
		internal TreeViewFix.TTreeViewFix m_BreakdownTreeView;
		internal Borland.Vcl.TPopupMenu m_PopUpMenu;
		internal Borland.Vcl.TForm m_Form;
		internal LraChart.TLra_Chart m_Chart;
		internal Borland.Vcl.TTreeNode m_LastSelected;
		internal Borland.Vcl.THintWindow m_HintForm;
		internal Borland.Vcl.TTreeNode m_NodeLabel;
		internal Borland.Vcl.TTimer m_CheckTimerLabel;
		protected internal bool Disposed_;
	}
}
