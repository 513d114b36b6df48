/*
 * Captures and restores the column layout of a grid table view. ReadFromView replaces the kept
 * column states with the view's current ones, and WriteToView applies them back, matching columns
 * by caption. SaveToFile and LoadFromFile move the same states to and from an ini file. The kept
 * list starts empty, so WriteToView changes nothing until ReadFromView or LoadFromFile has filled
 * it.
 */
using System;
using System.Collections.Generic;

namespace QGridStateSaver
{
    /// <summary>
    /// The state of a grid view (the legend grid of a graph): per column, by caption, its
    /// position, width, visibility and sort order. ReadFromView takes it from a view, WriteToView
    /// gives it back to a view (columns it doesn't know are left as they are); the state is kept
    /// in a .grid file beside the graph file (an ini: [Grid] Title, Count; [Column<i>] Caption,
    /// Index, Width, Visible, SortOrder).
    /// </summary>
    [Serializable]
    public class TQGridViewStateSaver
    {
        [Serializable]
        private class TColumnState
        {
            public string Caption;
            public int Index;
            public int Width;
            public bool Visible;
            public int SortOrder;
        }

        private List<TColumnState> FColumns = new List<TColumnState>();
        public string Title = "";

        public void Clear()
        {
            FColumns.Clear();
        }

        public void ReadFromView(cxGridTableView.TcxGridTableView GridView)
        {
            // Clearing first keeps repeated reads from piling up duplicate states.
            FColumns.Clear();
            for (int i = 0; i < GridView.ColumnCount; i++)
            {
                cxGridTableView.TcxGridColumn C = GridView.get_Columns(i);
                TColumnState S = new TColumnState();
                S.Caption = C.Caption;
                S.Index = C.Index;
                S.Width = C.Width;
                S.Visible = C.Visible;
                // The sort order is kept as its integer value so it can be written as an ini
                // integer.
                S.SortOrder = (int)C.SortOrder;
                FColumns.Add(S);
            }
        }

        public void WriteToView(cxGridTableView.TcxGridTableView GridView)
        {
            if (FColumns.Count == 0)
            {
                return;
            }
            // The columns are collected once, before any Index changes, so the caption lookup
            // below does not depend on positions that shift as columns move.
            List<cxGridTableView.TcxGridColumn> Columns = new List<cxGridTableView.TcxGridColumn>();
            for (int i = 0; i < GridView.ColumnCount; i++)
            {
                Columns.Add(GridView.get_Columns(i));
            }
            List<TColumnState> Sorted = new List<TColumnState>(FColumns);
            // States are applied in ascending Index order, so low target positions are set first:
            // saved Index 2, 0, 1 are applied as 0, 1, 2. The sort works on a copy, which leaves
            // FColumns in its kept order.
            Sorted.Sort((a, b) => a.Index.CompareTo(b.Index));
            foreach (TColumnState S in Sorted)
            {
                // Captions are compared with ==, so the match is exact and case-sensitive. With
                // two equal captions only the first column is restored, and a state whose caption
                // is gone is skipped.
                cxGridTableView.TcxGridColumn C = Columns.Find(x => x.Caption == S.Caption);
                if (C == null)
                {
                    continue;
                }
                C.Width = S.Width;
                C.Visible = S.Visible;
                C.SortOrder = (cxCustomData.TcxDataSortOrder)S.SortOrder;
                // Width, visibility and sort order are still applied when the saved position does
                // not fit: Index 5 on a four-column view leaves the column where it is.
                if (S.Index < GridView.ColumnCount)
                {
                    C.Index = S.Index;
                }
            }
        }

        public void SaveToFile(string FileName)
        {
            MyIniFiles.TMyMemIniFile Ini = new MyIniFiles.TMyMemIniFile(FileName, false);
            try
            {
                // Sections are erased before writing so no old keys remain in them. Column
                // sections past the new Count are not erased, but LoadFromFile reads only Count of
                // them.
                Ini.EraseSection("Grid");
                Ini.WriteString("Grid", "Title", Title);
                Ini.WriteInteger("Grid", "Count", FColumns.Count);
                for (int i = 0; i < FColumns.Count; i++)
                {
                    string Sec = "Column" + i.ToString();
                    Ini.EraseSection(Sec);
                    Ini.WriteString(Sec, "Caption", FColumns[i].Caption);
                    Ini.WriteInteger(Sec, "Index", FColumns[i].Index);
                    Ini.WriteInteger(Sec, "Width", FColumns[i].Width);
                    Ini.WriteBool(Sec, "Visible", FColumns[i].Visible);
                    Ini.WriteInteger(Sec, "SortOrder", FColumns[i].SortOrder);
                }
                // The in-memory ini is written out before it is freed.
                Ini.UpdateFile();
            }
            finally
            {
                Ini.Free();
            }
        }

        public void LoadFromFile(string FileName)
        {
            FColumns.Clear();
            MyIniFiles.TMyMemIniFile Ini = new MyIniFiles.TMyMemIniFile(FileName, false);
            try
            {
                // A missing file or key gives Count 0 and so an empty state.
                int Count = Ini.ReadInteger("Grid", "Count", 0);
                for (int i = 0; i < Count; i++)
                {
                    string Sec = "Column" + i.ToString();
                    TColumnState S = new TColumnState();
                    S.Caption = Ini.ReadString(Sec, "Caption", "");
                    // Missing keys fall back to the section's position for Index, a width of 64,
                    // visible, and sort order 0.
                    S.Index = Ini.ReadInteger(Sec, "Index", i);
                    S.Width = Ini.ReadInteger(Sec, "Width", 64);
                    S.Visible = Ini.ReadBool(Sec, "Visible", true);
                    S.SortOrder = Ini.ReadInteger(Sec, "SortOrder", 0);
                    FColumns.Add(S);
                }
            }
            finally
            {
                Ini.Free();
            }
        }

        public void Free()
        {
            // Only the kept states are cleared; Title stays as it is.
            FColumns.Clear();
        }
    }
}

namespace QGridStateSaver.Units
{
    [Borland.Delphi.TUnitName("QGridStateSaver")]
    public sealed class QGridStateSaver
    {
    }
}
