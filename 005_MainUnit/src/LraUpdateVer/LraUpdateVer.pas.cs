/*
 * Holds the records for a version-update step: two conversion flags, a set of table and column
 * names for a conversion, and a map from a path string to a measurement-path record. The map
 * creates each record on demand with PathID -1 and keys it by its own PathString. The records link
 * into a tree through parent, first-child and next-sibling references.
 */
using System.ComponentModel;

namespace LraUpdateVer
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    [Borland.Delphi.TUnitNameAttribute("LraUpdateVer")]
    public struct TGraphDefFileConvRec
    {
        public bool bUpdateDimentions;
        public bool bRemoveGraphTable;
    }

    [Borland.Delphi.TUnitNameAttribute("LraUpdateVer")]
    public partial class TConvertDimToIdsRec
    {
        /// <summary>
        /// Names of the source and target tables and columns, plus a separate ID column name.
        /// </summary>
        public string FromTableName;
        public string ToTableName;
        public string FromColName;
        public string ColIdName;
        public string ToColName;
    }

    [Borland.Delphi.TUnitNameAttribute("LraUpdateVer")]
    public partial class TPathStringToMsrPathInfo : GeneralClasses.TMapStrToData
    {
        /// <summary>
        /// Passes false to the base lookup, so an unknown path is not added here.
        /// </summary>
        internal TMsrPathInfo GetMsrPathInfo(string PathString)
        {
            TMsrPathInfo _result = default(TMsrPathInfo);
            _result = base.GetData(PathString, false) as TMsrPathInfo;
            return _result;
        }

        protected internal override string GetStr(object Data)
        {
            string _result = default(string);
            TMsrPathInfo MsrPathInfo = default(TMsrPathInfo);
            MsrPathInfo = Data as TMsrPathInfo;
            // The stored record's PathString is its key, so it must stay equal to the string it
            // was created with.
            _result = MsrPathInfo.PathString;
            return _result;
        }

        protected internal override object CreateDataForStr(string Str)
        {
            object _result = default(object);
            TMsrPathInfo MsrPathInfo = default(TMsrPathInfo);
            MsrPathInfo = new TMsrPathInfo();
            MsrPathInfo.PathString = Str;
            // -1 marks a record whose PathID has not been assigned yet.
            MsrPathInfo.PathID = -1;
            _result = MsrPathInfo;
            return _result;
        }

        /// <summary>
        /// Does nothing, so the map releases no resources held by a record.
        /// </summary>
        protected internal override void FreeData(object Data)
        {
        }

        /// <summary>
        /// Same lookup as GetMsrPathInfo but passes true, pairing with CreateDataForStr to add a
        /// fresh record for an unseen path.
        /// </summary>
        public TMsrPathInfo AddMsrPathInfo(string PathString)
        {
            TMsrPathInfo _result = default(TMsrPathInfo);
            _result = base.GetData(PathString, true) as TMsrPathInfo;
            return _result;
        }

        public TMsrPathInfo ItMsrPathInfo(GeneralClasses.THashTableIter It)
        {
            TMsrPathInfo _result = default(TMsrPathInfo);
            _result = base.ItData(It) as TMsrPathInfo;
            return _result;
        }

        /// <summary>
        /// Read-only; goes through GetMsrPathInfo, so indexing never inserts.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("MsrPathInfo")]
        [Browsable(false)]
        public TMsrPathInfo this[string PathString]
        {
            get
            {
                TMsrPathInfo _result = default(TMsrPathInfo);
                _result = GetMsrPathInfo(PathString);
                return _result;
            }
        }
    }

    [Borland.Delphi.TUnitNameAttribute("LraUpdateVer")]
    public partial class TMsrPathInfo
    {
        public int TreePathID;
        public string PathString;
        public int PathID;
        public int ParentPathID;
        public int MsrTypeCode;
        public int MsrID;
        /// <summary>
        /// Parent, ChildMsrPathInfo and NextSiblingMsrPathInfo form a first-child/next-sibling
        /// tree: a node reaches its other children by walking the first child's sibling chain.
        /// </summary>
        public TMsrPathInfo ParentMsrPathInfo;
        public TMsrPathInfo ChildMsrPathInfo;
        public TMsrPathInfo NextSiblingMsrPathInfo;
        public bool Written;
    }
}
