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
        j2emVal1 = CUSTOM_LAYER_METHOD + 1,
        // The method meanings (4 to 8) under the names the tree frame and property frames test
        // for: each switch's names are five method rows of the icon table, which ends at 8.
        COMPONENT = 4, METHOD = 5, SQL = 6, ENTITY = 7, OTHER = 8,
        EJB_BEAN_METHOD = 4, JDBC_API = 6, SQLJ_SQL = 7, JSP_METHOD = 8,
        INTERNAL_METHOD_CALLER = 4, INTERNAL_METHOD_CALLED = 5, EXTERNAL_METHOD_CALLER = 6,
        EXTERNAL_METHOD_CALLED = 7, UNKNOWN_METHOD_CALLS = 8,
    }

    /// <summary>
    /// Property ids of a J2EE measurement, as the J2EE config numbers its tree columns
    /// (mdIdPropNum, mdValPropNum, mdCountPropNum, mdCallerPercentPropNum, mdPercentPropNum,
    /// mdCallerTotalValPropNum); JEP_APP_METHODNAME, no column, is the method's name.
    /// </summary>
    [TUnitNameAttribute("J2EEMsrInfo")]
    public enum TJ2EEProp
    {
        JEP_NAME = 0, JEP_APP_METHODNAME = 1, JEP_AVG = 2, JEP_COUNT = 3, JEP_PCT_CALLER = 7,
        JEP_PCT_TRANS = 8, JEP_SUM = 9,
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
