namespace Borland.Vcl.Units
{
    #pragma warning disable 109

    ///
    /// Supports Borland Delphi infrastructure and is not intended to be used directly from your code.
    /// 
    internal sealed partial class Windows
    {
        /// <summary>
        /// Runs the class constructors of the units this one depends on before Init, so they are
        /// set up first.
        /// </summary>
        static Windows()
        {
            // Static Constructor Invocation
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            Init();
        }

        ///
        /// Supports Borland Delphi infrastructure and is not intended to be used directly from your code.
        /// 
        internal static void Init()
        {
        }
    }

    #pragma warning restore 109
}
