/*
 * Declares the two constants of the stream reader/writer types and makes sure the Borland System
 * class (aliased _TObject), Classes and SysUtils are statically initialized before this class is
 * used.
 */
using System.Runtime.CompilerServices;
using _Classes = Borland.Vcl.Units.Classes;
using _TObject = Borland.Delphi.Units.System;
using _SysUtils = Borland.Vcl.Units.SysUtils;

namespace uStreamReaderWriter.Units
{
    public sealed class uStreamReaderWriter
    {
        private static class UnitTypes
        {
            private static EStreamReaderWriter EStreamReaderWriter;
            private static TStreamReaderWriter TStreamReaderWriter;
        }

        /// <summary>
        /// The signature text matches the TStreamReaderWriter class name. As a const it is compiled
        /// into every caller, so changing it needs those callers rebuilt as well.
        /// </summary>
        public const string SRW_STREAM_SIGNATURE = "TStreamReaderWriter";
        //const unit section
        public const ushort MAX_STRING_LENGTH = 32768;  
        /// <summary>
        /// The three dependencies run in this order before the empty InitializeUnit.
        /// MAX_STRING_LENGTH is 32768, which fits within ushort's limit of 65535.
        /// </summary>
        static uStreamReaderWriter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(_TObject).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_SysUtils).TypeHandle);
            InitializeUnit();
        }

        public static void InitializeUnit()
        {
        }

    }
}
