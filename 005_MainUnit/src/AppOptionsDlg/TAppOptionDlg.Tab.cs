namespace AppOptionsDlg
{
	public partial class TAppOptionDlg
	{
		/// <summary>Written from its caller (TMainForm's Tools/Options with a page to open): shows
		/// the options page at TabIndex (pages in the order they were added; out of range keeps the
		/// current page).</summary>
		public void SetTabIndex(int TabIndex)
		{
			if (TabIndex >= 0 && TabIndex < this.SubjectControl.PageCount)
				this.SubjectControl.ActivePageIndex = TabIndex;
		}
	}
}
