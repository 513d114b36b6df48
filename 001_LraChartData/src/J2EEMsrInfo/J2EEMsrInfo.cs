using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace J2EEMsrInfo
{
    using MsrInfo;
    
    
    

    /// <summary>
    /// Tells which J2EE call layer a measurement value belongs to. NONE is the zero value for
    /// unclassified data.
    /// </summary>
    [TUnitNameAttribute("J2EEMsrInfo")]
    public enum TJ2EEValMeaning : byte
    {
        NONE = 0,
        TRANSACTION = 1,
        TRX_REQUEST = 2,
        SERVER_REQUEST = 3,
        SERVLET_METHOD = 4,
        EJB_METHOD = 5,
        JDBC_METHOD = 6,
        JNDI_METHOD = 7,
        CUSTOM_LAYER_METHOD = 8,
        j2emSrMethodTotExcl = SERVER_REQUEST,
        j2emVal1 = SERVLET_METHOD,
    }

    /// <summary>
    /// J2EE measurement data. Meaning fixes which layer the value describes, and Val carries its
    /// statistics.
    /// </summary>
    [TUnitNameAttribute("J2EEMsrInfo")]
    public interface IJ2EEMsrData : IMsrData
    {
        [BrowsableAttribute(false)]
        TJ2EEValMeaning Meaning {
            get;
        }
        [BrowsableAttribute(false)]
        string LayerName {
            get;
            [param: In]
            set;
        }
        [BrowsableAttribute(false)]
        string PackageName {
            get;
            [param: In]
            set;
        }
        [BrowsableAttribute(false)]
        string AppClassName {
            get;
        }
        [BrowsableAttribute(false)]
        string AppMethodName {
            get;
            [param: In]
            set;
        }
        [BrowsableAttribute(false)]
        string Arguments {
            get;
        }
        /// <summary>
        /// Numeric id for Arguments, used for comparing without comparing the strings.
        /// </summary>
        [BrowsableAttribute(false)]
        int ArgumentsID {
            get;
        }
        [BrowsableAttribute(false)]
        TJ2EEValStats Val {
            get;
            [param: In]
            set;
        }
    }
}
