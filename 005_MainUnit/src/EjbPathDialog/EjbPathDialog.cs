/*
 * Maintains an ordered list of directory paths. Each list box item holds the path as its text plus
 * a TPathObj that carries the same path with a trailing backslash. Creating the form loads the
 * paths from the "EjbPath" ini section. SaveToFile rewrites that section as Path_0, Path_1 and so
 * on, in list order. Every add, remove or move edits the list box and then calls SetBtns to match
 * the buttons to the new selection. The form owns the TPathObj instances and frees them when items
 * are removed or the form is destroyed.
 */
namespace EjbPathDialog
{
    #region Interface

    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using LraBaseForm;
    using LraConfigUtils;
    using LraConstants.Units;
    using Lra_Functions;
    using MyIniFiles;
    #endregion Interface

    #region Implementation

    /// <summary>
    /// Implementation of Pascal unit EjbPathDialog in file EjbPathDialog.pas.
    /// </summary>
    [TUnitName("EjbPathDialog")]
    public class TPathObj
    {
        /// <summary>
        /// Every TPathObj is created in AddPath, so this value always ends with a backslash.
        /// BtnAddClick compares against it to reject duplicates.
        /// </summary>
        public string Path;
    }

    [TUnitName("EjbPathDialog")]
    public class TEjbPathDlg : TAForm
    {
        public TBitBtn BtnAdd;
        public TBitBtn BtnRemove;
        public TLabel Label1;
        public TListBox List1;
        public TBitBtn BtnUp;
        public TBitBtn BtnDown;
        public TBevel Bevel1;
        public TButton BtnOk;
        public TButton BtnCancel;
        public TButton BtnHelp;

        public void FormCreate(Object Sender)
        {
            HelpContext = 1169;
            LoadFromFile();
        }

        public void FormDestroy(Object Sender)
        {
            // Each pass frees and deletes item 0, so the list empties from the front. The loop
            // variable only counts the passes.
            for (int i = List1.Items.Count - 1; i >= 0; i--)
            {
                TObjectHelper.Free(List1.Items.get_Objects(0));
                List1.Items.Delete(0);
            }
        }

        public void BtnAddClick(Object Sender)
        {
            string dir = default;

            if (FileCtrl.SelectDirectory(global::LraConstants.Units.LraConstants.SELECT_EJB_SRC_ROOT_DIR, "", ref dir,
                TSelectDirExtOpts.sdNewUI, null))
            {
                // Normalise before comparing, because stored paths end in a backslash. Picking
                // C:\src when C:\src\ is listed is reported as existing. The comparison is
                // case-sensitive.
                if (!Lra_Functions.Units.Lra_Functions.EndingWithBackSlash(dir)) dir += @"\";
                for (int i = 0; i < List1.Items.Count; i++)
                {
                    if (dir == (List1.Items.get_Objects(i) as TPathObj).Path)
                    {
                        Lra_Functions.Units.Lra_Functions.MyShowMessage(global::LraConstants.Units.LraConstants.PATH_EXISTS + dir);
                        return;
                    }
                }
                AddPath(dir);
            }
        }

        public void BtnRemoveClick(Object Sender)
        {
            int itemIndex = List1.ItemIndex;
            if (itemIndex >= 0)
            {
                TObjectHelper.Free(List1.Items.get_Objects(itemIndex));
                List1.Items.Delete(itemIndex);
                // Keeps the selection at the same position, or moves it to the new last item.
                // Example: removing index 2 of 3 leaves Count 2, and Min(1, 2) selects index 1. An
                // emptied list gives -1, which means no selection.
                List1.ItemIndex = global::System.Math.Min(List1.Items.Count - 1, itemIndex);
                SetBtns();
            }
        }

        public void BtnUpClick(Object Sender)
        {
            int itemIndex = List1.ItemIndex;
            if (List1.ItemIndex >= 1)
            {
                // Inserts a copy of the item one slot up, which pushes the original to
                // itemIndex+1; deleting that slot completes the swap. Example: A,B,C with 2
                // selected becomes A,C,B,C, then A,C,B. The object is moved, not freed.
                List1.Items.InsertObject(itemIndex - 1, List1.Items.get_Strings(itemIndex),
                    List1.Items.get_Objects(itemIndex));
                List1.Items.Delete(itemIndex + 1);
                List1.ItemIndex = itemIndex - 1;
                SetBtns();
            }
        }

        public void BtnDownClick(Object Sender)
        {
            int itemIndex = List1.ItemIndex;
            if ((List1.ItemIndex < 0) || (List1.ItemIndex >= List1.Items.Count - 1)) return;

            // Inserts the copy below the next item, then deletes the original. Example: A,B,C with
            // 0 selected becomes A,B,A,C, then B,A,C, and index 1 is selected.
            List1.Items.InsertObject(itemIndex + 2, List1.Items.get_Strings(itemIndex),
                List1.Items.get_Objects(itemIndex));
            List1.Items.Delete(itemIndex);
            List1.ItemIndex = itemIndex + 1;
            SetBtns();
        }

        /// <summary>
        /// A click can change the selection, so the buttons are refreshed.
        /// </summary>
        public void List1MouseUp(Object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            SetBtns();
        }

        /// <summary>
        /// Arrow keys can change the selection, so the buttons are refreshed.
        /// </summary>
        public void List1KeyUp(Object Sender, ref ushort Key, TShiftState Shift)
        {
            SetBtns();
        }

        public void BtnHelpClick(Object Sender)
        {
            Forms.Application.HelpContext(1169);
        }

        internal void LoadFromFile()
        {
            string fileName = TConstUtil.Get_Ini_FileName();
            
            // A missing ini file leaves the list empty, but SetBtns below still runs.
            if (SysUtils.FileExists(fileName))
            {
                TMyMemIniFile ini = new TMyMemIniFile(fileName, false);
                try
                {
                    if (ini.SectionExists("EjbPath"))
                    {
                        TStringList pathList = new TStringList();
                        // Only key names are read here. Values are fetched one by one below, so
                        // the section's key order, not the key names, decides the list order.
                        ini.ReadSection("EjbPath", pathList);
                        for (int i = 0; i < pathList.Count; i++)
                        {
                            string path = ini.ReadString("EjbPath", pathList.get_Strings(i), "");
                            // Blank or whitespace-only values are skipped. Other values are added
                            // untrimmed, with no duplicate check.
                            if (!string.IsNullOrEmpty(SysUtils.Trim(path))) AddPath(path);
                        }
                        pathList.Free();
                    }
                }
                finally { ini.Free(); }
            }

            SetBtns();
        }

        internal void AddPath(
            string inPath)
        {
            TPathObj path;
            string dir = inPath;
            if (!Lra_Functions.Units.Lra_Functions.EndingWithBackSlash(dir)) dir += @"\";
            path = new TPathObj();
            path.Path = dir;
            List1.AddItem(dir, path);
            // Each add selects the new last item, so after loading, the last path is selected.
            List1.ItemIndex = List1.Items.Count - 1;
            // Gives the list box a horizontal scroll range for paths longer than its visible
            // width.
            List1.ScrollWidth = 1000;
            SetBtns();
        }

        internal void SetBtns()
        {
            // Add is always enabled. The other three follow the same selection limits that their
            // click handlers check.
            BtnAdd.Enabled = true;
            BtnRemove.Enabled = List1.ItemIndex >= 0;
            BtnUp.Enabled = List1.ItemIndex >= 1;
            BtnDown.Enabled = (List1.ItemIndex >= 0) && (List1.ItemIndex < List1.Items.Count - 1);
        }

        public void SaveToFile()
        {
            string fileName = TConstUtil.Get_Ini_FileName();
            // Any exception from opening or writing the ini file is caught and dropped, so a
            // failed save shows nothing.
            try
            {
                TMyMemIniFile ini = new TMyMemIniFile(fileName, false);
                try
                {
                    // Erasing first keeps entries from an earlier, longer list from surviving.
                    // Keys are renumbered from Path_0.
                    ini.EraseSection("EjbPath");
                    for (int i = 0; i < List1.Items.Count; i++)
                    {
                        // The saved value comes from the TPathObj, not the display text.
                        ini.WriteString("EjbPath", "Path_" + SysUtils.IntToStr(i), (List1.Items.get_Objects(i) as TPathObj).Path);
                    }
                }
                finally { ini.UpdateFile(); ini.Free(); }
            }
            catch (Exception)
            {
            }
        }

        #region Stuff for the Designer
        public TEjbPathDlg(Component AOwner) : base(AOwner)
        {
        }
        #endregion
    }
    #endregion Implementation
}
