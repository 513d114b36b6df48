/*
 * Describes a J2EE server-request measurement: TStatProperty gives its property ids, and
 * IJ2EE_SR_MsrData adds to IMsrData the values such a measurement carries. Callers can only read
 * the meaning, class name, arguments and argument id, but can set the layer, package, method name
 * and value statistics.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace J2EE_SR_MsrInfo
{
    using MsrInfo;
    using J2EEMsrInfo;
    
    /// <summary>
    /// Property ids of a J2EE server-request measurement: the TMsrProp ids its config gives its
    /// tree columns, and spTrx, no column, the method's name (JEP_APP_METHODNAME).
    /// </summary>
    [TUnitNameAttribute("J2EE_SR_MsrInfo")]
    public enum TStatProperty
    {
        /// <summary>
        /// Each id takes the number of an existing member, so comparing one cast to int with that
        /// TMsrProp or TJ2EEProp member gives a match; spTrx alone comes from TJ2EEProp.
        /// </summary>
        spName = TMsrProp.mpMsr, spTrx = TJ2EEProp.JEP_APP_METHODNAME, spVal = TMsrProp.mpAvgCallerValid,
        spCount = TMsrProp.mpCountCallerValid, spSum = TMsrProp.mpTotalValCallerValid,
        spAllPct = TMsrProp.mpPercentInValid, spWholeTreePct = TMsrProp.mpPercentInParentValid,
    }

    /// <summary>
    /// A fixed GUID gives this interface the same identity wherever it is exposed through COM.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("141E94CE-CBC7-4779-93E1-D7F1A33DC172")]
    [TUnitNameAttribute("J2EE_SR_MsrInfo")]
    public interface IJ2EE_SR_MsrData : IMsrData
    {
        /// <summary>
        /// Browsable false keeps each property out of designer property grids, and [param: In]
        /// marks a setter's value as input-only for marshaling.
        /// </summary>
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
