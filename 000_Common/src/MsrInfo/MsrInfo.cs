using System;
using Borland.Vcl;

namespace MsrInfo
{
    /// <summary>The kind of a measurement's data (which measurement config reads it).</summary>
    public enum TMsrType
    {
        mtMsr = 0, mtJ2EE = 1, mtJ2EE_SR = 2, mtSARM = 3, mtJVM = 4, mtSyncRFC = 5,
        SESSION_MSR_TYPE = mtMsr,
        MSRT_J2EE = mtJ2EE, MSR_TYPE_J2EE = mtJ2EE, JAVA_MSR_TYPE = mtJ2EE,
        MSRT_J2EE_SR = mtJ2EE_SR, MSR_TYPE_J2EE_SR = mtJ2EE_SR, mstJ2EE_SR = mtJ2EE_SR,
        MSRT_SARM = mtSARM, MSR_TYPE_SARM = mtSARM, SARM_MSR_TYPE = mtSARM
    }

    /// <summary>Which way a call tree goes: the methods a method calls, or its callers.</summary>
    public enum TTreeCallType
    {
        tctCalled = 0, tctCaller = 1,
        CALLED_TREE = tctCalled, TCT_CALLED = tctCalled, TREECT_FROM = tctCalled, fttInclCallE = tctCalled, ctcTransaction = tctCalled, CTOnlineWin = tctCalled,
        CALLERS_TREE = tctCaller, TCT_CALLER = tctCaller, TREECT_TO = tctCaller, fttInclCallR = tctCaller, mctCaller = tctCaller
    }

    /// <summary>A column (property) a measurement tree can show for each measurement.</summary>
    public enum TMsrProp
    {
        // The J2EE config's column numbers (mdIdPropNum 0, mdCallerValPropNum 2 ... mdCallerTotalValPropNum 9).
        mpMsr = 0, mpAvgCallerValid = 2, mpCountCallerValid = 3, mpMinCallerValid = 4, mpMaxCallerValid = 5, mpStdCallerValid = 6,
        mpTotalValCallerValid = 9, mpPercentInValid = 8, mpPercentInParentValid = 7
    }

    /// <summary>Creates the data object of a measurement of one registered kind.</summary>
    public delegate IMsrData TPCreateMsrData();

    /// <summary>A measurement's data.</summary>
    public interface IMsrData
    {
        TMsrType GetMsrType();
        IMsrData Clone();
    }

    /// <summary>
    /// A measurement's data that gives its properties (the columns of a measurement tree) by
    /// property ID: the value and the value as shown.
    /// </summary>
    public interface IMsrDataProps
    {
        object GetProp(int PropId);
        string GetPropFmt(int PropId);
    }

    /// <summary>One measurement of a measurement tree: its data, its place in the tree and its properties.</summary>
    public interface IMsrInfo
    {
        IMsrData GetMsrData();
        IMsrInfo GetParentMsr();
        int GetIndex();
        int GetMsrId();
        int GetCount();
        IMsrInfo GetChildMsr(int Index);
        object GetData();
        void SetData(object Data);
        object GetProp(int PropId);
        string GetPropFmt(int PropId);
    }

    /// <summary>The measurements a measurement config hands out (the top ones; each gives its children).</summary>
    public interface IMsrInfos
    {
        int GetCount();
        IMsrInfo GetMsr(int Index);
        void AddNotifyDest(IMsrInfosNotify Dest);
        void DeleteNotifyDest(IMsrInfosNotify Dest);
    }

    /// <summary>Told when measurements are added to or deleted from a tree.</summary>
    public interface IMsrInfosNotify
    {
        void OnAdd(IMsrInfo Msr);
        void OnDelete(IMsrInfo Msr);
    }

    /// <summary>The properties (columns) a tree shows, in order.</summary>
    public interface IMsrProps
    {
        int GetCount();
        int GetPropId(int Index);
        string GetPropName(int Index);
        string GetPropCaption(int Index);
        int FindPropIdIndex(int PropId);
        void Add(int PropId, string PropName);
        void Clear();
        int Count { get; }
    }

    /// <summary>The columns of a measurement tree, in order: each a property and its caption.</summary>
    public class TMsrProps : IMsrProps
    {
        private readonly System.Collections.Generic.List<TMsrProp> FProps = new System.Collections.Generic.List<TMsrProp>();
        private readonly System.Collections.Generic.List<string> FNames = new System.Collections.Generic.List<string>();

        public int GetCount() { return FProps.Count; }
        public int GetPropId(int Index) { return (int)FProps[Index]; }
        public string GetPropName(int Index) { return FNames[Index]; }
        public string GetPropCaption(int Index) { return FNames[Index]; }
        /// <summary>The position of the property, -1 when the tree doesn't show it.</summary>
        public int FindPropIdIndex(int PropId) { return FProps.IndexOf((TMsrProp)PropId); }
        public void Add(int PropId, string PropName) { FProps.Add((TMsrProp)PropId); FNames.Add(PropName); }
        public void Clear() { FProps.Clear(); FNames.Clear(); }
        public int Count { get { return FProps.Count; } }
    }

    /// <summary>What a measurement tree shows: from which method (RootMethodID), which way, at which granularity.</summary>
    public class TTreeProps : TPersistent
    {
        public TTreeCallType CallType;
        public TMsrType MsrType;
        public int RootMethodID = -1;
        public double ForX;
        /// <summary>The ForX the tree was first opened at.</summary>
        public double ForXOrgSelected;
        public string TrxName = "";
        public TStringList ResultNames = new TStringList();
        public TStringList ServerNames = new TStringList();
        public double Gran;
        public filterdata.TLra_FilterData OriginFilter;
        public TStringList OriginMsrDimVals = new TStringList();

        public override void Assign(TPersistent Source)
        {
            TTreeProps S = Source as TTreeProps;
            if (S == null)
            {
                base.Assign(Source);
                return;
            }
            CallType = S.CallType;
            MsrType = S.MsrType;
            RootMethodID = S.RootMethodID;
            ForX = S.ForX;
            ForXOrgSelected = S.ForXOrgSelected;
            TrxName = S.TrxName;
            ResultNames.Assign(S.ResultNames);
            ServerNames.Assign(S.ServerNames);
            Gran = S.Gran;
            OriginFilter = S.OriginFilter;
            OriginMsrDimVals.Assign(S.OriginMsrDimVals);
        }

        public void Free()
        {
            OriginMsrDimVals.Free();
            ResultNames.Free();
            ServerNames.Free();
        }
    }

    /// <summary>A measurement tree's configuration: what it shows and the measurements it gives.</summary>
    public interface IMsrInfosCfg
    {
        TTreeProps GetTreeProps();
        void SetTreeProps(TTreeProps Value);
        IMsrInfos GetMsrInfos();
        IMsrProps CreateDefaultMsrProps();
        IMsrProps CreateDefaultAllMsrProps();
        IMsrInfosCfg Clone();
        /// <summary>Rebuilds the measurements from the graphs' data.</summary>
        void Refresh();
    }
}

namespace MsrInfo.Units
{
    [Borland.Delphi.TUnitName("MsrInfo")]
    public sealed class MsrInfo
    {
        /// <summary>The text format of a tree column's values.</summary>
        public static string GetPropFmt(int PropId)
        {
            switch ((global::MsrInfo.TMsrProp)PropId)
            {
                case global::MsrInfo.TMsrProp.mpMsr: return "%s";
                case global::MsrInfo.TMsrProp.mpCountCallerValid: return "%d";
                case global::MsrInfo.TMsrProp.mpPercentInValid:
                case global::MsrInfo.TMsrProp.mpPercentInParentValid: return "%.2f%%";
                default: return "%.3f";
            }
        }
    }
}
