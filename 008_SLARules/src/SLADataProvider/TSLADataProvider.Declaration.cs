using System;
using SLADataProviderInf;
namespace SLADataProvider {
    /// <summary>
    /// Fields of non-serializable types would make serializing this fail.
    /// </summary>
    public partial class TSLADataProvider : ISLADataProvider {
        
    } // of class TSLADataProvider
}
