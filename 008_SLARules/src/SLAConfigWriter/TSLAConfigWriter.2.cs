using System.Xml.XPath;
using SLADataLayer;
using SLAConfigWriterInf;
using SLAConsts;

using System.Xml.Serialization;

namespace SLAConfigWriter
{
    /// <summary>
    /// Implements ISLAConfigWriter; unlike the rule types, it is not [Serializable].
    /// </summary>
    public class TSLAConfigWriter : ISLAConfigWriter
    {
        
    }
}
