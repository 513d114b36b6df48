using System;
using SLADataProviderInf;
using SLADataLayer;
using SLAConsts;
using SLAAggregationContainerInf;
namespace SLADataProvider {
    /// <summary>
    /// Fields of non-serializable types would make serializing this fail.
    /// </summary>
    [Serializable]
    public class TSLADataProvider : ISLADataProvider {
        
    } // of class TSLADataProvider
}
