/*
 * Declares the exception raised by the error-handling code, a class-reference object tied to
 * TErrorsHelper, and a resource-string lookup for the ErrorsHelper unit.
 */
using System;

namespace ErrorsHelper {
    /// <summary>
    /// Исключение, возбуждаемое средствами обработки ошибок.
    /// </summary>
    public class TErrorHelperException : Exception {
        public TErrorHelperException() {
        }

        public TErrorHelperException(string message) : base(message) {
        }

        public TErrorHelperException(string message, Exception innerException) : base(message, innerException) {
        }
    }
}

namespace ErrorsHelper
{
    public partial class TErrorsHelper
    {
        [System.CLSCompliant(false)]
        public class jc : Borland.Delphi.TClass
        {
            public static readonly jc Instance = new jc();
            /// <summary>
            /// Stores TErrorsHelper's type handle, not jc's own, in the inherited field; the static
            /// Instance is built through this constructor.
            /// </summary>
            public jc() { FInstanceTypeHandle = typeof(TErrorsHelper).TypeHandle; }
        }
    }
}

namespace ErrorsHelper.Units
{
    public sealed partial class ErrorsHelper
    {
        /// <summary>The unit's resource string of Key (lookups give back the key).</summary>
        public static string GetString(string Key)
        {
            // The ErrorsHelper unit type selects which resource set the key is looked up in.
            return Borland.Delphi.Units.System.LoadResString(typeof(ErrorsHelper), Key);
        }
    }
}
