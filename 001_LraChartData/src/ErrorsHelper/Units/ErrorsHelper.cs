/*
 * Holds constant text for working with a database of controller output messages, and starts the
 * units this helper depends on. The string constants fall into three groups: a file name, log
 * format strings filled in by Format-style %s placeholders, and resource keys marked with
 * TResourceKeyStringAttribute. The static constructor runs dependency initializers in a fixed
 * order and then calls the empty Initialize. Calling Initialize from outside is enough to run that
 * whole chain once.
 */
using ADOInt.Units;
using PCLoggerFactory.Units;
using ADODB.Units;
using ErrorsEngHelper.Units;
using SessionMgr.Units;
using LRTypes.Units;
using MainUnitInf.Units;
using LraConstants.Units;
using LraResult.Units;
using Lra_ComFunctions.Units;
using Lra_Functions.Units;
using database.Units;
using ScenarioDoc.Units;
using Borland.Vcl.Units;
using Borland.Delphi;
using Borland.Delphi.Units;
using System;

namespace ErrorsHelper.Units
{
    public sealed partial class ErrorsHelper
    {
        /// <summary>
        /// Carries an .MDB extension, the file type that the log texts below call the messages mdb.
        /// </summary>
        public const string ERROR_DB_FILE_NAME = "OUTPUT.MDB";
        public const string NEW_VER_ADDITION = "QERRORSUMMARY";
        /// <summary>
        /// Takes two %s arguments in order, then the file name. SysUtils Format raises an error if
        /// it gets fewer arguments than placeholders.
        /// </summary>
        public const string OLD_DB_VER_LOG = "%s : Database file %s is of on older version.";
        /// <summary>
        /// Takes three arguments: a leading value, the database name and the inner exception
        /// message. For example, the values A, B and C give "A: Exception occurred while connecting
        /// errors database B. Inner message: C".
        /// </summary>
        public const string ERROR_WHILE_CONNECT_DB_LOG = "%s: Exception occurred while connecting errors database %s. Inner message: %s";
        /// <summary>
        /// Takes a single %s argument.
        /// </summary>
        public const string NO_RESULT_ERROR_LOG = "%s : Could not find a valid open result to work with.";
        public const string CROSS_RESULT_NOT_SUPPORTED_LOG = "%s : Viewing Controller output messages in Cross result mode is not supported.";
        /// <summary>
        /// Takes two arguments; the second fills the place where the file was looked for.
        /// </summary>
        public const string ERROR_MDB_NOT_FOUND_IN_LOG = "%s : Controller output messages mdb file was not found in %s.";
        public const string NOT_VALID_RESULT_DIR_LOG = "%s : The result directory used for this session is no longer a valid one.";
        /// <summary>
        /// Takes two arguments; the second is the inner exception message.
        /// </summary>
        public const string ERROR_WHILE_TRYING_TO_COPY_LOG = "%s : Exception occurred while trying to copy Controller output messages database. Inner message: %s";
        /// <summary>
        /// Each resource key below has the value "ErrorsHelper:" followed by the constant's own
        /// name. Renaming a constant without changing its value keeps the key the same.
        /// </summary>
        [TResourceKeyStringAttribute]
        public const string OLD_DB_VER = "ErrorsHelper:OLD_DB_VER";
        [TResourceKeyStringAttribute]
        public const string ERROR_WHILE_CONNECT_DB = "ErrorsHelper:ERROR_WHILE_CONNECT_DB";
        [TResourceKeyStringAttribute]
        public const string NO_RESULT_ERROR = "ErrorsHelper:NO_RESULT_ERROR";
        [TResourceKeyStringAttribute]
        public const string CROSS_RESULT_NOT_SUPPORTED = "ErrorsHelper:CROSS_RESULT_NOT_SUPPORTED";
        /// <summary>
        /// This key and the next carry _1 and _2 suffixes, so they are two separate keys.
        /// </summary>
        [TResourceKeyStringAttribute]
        public const string ERROR_MDB_NOT_FOUND_IN_NO_DIR_1 = "ErrorsHelper:ERROR_MDB_NOT_FOUND_IN_NO_DIR_1";
        [TResourceKeyStringAttribute]
        public const string ERROR_MDB_NOT_FOUND_IN_NO_DIR_2 = "ErrorsHelper:ERROR_MDB_NOT_FOUND_IN_NO_DIR_2";
        [TResourceKeyStringAttribute]
        public const string ERROR_RESULT_MISMATCHED = "ErrorsHelper:ERROR_RESULT_MISMATCHED";
        [TResourceKeyStringAttribute]
        public const string ERROR_WHILE_TRYING_TO_COPY = "ErrorsHelper:ERROR_WHILE_TRYING_TO_COPY";
        [TResourceKeyStringAttribute]
        public const string ERROR_WHILE_TRYING_TO_GET_ERRORS = "ErrorsHelper:ERROR_WHILE_TRYING_TO_GET_ERRORS";
        
        /// <summary>
        /// Does nothing itself. Calling it runs the static constructor first, and that constructor
        /// calls it last.
        /// </summary>
        public static void Initialize()
        {
        }
        
        private static class UnitTypes
        {
            /// <summary>
            /// This field and the two below it sit in a private class with no code, so they keep
            /// their default values.
            /// </summary>
            private static TErrorHelperException TErrorHelperException;
            private static TErrorsHelper TErrorsHelper;
            private static TErrorType TErrorType;
        }
        
        static ErrorsHelper()
        {
            // Refers to this same class while its initializer is already running, so the runtime
            // returns at once.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ErrorsHelper).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(database.Units.database).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ScenarioDoc.Units.ScenarioDoc).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MainUnitInf.Units.MainUnitInf).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_ComFunctions.Units.Lra_ComFunctions).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SessionMgr.Units.SessionMgr).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PCLoggerFactory.Units.PCLoggerFactory).TypeHandle);
            // LraResult starts last among the dependencies; its own initializer reaches units such
            // as database and SessionMgr, which are already initialized by then and return at
            // once.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraResult.Units.LraResult).TypeHandle);
            // Reached only after every dependency above has been initialized.
            Initialize();
        }
    }
}
