/*
 * Holds summary fields and writes them out as HTML, and stores the per-column group-header
 * functions of a multi-graph group as text. TLra_SummaryFieldList renders a run of consecutive
 * result-dependent fields through a summary line that decides, field by field, whether each one is
 * written, and a field can blank the whole run. TLra_SummaryFieldListForAllResults keeps one such
 * list per result, in the result manager's order, filled either for every result or for one result
 * found with object.Equals. TLra_MultyGraphGroupHeaderFunctions converts between a comma-separated
 * string of skip, sum, min and max and a list of those values, treating anything unknown as skip.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Borland.Vcl;
using Lra_Functions.Units;
using Borland.Delphi;
using Borland.Delphi.Units;
namespace LraSummaryData
{
    [Borland.Delphi.TUnitName("LraSummaryData")]
    public partial class TLra_SummaryFieldList : Borland.Vcl.TObjectList
    {
        /// <summary>
        /// Set by GetHTML: true when the last call stopped because a field asked to hide the whole
        /// line.
        /// </summary>
        internal bool FHideEntireLine;

        public TLra_SummaryFieldList()
        {
        }

        public TLra_SummaryFieldList(bool AOwnsObjects) : base(AOwnsObjects)
        {
        }

        internal TLra_SummaryField GetItems(int index)
        {
            TLra_SummaryField result = (TLra_SummaryField) get_Items(index);
            return result;
        }

        [System.Runtime.CompilerServices.IndexerName("Items")]
        [System.ComponentModel.Browsable(false)]
        public TLra_SummaryField this[int index]
        {
            get
            {
                TLra_SummaryField result = GetItems(index);
                return result;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool HideEntireLine
        {
            get
            {
                bool result = FHideEntireLine;
                return result;
            }
        }

        /// <summary>
        /// Writes fields from aStartIndex for as long as each field is ResultDepended, stopping at
        /// the first one that is not or at the end of the list. BeforeFieldWriting decides per
        /// field whether it is written, and AfterFieldWriting runs for each visited field, written
        /// or not. For example, with start 2, fields 2 and 3 result-dependent and field 4 not, only
        /// fields 2 and 3 are visited. A start at or past Count returns an empty string.
        /// </summary>
        public string GetHTML(int aStartIndex, string aPath, bool aWordReport, TLra_SummaryLine aSummaryLine, Borland.Vcl.TStringList aGraphLinks)
        {
            FHideEntireLine = false;
            int I = aStartIndex;
            bool SaveGraphs;

            string result = "";
            // A non-null link list turns on the graph-saving flag that is passed to each field.
            SaveGraphs = (aGraphLinks != null);
            while (I < Count && this[I].ResultDepended)
            {
                if (aSummaryLine.BeforeFieldWriting(this[I], aGraphLinks))
                {
                    result = result + (this[I].GetHTMLFormat(SaveGraphs, aPath, aWordReport)) + ("\r\n");
                    FHideEntireLine = this[I].HideEntireLine;

                    // A field that hides the line discards everything written so far and ends the
                    // walk; AfterFieldWriting is not called for that field.
                    if (FHideEntireLine)
                    {
                        result = "";
                        break;
                    }
                }
                aSummaryLine.AfterFieldWriting(this[I], aGraphLinks);
                ++I;
            }
            return result;
        }
    }

    [Borland.Delphi.TUnitName("LraSummaryData")]
    public partial class TLra_SummaryFieldListForAllResults : Borland.Vcl.TObjectList
    {
        public TLra_SummaryFieldListForAllResults()
        {
        }

        public TLra_SummaryFieldListForAllResults(bool AOwnsObjects) : base(AOwnsObjects)
        {
        }

        internal TLra_SummaryFieldListWithResult GetItems(int index)
        {
            TLra_SummaryFieldListWithResult result = (TLra_SummaryFieldListWithResult) get_Items(index);
            return result;
        }

        [System.Runtime.CompilerServices.IndexerName("Items")]
        [System.ComponentModel.Browsable(false)]
        public TLra_SummaryFieldListWithResult this[int index]
        {
            get
            {
                TLra_SummaryFieldListWithResult result = GetItems(index);
                return result;
            }
        }

        public void AllocateListsForResults(LraResult.TLra_ResultMgr aResultManager)
        {
            this.Clear();
            int _stop = (aResultManager.GetResultCount() - 1);
            for (int I = 0; I <= _stop; ++I)
            {
                Add(new TLra_SummaryFieldListWithResult(aResultManager.GetResult(I)));
            }
        }

        /// <summary>
        /// Adds the same field object to every list; the per-result lists are created with
        /// ownership off, so one field can be shared among them.
        /// </summary>
        public void AddForAllResults(TLra_SummaryField aField)
        {
            int _stop = (Count - 1);
            for (int I = 0; I <= _stop; ++I)
            {
                this[I].Add(aField);
            }
        }

        /// <summary>
        /// Throws when no list was allocated for aResult.
        /// </summary>
        public void AddForResult(LraResult.TLra_Result aResult, TLra_SummaryField aField)
        {
            int Index = FindByResult(aResult);

            if (Index >= 0)
            {
                this[Index].Add(aField);
            }
            else
            {
                throw new System.Exception(string.Format("The result not found in {0} list", GetType().Name));
            }
        }

        /// <summary>
        /// Linear search with object.Equals; returns the first matching index, or -1 when nothing
        /// matches or the set is empty.
        /// </summary>
        public int FindByResult(LraResult.TLra_Result aResult)
        {
            int Result = -1;
            int _stop = (Count - 1);
            for (int I = 0; I <= _stop; ++I)
            {
                if (object.Equals(this[I].Result, aResult))
                {
                    Result = I;
                    break;
                }
            }

            return Result;
        }
    }

    [Borland.Delphi.TUnitName("LraSummaryData")]
    public partial class TLra_SummaryFieldListWithResult : TLra_SummaryFieldList
    {
        [System.ComponentModel.Browsable(false)]
        public LraResult.TLra_Result Result
        {
            get
            {
                LraResult.TLra_Result result = FResult;
                return result;
            }
        }

        /// <summary>
        /// base(false): the list does not own its fields, since AddForAllResults puts the same
        /// field into every result's list.
        /// </summary>
        public TLra_SummaryFieldListWithResult(LraResult.TLra_Result aResult) : base(false)
        {
            FResult = aResult;
        }
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    [Borland.Delphi.TUnitName("LraSummaryData")]
    public struct TLra_SummaryDataSaveOptions
    {
        public bool m_FilterUseIds;
    }

    [Borland.Delphi.TUnitName("LraSummaryData")]
    public partial class TLra_MultyGraphGroupHeaderFunctions : Borland.Vcl.TList
    {
        internal TLra_MultyGraphGroupHeaderFunction GetItems(int index)
        {
            TLra_MultyGraphGroupHeaderFunction result = (TLra_MultyGraphGroupHeaderFunction) get_Items(index);
            return result;
        }

        [System.Runtime.CompilerServices.IndexerName("Items")]
        [System.ComponentModel.Browsable(false)]
        public TLra_MultyGraphGroupHeaderFunction this[int index]
        {
            get
            {
                TLra_MultyGraphGroupHeaderFunction result = GetItems(index);
                return result;
            }
        }

        /// <summary>
        /// Replaces the contents with the functions read from a comma-separated string, each token
        /// matched by FunctionFromString. For example, "Sum,MAX,avg" gives sum, max, skip. The
        /// temporary list is freed even if parsing throws.
        /// </summary>
        public void LoadFromString(string aStr)
        {
            Clear();
            TStringList LocalList = new TStringList();
            try
            {
                Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(aStr, LocalList, false);
                int _stop = (LocalList.Count - 1);
                for (int I = 0; I <= _stop; ++I)
                {
                    TLra_MultyGraphGroupHeaderFunction Func = FunctionFromString(LocalList.get_Strings(I));
                    Add(Func);
                }

            }
            finally
            {
                LocalList.Free();
            }
        }

        /// <summary>
        /// Inverse of LoadFromString: names joined by commas with no leading comma, so sum, max,
        /// skip gives "sum,max,skip". An empty list gives an empty string.
        /// </summary>
        public string GetAsString()
        {

            string result = "";
            int _stop = (Count - 1);
            for (int I = 0; I <= _stop; ++I)
            {
                if (I > 0)
                {
                    result = result + (",");
                }
                result = result + (StringFromFunction(this[I]));
            }

            return result;
        }

        /// <summary>
        /// Columns outside 0..Count-1, negatives included, fall back to skip, so an empty or short
        /// list leaves extra columns skipped. For example, with three entries, column 5 gives skip.
        /// </summary>
        public TLra_MultyGraphGroupHeaderFunction GetFunctionForClumn(int aCol)
        {
            TLra_MultyGraphGroupHeaderFunction result;
            if ((aCol >= 0) && (aCol < Count))
            {
                result = this[aCol];
            }
            else
            {
                result = TLra_MultyGraphGroupHeaderFunction.ghfSkip;
            }
            return result;
        }

        /// <summary>
        /// Matching is case-insensitive through lowercasing, then exact; any other text, including
        /// an empty string, maps to skip.
        /// </summary>
        protected internal static TLra_MultyGraphGroupHeaderFunction FunctionFromString(string aStr)
        {
            TLra_MultyGraphGroupHeaderFunction result;
            string Temp = Borland.Vcl.Units.SysUtils.LowerCase(aStr);
            if (string.CompareOrdinal(Temp, "skip") == 0)
            {
                result = TLra_MultyGraphGroupHeaderFunction.ghfSkip;
            }
            else if (string.CompareOrdinal(Temp, "sum") == 0)
            {
                result = TLra_MultyGraphGroupHeaderFunction.ghfSum;
            }
            else if (string.CompareOrdinal(Temp, "min") == 0)
            {
                result = TLra_MultyGraphGroupHeaderFunction.ghfMin;
            }
            else if (string.CompareOrdinal(Temp, "max") == 0)
            {
                result = TLra_MultyGraphGroupHeaderFunction.ghfMax;
            }
            else
            {
                result = TLra_MultyGraphGroupHeaderFunction.ghfSkip;
            }
            return result;
        }

        /// <summary>
        /// Writes the lowercase names that FunctionFromString reads back; any other value is
        /// written as skip.
        /// </summary>
        protected internal static string StringFromFunction(TLra_MultyGraphGroupHeaderFunction aFunc)
        {
            string result;
            switch (aFunc)
            {
                case TLra_MultyGraphGroupHeaderFunction.ghfSkip:
                    result = "skip";
                    break;
                case TLra_MultyGraphGroupHeaderFunction.ghfSum:
                    result = "sum";
                    break;
                case TLra_MultyGraphGroupHeaderFunction.ghfMin:
                    result = "min";
                    break;
                case TLra_MultyGraphGroupHeaderFunction.ghfMax:
                    result = "max";
                    break;
                default :
                    result = "skip";
                    break;
            }
            return result;
        }
    }
}
