/*
 * Wraps the external-data import routines of anaextimp_main behind delegates. The first
 * ImportExternalData call runs Init, which binds the delegates and creates the import object. The
 * import fills a session info record from the result manager and closes the database connection
 * for the duration of the call. When the import succeeds into an open session, it copies monitor
 * type and machine names into the session metadata. GetImportProgress and GetFilesErrors use
 * delegates that are null until Init has run. Dispose frees the import object only if it was
 * created.
 */
namespace ImportWrapper
{
    using System;
    using System.Reflection;
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using anaextimp_main.Units;
    using dimension.Units;
    using LraResult;
    using LraResult.Units;
    using LRTypes.Units;
    using LraConstants.Units;
    using Lra_Functions.Units;
    using UIGeneralClasses.Units;
    using System.ComponentModel;

    [TUnitName("ImportWrapper")]
    public class TImportWrapper : IDisposable
    {

        internal IntPtr m_ImportLib;
        internal TCreateImportObjProc m_pCrImportObject;
        internal TFreeImportObjProc m_pFreeImportObject;
        internal TImpExtDataFunc m_pImportExtDataFunc;
        internal TGetImpProgFunc m_pGetImpProgFunc;
        internal TGetFileErrorsFunc m_pGetErrPerFileFunc;
        /// <summary>
        /// Starts true; Init clears it, and Dispose reads it to decide whether there is an import
        /// object to free.
        /// </summary>
        internal bool m_bNeedInit = true;
        /// <summary>
        /// Set only after a successful import into an open session; until then EventType returns
        /// null.
        /// </summary>
        internal string m_EventType;


        internal void Init()
        {
            // m_bNeedInit is cleared here, so the delegates are bound and CreateImportObject is
            // called only on the first import call.
            if (m_bNeedInit)
            {
                m_pCrImportObject = new TCreateImportObjProc(global::anaextimp_main.Units.anaextimp_main.CreateImportObject);
                m_pFreeImportObject = new TFreeImportObjProc(global::anaextimp_main.Units.anaextimp_main.FreeImportObject);
                m_pImportExtDataFunc = new TImpExtDataFunc(global::anaextimp_main.Units.anaextimp_main.ImportExternalData);
                m_pGetImpProgFunc = new TGetImpProgFunc(global::anaextimp_main.Units.anaextimp_main.GetImpProgress);
                m_pGetErrPerFileFunc = new TGetFileErrorsFunc(global::anaextimp_main.Units.anaextimp_main.GetFileErrors);
                // The application window handle is passed to the import object when it is created.
                m_pCrImportObject(true, Borland.Vcl.Units.Forms.Application.Handle);
                m_bNeedInit = false;
            }
        }

        /// <summary>
        /// Imports into the open session; with no session open, into the result directory of sResultPath (the
        /// .lrr picked on the wizard's destination page).
        /// </summary>
        public bool ImportExternalData(TLra_ResultMgr ResultMgr, global::LRTypes.TExtFileData[] XFileDataArray, string sResultPath = "")
        {
            Init();
            int i, j;
            bool bRes;
            global::LRTypes.TSessionImportInfo sessionImportInfo = default;
            global::dimension.TLra_RCDimensionData RCDimensionData;
            sessionImportInfo.DataCollectionCfgRec = ResultMgr.DataBaseConfigInfo;
            sessionImportInfo.iVersion = 10;
            // The earliest start and latest end times of the loaded results are written into the
            // session info by reference.
            ResultMgr.GetResultsMinMaxStartEndTimeGMT(ref sessionImportInfo.iStartTime, ref sessionImportInfo.iEndTime);
            bool bToResult = ResultMgr.GetResultCount() == 0;
            // A result directory is used when no results are loaded; otherwise output goes to the
            // workspace.
            sessionImportInfo.sOutputLocation = bToResult ? sResultPath : ResultMgr.WorkSpacePath;
            // The database connection is closed before the import runs and reopened afterwards,
            // whether or not the import succeeds.
            ResultMgr.CloseDBConnection();
            RCDimensionData = new global::dimension.TLra_RCDimensionData();
            Borland.Vcl.Units.Forms.Application.ProcessMessages();
            // XFileDataArray is passed by reference, so the metadata step below reads the array as
            // the import function leaves it.
            bRes = m_pImportExtDataFunc(ref sessionImportInfo, ref XFileDataArray, bToResult, ref RCDimensionData);
            if (bRes)
            {
                // The wait dialog is shown only on success and is not closed in this method.
                global::UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(global::LraConstants.Units.LraConstants.REF_DATA_FROM_EXT, global::LraConstants.Units.LraConstants.PWAIT, "");
            }
            Borland.Vcl.Units.Forms.Application.ProcessMessages();
            ResultMgr.OpenDBConnection();
            // A result directory has no session metadata to update.
            if (bRes && !bToResult)
            {
                // The monitor type is taken from the first file, so this step needs a non-empty
                // array.
                RCDimensionData.AddInfoRec.MonitorType = XFileDataArray[0].MonitorType;
                for (i = 0; i < XFileDataArray.Length; i += 1)
                {
                    if (XFileDataArray[i].MachineName != "")
                    {
                        RCDimensionData.AddInfoRec.MachineName = XFileDataArray[i].MachineName;
                        break;
                    }
                }
                // Machine names are joined after the first non-empty one: ["", "A", "", "B"] gives
                // "A,B". If every name is empty, i equals Length, this loop is skipped and
                // MachineName stays unset.
                for (j = i + 1; j <= XFileDataArray.Length - 1; j += 1)
                {
                    if (XFileDataArray[j].MachineName != "")
                    {
                        RCDimensionData.AddInfoRec.MachineName += "," + XFileDataArray[j].MachineName;
                    }
                }
                m_EventType = XFileDataArray[0].MonitorType;
                ResultMgr.UpdateMetaDataForExternal(RCDimensionData);
            }
            RCDimensionData.Free();
            return bRes;
        }

        /// <summary>
        /// Disposed_ makes repeated Dispose calls do nothing after the first.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                // The import object is freed only when m_bNeedInit is false, which Init sets
                // once the object is created.
                if (!m_bNeedInit)
                {
                    m_pFreeImportObject();
                    Borland.Vcl.Units.Windows.FreeLibrary(m_ImportLib);
                }
                Disposed_ = true;
            }
        }

        /// <summary>
        /// The delegate is null until ImportExternalData has run Init.
        /// </summary>
        public int GetImportProgress()
        {
            int result = m_pGetImpProgFunc();
            return result;
        }

        /// <summary>
        /// index selects an imported file; its errors are returned through slErrors. Like
        /// GetImportProgress, this needs Init to have run.
        /// </summary>
        public bool GetFilesErrors(int index, ref TStringList slErrors)
        {
            bool result = m_pGetErrPerFileFunc(index, ref slErrors);
            return result;
        }

        [Browsable(false)]
        public string EventType
        {
            get
            {
                string result = m_EventType;
                return result;
            }
        }
        protected internal bool Disposed_;

        /// <summary>
        /// This and the members below forward to TObjectHelper, giving the class Delphi-style
        /// TObject members.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        public static string ClassName(TImportWrapper Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(TImportWrapper Self, string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        public static TClass ClassParent(TImportWrapper Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        public static Type ClassInfo(TImportWrapper Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(TImportWrapper Self, TClass AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static MemberInfo MethodAddress(TImportWrapper Self, string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        public static string MethodName(TImportWrapper Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress(string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
