namespace DockContentWrapper.Units
{
    /// <summary>
    ///     Represents the static class wrapper for the unit DockContentWrapper.
    /// </summary>
    public sealed class DockContentWrapper
    {
        #region Methods

        /// <summary>
        /// The static constructor runs Initialize once, before the first use of any member of this
        /// class, so unit start-up happens on demand.
        /// </summary>
        static DockContentWrapper()
        {
            Initialize();
        }

        /// <summary>
        ///     Body for static initializer of unit "DockContentWrapper".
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
            /// These fields are never read here; they only name the wrapper type and its array
            /// inside the implementation section.
            /// </summary>
            private static TDockContentWrapper TDockContentWrapper;
            private static TDockContentWrapper[] TDockContentWrapperArray;

            #endregion
        }
    }
}
