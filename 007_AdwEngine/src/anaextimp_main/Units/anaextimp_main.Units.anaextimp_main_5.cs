/*
 * Static entry points around one shared TMainDataImport instance and the global progress object
 * AdwGeneral.g_ImpDataProg. Callers create the import object first and then run
 * ImportExternalData. They can poll GetImpProgress and GetFileErrors for progress and per-file
 * errors, and they release both objects with FreeImportObject.
 */
namespace anaextimp_main.Units
{
    using AdwEngine;
    using AdwEngine.Units;
    using AdwGeneral;
    using AdwGeneral.Units;
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using dimension;
    using dimension.Units;
    using LRTypes;
    using LRTypes.Units;
    using Lra_Functions.Units;
    using System;

    public sealed class anaextimp_main
    {
        /// <summary>
        /// Shared import object; it is null until CreateImportObject runs and again after
        /// FreeImportObject.
        /// </summary>
        public static TMainDataImport ExtDataImportObj = null;

        /// <summary>
        /// Constructs the importer only once, reading formats from MyFormats.ini in the dat
        /// directory. Later calls just update the application handle and the progress flag.
        /// </summary>
        public static void CreateImportObject(bool bShowProg, [THandle] IntPtr AHandle)
        {
            string sImpFormatsFile = Lra_Functions.GetDatDirectoryPath() + "MyFormats.ini";

            if (ExtDataImportObj == null)
                ExtDataImportObj = new TMainDataImport(sImpFormatsFile);

            Forms.Application.Handle = AHandle;
            ExtDataImportObj.ShowProgress = bShowProg;
        }

        public static bool GetFileErrors(int index, ref TStringList slErrors)
        {
            bool retVal = false;
            // Index must be 0 to 9. Returns true only for a file whose import failed and left an
            // error list. A non-null slErrors is cleared and refilled, so passing null just asks
            // whether errors exist.
            if ((AdwGeneral.g_ImpDataProg!=null) && (index<10) && (index>-1) &&
                !AdwGeneral.g_ImpDataProg.bImportFilesSuccess[index] &&
                (AdwGeneral.g_ImpDataProg.m_ErrMsgLits[index] != null))
            {
                retVal = true;
                if (slErrors != null)
                {
                    slErrors.Clear();
                    slErrors.AddStrings(AdwGeneral.g_ImpDataProg.m_ErrMsgLits[index]);
                }
            }
            return retVal;
        }

        public static int GetImpProgress()
        {
            int retVal;
            
            // Reports 0 until an import has created the progress object.
            if (AdwGeneral.g_ImpDataProg != null)
                retVal = AdwGeneral.g_ImpDataProg.iProgress;
            else
                retVal = 0;
            return retVal;
        }

        public static bool ImportExternalData(ref TSessionImportInfo SessionImportInfo, 
            ref TExtFileData[] XFileDataArray, bool bToResult, ref TLra_RCDimensionData RCDimensionData)
        {
            bool retVal;
            string sResultPath = SessionImportInfo.sOutputLocation;

            // The progress object is created on the first import and cleaned up before each later
            // one, so state from an earlier import is not reported.
            if (AdwGeneral.g_ImpDataProg == null)
                AdwGeneral.g_ImpDataProg = new TImpDataProgObj();
            else
                AdwGeneral.g_ImpDataProg.CleanUp();
            // When bToResult is set, the files go into sOutputLocation; otherwise they are
            // imported into the session, with RCDimensionData passed by reference.
            if (bToResult)
            {
                retVal = ExtDataImportObj.ImportFilesToResultDirectory(ref XFileDataArray, sResultPath);
            }
            else
                retVal = ExtDataImportObj.ImportFilesToSessionEx(ref XFileDataArray, ref SessionImportInfo, ref RCDimensionData);
            return retVal;
        }

        public static void FreeImportObject()
        {
            AdwGeneral.g_ImpDataProg.Free();
            ExtDataImportObj.Free();
            ExtDataImportObj = null;
        }
    }
}
