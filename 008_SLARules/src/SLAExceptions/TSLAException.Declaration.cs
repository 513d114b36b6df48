using System;

namespace SLAExceptions
{
    /// <summary>
    /// Raised for internal errors, such as a failed threshold comparison.
    /// </summary>
    [Serializable]
    public partial class TSLAException : Exception
    { 	
    }
}
