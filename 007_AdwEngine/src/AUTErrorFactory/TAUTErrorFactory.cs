/*
 * Turns a raw error table into grouped summary errors. The table is an array of columns: each
 * column holds its header at index 0 and one value per error row after that.
 * CreateAUTErrorsFromRawData stores the table and an optional names map, then indexes the headers
 * by name. It then builds one TAUTError per row and files it under a TAUTSummaryError keyed by
 * error code, and both grouping steps are capped by FlowSettings. AbsStartTime and FlowSettings
 * are read during that call, so set them first.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using FlowSettings;
using AUTError;
using AUTSummaryError;
using AUTSummaryErrors;
using graphmetadatainfo;

namespace AUTErrorFactory
{
    [Serializable]
    [TUnitNameAttribute("AUTErrorFactory")]
    public partial class TAUTErrorFactory
    {
        /// <summary>
        /// Raw table in column-major order: [col][0] is the header and [col][row] for row &gt;= 1
        /// is a value. It is held only while CreateAUTErrorsFromRawData runs.
        /// </summary>
        internal string[][] m_ErrorsTwoDimArray;

        /// <summary>
        /// Result collection, replaced at the start of each CreateAUTErrorsFromRawData call.
        /// </summary>
        internal AUTSummaryErrors.TAUTSummaryErrors m_AUTSummaryErrors;

        /// <summary>
        /// Maps header text to column index; PrepareHeaders fills it and ColIndex reads it.
        /// </summary>
        internal System.Collections.Hashtable m_HeaderNames;

        /// <summary>
        /// Maps each error code to its summary; every PrepareSummaryErrors run builds a new one.
        /// </summary>
        internal System.Collections.Hashtable m_ErrorCodeToSummary;

        /// <summary>
        /// Optional translation from database column names to the header strings used in the table.
        /// </summary>
        internal graphmetadatainfo.TGalratra_NamesMap m_NamesMap;

        /// <summary>
        /// Base time that each row's elapsed seconds are added to.
        /// </summary>
        internal Borland.Delphi.TDateTime m_AbsStartTime;

        internal FlowSettings.TFlowSettings m_FlowSettings;

        internal void PrepareHeaders()
        {
            int I, Temp;
            string Str;
            // Temp is the last column index, or -1 for a null table, which skips the loop.
            Temp = (m_ErrorsTwoDimArray != null ? m_ErrorsTwoDimArray.Length : 0) - 1;
            I = 0;
            if (Temp >= I)
            {
                for (Temp++; Temp != I; I++)
                {
                    Str = m_ErrorsTwoDimArray[I][0];
                    // A repeated header overwrites the earlier entry, so the last column with that
                    // name wins.
                    m_HeaderNames[ Str ] = I;
                }
            }
        }
        internal void PrepareSummaryErrors()
        {
            int I, Temp;
            TAUTError LAUTError;
            TAUTSummaryError LAUTSummaryError;

            m_ErrorCodeToSummary = new System.Collections.Hashtable();
            // The row count comes from the first column, and rows start at 1 because index 0 holds
            // the header. A table with only headers adds no errors.
            Temp = (m_ErrorsTwoDimArray[0] != null ? m_ErrorsTwoDimArray[0].Length : 0) - 1;
            I = 1;
            if (Temp >= I)
            {
                for (Temp++; Temp != I; I++)
                {
                    LAUTError = CreateAUTError(I);
                    LAUTSummaryError = GetAUTSummaryError(LAUTError.ErrorCode);
                    // A null summary means the code arrived after the summary cap was reached, and
                    // such rows are dropped. Rows are also dropped once a summary's list is past
                    // MaximumErrorsInOneDetail; because the test is <=, a list can reach one more
                    // than that setting.
                    if (( LAUTSummaryError != null ) && ( LAUTSummaryError.ErrorsList.Count <= FlowSettings.MaximumErrorsInOneDetail ))
                    {
                        LAUTSummaryError.ErrorsList.Add(LAUTError);
                        // TotalMessages sums Count, so a row with Count 5 adds 5, not 1.
                        // ErrorTemplate ends up as the message of the last row kept.
                        LAUTSummaryError.TotalMessages = LAUTSummaryError.TotalMessages + LAUTError.Count;
                        LAUTSummaryError.ErrorTemplate = LAUTError.ErrorMessage;
                    }
                }
            }
            // Summaries are added in Hashtable order, which need not match the order in which rows
            // were read.
            m_AUTSummaryErrors.AddRange(m_ErrorCodeToSummary.Values);
        }
        /// <summary>
        /// Returns -1 for a header that is not in the table.
        /// </summary>
        internal int ColIndex(string HeaderName)
        {
            object HashValue = m_HeaderNames[ HeaderName ];
            int Result;
            if (HashValue != null)
            {
                Result = (int)HashValue;
            }
            else
            {
                Result = -1;
            }
            return Result;
        }
        /// <summary>
        /// Builds one error from row Index, looking up each column by its database name as
        /// translated through GetUIIndex. Every column read here must exist except Count. Count
        /// defaults to 1 when its column is absent and to -1 when its text is not an integer.
        /// </summary>
        internal TAUTError CreateAUTError(int Index)
        {
            TAUTError Result;
            double tempFuncResult;

            Result = new TAUTError();
            Result.VuserID = m_ErrorsTwoDimArray[ColIndex(GetUIIndex("VuserID"))][Index];
            Result.GroupName = m_ErrorsTwoDimArray[ColIndex(GetUIIndex("Group Name"))][Index];
            Result.ActionName = m_ErrorsTwoDimArray[ColIndex(GetUIIndex("Action Name"))][Index];
            Result.ScriptName = m_ErrorsTwoDimArray[ColIndex(GetUIIndex("Script Name"))][Index];
            Result.HostName = m_ErrorsTwoDimArray[ColIndex(GetUIIndex("Host Name"))][Index];
            Result.ErrorCode = m_ErrorsTwoDimArray[ColIndex(GetUIIndex("Error Type"))][Index];
            Result.ErrorMessage = m_ErrorsTwoDimArray[ColIndex(GetUIIndex("Error Message"))][Index];
            // Elapsed time is in whole seconds, and dividing by 86400 turns it into a fraction of
            // a day for TDateTime. So "3600" adds 1/24 of a day, one hour, to AbsStartTime.
            // Non-numeric text counts as 0.
            tempFuncResult = SysUtils.StrToIntDef(
                m_ErrorsTwoDimArray[ColIndex(GetUIIndex("Scenario Elapsed Time"))][Index], 0) / 86400.0;
            Result.ScenarioElapsedTime = (DateTime)(AbsStartTime + tempFuncResult);
            Result.LineNumber = m_ErrorsTwoDimArray[ColIndex(GetUIIndex("Line Number In Script"))][Index];
            Result.Transaction = m_ErrorsTwoDimArray[ColIndex(GetUIIndex("Parent Transaction"))][Index];
            // Count is looked up by its raw name, without GetUIIndex.
            if (ColIndex("Count") == -1)
            {
                Result.Count = 1;
            }
            else
            {
                Result.Count = SysUtils.StrToIntDef(
                    m_ErrorsTwoDimArray[ColIndex("Count")][Index], -1);
            }
            return Result;
        }
        /// <summary>
        /// Returns the summary for ErrorCode, creating one only while the map holds no more than
        /// MaximumErrorsInSummary entries. Past that cap, an unseen code yields null, because the
        /// Hashtable indexer returns null for a missing key.
        /// </summary>
        internal TAUTSummaryError GetAUTSummaryError(string ErrorCode)
        {
            TAUTSummaryError Result;
            if (!m_ErrorCodeToSummary.ContainsKey(ErrorCode) && (m_ErrorCodeToSummary.Count <= FlowSettings.MaximumErrorsInSummary))
            {
                Result = new TAUTSummaryError();
                Result.TypeName = "Error";
                Result.ErrorCode = ErrorCode;
                m_ErrorCodeToSummary[ ErrorCode ] = Result;
            }
            Result = (TAUTSummaryError)m_ErrorCodeToSummary[ ErrorCode ];
            return Result;
        }

        /// <summary>
        /// Without a names map, or when the map leaves retVal unchanged, the name is returned as
        /// given.
        /// </summary>
        internal string GetUIIndex([In] string aUIIndex)
        {
            string retVal = aUIIndex;
            if (m_NamesMap != null)
                m_NamesMap.TranslateDBToUIString(aUIIndex, ref retVal);
            return retVal;
        }

        public TAUTErrorFactory()
        {
            m_HeaderNames = new System.Collections.Hashtable();
        }
        /// <summary>
        /// Entry point. The finally block clears the table and names map even when parsing throws,
        /// so the instance keeps no reference to the caller's data. Header indexes in m_HeaderNames
        /// are kept across calls.
        /// </summary>
        public AUTSummaryErrors.TAUTSummaryErrors CreateAUTErrorsFromRawData(
            string[][] ErrorsTwoDimArray, graphmetadatainfo.TGalratra_NamesMap aNamesMap)
        {
            TAUTSummaryErrors Result;
            m_AUTSummaryErrors = new AUTSummaryErrors.TAUTSummaryErrors();
            m_ErrorsTwoDimArray = ErrorsTwoDimArray;
            m_NamesMap = aNamesMap;
            try
            {
                PrepareHeaders();
                PrepareSummaryErrors();
            }
            finally
            {
                m_ErrorsTwoDimArray = null;
                m_NamesMap = null;
            }
            Result = m_AUTSummaryErrors;
            return Result;
        }
        [BrowsableAttribute(false)]
        public TDateTime AbsStartTime
        {
            get
            {
                TDateTime Result;
                Result = m_AbsStartTime;
                return Result;
            }
            set
            {
                m_AbsStartTime = value;
            }
        }
        [BrowsableAttribute(false)]
        public FlowSettings.TFlowSettings FlowSettings
        {
            get
            {
                TFlowSettings Result;
                Result = m_FlowSettings;
                return Result;
            }
            set
            {
                m_FlowSettings = value;
            }
        }

	/// <summary>
	/// These members forward to TObjectHelper, giving the class TObject-style methods.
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
	public static string ClassName(
		TClass Self)
	{
		return TObjectHelper.ClassName(Self);
	}

	[TMethod(4u)]
	public static bool ClassNameIs(
		TClass Self,
		[In] string Name)
	{
		return TObjectHelper.ClassNameIs(Self, Name);
	}

	[TMethod(4u)]
	[return: TAliasType(typeof(TClass))]
	public static TClass ClassParent(
		TClass Self)
	{
		return TObjectHelper.ClassParent(Self);
	}

	[TMethod(4u)]
	public static Type ClassInfo(
		TClass Self)
	{
		return TObjectHelper.ClassInfo(Self);
	}

	[TMethod(4u)]
	public static bool InheritsFrom(
		TClass Self,
		TClass AClass)
	{
		return TObjectHelper.InheritsFrom(Self, AClass);
	}

	[TMethod(4u)]
	public static System.Reflection.MemberInfo MethodAddress(
		TClass Self, [In] string AName)
	{
		return TObjectHelper.MethodAddress(Self, AName);
	}

	[TMethod(4u)]
	public static string MethodName(
		TClass Self,
		System.Reflection.MemberInfo ACode)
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
    }
}
