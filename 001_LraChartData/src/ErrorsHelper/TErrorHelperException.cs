using System;

namespace ErrorsHelper {
    /// <summary>
    /// Исключение, возбуждаемое средствами обработки ошибок.
    /// </summary>
    public class TErrorHelperException : Exception {
        /// <summary>
        /// Message then falls back to Exception's default text.
        /// </summary>
        public TErrorHelperException() {
        }

        public TErrorHelperException(string message) : base(message) {
        }

        /// <summary>
        /// Keeps the causing error reachable through InnerException.
        /// </summary>
        public TErrorHelperException(string message, Exception innerException) : base(message, innerException) {
        }
    }
}
