using System;

namespace SLAExceptions
{
    /// <summary>
    /// Raised for internal errors, such as a failed threshold comparison.
    /// </summary>
    public class TSLAException : Exception
    { 	
        public TSLAException() : base() { }
        public TSLAException(string msg) : base(msg) { }
        public TSLAException(string msg, Exception InnerException) : base(msg, InnerException) { }
    }
}
