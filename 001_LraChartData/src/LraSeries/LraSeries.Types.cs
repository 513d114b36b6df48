using Borland.Delphi;

namespace LraSeries
{
    using GeneralClasses;
    
    
    using Borland.Vcl;

    //---------------------------------------------------------------------------
    /// @enum TYValuesRepresent
    /// GraphView's Series *YValuesRepresent* property values.
    /// 
    /// @var Y_IS_ACTUAL
    /// Actual values.
    /// 
    /// @var Y_IS_AVG
    /// Average.
    /// 
    /// @var Y_IS_SUM
    /// Sum.
    /// 
    /// @var Y_IS_SUM_PER_TIME
    /// Sum per seconds.
    /// 
    /// @var Y_IS_COUNT_PER_TIME
    /// Count per seconds.
    /// 
    /// @var Y_IS_OTHER
    /// All other values.
    /// 
    //---------------------------------------------------------------------------
    [TUnitNameAttribute("LraSeries")]
    public enum TYValuesRepresent : byte
    {
        Y_IS_ACTUAL = 0,
        Y_IS_AVG = 1,
        Y_IS_SUM = 2,
        Y_IS_SUM_PER_TIME = 3,
        Y_IS_COUNT_PER_TIME = 4,
        Y_IS_OTHER = 5,
        Y_IS_AVERAGE = Y_IS_AVG,
        Y_IS_WEIGHTED_AVERAGE = Y_IS_AVG,
    }

    //---------------------------------------------------------------------------
    /// Function renders a title of a graph out of its measurement's title and its
    /// **Dims[I]** titles.
    /// 
    //---------------------------------------------------------------------------
    /// @param [in] DimVals
    /// Values to be transformed to a title string.
    /// 
    /// @param [in] *ValTypeStr*
    /// *ValTypeStr* is the measurement and its value type combination, which is adding to be a part of the output
    /// string.
    /// 
    /// @param [in] DimNames
    /// The names of dimensions types.
    /// 
    /// @param [in] Dims
    /// Dim Names for each DimVals item, each such a dimension could include translation callback function.
    /// 
    /// @return
    /// A string containing a heading out of all Dims Titles and their DimVals.
    /// 
    //---------------------------------------------------------------------------
    [TUnitNameAttribute("LraSeries")]
    public delegate string TFuncGetTitleFromDimVals(object[] DimVals, string ValTypeStr, TStringList DimNames, TList Dims, TStringList SameValDims);
    /// <summary>
    /// Same as TFuncGetTitleFromDimVals, but writes each part into RetStrs instead of one string.
    /// Dimensions named in IgnoreDimNames are left out, and bUseGenericTransDimName picks a generic
    /// transaction dimension name.
    /// </summary>
    [TUnitNameAttribute("LraSeries")]
    public delegate void TFuncGetTitleFromDimValsAsStrs(TStringList RetStrs, object[] DimVals, string ValTypeStr, TStringList DimNames, TList Dims, TStringList IgnoreDimNames, bool bUseGenericTransDimName);
}
