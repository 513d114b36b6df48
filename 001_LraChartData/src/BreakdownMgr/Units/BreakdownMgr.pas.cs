using Borland.Delphi;
using Borland.Vcl.Units;

namespace BreakdownMgr.Units
{
    /// <summary>
    ///     Represents the static class wrapper for the unit BreakdownMgr.
    /// </summary>
    public sealed class BreakdownMgr
    {
        /// <summary>
        /// Resource key for the tree-showing message; the attribute makes the value a lookup key,
        /// not the displayed text.
        /// </summary>
        [TResourceKeyString]
        public const string ShowingMsrsTree = "BreakdownMgr:TBreakdownMgrTool.CreateMsrsTreeForm:SHOWING_MSRS_TREE";

        #region Methods

        /// <summary>
        ///     Initializes the static compilation construct of the unit BreakdownMgr.
        /// </summary>
        static BreakdownMgr()
        {
            // Initialize runs once, on first use of the class, before any member is reached.
            Initialize();
        }

        /// <summary>
        ///     Body for static initializer of unit "BreakdownMgr".
        /// </summary>
        public static void Initialize()
        {
        }

        #endregion

        /// <summary>
        ///     Represents the type containing symbols that are private to the unit implementation section.
        /// </summary>
        private static class ImplementationSymbols
        {
            #region Fields

            /// <summary>
            /// These fields are never read in the shown code; they only declare the pointer and
            /// array types the unit implementation uses.
            /// </summary>
            private static TBDDirToData TBDDirToData;
            private static TBDDirToData[] TBDDirToDatas;
            private static TBDDirToData TBDDirToDataPtr;
            private static TBDDirToData[] TBDDirToDataPtrs;
            private static Lra_MsrsGroup.TLra_MsrsTreeBuild[] TLra_MsrsTreeBuildArray;
            private static TBreakdownMgr TBreakdownMgr;
            private static TBreakdownMgrTool TBreakdownMgrTool;

            #endregion
        }
    }
}
