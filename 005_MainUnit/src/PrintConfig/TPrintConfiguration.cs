/*
 * Shows a print dialog for choosing which tab views to print, and returns the choices in
 * SelectedGraphs. The constructor copies the tab-view array and fills GraphsListBox with one title
 * per entry, so list row i always refers to m_TabViewPointersArray[i]. Every handler relies on
 * that pairing. The radio buttons and the check boxes mirror each other: pressing a radio button
 * sets the checks, and clicking the list works out which radio button should be on. OKButtonClick
 * then collects the checked entries and sets ModalResult.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Borland.Vcl;
using Borland.Delphi;
using Borland.Delphi.Units;
using LraBaseForm;



namespace PrintConfig
{
    [TUnitName("PrintConfig")]
	public class TPrintConfiguration : TAForm
	{
		
		public Borland.Vcl.TGroupBox Select;
		public Borland.Vcl.TRadioButton AllRadioBtn;
		public Borland.Vcl.TRadioButton CurrentRadioBtn;
		public Borland.Vcl.TRadioButton SpecificRadioBtn;
		public Borland.Vcl.TCheckListBox GraphsListBox;
		public Borland.Vcl.TGroupBox GroupBox1;
		public Borland.Vcl.TCheckBox UsersNotesBox;
		public Borland.Vcl.TCheckBox GraphDetailsBox;
		public Borland.Vcl.TButton OKButton;
		public Borland.Vcl.TButton CancelButton;
		public Borland.Vcl.TButton btnHelp;
		internal object[] m_TabViewPointersArray;
        internal object m_CurrentTabViewPointer;

        public object[] SelectedGraphs;

        #region Event handlers
		/// <summary>
		/// Works out the radio state from the checks. Specific is the default, Current applies when
		/// the only checked row is the current view, and All applies when every row is checked.
		/// With a one-row list whose row is checked and current, the count-of-one branch comes
		/// first, so Current is chosen rather than All. An empty list gives 0 == 0, so All is
		/// chosen.
		/// </summary>
		public void GraphsListBoxClick(object Sender)
		{

			AllRadioBtn.Checked = false;
			CurrentRadioBtn.Checked = false;
			SpecificRadioBtn.Checked = true;

			int CheckedCount = 0;
			for(int i = 0, upper = GraphsListBox.Items.Count - 1; i <= upper; i++)
			{
			  if(GraphsListBox.get_Checked(i))
				CheckedCount++;
			}

			if(CheckedCount == 1)
			{
			  int index = -1;
			  for(int i = 0, upper = GraphsListBox.Items.Count - 1; i <= upper; i++)
			  {
				if(GraphsListBox.get_Checked(i))
				{
				  index = i;
				  break;
				}
			  }
			  // CheckedCount is 1 here, so the search above always finds an index before the array
			  // is read.
			  if(object.Equals(m_TabViewPointersArray[index], m_CurrentTabViewPointer) && index > -1)
			  {
				AllRadioBtn.Checked = false;
				CurrentRadioBtn.Checked = true;
				SpecificRadioBtn.Checked = false;
			  }
			}
			else if(CheckedCount == GraphsListBox.Items.Count)
			{
			  AllRadioBtn.Checked = true;
			  CurrentRadioBtn.Checked = false;
			  SpecificRadioBtn.Checked = false;
			}

		}
		
		/// <summary>
		/// Acts on mouse down rather than on click. SpecificRadioBtn is not handled, so pressing it
		/// leaves the checks unchanged.
		/// </summary>
		public void RadioBtnMouseDown(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
		{

			if(object.Equals(Sender, AllRadioBtn))
			{
			  for(int i = 0, upper = GraphsListBox.Items.Count - 1; i <= upper; i++)
				GraphsListBox.set_Checked(i, true);
			}
			else if(object.Equals(Sender, CurrentRadioBtn))
			{
			  // Checks only the rows whose entry equals the current view and unchecks all others.
			  // It also moves the list selection to each match.
			  for(int i = 0, upper = GraphsListBox.Items.Count - 1; i <= upper; i++)
			  {
				if(object.Equals(m_TabViewPointersArray[i], m_CurrentTabViewPointer))
				{
				  GraphsListBox.set_Checked(i, true);
				  GraphsListBox.ItemIndex = i;
				}
				else
				  GraphsListBox.set_Checked(i, false);
			  }
			}
		}
		
		/// <summary>
		/// Collects the checked views in list order. If nothing is checked, the result is mrCancel
		/// even though OK was pressed.
		/// </summary>
		public void OKButtonClick(object Sender)
		{
			//.........ASSIGN THE RETURNS TO THE USER ... i.e THE GRAPH(S) THEY WANT
			SelectedGraphs = new object[0];
			for(int i = 0, upper = GraphsListBox.Items.Count - 1; i <= upper; i++)
			{
				if(GraphsListBox.get_Checked(i))
				{
				  System.Array.Resize(ref SelectedGraphs, (SelectedGraphs == null ? 0 : SelectedGraphs.Length) + 1);
				  SelectedGraphs[(SelectedGraphs == null ? 0 : SelectedGraphs.Length) - 1] = m_TabViewPointersArray[i];
				}
			}

			if((SelectedGraphs == null ? 0 : SelectedGraphs.Length) == 0)
				ModalResult = TModalResult.mrCancel;
			else
				ModalResult = TModalResult.mrOk;
		}

		public void CancelButtonClick(object Sender)
		{

			ModalResult = TModalResult.mrCancel;
		}

		/// <summary>
		/// The hint is the title of the selected row, not of the row under the mouse.
		/// </summary>
		public void GraphsListBoxMouseMove(object Sender, TShiftState Shift, int X, int Y)
		{
			Hint = GraphsListBox.Items.get_Strings(GraphsListBox.ItemIndex);
		}

		public void HelpClick(object Sender)
		{
		  Borland.Vcl.Units.Forms.Application.HelpCommand(1, 604);
		}
		#endregion
		
		/// <summary>
		/// Dummy only tells this overload apart from the one-argument constructor; its value is
		/// never read.
		/// </summary>
		[TIdentifier("CreatePrintForm")]
		public TPrintConfiguration(System.ComponentModel.Component aOwner, object[] TabViewPointersArray, object CurrentTabViewPointer, [In, DefaultParameterValue(TPrintFormCreateTag.Default)] TPrintFormCreateTag Dummy)
				: this(aOwner)
		{
			SelectedGraphs = new object[0];
			m_CurrentTabViewPointer = CurrentTabViewPointer;
			// The array is cloned, so later changes to the caller's array cannot break the
			// row-to-entry pairing.
			m_TabViewPointersArray = TabViewPointersArray == null ? null : (object[])TabViewPointersArray.Clone();
			GraphsListBox.Clear();
			int currentIndex = -1;
			// A null array gives upper = -1, so the loop is skipped and the list stays empty.
			for(int i = 0, upper = (m_TabViewPointersArray == null ? 0 : m_TabViewPointersArray.Length) - 1; i <= upper; i++)
			{
			  // Each entry must be a TLra_TabView. The list shows its title, while OK returns the
			  // entry itself.
			  string temp = (m_TabViewPointersArray[i] as LRView.TLra_TabView).GetTabTitle();
			  GraphsListBox.Items.Add(temp);
			  if(object.Equals(m_TabViewPointersArray[i], m_CurrentTabViewPointer))
			  {
				GraphsListBox.set_Checked(GraphsListBox.Items.Count - 1, true);
				currentIndex = i;
			  }
			}
			GraphsListBox.ShowHint = true;
			// Selects the current view's row if one was found, otherwise the first row. An empty
			// list gets no selection.
			if(GraphsListBox.Items.Count > 0 && currentIndex == -1)
			  GraphsListBox.ItemIndex = 0;
			else if(GraphsListBox.Items.Count > 0 && currentIndex > -1)
			  GraphsListBox.ItemIndex = currentIndex;
		}

        public override void Destroy()
        {
            // The Disposed_ flag makes repeated Destroy calls do nothing.
            if (!Disposed_)
            {
                m_TabViewPointersArray = null;
                base.Destroy();
                Disposed_ = true;
            }
        }

		public TPrintConfiguration(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		public enum TPrintFormCreateTag : byte
		{	Default = 0
		}
	}
}
