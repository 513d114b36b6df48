using System;

namespace dimension.Units
{
    /// <summary>Unit class of dimension: the session's metadata module getter and helpers on
    /// dimension names.</summary>
    public sealed partial class dimension
    {
        /// <summary>Texts of TLikeComparison, by value.</summary>
        public static readonly string[] LIKE_COMPARISON_TEXT = new string[] { "", "Like", "Not Like" };

        public static global::dimension.TProcGetMetadataDataModule GProcGetMetadataDataModule;

        /// <summary>Discrete number dimensions whose values are ids with a special meaning for
        /// -1 ("none"): the ids of the load generator objects.</summary>
        public static bool IsSpecialDiscNumDim(string DimName)
        {
            return DimName == "Vuser ID" || DimName == "Father ID" || DimName == "Script ID" || DimName == "Group ID";
        }

        /// <summary>For each chart group of the chart groups file ([MetaDataGroups] GroupNames):
        /// [0] its dimension names (key Dimensions), [1] its event types (key EventTypes).</summary>
        public static void GetChartGroupsDimNamesAndGroupEventTypes(ref Borland.Vcl.TStringList[][] Result)
        {
            Lra_Functions.Units.Lra_Functions.CheckGChartGroupsFile(false);
            MyIniFiles.TMyMemIniFile f = Lra_Functions.Units.Lra_Functions.GChartGroupsFile;
            Borland.Vcl.TStringList groups = new Borland.Vcl.TStringList();
            try
            {
                Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(f.ReadString("MetaDataGroups", "GroupNames", ""), groups, false);
                Result = new Borland.Vcl.TStringList[groups.Count][];
                for (int i = 0; i < groups.Count; i++)
                {
                    Result[i] = new Borland.Vcl.TStringList[] { new Borland.Vcl.TStringList(), new Borland.Vcl.TStringList() };
                    Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(f.ReadString(groups.get_Strings(i), "Dimensions", ""), Result[i][0], false);
                    Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(f.ReadString(groups.get_Strings(i), "EventTypes", ""), Result[i][1], false);
                }
            }
            finally
            {
                groups.Free();
            }
        }

        public static bool IsSpecialDiscNumDim(global::dimension.TLra_Dimension Dim)
        {
            return Dim != null && IsSpecialDiscNumDim(Dim.DimensionName);
        }

        /// <summary>Whether the "-1" (none) value of the dimension is shown.</summary>
        public static bool DisplayNoneValue(string DimName)
        {
            return !IsSpecialDiscNumDim(DimName);
        }

        public static bool DisplayNoneValue(global::dimension.TLra_Dimension Dim)
        {
            return Dim == null || DisplayNoneValue(Dim.DimensionName);
        }
    }
}
