/*
 * Two helpers for building lists. TGroupsOfIndexes keeps numbered groups of integers in a jagged
 * array that grows by one slot on every add. TScenarioErrorFactory reads every remaining record of
 * an ADO recordset through GetRows and turns each record into an error item. It reads the fields
 * by fixed position through helpers that map database nulls to fixed fallback values.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace graphmetadatainfo
{
#region Class TGroupsOfIndexes

[TUnitName("graphmetadatainfo")]
public class TGroupsOfIndexes
{
    /// <summary>
    /// Null until the first AddGroup. Groups are numbered from 0 in the order they are added, and
    /// every add allocates a fresh array and copies the old contents into it.
    /// </summary>
    internal int[][] m_list;

    public void AddGroup()
    {
        // With two groups, NewLength is 3, the two existing group references are copied across,
        // and slot 2 gets an empty array. This is why GetNumIndexes reports 0 rather than failing
        // for a new group.
        int NewLength = (m_list == null) ? 1 : m_list.Length + 1;
        TGroupsOfIndexes _self = this;
        { var _copyValue = _self.m_list;
            int _copyCount = NewLength;
            if (_copyCount < 0)
                _copyCount = 0;
            _self.m_list = new int[_copyCount][];
            if ((NewLength > 0) && (_copyValue != null))
            {
              int _copyLength;
              if ((_copyValue.Length <= NewLength))
              _copyLength = _copyValue.Length; else
              _copyLength = NewLength; if ((_copyLength > 0)) Array.Copy(_copyValue, _self.m_list, _copyLength);
            }
        }
        m_list[NewLength - 1] = new int[0];
    }
    
    public void AddIndex(int GroupNum, int Value)
    {
        // GroupNum must name a group already created by AddGroup. With no groups, m_list is null
        // and this throws. Adding 9 to a group holding [4,7] gives NewLength 3 and the result
        // [4,7,9].
        int NewLength = ((m_list[GroupNum] == null) ? 0 : m_list[GroupNum].Length) + 1;
        // The ref local makes the reallocation below replace the group inside m_list itself, not a
        // copy of the reference.
        ref int[] _tmp1 = ref m_list[GroupNum];
        { var _copyValue = _tmp1;
            int _copyCount = NewLength;
            if (_copyCount < 0)
                _copyCount = 0;
            _tmp1 = new int[_copyCount];
            if ((NewLength > 0) && (_copyValue != null))
            {
              int _copyLength;
              if ((_copyValue.Length <= NewLength))
              _copyLength = _copyValue.Length; else
              _copyLength = NewLength; if ((_copyLength > 0)) Array.Copy(_copyValue, _tmp1, _copyLength);
            }
        }
        m_list[GroupNum][NewLength - 1] = Value;
    }
    
    public int GetIndex(int GroupNum, int IndexNum)
    {
        int result = default;
        result = m_list[GroupNum][IndexNum];
        return result;
    }
    
    public int GetNumIndexes(int GroupNum)
    {
        int result = default;
        result = (m_list[GroupNum] == null) ? 0 : m_list[GroupNum].Length;
        return result;
    }
    
    [IndexerName("Indexes")]
    [Browsable(false)]
    public int this[int GroupNum, int IndexNum] => GetIndex(GroupNum, IndexNum);

    public void Free()
    {
        TObjectHelper.Free(this);
    }

    }
#endregion

}

namespace ScenarioErrorFactory
{
#region Class TScenarioErrorFactory

[TUnitName("ScenarioErrorFactory")]
public class TScenarioErrorFactory
{
    /// <summary>
    /// GetRows returns a two-dimensional array indexed by field and then by record, so the first
    /// index is the field position. A database null becomes -1, so it cannot be told apart from a
    /// stored -1.
    /// </summary>
    internal int GetAsInt32(System.Array Arr, int RowIndex, int ColumnIndex)
    {
        int result = default;
        object Res = Arr.GetValue(RowIndex, ColumnIndex);
        if (Equals(Res, System.DBNull.Value))
        result = -1; else
        result = Convert.ToInt32(Res);
        return result;
    }
    
    /// <summary>
    /// A database null becomes DateTime.MinValue.
    /// </summary>
    internal DateTime GetAsDateTime(System.Array Arr, int RowIndex, int ColumnIndex)
    {
        DateTime result = default;
        object Res = Arr.GetValue(RowIndex, ColumnIndex);
        if (Equals(Res, System.DBNull.Value))
        result = DateTime.MinValue; else
        result = Convert.ToDateTime(Res);
        return result;
    }
    
    /// <summary>
    /// There is no null check here. Convert.ToString turns DBNull into an empty string.
    /// </summary>
    internal string GetAsString(System.Array Arr, int RowIndex, int ColumnIndex)
    {
        string result = default;
        object Res = Arr.GetValue(RowIndex, ColumnIndex);
        result = Convert.ToString(Res);
        return result;
    }
    
    public ScenarioSummaryErrors.TScenarioSummaryErrors CreateSummaryFromRecordset(
        Borland.Vcl._Recordset RS, 
        [DefaultParameterValue("Errors")] string CollectionName)
    {
        ScenarioSummaryError.TScenarioSummaryError Item = default;
        int I = default;
        System.Array Rows = default;
        ScenarioSummaryErrors.TScenarioSummaryErrors result = default;
        ScenarioSummaryErrors.TScenarioSummaryErrors Errors;
        Errors = new ScenarioSummaryErrors.TScenarioSummaryErrors();
        Errors.CollectionName = CollectionName;
        try
        {
        // A null or exhausted recordset gives an empty collection that still carries
        // CollectionName. GetRows with -1 reads all remaining records and moves the cursor to the
        // end.
        if ((RS != null) && !RS.EOF)
        {
        Rows = RS.GetRows(-1, Borland.Vcl.Units.ADODB.EmptyParam, Borland.Vcl.Units.ADODB.EmptyParam) as Array;
        // The second dimension counts records. The query's column order must match field positions
        // 0 to 8 used below.
        for (I = 0; I <= Rows.GetLength(1) - 1; I++)
        {
            Item = new ScenarioSummaryError.TScenarioSummaryError();
            Item.Type = GetAsInt32(Rows, 0, I);
            Item.ErrorCode = GetAsInt32(Rows, 1, I);
            Item.ErrorTemplate = GetAsString(Rows, 2, I);
            Item.TotalMessages = GetAsInt32(Rows, 3, I);
            Item.Area = GetAsString(Rows, 4, I);
            Item.CountOfVusers = GetAsInt32(Rows, 5, I);
            Item.CountOfScripts = GetAsInt32(Rows, 6, I);
            Item.CountOfGenerators = GetAsInt32(Rows, 7, I);
            Item.HelpType = GetAsInt32(Rows, 8, I);
            Errors.Add(Item
            );
        }
        }
        }
        finally{
        result = Errors;
        }
        return result;
    }
    
    public ScenarioErrors.TScenarioErrors CreateErrorsFromRecordset(
        Borland.Vcl._Recordset RS)
    {
        ScenarioError.TScenarioError Item = default;
        int I = default;
        System.Array Rows = default;
        ScenarioErrors.TScenarioErrors result = default;
        ScenarioErrors.TScenarioErrors Errors;
        Errors = new ScenarioErrors.TScenarioErrors();
        try
        {
        if ((RS != null) && !RS.EOF)
        {
        // Same read as the summary factory. Here field 5 is read as a date and fields 7 and 8 as
        // text.
        Rows = RS.GetRows(-1, Borland.Vcl.Units.ADODB.EmptyParam, Borland.Vcl.Units.ADODB.EmptyParam) as Array;
        for (I = 0; I <= Rows.GetLength(1) - 1; I++)
        {
            Item = new ScenarioError.TScenarioError();
            Item.ErrorCode = GetAsInt32(Rows, 0, I);
            Item.Message = GetAsString(Rows, 1, I);
            Item.Script = GetAsString(Rows, 2, I);
            Item.Action = GetAsString(Rows, 3, I);
            Item.LineNumber = GetAsInt32(Rows, 4, I);
            Item.Time = GetAsDateTime(Rows, 5, I);
            Item.Iteration = GetAsInt32(Rows, 6, I);
            Item.Vuser = GetAsString(Rows, 7, I);
            Item.Generator = GetAsString(Rows, 8, I);
            Errors.Add(Item
            );
        }
        }
        }
        finally{
        result = Errors;
        }
        return result;
    }

}
#endregion

}
