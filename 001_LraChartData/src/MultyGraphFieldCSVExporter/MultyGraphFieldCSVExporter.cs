/*
 * Turns a table of strings into a pivoted CSV. Row 0 holds the column headers, and each later row
 * holds a transaction name, a result name and data values; the output has one line per distinct
 * transaction and one column per pair of result name and data column. GetCSVString stores the two
 * key column indexes, then SetData keeps the table and rebuilds the shared lists of result names,
 * transaction names and data columns from it, so the indexes must be set before SetData runs. Each
 * data cell is written into a TCSVColumn, found or created in FCSVColumns by result name and
 * source column, at the position of its row's transaction. The columns are then sorted and the
 * header line and transaction lines are emitted; SaveCSVToFile writes that text to a file as
 * UTF-8.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace MultyGraphFieldCSVExporter
{
    [TUnitName("MultyGraphFieldCSVExporter")]
    public partial class TMultyGraphFieldCSVExporter : IDisposable
    {
        /// <summary>
        /// Source table: FData[0] is the header row and rows from 1 on are data, each indexed by
        /// the column indexes below.
        /// </summary>
        internal string[][] FData;
        /// <summary>
        /// Column holding the transaction name; GetCSVString sets it before the lists are rebuilt.
        /// </summary>
        internal int FTransNameIndex;
        /// <summary>
        /// Column holding the result name, whose file extension is removed before use.
        /// </summary>
        internal int FResultNameIndex;
        /// <summary>
        /// Output columns keyed by result name and source column; SetData clears it for each new
        /// table.
        /// </summary>
        internal TCSVColumnList FCSVColumns;
        internal TStringList FResultNames;
        /// <summary>
        /// Distinct transaction names in order of first appearance. A name's position here is the
        /// value index in every TCSVColumn and also the order of the output lines.
        /// </summary>
        internal TStringList FTransactionNames;
        /// <summary>
        /// Header name and source index of every column other than the two key columns.
        /// </summary>
        internal TCSVColumnInfoList FDataColumnInfoList;
        protected internal bool Disposed_;
        /// <summary>
        /// Adds the result name of each data row once, with its extension removed by ChangeFileExt,
        /// so run1.csv and run1.txt both become the single entry run1.
        /// </summary>
        protected internal void GetResultNamesList(TStringList aList)
        {
            aList.Clear();
            int inFirstIndex = 1;
            int loopStep = 1;
            int loopStart = inFirstIndex;
            string str;
            // A null or single-row table gives loopEnd below 1, so the loop is skipped and the
            // list stays empty.
            int loopEnd = (FData != null ? FData.Length : 0) - 1;
            if (loopEnd >= loopStart)
            {
                loopEnd++;
                do
                {
                    str = SysUtils.ChangeFileExt(FData[loopStart][FResultNameIndex], "");
                    if (aList.IndexOf(str) < 0)
                    {
                        aList.Add(str);
                    }
                    loopStart = loopStart + loopStep;
                } while (loopStart != loopEnd);
            }
        }
        protected internal void GetTransactionsList(TStringList aList)
        {
            GetUniqueListFromColumn(FTransNameIndex, aList);
        }
        /// <summary>
        /// Same scan without stripping: each distinct value of column aColIndex in rows 1 onward is
        /// added once, in first-seen order, and IndexOf makes each check linear in the list size.
        /// </summary>
        protected internal void GetUniqueListFromColumn([In] int aColIndex, TStringList aList)
        {
            aList.Clear();
            int loopStep = 1;
            int loopStart = 1;
            int loopEnd = (FData != null ? FData.Length : 0) - 1;
            if (loopEnd >= loopStart)
            {
                loopEnd++;
                do
                {
                    if (aList.IndexOf(FData[loopStart][aColIndex]) < 0)
                    {
                        aList.Add(FData[loopStart][aColIndex]);
                    }
                    loopStart = loopStart + loopStep;
                } while (loopStart != loopEnd);
            }
        }
        /// <summary>
        /// Reads header row 0 and records every column except the transaction and result columns,
        /// with its name and original index. Headers [Trans, Result, A, B] with key indexes 0 and 1
        /// give A at 2 and B at 3.
        /// </summary>
        protected internal void GetDataColumnNames(TCSVColumnInfoList aList)
        {
            aList.Clear();
            int loopStep = 1;
            int loopStart = 0;
            int loopEnd = (FData[0] != null ? FData[0].Length : 0) - 1;
            if (loopEnd >= loopStart)
            {
                loopEnd++;
                do
                {
                    if (loopStart != FTransNameIndex && loopStart != FResultNameIndex)
                    {
                        aList.Add(new TCSVColumnInfo(FData[0][loopStart], loopStart));
                    }
                    loopStart = loopStart + loopStep;
                } while (loopStart != loopEnd);
            }
        }
        /// <summary>
        /// Stores the table and rebuilds every derived list from it; clearing FCSVColumns keeps
        /// columns from an earlier table from carrying over. The getters read FTransNameIndex and
        /// FResultNameIndex, which must already hold this table's values.
        /// </summary>
        protected internal void SetData([In] string[][] aData)
        {
            FData = aData;
            FCSVColumns.Clear();
            GetResultNamesList(FResultNames);
            GetTransactionsList(FTransactionNames);
            GetDataColumnNames(FDataColumnInfoList);
        }
        /// <summary>
        /// Returns aStr with every occurrence of aCharToRemove deleted. The index advances only
        /// when nothing was removed, so adjacent matches are all caught: "1,,234" with ',' becomes
        /// "1234".
        /// </summary>
        [TMethod(4u)]
        protected internal static string RemoveChars(MetaClass Self, [In] string aStr, [In] char aCharToRemove)
        {
            StringBuilder isb = new StringBuilder(aStr);
            try
            {
                int i = 0;
                while (i < isb.Length)
                {
                    if (isb[i] == aCharToRemove)
                    {
                        isb.Remove(i, 1);
                    }
                    else
                    {
                        i++;
                    }
                }
                return isb.ToString();
            }
            finally
            {
                TObjectHelper.Free(isb);
            }
        }
        /// <summary>
        /// Builds the CSV text in three passes: fill the columns from the data rows, write the
        /// header line, then write one line per transaction. Fields are joined by the COMM_CONST
        /// resource string and lines end with CRLF; commas are stripped from every data value and
        /// every generated column header.
        /// </summary>
        public string GetCSVString([In] string[][] aData, [In] int aTransNameIndex, [In] int aResultNameIndex)
        {
            FTransNameIndex = aTransNameIndex;
            FResultNameIndex = aResultNameIndex;
            SetData(aData);
            int loopStep = 1;
            int i;
            StringBuilder sb;
            int loopStart = loopStep;
            TCSVColumn cc;
            string str;
            string str2;
            string str3;
            int loopEnd = (FData != null ? FData.Length : 0) - 1;
            if (loopEnd >= loopStart)
            {
                loopEnd++;
                do
                {
                    // Result name for this row with its extension removed, matching the entries
                    // GetResultNamesList builds.
                    str2 = SysUtils.ChangeFileExt(FData[loopStart][FResultNameIndex], "");
                    // Position of this row's transaction in FTransactionNames; that list was built
                    // from these same rows, so the name is present there.
                    int iTransIndex = FTransactionNames.IndexOf(FData[loopStart][FTransNameIndex]);
                    int loopEnd3 = 0;
                    int loopStart2 = FDataColumnInfoList.Count - 1;
                    i = loopEnd3;
                    if (loopStart2 >= i)
                    {
                        loopStart2++;
                        do
                        {
                            // One output column per pair of result name and data column;
                            // SetValuesCount pads or trims its values to one slot per transaction,
                            // so a missing combination later prints as an empty field. Rows (T1,
                            // run1.csv, 5), (T2, run1.csv, 7), (T1, run2.csv, 9) with data column
                            // Time at index 2 give Time/run1 = [5, 7] and Time/run2 = [9, ""].
                            cc = FCSVColumns.GetOrAdd(str2, FDataColumnInfoList[i].ColumnIndex);
                            cc.SetValuesCount(FTransactionNames.Count);
                            str3 = FData[loopStart][FDataColumnInfoList[i].ColumnIndex];
                            str3 = RemoveChars(MetaClass.Instance, str3, ',');
                            // A later row with the same transaction and result name overwrites the
                            // value stored here.
                            cc.SetValue(iTransIndex, str3);
                            i++;
                        } while (i != loopStart2);
                    }
                    loopStart = loopStart + loopStep;
                } while (loopStart != loopEnd);
            }
            // Orders the columns with the unit's __Compare routine before any output, so the
            // header and data lines share one column order.
            FCSVColumns.SortByColIndex();
            sb = new StringBuilder();
            try
            {
                // The header line starts with the transaction column's own header text, unchanged.
                sb.Append(FData[0][FTransNameIndex]);
                int loopEnd2 = 0;
                int loopStart3 = FCSVColumns.Count - 1;
                i = loopEnd2;
                if (loopStart3 >= i)
                {
                    loopStart3++;
                    do
                    {
                        sb.Append(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants),
                                                                              "LraConstants:COMM_CONST"));
                        // Each column header is the source column's header, an underscore and the
                        // result name, for example Time_run1.
                        str3 = $"{FData[0][FCSVColumns[i].SourceColIndex]}_{FCSVColumns[i].ResultName}";
                        str3 = RemoveChars(MetaClass.Instance, str3, ',');
                        sb.Append(str3);
                        i++;
                    } while (i != loopStart3);
                }
                sb.Append("\r\n");
                int loopEnd4 = 0;
                // One line per distinct transaction, in FTransactionNames order, so value index
                // loopStart matches the index SetValue used.
                int loopStart4 = FTransactionNames.Count - 1;
                loopStart = loopEnd4;
                if (loopStart4 >= loopStart)
                {
                    loopStart4++;
                    do
                    {
                        sb.Append(FTransactionNames.get_Strings(loopStart));
                        int loopEnd5 = 0;
                        int loopStart5 = FCSVColumns.Count - 1;
                        i = loopEnd5;
                        if (loopStart5 >= i)
                        {
                            loopStart5++;
                            do
                            {
                                sb.Append(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:COMM_CONST"));
                                // GetValue returns an empty string for a slot the column does not
                                // hold.
                                sb.Append(FCSVColumns[i].GetValue(loopStart));
                                i++;
                            } while (i != loopStart5);
                        }
                        sb.Append("\r\n");
                        loopStart = loopStart + loopStep;
                    } while (loopStart != loopStart4);
                }
                str = sb.ToString();
            }
            finally
            {
                TObjectHelper.Free(sb);
            }
            return str;
        }
        /// <summary>
        /// Builds the CSV text and saves it through a TStringList: assigning Text splits it into
        /// lines, and SaveToFile writes them with UTF-8 encoding. The finally block frees the list
        /// even if saving throws.
        /// </summary>
        public void SaveCSVToFile([In] string aFileName, [In] string[][] aData, [In] int aTransNameIndex, [In] int aResultNameIndex)
        {
            TStringList sl;
            string s = GetCSVString(aData, aTransNameIndex, aResultNameIndex);
            sl = new TStringList();
            try
            {
                sl.Text = s;
                sl.SaveToFile(aFileName, Encoding.UTF8);
            }
            finally
            {
                sl.Free();
            }
        }
        /// <summary>
        /// Creates the four lists that SetData refills and that Dispose frees.
        /// </summary>
        public TMultyGraphFieldCSVExporter()
        {
            FResultNames = new TStringList();
            FTransactionNames = new TStringList();
            FCSVColumns = new TCSVColumnList();
            FDataColumnInfoList = new TCSVColumnInfoList();
        }
        public virtual void Dispose()
        {
            // Disposed_ keeps a second call from freeing the lists again.
            if (!Disposed_)
            {
                FResultNames.Free();
                FTransactionNames.Free();
                FCSVColumns.Free();
                FDataColumnInfoList.Free();
                Disposed_ = true;
            }
        }
        /// <summary>
        /// Free and the members below hand off to TObjectHelper with this instance or the given
        /// class reference.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        [return: TAliasType(typeof(TClass))]
        public TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        [TMethod(4u)]
        public static string ClassName(MetaClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        [TMethod(4u)]
        public static bool ClassNameIs(MetaClass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [TMethod(4u)]
        [return: TAliasType(typeof(TClass))]
        public static TClass ClassParent(MetaClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        [TMethod(4u)]
        public static Type ClassInfo(MetaClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        [TMethod(4u)]
        public static bool InheritsFrom(MetaClass Self, TClass AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        [TMethod(4u)]
        public static MemberInfo MethodAddress(MetaClass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        [TMethod(4u)]
        public static string MethodName(MetaClass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// Runs the unit type's class constructor before this class is first used; the other
        /// classes here do the same.
        /// </summary>
        static TMultyGraphFieldCSVExporter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(MultyGraphFieldCSVExporter.Units.MultyGraphFieldCSVExporter).TypeHandle);
        }
    }
    [TUnitName("MultyGraphFieldCSVExporter")]
    public partial class TCSVColumnList : TObjectList
    {
        /// <summary>
        /// Casts the stored object to TCSVColumn; an item of another type makes the cast throw.
        /// </summary>
        internal TCSVColumn GetItems(int index)
        {
            TCSVColumn result = (TCSVColumn) base[index];
            return result;
        }

        [IndexerName("Items")]
        [Browsable(false)]
        public TCSVColumn this[int index] => GetItems(index);

        /// <summary>
        /// Returns the column that matches both the result name and the source index, creating and
        /// appending one when Find reports -1.
        /// </summary>
        public TCSVColumn GetOrAdd([In] string aResultName, int aSourceColIndex)
        {
            int i = Find(aResultName, aSourceColIndex);
            TCSVColumn result;
            if (i >= 0)
            {
                result = this[i];
            }
            else
            {
                result = new TCSVColumn(aResultName, aSourceColIndex);
                Add(result);
            }
            return result;
        }
        /// <summary>
        /// Linear scan that returns the first index whose column matches both keys, or -1 for an
        /// empty list or no match.
        /// </summary>
        public int Find([In] string aResultName, int aSourceColIndex)
        {
            int i;
            int result = -1;
            int loopStep = 1;
            int loopStart = 0;
            int loopEnd = Count - 1;
            i = loopStart;
            if (loopEnd >= i)
            {
                loopEnd++;
                do
                {
                    if (this[i].SameResultAndColumn(aResultName, aSourceColIndex))
                    {
                        result = i;
                        break;
                    }
                    i = i + loopStep;
                } while (i != loopEnd);
            }
            return result;
        }
        /// <summary>
        /// Looks up a column by its two keys and returns its value at aValueIndex, or an empty
        /// string when the column is missing or the index is past its values.
        /// </summary>
        public string GetValue([In] string aResultName, int aSourceColIndex, int aValueIndex)
        {
            int i = Find(aResultName, aSourceColIndex);
            string result;
            if (i >= 0 && aValueIndex < this[i].Values.Count)
            {
                result = this[i].Values.get_Strings(aValueIndex);
            }
            else
            {
                result = "";
            }
            return result;
        }
        /// <summary>
        /// Sorts in place with the unit's __Compare routine.
        /// </summary>
        public void SortByColIndex()
        {
            Sort(MultyGraphFieldCSVExporter.Units.MultyGraphFieldCSVExporter.__Compare);
        }
        static TCSVColumnList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(MultyGraphFieldCSVExporter.Units.MultyGraphFieldCSVExporter).TypeHandle);
        }
        public TCSVColumnList() : base()
        {
        }

        public TCSVColumnList(bool AOwnsObjects) : base(AOwnsObjects)
        {
        }
    }
    [TUnitName("MultyGraphFieldCSVExporter")]
    public partial class TCSVColumn : IDisposable
    {
        /// <summary>
        /// Index of the data column in the source rows; together with FResultName it identifies
        /// this column.
        /// </summary>
        internal int FSourceColIndex;
        /// <summary>
        /// One value per transaction, indexed by the transaction's position in the exporter's name
        /// list.
        /// </summary>
        internal TStringList FValues;
        internal string FResultName;
        protected internal bool Disposed_;
        [Browsable(false)]
        public string ResultName => FResultName;

        [Browsable(false)]
        public int SourceColIndex => FSourceColIndex;

        [Browsable(false)]
        public TStringList Values => FValues;

        /// <summary>
        /// True only when the result names match under case-sensitive CompareStr and the source
        /// indexes are equal.
        /// </summary>
        public bool SameResultAndColumn([In] string aResultName, int aSourceColIndex)
        {
            bool result = (SysUtils.CompareStr(ResultName, aResultName) == 0) && (SourceColIndex == aSourceColIndex);
            return result;
        }
        /// <summary>
        /// Returns an empty string for a negative index or one past the stored values, so short
        /// columns read as blanks.
        /// </summary>
        public string GetValue([In] int aIndex)
        {
            string result;
            if ((aIndex >= 0) && (aIndex < Values.Count))
            {
                result = Values.get_Strings(aIndex);
            }
            else
            {
                result = "";
            }
            return result;
        }
        /// <summary>
        /// Negative indexes are ignored. Otherwise the list is first padded with empty strings up
        /// to aIndex, so writing index 3 into an empty list leaves ["", "", "", value].
        /// </summary>
        public void SetValue([In] int aIndex, [In] string aValue)
        {
            if (aIndex >= 0)
            {
                while (aIndex >= Values.Count)
                {
                    Values.Add("");
                }
                Values.set_Strings(aIndex, aValue);
            }
        }
        /// <summary>
        /// Pads with empty strings or deletes from the end until exactly aCount values remain;
        /// existing values below aCount are kept.
        /// </summary>
        public void SetValuesCount([In] int aCount)
        {
            while (aCount > Values.Count)
            {
                Values.Add("");
            }
            while (aCount < Values.Count)
            {
                Values.Delete(Values.Count - 1);
            }
        }
        public TCSVColumn([In] string aResultName, int aSourceColIndex)
        {
            FValues = new TStringList();
            FSourceColIndex = aSourceColIndex;
            FResultName = aResultName;
        }
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                Disposed_ = true;
            }
        }
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        [return: TAliasType(typeof(TClass))]
        public TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        [TMethod(4u)]
        public static string ClassName(MetaClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        [TMethod(4u)]
        public static bool ClassNameIs(MetaClass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [TMethod(4u)]
        [return: TAliasType(typeof(TClass))]
        public static TClass ClassParent(MetaClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        [TMethod(4u)]
        public static Type ClassInfo(MetaClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        [TMethod(4u)]
        public static bool InheritsFrom(MetaClass Self, TClass AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        [TMethod(4u)]
        public static MemberInfo MethodAddress(MetaClass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        [TMethod(4u)]
        public static string MethodName(MetaClass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        static TCSVColumn()
        {
            RuntimeHelpers.RunClassConstructor(typeof(MultyGraphFieldCSVExporter.Units.MultyGraphFieldCSVExporter).TypeHandle);
        }
    }
    /// <summary>
    /// Typed list of the header entries that GetDataColumnNames collects.
    /// </summary>
    [TUnitName("MultyGraphFieldCSVExporter")]
    public class TCSVColumnInfoList : TObjectList
    {
        /// <summary>
        /// Casts the stored object to TCSVColumnInfo.
        /// </summary>
        public TCSVColumnInfo GetItems(int index)
        {
            TCSVColumnInfo result = (TCSVColumnInfo) base[index];
            return result;
        }

        [IndexerName("Items")]
        [Browsable(false)]
        public TCSVColumnInfo this[int index] => GetItems(index);

        static TCSVColumnInfoList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(MultyGraphFieldCSVExporter.Units.MultyGraphFieldCSVExporter).TypeHandle);
        }
        public TCSVColumnInfoList() : base()
        {
        }

        public TCSVColumnInfoList(bool AOwnsObjects) : base(AOwnsObjects)
        {
        }
    }
    [TUnitName("MultyGraphFieldCSVExporter")]
    public partial class TCSVColumnInfo
    {
        /// <summary>
        /// Position of the column in each source row; GetCSVString reads data cells with it.
        /// </summary>
        internal int FColumnIndex;
        /// <summary>
        /// Header text taken from row 0.
        /// </summary>
        internal string FColumnName;
        [Browsable(false)]
        public string ColumnName => FColumnName;

        [Browsable(false)]
        public int ColumnIndex => FColumnIndex;

        public TCSVColumnInfo([In] string aColumnName, int aColumnIndex)
        {
            FColumnName = aColumnName;
            FColumnIndex = aColumnIndex;
        }
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        [return: TAliasType(typeof(TClass))]
        public TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        [TMethod(4u)]
        public static string ClassName(MetaClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        [TMethod(4u)]
        public static bool ClassNameIs(MetaClass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [TMethod(4u)]
        [return: TAliasType(typeof(TClass))]
        public static TClass ClassParent(MetaClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        [TMethod(4u)]
        public static Type ClassInfo(MetaClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        [TMethod(4u)]
        public static bool InheritsFrom(MetaClass Self, TClass AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        [TMethod(4u)]
        public static MemberInfo MethodAddress(MetaClass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        [TMethod(4u)]
        public static string MethodName(MetaClass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        static TCSVColumnInfo()
        {
            RuntimeHelpers.RunClassConstructor(typeof(MultyGraphFieldCSVExporter.Units.MultyGraphFieldCSVExporter).TypeHandle);
        }
    }
}

namespace MultyGraphFieldCSVExporter
{
    public partial class TMultyGraphFieldCSVExporter
    {
        /// <summary>
        /// Class reference whose type handle points at TMultyGraphFieldCSVExporter; GetCSVString
        /// passes its shared Instance as Self when it calls the static RemoveChars.
        /// </summary>
        [System.CLSCompliant(false)]
        public class MetaClass : Borland.Delphi.TClass
        {
            public static readonly MetaClass Instance = new MetaClass();
            public MetaClass() { FInstanceTypeHandle = typeof(TMultyGraphFieldCSVExporter).TypeHandle; }
        }
    }

    public partial class TCSVColumn
    {
        /// <summary>
        /// Class reference for TCSVColumn, exposed as one shared Instance.
        /// </summary>
        [System.CLSCompliant(false)]
        public class MetaClass : Borland.Delphi.TClass
        {
            public static readonly MetaClass Instance = new MetaClass();
            public MetaClass() { FInstanceTypeHandle = typeof(TCSVColumn).TypeHandle; }
        }
    }

    public partial class TCSVColumnInfo
    {
        /// <summary>
        /// Class reference for TCSVColumnInfo, exposed as one shared Instance.
        /// </summary>
        [System.CLSCompliant(false)]
        public class MetaClass : Borland.Delphi.TClass
        {
            public static readonly MetaClass Instance = new MetaClass();
            public MetaClass() { FInstanceTypeHandle = typeof(TCSVColumnInfo).TypeHandle; }
        }
    }
}
