// Stand-in for Delphi's Menus and ActnList units (Borland.Vcl.Menus / ActnList): TMainMenu, TPopupMenu,
// TMenuItem on Win Forms menu strips; TAction and TActionList.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Borland.Delphi;

namespace Borland.Vcl
{
    public partial class TMenuItem : TComponent
    {
        internal readonly ToolStripMenuItem FItem = new ToolStripMenuItem();
        internal readonly List<TMenuItem> FItems = new List<TMenuItem>();
        internal TMenuItem FParent;
        ToolStripSeparator FSeparator;
        public TNotifyEvent OnClick;
        public int ImageIndex = -1, GroupIndex;
        public bool RadioItem, AutoCheck;
        public string Hint = "";
        public int HelpContext;
        TBitmap FBitmap;
        public TBitmap Bitmap { get { return FBitmap ?? (FBitmap = new TBitmap()); } set { Bitmap.Assign(value); FItem.Image = FBitmap.ToImage(); } }
        public TImageList SubMenuImages;
        TBasicAction FAction;

        public TMenuItem(Component AOwner) : base(AOwner) { FItem.Click += (s, e) => Click(); }
        public virtual void Click()
        {
            if (AutoCheck) Checked = !Checked;
            if (FAction != null) FAction.Execute(); else OnClick?.Invoke(this);
        }
        /// <summary>'-' makes the item a separator line.</summary>
        public string Caption
        {
            get { return FSeparator != null ? "-" : (FItem.Text ?? "").Replace("&&", "\u0001").Replace("&", "&").Replace("\u0001", "&&"); }
            set
            {
                FItem.Text = value ?? "";
                if (value != "-" || FSeparator != null) return;
                FSeparator = new ToolStripSeparator();
                // An item already in its menu (a .dfm sets the caption after adding it) shows the line in its place.
                ToolStrip S = FItem.Owner;
                if (S != null) { S.Items.Insert(S.Items.IndexOf(FItem), FSeparator); S.Items.Remove(FItem); }
            }
        }
        public bool IsLine() { return FSeparator != null; }
        /// <summary>The images of this item's menu: the nearest SubMenuImages up the tree.</summary>
        public TImageList GetImageList() { for (TMenuItem I = FParent; I != null; I = I.FParent) if (I.SubMenuImages != null) return I.SubMenuImages; return null; }
        public bool Checked { get { return FItem.Checked; } set { FItem.Checked = value; } }
        public bool Enabled { get { return FItem.Enabled; } set { FItem.Enabled = value; } }
        public bool Visible { get { return FItem.Available; } set { FItem.Available = value; if (FSeparator != null) FSeparator.Available = value; } }
        public Keys ShortCut { get { return FItem.ShortcutKeys; } set { try { FItem.ShortcutKeys = value; } catch (Exception) { } } }
        /// <summary>The action: the item shows its caption, enabled, checked and visible state (kept up to date) and runs it.</summary>
        public TBasicAction Action
        {
            get { return FAction; }
            set
            {
                if (FAction is TCustomAction) ((TCustomAction)FAction).Changed -= ActionChanged;
                FAction = value;
                if (value is TCustomAction) { ((TCustomAction)value).Changed += ActionChanged; ActionChanged(); }
            }
        }
        void ActionChanged() { TCustomAction A = (TCustomAction)FAction; Caption = A.Caption; Enabled = A.Enabled; Checked = A.Checked; Visible = A.Visible; }
        internal ToolStripItem View { get { return (ToolStripItem)FSeparator ?? FItem; } }
        public int Count { get { return FItems.Count; } }
        public TMenuItem get_Items(int Index) { return FItems[Index]; }
        public TMenuItem this[int Index] { get { return FItems[Index]; } }
        public TMenuItem Parent { get { return FParent; } }
        public int MenuIndex { get { return FParent == null ? -1 : FParent.FItems.IndexOf(this); } }
        public void Add(TMenuItem Item) { Insert(FItems.Count, Item); }
        public virtual void Insert(int Index, TMenuItem Item)
        {
            Item.FParent?.Remove(Item);
            FItems.Insert(Index, Item);
            Item.FParent = this;
            FItem.DropDownItems.Insert(Index, Item.View);
        }
        public virtual void Remove(TMenuItem Item)
        {
            FItems.Remove(Item);
            FItem.DropDownItems.Remove(Item.View);
            Item.FParent = null;
        }
        public void Delete(int Index) { Remove(FItems[Index]); }
        public void Clear() { while (FItems.Count > 0) { TMenuItem I = FItems[FItems.Count - 1]; Remove(I); I.Dispose(); } }
        public int IndexOf(TMenuItem Item) { return FItems.IndexOf(Item); }
        public TMenuItem Find(string ACaption)
        {
            foreach (TMenuItem I in FItems) if (string.Equals(I.Caption.Replace("&", ""), ACaption.Replace("&", ""), StringComparison.OrdinalIgnoreCase)) return I;
            return null;
        }
        protected override void Dispose(bool disposing) { if (disposing) { FParent?.Remove(this); FItem.Dispose(); } base.Dispose(disposing); }
    }

    /// <summary>The top-level item list of a menu; its children go to the menu's strip.</summary>
    internal sealed class TMenuRoot : TMenuItem
    {
        readonly ToolStripItemCollection FTarget;
        public TMenuRoot(ToolStripItemCollection ATarget) : base(null) { FTarget = ATarget; }
        public override void Insert(int Index, TMenuItem Item)
        {
            Item.FParent?.Remove(Item);
            FItems.Insert(Index, Item); Item.FParent = this;
            FTarget.Insert(Index, Item.View);
        }
        public override void Remove(TMenuItem Item) { FItems.Remove(Item); FTarget.Remove(Item.View); Item.FParent = null; }
    }

    public abstract partial class TMenu : TComponent
    {
        public TMenuItem Items { get; protected set; }
        public TImageList Images;
        protected TMenu(Component AOwner) : base(AOwner) { }
    }

    public partial class TMainMenu : TMenu
    {
        internal readonly MenuStrip Strip = new MenuStrip();
        TMainMenu FMerged;
        /// <summary>Shows another menu's items in this one (one menu at a time; null takes the last one out): an item replaces this menu's items of the same GroupIndex, the rest go in GroupIndex order.</summary>
        public void Merge(TMainMenu Menu)
        {
            if (Menu == this || Menu == FMerged) return;
            if (FMerged != null) foreach (TMenuItem I in FMerged.Items.FItems) MoveTo(FMerged.Strip, I.View);
            FMerged = Menu;
            // A merged menu shows in this one only, as a parented form shows no menu bar of its own.
            if (Menu != null) Menu.Strip.Visible = false;
            Rebuild();
        }
        public void Unmerge(TMainMenu Menu)
        {
            if (Menu != null && Menu == FMerged) Merge(null);
        }
        void Rebuild()
        {
            List<TMenuItem> L = new List<TMenuItem>(Items.FItems);
            if (FMerged != null)
            {
                List<TMenuItem> Other = FMerged.Items.FItems;
                L.RemoveAll(i => Other.Exists(o => o.GroupIndex == i.GroupIndex));
                L.AddRange(Other);
            }
            List<TMenuItem> Sorted = new List<TMenuItem>();
            foreach (TMenuItem I in L) { int K = Sorted.FindIndex(x => x.GroupIndex > I.GroupIndex); if (K < 0) Sorted.Add(I); else Sorted.Insert(K, I); }
            Strip.Items.Clear();
            foreach (TMenuItem I in Sorted) MoveTo(Strip, I.View);
        }
        /// <summary>Adds an item to a strip, out of the strip that showed it before (Mono's Add leaves it in both, laid out by either).</summary>
        static void MoveTo(ToolStrip S, ToolStripItem I)
        {
            if (I.Owner != null && I.Owner != S) I.Owner.Items.Remove(I);
            S.Items.Add(I);
        }
        public TMainMenu(Component AOwner) : base(AOwner)
        {
            Items = new TMenuRoot(Strip.Items);
            TCustomForm F = AOwner as TCustomForm;
            if (F != null) F.Menu = this;
        }
    }

    public partial class TPopupMenu : TMenu
    {
        internal readonly ContextMenuStrip Strip = new ContextMenuStrip();
        public TNotifyEvent OnPopup;
        public TComponent PopupComponent;
        public bool AutoPopup = true;
        public TPopupMenu(Component AOwner) : base(AOwner)
        {
            Items = new TMenuRoot(Strip.Items);
            Strip.Opening += (s, e) => OnPopup?.Invoke(this);
        }
        /// <summary>Shows the menu at screen point X, Y.</summary>
        public void Popup(int X, int Y) { Strip.Show(new System.Drawing.Point(X, Y)); }
    }

    public partial class TBasicAction : TComponent
    {
        public TNotifyEvent OnExecute, OnUpdate;
        internal TCustomActionList FActionList;
        public TBasicAction(Component AOwner) : base(AOwner) { }
        public TCustomActionList ActionList { get { return FActionList; } set { FActionList?.FActions.Remove(this); FActionList = value; value?.FActions.Add(this); } }
        /// <summary>Runs OnExecute; true when there was one.</summary>
        public virtual bool Execute() { if (OnExecute == null) return false; OnExecute(this); return true; }
        public virtual bool Update() { if (OnUpdate == null) return false; OnUpdate(this); return true; }
    }

    public partial class TContainedAction : TBasicAction
    {
        public string Category = "";
        public TContainedAction(Component AOwner) : base(AOwner) { }
        public int Index { get { return FActionList == null ? -1 : FActionList.FActions.IndexOf(this); } }
    }

    public partial class TCustomAction : TContainedAction
    {
        string FCaption = "", FHint = "";
        bool FEnabled = true, FChecked, FVisible = true;
        /// <summary>Raised when a property the linked controls show changes.</summary>
        internal event Action Changed;
        /// <summary>Tells the linked controls of a new value; setting the value a property holds changes nothing, as in the VCL.</summary>
        void Change<T>(ref T Field, T Value) { if (Equals(Field, Value)) return; Field = Value; Changed?.Invoke(); }
        public string Caption { get { return FCaption; } set { Change(ref FCaption, value ?? ""); } }
        public string Hint { get { return FHint; } set { Change(ref FHint, value ?? ""); } }
        public bool Enabled { get { return FEnabled; } set { Change(ref FEnabled, value); } }
        public bool Checked { get { return FChecked; } set { Change(ref FChecked, value); } }
        public bool Visible { get { return FVisible; } set { Change(ref FVisible, value); } }
        public int ImageIndex = -1, HelpContext;
        public Keys ShortCut;
        public TCustomAction(Component AOwner) : base(AOwner) { }
        public override bool Execute() { return Enabled && base.Execute(); }
    }

    public partial class TAction : TCustomAction
    {
        public TAction(Component AOwner) : base(AOwner) { }
    }

    public partial class TCustomActionList : TComponent
    {
        internal readonly List<TBasicAction> FActions = new List<TBasicAction>();
        public TImageList Images;
        public TCustomActionList(Component AOwner) : base(AOwner) { }
        public int ActionCount { get { return FActions.Count; } }
        public TBasicAction get_Actions(int Index) { return FActions[Index]; }
    }

    public partial class TActionList : TCustomActionList
    {
        public TActionList(Component AOwner) : base(AOwner) { }
    }
}
