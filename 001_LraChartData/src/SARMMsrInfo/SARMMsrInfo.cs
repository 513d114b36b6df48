using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace SARMMsrInfo
{
    using MsrInfo;

    /// <summary>
    /// Tells which layer a SARM measurement belongs to. NONE is the zero value.
    /// </summary>
    [TUnitNameAttribute("SARMMsrInfo")]
    public enum TSARMValMeaning : byte
    {
        NONE = 0,
        TRANSACTION = 1,
        URL = 2,
        BD_METHOD = 3,
        IO_METHOD = 4,
        SERVER_METHOD = 5,
        WEBSERVER_METHOD = 6,
        INFRA_METHOD = 7,
        // Meanings the tree frame and property frame test for (their values only tell them apart).
        COMPONENT = 8, METHOD = 9, SQL = 10, ENTITY = 11, OTHER = 12,
    }

    /// <summary>
    /// SARM measurement data. Area and sub-area each come as a name and a description.
    /// </summary>
    [TUnitNameAttribute("SARMMsrInfo")]
    public interface ISARMMsrData : IMsrData
    {
        [BrowsableAttribute(false)]
        TSARMValMeaning Meaning {
            get;
        }
        [BrowsableAttribute(false)]
        string LayerName {
            get;
            [param: In]
            set;
        }
        [BrowsableAttribute(false)]
        string AreaDesc {
            get;
            [param: In]
            set;
        }
        [BrowsableAttribute(false)]
        string AreaName {
            get;
            [param: In]
            set;
        }
        [BrowsableAttribute(false)]
        string SubAreaDesc {
            get;
            [param: In]
            set;
        }
        [BrowsableAttribute(false)]
        string SubAreaName {
            get;
            [param: In]
            set;
        }
        [BrowsableAttribute(false)]
        TSARMValStats Val {
            get;
            [param: In]
            set;
        }
    }
}
