/*
 * Lets the user pick which display values a chart shows and whether the value is presented as a
 * measurement, keeping a TDisplayOptions record in step with a check list and a two-item radio
 * group. SetOptions rebuilds the list from the values available for the current display type,
 * which it reads from m_DisplayAvailble, so DisplayAvailble must be assigned before Options. User
 * edits flow through ValTreeListEdited or RadioGroupMsrIsValClick into m_Options and then to
 * DoChanged. DoChanged raises the single OnChanged handler unless SetOptions is in progress.
 */
using Borland.Delphi;
using Borland.Vcl;
using GeneralClasses;
using LraConstants.Units;
using LRTypes;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DisplayValuesForm
{
	[global::Borland.Delphi.TUnitName("DisplayValuesForm")]
	public class TDisplayValuesFrm : global::Borland.Vcl.TFrame
	{
		public global::Borland.Vcl.TRadioGroup RadioGroupMsrIsVal;

		public global::Borland.Vcl.TLabel Label1;

		public global::Borland.Vcl.TCheckListBox displayValuesCheckList;

		/// <summary>
		/// dvSet while SetOptions repopulates the controls and dvNone otherwise; DoChanged only
		/// notifies in dvNone.
		/// </summary>
		internal TDisplayValuesFrmStates m_State;

		internal TDisplayAvailable m_DisplayAvailble;

		internal TDisplayOptions m_Options;

		internal TNotifyEvent m_OnChanged;

		public void RadioGroupMsrIsValClick(object Sender)
		{
			// Item 1 sets the flag; item 0 or no selection (-1) clears it.
			m_Options.DisplayValIsMsr = RadioGroupMsrIsVal.ItemIndex == 1;
			DoChanged();
		}

		public void ValTreeListEdited(int itemIndex)
		{
			int checkedCount = 0;
			// The set is rebuilt from scratch out of every checked item. Each list item carries
			// its TDisplayValues as the item object, and that value is used as a bit position.
			m_Options.DisplayValuesSet = default(TDisplayValuesSet);
			for (int i = 0; i <= displayValuesCheckList.Count - 1; i++)
			{
				object itemObject = displayValuesCheckList.Items.get_Objects(i);
				if (displayValuesCheckList.get_Checked(i))
				{
					m_Options.DisplayValuesSet = (TDisplayValuesSet)((byte)m_Options.DisplayValuesSet | (byte)global::Borland.Delphi.Units.System.__n6ffda8d2dab056e496fa4ef9((ulong)(1 << (byte)(TDisplayValues)itemObject), 1, 0, 1, 0));
					checkedCount++;
				}
			}
			// Falls back to a single selection when nothing is checked, or when multiple values
			// aren't allowed and anything other than exactly one item is checked. For example, in
			// single mode, checking a second item at itemIndex 2 leaves only item 2 checked and
			// only its value in the set.
			if ((!m_DisplayAvailble.IsMultiVals() && checkedCount != 1) || checkedCount < 1)
			{
				TDisplayValues selectedValue = (TDisplayValues)displayValuesCheckList.Items.get_Objects(itemIndex);
				m_Options.DisplayValuesSet = (TDisplayValuesSet)(byte)global::Borland.Delphi.Units.System.__n6ffda8d2dab056e496fa4ef9((ulong)(1 << (byte)selectedValue), 1, 0, 1, 0);
				for (int i = 0; i <= displayValuesCheckList.Count - 1; i++)
				{
					if ((TDisplayValues)displayValuesCheckList.Items.get_Objects(i) != selectedValue)
					{
						displayValuesCheckList.set_Checked(i, false);
					}
					else
					{
						displayValuesCheckList.set_Checked(i, true);
					}
				}
			}
			DoChanged();
		}

		public void ValTreeListEditChange(object Sender)
		{
			ValTreeListEdited(displayValuesCheckList.ItemIndex);
		}

		public void DoChanged()
		{
			// Suppressed while m_State is dvSet, so DoChanged calls reached during SetOptions
			// don't notify the handler.
			if (get_OnChanged() != null && m_State == TDisplayValuesFrmStates.dvNone)
			{
				get_OnChanged().Invoke(this);
			}
		}

		internal void SetOptions([In] TDisplayOptions Value)
		{
			m_State = TDisplayValuesFrmStates.dvSet;
			// Dereferences m_DisplayAvailble, which the constructor leaves null.
			m_DisplayAvailble.DisplayOptions = Value;
			displayValuesCheckList.Clear();
			TDisplayValues displayValue = default(TDisplayValues);
			// Walks every TDisplayValues from its default up to MaxValues and adds only those
			// whose bit is set in the available set for Value.DisplayType. For example, value 3 is
			// tested with mask 1 << 3 = 8.
			do
			{
				TDisplayOptions available = m_DisplayAvailble.Availables[(int)Value.DisplayType];
				if (((byte)available.DisplayValuesSet & (1 << (byte)displayValue)) != 0)
				{
					displayValuesCheckList.AddItem(LraConstants.Units.LraConstants.DisplayValuesUIStrs[(int)displayValue], (object)displayValue);
					displayValuesCheckList.set_Checked(displayValuesCheckList.Items.Count - 1, false);
				}
				displayValue++;
			}
			while (displayValue != TDisplayValues.MaxValues);
			m_Options = Value;
			// This second pass checks the items that are in the requested set. Requested values
			// that aren't available for this display type have no item, so they don't appear.
			for (int i = 0; i <= displayValuesCheckList.Count - 1; i++)
			{
				TDisplayValues itemValue = (TDisplayValues)displayValuesCheckList.Items.get_Objects(i);
				if (((byte)m_Options.DisplayValuesSet & (1 << (byte)itemValue)) != 0)
				{
					displayValuesCheckList.set_Checked(i, true);
				}
				else
				{
					displayValuesCheckList.set_Checked(i, false);
				}
			}
			TDisplayValIsMsrAvialbe tDisplayValIsMsrAvialbe = m_DisplayAvailble.DisplayValIsMsr();
			// An empty list disables the radio group with no selection. When only one presentation
			// is available, the group is disabled and forced to it: item 1 if bit 2 of the
			// availability is set, otherwise item 0.
			if (displayValuesCheckList.Count == 0)
			{
				RadioGroupMsrIsVal.ItemIndex = -1;
				RadioGroupMsrIsVal.Enabled = false;
			}
			else if (tDisplayValIsMsrAvialbe != TDisplayValIsMsrAvialbe.daBoth)
			{
				RadioGroupMsrIsVal.Enabled = false;
				if (((int)tDisplayValIsMsrAvialbe & 2) != 0)
				{
					RadioGroupMsrIsVal.ItemIndex = 1;
				}
				else
				{
					RadioGroupMsrIsVal.ItemIndex = 0;
				}
			}
			else
			{
				RadioGroupMsrIsVal.ItemIndex = m_Options.DisplayValIsMsr ? 1 : 0;
				TRadioGroup radioGroupMsrIsVal = RadioGroupMsrIsVal;
				TDisplayType displayType = m_Options.DisplayType;
				// When both presentations are available, the choice is editable only for display
				// types from r_Bullet up to, but not including, r_Status.
				radioGroupMsrIsVal.Enabled = displayType >= TDisplayType.r_Bullet && displayType < TDisplayType.r_Status;
			}
			m_State = TDisplayValuesFrmStates.dvNone;
		}

		public TDisplayValuesFrm(global::System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
			m_State = TDisplayValuesFrmStates.dvNone;
			m_DisplayAvailble = null;
			m_Options = LraConstants.Units.LraConstants.EmptyDisplayOptions;
			m_OnChanged = null;
		}

		[Browsable(false)]
		public TDisplayOptions Options
		{
			get
			{
				return m_Options;
			}
			[param: In]
			set
			{
				SetOptions(value);
			}
		}

		[Browsable(false)]
		public TDisplayAvailable DisplayAvailble
		{
			get
			{
				return m_DisplayAvailble;
			}
			set
			{
				m_DisplayAvailble = value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChanged()
		{
			return m_OnChanged;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChanged(TNotifyEvent Value)
		{
			m_OnChanged = Value;
		}

		/// <summary>
		/// Holds one handler only. Adding replaces the current handler, and removing clears it only
		/// when the same delegate is passed.
		/// </summary>
		public event TNotifyEvent OnChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnChanged(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnChanged() == value)
				{
					set_OnChanged(null);
				}
			}
		}

		static TDisplayValuesFrm()
		{
			RuntimeHelpers.RunClassConstructor(typeof(global::DisplayValuesForm.Units.DisplayValuesForm).TypeHandle);
		}
	}
}
