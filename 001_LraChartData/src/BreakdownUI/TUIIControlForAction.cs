/*
 * Builds actions and menu entries for one UI item or action. CreateAction and
 * CreateActionFromAction make a new TAction owned by Owner, and offset its image index by
 * BaseImageIndex. AddMenu places Action under a submenu named after the action's category inside a
 * given menu. It adds every menu item it creates to ControlList, so later calls can find them
 * again. Owner, Action and ControlList must be set before AddMenu is called.
 */
using System;
using System.ComponentModel;
using Borland.Vcl;

namespace BreakdownUI
{
	public class TUIIControlForAction
	{
		internal Component FOwner;
		internal TCustomAction FAction;
		internal TComponentList FControlList;
		internal bool FSeparatorBefore;
		internal int FBaseImageIndex;

		public void AddMenu(TMenuItem ToMenuItem, TMenuItem ParentBeforeItem)
		{
			int Index = 0;
			TMenuItem LMenu = null;
			// A submenu is reused only if its caption equals the category exactly (ordinal,
			// case-sensitive) and it is already in ControlList. A menu with the same name that
			// this object did not create is therefore never picked.
			for (Index = 0; Index < ToMenuItem.Count; Index++)
			{
				if (string.CompareOrdinal(ToMenuItem[Index].Caption, ((TContainedAction)Action).Category) == 0 && ControlList.IndexOf(ToMenuItem[Index]) >= 0)
				{
					LMenu = ToMenuItem[Index];
					break;
				}
			}
			if (LMenu == null)
			{
				LMenu = new TMenuItem(Owner);
				LMenu.Caption = ((TContainedAction)Action).Category;
				// If ParentBeforeItem is not found among ToMenuItem's children, the new category
				// submenu is appended at the end instead of inserted before it.
				int Index2 = ToMenuItem.IndexOf(ParentBeforeItem);
				if (Index2 >= 0)
				{
					ToMenuItem.Insert(Index2, LMenu);
				}
				else
				{
					ToMenuItem.Add(LMenu);
				}
				// Tracked here so that the next AddMenu call for the same category reuses this
				// submenu and does not create a second one.
				ControlList.Add(LMenu);
			}
			if (SeparatorBefore)
			{
				TMenuItem LItem = new TMenuItem(Owner);
				// A menu caption of "-" makes a separator line, placed before the action's item.
				LItem.Caption = "-";
				LMenu.Add(LItem);
				ControlList.Add(LItem);
			}
			TMenuItem LMenuItem1 = new TMenuItem(Owner);
			LMenuItem1.Action = ((TBasicAction)Action);
			LMenu.Add(LMenuItem1);
			ControlList.Add(LMenuItem1);
		}

		public TAction CreateAction(MsrsGroups.TUIItem UIItem)
		{
			TAction Result = new TAction(Owner);
			Result.Caption = UIItem.Caption;
			((TContainedAction) Result).Category = UIItem.Category;
			Result.Hint = UIItem.Caption;
			// The item's index is shifted into this object's image range, e.g. BaseImageIndex 10
			// and UIItem.ImageIndex 3 give 13.
			Result.ImageIndex = BaseImageIndex + UIItem.ImageIndex;
			return Result;
		}

		public TAction CreateActionFromAction(TCustomAction FromAction)
		{
			TAction Result = new TAction(Owner);
			Result.Caption = FromAction.Caption;
			((TContainedAction) Result).Category = ((TContainedAction) FromAction).Category;
			Result.Hint = FromAction.Caption;
			// The same offset is applied to the source action's ImageIndex, so BaseImageIndex 10
			// and FromAction.ImageIndex 4 give 14.
			Result.ImageIndex = BaseImageIndex + FromAction.ImageIndex;
			return Result;
		}

		[Browsable(false)]
		public Component Owner
		{
			get
			{
				Component Result = FOwner;
				return Result;
			}
			set
			{
				FOwner = value;
			}
		}

		[Browsable(false)]
		public TCustomAction Action
		{
			get
			{
				TCustomAction Result = FAction;
				return Result;
			}
			set
			{
				FAction = value;
			}
		}

		[Browsable(false)]
		public TComponentList ControlList
		{
			get
			{
				TComponentList Result = FControlList;
				return Result;
			}
			set
			{
				FControlList = value;
			}
		}

		[Browsable(false)]
		public bool SeparatorBefore
		{
			get
			{
				bool Result = FSeparatorBefore;
				return Result;
			}
			set
			{
				FSeparatorBefore = value;
			}
		}

		[Browsable(false)]
		public int BaseImageIndex
		{
			get
			{
				int Result = FBaseImageIndex;
				return Result;
			}
			set
			{
				FBaseImageIndex = value;
			}
		}
	}
}
