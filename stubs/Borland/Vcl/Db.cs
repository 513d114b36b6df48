// Stand-in for Delphi's DB, DBClient and DBGrids units (Borland.Vcl.Db / DBClient / DBGrids): an in-memory
// TClientDataSet with TField/TStringField, TDataSource, and TDBGrid's columns and options (no view).
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Borland.Vcl
{
    public enum TFieldType { ftUnknown, ftString, ftSmallint, ftInteger, ftWord, ftBoolean, ftFloat, ftCurrency, ftBCD, ftDate, ftTime, ftDateTime, ftBytes, ftVarBytes, ftAutoInc, ftBlob, ftMemo, ftGraphic, ftFmtMemo, ftParadoxOle, ftDBaseOle, ftTypedBinary, ftCursor, ftFixedChar, ftWideString, ftLargeint }
    public delegate void TFieldGetTextEvent(TField Sender, ref string Text, bool DisplayText);
    /// <summary>DBGrid options; dgTitles (4) shows the column titles.</summary>
    [Flags] public enum TDBGridOptions { dgEditing = 1, dgAlwaysShowEditor = 2, dgTitles = 4, dgIndicator = 8, dgColumnResize = 16, dgColLines = 32, dgRowLines = 64, dgTabs = 128, dgRowSelect = 256, dgAlwaysShowSelection = 512, dgConfirmDelete = 1024, dgCancelOnExit = 2048, dgMultiSelect = 4096 }

    /// <summary>One column of a dataset; its value is the current record's.</summary>
    public partial class TField : TComponent
    {
        TDataSet FDataSet;
        public string FieldName = "";
        string FDisplayLabel;
        public bool Visible = true;
        public TFieldGetTextEvent OnGetText;
        public TFieldType DataType = TFieldType.ftUnknown;
        public TField(Component AOwner) : base(AOwner) { }
        public string DisplayLabel { get { return string.IsNullOrEmpty(FDisplayLabel) ? FieldName : FDisplayLabel; } set { FDisplayLabel = value; } }
        /// <summary>Setting the dataset adds the field to its Fields.</summary>
        public TDataSet DataSet { get { return FDataSet; } set { FDataSet?.FFields.Remove(this); FDataSet = value; value?.FFields.Add(this); } }
        public int Index { get { return FDataSet == null ? -1 : FDataSet.FFields.IndexOf(this); } }
        public object Value { get { return FDataSet.GetValue(Index); } set { FDataSet.SetValue(Index, value); } }
        public string AsString { get { object V = Value; return V == null ? "" : Convert.ToString(V); } set { Value = value; } }
        /// <summary>The text shown: OnGetText's, else AsString.</summary>
        public string DisplayText { get { string T = AsString; OnGetText?.Invoke(this, ref T, true); return T; } }
    }

    public partial class TStringField : TField
    {
        public int Size = 20;
        public TStringField(Component AOwner) : base(AOwner) { DataType = TFieldType.ftString; }
    }

    /// <summary>A table of records held in memory; RecNo is 1-based.</summary>
    public partial class TDataSet : TComponent
    {
        internal readonly List<TField> FFields = new List<TField>();
        protected readonly List<object[]> FRecords = new List<object[]>();
        protected int FRecIndex = -1;
        object[] FEditBuf;
        bool FEof = true;
        public TDataSet(Component AOwner) : base(AOwner) { }
        public int FieldCount { get { return FFields.Count; } }
        public List<TField> Fields { get { return FFields; } }
        public int RecordCount { get { return FRecords.Count; } }
        public int RecNo { get { return FRecIndex + 1; } set { FRecIndex = Math.Max(0, Math.Min(value - 1, FRecords.Count - 1)); FEof = FRecords.Count == 0; } }
        public bool Eof { get { return FEof; } }
        /// <summary>
        /// A plain field that starts true and does nothing when set; in Delphi a new dataset starts
        /// closed (Active false), and setting Active opens or closes it.
        /// </summary>
        public bool Active = true;
        public TField FieldByName(string Name) { TField F = FFields.Find(f => string.Equals(f.FieldName, Name, StringComparison.OrdinalIgnoreCase)); if (F == null) throw new Exception("Field '" + Name + "' not found"); return F; }
        public void First() { FRecIndex = 0; FEof = FRecords.Count == 0; }
        public void Next() { if (FRecIndex < FRecords.Count - 1) FRecIndex++; else FEof = true; }
        public void Append() { FEditBuf = new object[FFields.Count]; FAppending = true; }
        public void Edit() { if (FRecIndex >= 0 && FRecIndex < FRecords.Count) FEditBuf = (object[])FRecords[FRecIndex].Clone(); else Append(); }
        /// <summary>Stores the appended or edited record.</summary>
        public void Post()
        {
            if (FEditBuf == null) return;
            if (FAppending) { FRecords.Add(FEditBuf); FRecIndex = FRecords.Count - 1; } else FRecords[FRecIndex] = FEditBuf;
            FEditBuf = null; FAppending = false; FEof = false;
        }
        bool FAppending;
        internal object GetValue(int I) { object[] R = FEditBuf ?? (FRecIndex >= 0 && FRecIndex < FRecords.Count ? FRecords[FRecIndex] : null); return R == null || I >= R.Length ? null : R[I]; }
        internal void SetValue(int I, object V)
        {
            // Writing a field while no edit is pending starts an edit here; Delphi instead raises
            // an EDatabaseError saying the dataset is not in edit or insert mode.
            if (FEditBuf == null) Edit();
            if (I >= FEditBuf.Length) Array.Resize(ref FEditBuf, FFields.Count);
            FEditBuf[I] = V;
        }
    }

    public partial class TClientDataSet : TDataSet
    {
        public TClientDataSet(Component AOwner) : base(AOwner) { }
        /// <summary>Makes an empty table with the dataset's fields.</summary>
        public void CreateDataSet() { FRecords.Clear(); FRecIndex = -1; }
    }

    public partial class TDataSource : TComponent
    {
        public TDataSet DataSet;
        public TDataSource(Component AOwner) : base(AOwner) { }
    }

    public partial class TColumnTitle
    {
        /// <summary>
        /// A plain field that stays empty until set; in Delphi an unset title caption reads as the
        /// column field's DisplayLabel.
        /// </summary>
        public string Caption = "";
    }

    public partial class TColumn : TCollectionItem
    {
        public string FieldName = "";
        public bool Visible = true;
        public int Width = 64;
        public readonly TColumnTitle Title = new TColumnTitle();
        public TColumn(TCollection Collection) : base(Collection) { }
    }

    public partial class TDBGridColumns : TCollection
    {
        public TDBGridColumns() : base(typeof(TColumn)) { }
        public new TColumn Add() { return (TColumn)base.Add(); }
        [System.Runtime.CompilerServices.IndexerName("ColumnAt")]
        public TColumn this[int Index] { get { return (TColumn)get_Items(Index); } }
    }

    /// <summary>A data grid's columns and options over a data source.</summary>
    public partial class TDBGrid : TComponent
    {
        public TDataSource DataSource;
        public readonly TDBGridColumns Columns = new TDBGridColumns();
        public TDBGridOptions Options = TDBGridOptions.dgEditing | TDBGridOptions.dgTitles | TDBGridOptions.dgIndicator | TDBGridOptions.dgColumnResize | TDBGridOptions.dgColLines | TDBGridOptions.dgRowLines | TDBGridOptions.dgTabs | TDBGridOptions.dgConfirmDelete | TDBGridOptions.dgCancelOnExit;
        public TDBGrid(Component AOwner) : base(AOwner) { }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Db { }
    public sealed partial class DBClient { }
    public sealed partial class DBGrids { }
    public sealed partial class ADOInt { }
}
