using System.Xml.XPath;
using SLAConfigWriterInf;

using System.Xml.Serialization;

namespace SLAConfigWriter
{
    /// <summary>
    /// Implements ISLAConfigWriter; unlike the rule types, it is not [Serializable].
    /// </summary>
    public partial class TSLAConfigWriter : ISLAConfigWriter
    {
        
    }
}
