/*
 * Declares a byte-sized meaning for SARM measurements and an IMsrData extension that carries the
 * meaning, layer, area and sub-area names and descriptions, and value statistics.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace SARMMsrInfo
{
    using MsrInfo;

    [TUnitNameAttribute("SARMMsrInfo")]
    public enum TSARMValMeaning : byte
    {
        /// <summary>
        /// NONE is 0, the value of an unset field; values 3 to 7 each have a second name, so one
        /// switch cannot list both names of the same value as cases.
        /// </summary>
        NONE = 0,
        TRANSACTION = 1,
        URL = 2,
        BD_METHOD = 3,
        IO_METHOD = 4,
        SERVER_METHOD = 5,
        WEBSERVER_METHOD = 6,
        INFRA_METHOD = 7,
        // The method meanings (3 to 7) under the names the tree frame and property frame test for;
        // the icon table ends at 7.
        COMPONENT = 3, METHOD = 4, SQL = 5, ENTITY = 6, OTHER = 7,
    }

    [TUnitNameAttribute("SARMMsrInfo")]
    public interface ISARMMsrData : IMsrData
    {
        /// <summary>
        /// Meaning can only be read; every other property here can also be set, with [param: In]
        /// marking the setter's value as input-only for marshaling.
        /// </summary>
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
