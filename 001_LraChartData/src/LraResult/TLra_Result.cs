/*
 * Holds one result: its scenario times, time-edge filter, global filter, SLA configuration text,
 * and SLA and errors supervisors. Session-wide data comes from the owning TLra_ResultMgr in
 * m_Father, including the database, metadata, directories and aggregation lists. A result is built
 * in one of three ways: through the manager's data builder, from a saved ini section, or from load
 * information the caller supplies. The constructors then read the SLA configuration XML and obtain
 * both supervisors; the loading constructor does this only when its import status is 0.
 * Supervisors and their helpers are created by type name from SLAConfig.ini or
 * ErrorsDataConfig.ini. SaveToFile writes the keys the ini constructor reads, with times stored in
 * GMT.
 */
namespace LraResult
{
    using System;
    using System.ComponentModel;
    using System.IO;

    [Borland.Delphi.TUnitNameAttribute("LraResult")]
    public partial class TLra_Result : System.MarshalByRefObject, System.IDisposable, Borland.Vcl.IPersistentVirtuals
    {
        
        /// <summary>
        /// Builds a fresh SLA supervisor for this result. A data provider and a supervisor are
        /// instantiated from the assembly and type names in the SLADataProvider and SLASupervisor
        /// sections of SLAConfig.ini, and the provider is bound to this result. When
        /// m_SLAConfigString holds text, the rules are loaded into the supervisor at the session's
        /// highest aggregation level. Any failure is logged and rethrown wrapped in a new Exception
        /// with the original as its inner exception. The constructors catch that exception and
        /// leave m_SLASupervisor null.
        /// </summary>
        internal SLASupervisorInf.TSLaSupervisorAbstract CreateSLASupervisor()
        {
            SLASupervisorInf.TSLaSupervisorAbstract __Result = default(SLASupervisorInf.TSLaSupervisorAbstract);
            MyIniFiles.TMyMemIniFile SLAConfigFile = default(MyIniFiles.TMyMemIniFile);
            SLASupervisorInf.TSLaSupervisorAbstract pSLASupervisor = default(SLASupervisorInf.TSLaSupervisorAbstract);
            System.Exception E = default(System.Exception);
            try
            {
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_Result.CreateSLASupervisor has started", "", -1);
                // The configuration file always sits in the dat directory. The assembly and type
                // names read from it default to empty strings when a section or key is absent.
                string ConfigFilePath = System.IO.Path.Combine(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath(), "SLAConfig.ini");
                SLAConfigFile = new MyIniFiles.TMyMemIniFile(ConfigFilePath, false);
                
                string sSLADataProviderAssemblyName = SLAConfigFile.ReadString("SLADataProvider", "SLADataProviderAssemblyName", "");
                string sSLADataProviderTypeName = SLAConfigFile.ReadString("SLADataProvider", "SLADataProviderTypeName", "");
                SLADataProviderInf.ISLADataProvider pSLADataProvider = (SLADataProviderInf.ISLADataProvider)Lra_Functions.Units.Lra_Functions.CreateInstanceFromAssembly(sSLADataProviderAssemblyName, sSLADataProviderTypeName);
                // Init receives this result, so the provider can reach the result's data. The
                // provider is initialised before it is handed to the supervisor below, so the
                // supervisor never sees an unbound provider.
                pSLADataProvider.Init(this);

                string sSLASupervisorAssemblyName = SLAConfigFile.ReadString("SLASupervisor", "SLASupervisorAssemblyName", "");
                string sSLASupervisorTypeName = SLAConfigFile.ReadString("SLASupervisor", "SLASupervisorTypeName", "");
                pSLASupervisor = (SLASupervisorInf.TSLaSupervisorAbstract)Lra_Functions.Units.Lra_Functions.CreateInstanceFromAssembly(sSLASupervisorAssemblyName, sSLASupervisorTypeName);
                pSLASupervisor.SetDataProvider(pSLADataProvider);

                // The result is assigned before the rules are loaded. If loading the rules throws,
                // the catch block rethrows, so the caller never receives this supervisor.
                __Result = pSLASupervisor;

                // load SLA Configuration
                //
                if (Borland.Delphi.Units.System.CompareStr(this.m_SLAConfigString, Borland.Vcl.Units.SysUtils.EmptyStr) != 0)
                {
                    ((TLra_ResultMgr)(this.m_Father)).ReadAggMTDGroups();
                    // ReadAggMTDGroups runs first so that GetMaxAggregation walks a current
                    // AggMTDGroups list. For example, in a non-summary session where every listed
                    // group is aggregated at BaseAggGran 5, the rules load with 5. If the groups
                    // were not refreshed, a stale list could give 1.
                    int maxAggregationInSec = GetMaxAggregation();

                    System.IO.MemoryStream pMemoryStream = null;
                    System.IO.StreamReader slaStreamReader = null;
                    try
                    {
                        // The configuration text is turned into a UTF-8 byte stream in memory, so
                        // LoadSLARules can read it through a StreamReader as if it were a file.
                        pMemoryStream = new MemoryStream();
                        byte[] byteSLAConfigString = System.Text.Encoding.UTF8.GetBytes(this.m_SLAConfigString);
                        pMemoryStream.Write(byteSLAConfigString, 0, byteSLAConfigString?.Length ?? 0);
                        slaStreamReader = new StreamReader(pMemoryStream);
                        // Write leaves the stream position at the end of the bytes. Without
                        // seeking back to 0, the reader would start at the end and LoadSLARules
                        // would see no rules.
                        if (slaStreamReader.BaseStream != null)
                            slaStreamReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
                        pSLASupervisor.LoadSLARules(slaStreamReader, maxAggregationInSec);
                    }
                    finally
                    {
                        // Both the memory stream and the reader are closed in the finally block,
                        // so they are released whether LoadSLARules succeeds or throws.
                        pMemoryStream.Close();
                        object oMemoryStream = pMemoryStream;
                        Borland.Vcl.Units.SysUtils.FreeAndNil(ref oMemoryStream);
                        pMemoryStream = oMemoryStream as System.IO.MemoryStream;
                        slaStreamReader.Close();
                        object oStreamReader = slaStreamReader;
                        Borland.Vcl.Units.SysUtils.FreeAndNil(ref oStreamReader);
                        slaStreamReader = oStreamReader as System.IO.StreamReader;
                    }
                }
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_Result.CreateSLASupervisor has ended", "", -1);
            }
            catch (Exception ex)
            {
                // ExceptObject is set to mirror the caught exception before it is logged. The new
                // exception keeps the original as InnerException, so callers can still see the
                // root cause.
                Borland.Delphi.Units.System.ExceptObject = ex;
                E = ex;
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TLra_Result.CreateSLASupervisor(). Throwing TSLAException.", E);
                throw new System.Exception("TLra_Result.CreateSLASupervisor terminated abnormally.", E);
            }
            return __Result;
        }

        /// <summary>
        /// Restores the SLA supervisor saved for the result at position resultIndex, or returns
        /// null when no saved file exists or reading it fails. A persistency helper named in
        /// SLAConfig.ini depersists the supervisor from SLASupervisor{resultIndex}.xml under
        /// ResultDBPath. A data provider built from the same ini is then attached. The ini
        /// constructor falls back to CreateSLASupervisor whenever this returns null.
        /// </summary>
        internal SLASupervisorInf.TSLaSupervisorAbstract LoadSupervisorFromFile(int resultIndex)
        {
            SLASupervisorInf.TSLaSupervisorAbstract __Result = default(SLASupervisorInf.TSLaSupervisorAbstract);
            MyIniFiles.TMyMemIniFile SLAConfigFile = default(MyIniFiles.TMyMemIniFile);
            System.Exception E = default(System.Exception);
            try
            {
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_Result.LoadSupervisorFromFile has started", "", -1);
                __Result = null;
                string ConfigFilePath = System.IO.Path.Combine(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath(), "SLAConfig.ini");
                SLAConfigFile = new MyIniFiles.TMyMemIniFile(ConfigFilePath, false);

                string sSLAPersistencyHelperAssemblyName = SLAConfigFile.ReadString("SLAPersistencyHelper", "SLAPersistencyHelperAssemblyName", "");
                string sSLAPersistencyHelperTypeName = SLAConfigFile.ReadString("SLAPersistencyHelper", "SLAPersistencyHelperTypeName", "");
                // The persistency helper is created outside the inner try. A bad assembly or type
                // name here therefore reaches the outer catch and is rethrown, instead of being
                // turned into a null result.
                SLAEnginePersistencyInf.ISLAPersistencyHelper pSLASupervisorPersistencyHelper = (SLAEnginePersistencyInf.ISLAPersistencyHelper)Lra_Functions.Units.Lra_Functions.CreateInstanceFromAssembly(sSLAPersistencyHelperAssemblyName, sSLAPersistencyHelperTypeName);

                SLASupervisorInf.TSLaSupervisorAbstract pSLASupervisor = null;
                try
                {
                    // For resultIndex 2 and ResultDBPath "C:\ws", the file read is
                    // "C:\ws\SLASupervisor2.xml". A missing file leaves pSLASupervisor null
                    // without logging an error.
                    string sSLASupervisorPath = ResultDBPath + "\\" + "SLASupervisor" + Borland.Vcl.Units.SysUtils.IntToStr(resultIndex) + ".xml";
                    if (Borland.Vcl.Units.SysUtils.FileExists(sSLASupervisorPath))
                    {
                        // The helper first builds the supervisor object from the file, and then
                        // ReadFromFile fills it from the same path. Both steps must succeed for a
                        // supervisor to be returned.
                        pSLASupervisor = pSLASupervisorPersistencyHelper.DepersistSupervisor(sSLASupervisorPath);
                        pSLASupervisor.ReadFromFile(sSLASupervisorPath);
                    }
                }
                catch (Exception ex)
                {
                    // Errors while reading the saved supervisor are logged and swallowed, and
                    // a supervisor half read is dropped, so the caller builds a fresh one.
                    object oException = (ex is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
                    Borland.Delphi.Units.System.ExceptObject = oException;
                    this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception caught within TLra_Result.LoadSupervisorFromFile while loading the SLASupervisor for result: " + this.m_ResultName + ". Setting the result SLA Supervisor to nil.", "", -1);
                    pSLASupervisor = null;
                    Borland.Delphi.Units.System.ExceptObject = null;
                }

                // The data provider is rebuilt from the configuration every time a supervisor is
                // loaded, because the file supplies only the supervisor's own state.
                if (pSLASupervisor != null)
                {
                    // Set the SLASupervisor's DataProvider according to the configuration file
                    // 
                    string sSLADataProviderAssemblyName = SLAConfigFile.ReadString("SLADataProvider", "SLADataProviderAssemblyName", "");
                    string sSLADataProviderTypeName = SLAConfigFile.ReadString("SLADataProvider", "SLADataProviderTypeName", "");
                    SLADataProviderInf.ISLADataProvider pSLADataProvider = (SLADataProviderInf.ISLADataProvider)Lra_Functions.Units.Lra_Functions.CreateInstanceFromAssembly(sSLADataProviderAssemblyName, sSLADataProviderTypeName);
                    pSLADataProvider.Init(this);
                    pSLASupervisor.SetDataProvider(pSLADataProvider);
                }
                // pSLASupervisor is null here if the file was absent or reading failed, so the
                // caller receives null in both cases.
                __Result = pSLASupervisor;
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_Result.LoadSupervisorFromFile has ended", "", -1);
            }
            catch (Exception ex)
            {
                Borland.Delphi.Units.System.ExceptObject = ex;
                E = ex;
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TLra_Result.LoadSupervisorFromFile(). Throwing Exception.", E);
                throw new System.Exception("TLra_Result.LoadSupervisorFromFile terminated abnormally.", E);
            }
            return __Result;
        }

        /// <summary>
        /// Restores the errors-data supervisor saved for the result at position resultIndex, with
        /// the same steps as LoadSupervisorFromFile. Its assembly and type names come from
        /// ErrorsDataConfig.ini and the file is ErrorsDataSupervisor{resultIndex}.xml under
        /// ResultDBPath. It returns null when the file is missing or cannot be read, and it
        /// rethrows wrapped failures that happen outside that read.
        /// </summary>
        internal ErrorsDataSupervisorInf.TErrorsDataSupervisorAbstract LoadErrorsSupervisorFromFile(int resultIndex)
        {
            ErrorsDataSupervisorInf.TErrorsDataSupervisorAbstract __Result = default(ErrorsDataSupervisorInf.TErrorsDataSupervisorAbstract);
            MyIniFiles.TMyMemIniFile ErrorsDataConfigIniFile = default(MyIniFiles.TMyMemIniFile);
            System.Exception E = default(System.Exception);
            try
            {
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_Result.LoadErrorsSupervisorFromFile has started", "", -1);
                __Result = null;
                string ConfigFilePath = System.IO.Path.Combine(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath(), "ErrorsDataConfig.ini");
                ErrorsDataConfigIniFile = new MyIniFiles.TMyMemIniFile(ConfigFilePath, false);

                string sErrorsDataPersistencyHelperAssemblyName = ErrorsDataConfigIniFile.ReadString("ErrorsDataPersistencyHelper", "ErrorsDataPersistencyHelperAssemblyName", "");
                string sErrorsDataPersistencyHelperTypeName = ErrorsDataConfigIniFile.ReadString("ErrorsDataPersistencyHelper", "ErrorsDataPersistencyHelperTypeName", "");
                // The persistency helper's names are read from the ErrorsDataPersistencyHelper
                // section.
                ErrorsDataEnginePersistencyInf.IErrorsDataPersistencyHelper pErrorsDataPersistencyHelper = Lra_Functions.Units.Lra_Functions.CreateInstanceFromAssembly(sErrorsDataPersistencyHelperAssemblyName, sErrorsDataPersistencyHelperTypeName) as ErrorsDataEnginePersistencyInf.IErrorsDataPersistencyHelper;

                ErrorsDataSupervisorInf.TErrorsDataSupervisorAbstract pErrorsSupervisor = null;
                try
                {
                    // For resultIndex 3 and ResultDBPath "C:\ws", the file read is
                    // "C:\ws\ErrorsDataSupervisor3.xml".
                    string sErrorsSupervisorPath = ResultDBPath + "\\" + "ErrorsDataSupervisor" + Borland.Vcl.Units.SysUtils.IntToStr(resultIndex) + ".xml";
                    if (File.Exists(sErrorsSupervisorPath))
                    {
                        pErrorsSupervisor = pErrorsDataPersistencyHelper.DepersistSupervisor(sErrorsSupervisorPath);
                        pErrorsSupervisor.ReadFromFile(sErrorsSupervisorPath);
                    }
                }
                catch (Exception ex)
                {
                    // Read failures are logged and a supervisor half read is dropped, so the
                    // caller builds a new one.
                    object oException = (ex is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
                    Borland.Delphi.Units.System.ExceptObject = oException;
                    this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception caught within TLra_Result.LoadErrorsSupervisorFromFile while loading the ErrorsDataSupervisor for result: " + this.m_ResultName + ". Setting the result Errors data supervisor to nil.", "", -1);
                    pErrorsSupervisor = null;
                    Borland.Delphi.Units.System.ExceptObject = null;
                }

                if (pErrorsSupervisor != null)
                {
                    // Set the ErrorsSupervisor's DataProvider according to the configuration file
                    // 
                    string sErrorsDataProviderAssemblyName = ErrorsDataConfigIniFile.ReadString(
                        "ErrorsDataProvider", "ErrorsDataProviderAssemblyName", "");
                    string sErrorsDataProviderTypeName = ErrorsDataConfigIniFile.ReadString(
                        "ErrorsDataProvider", "ErrorsDataProviderTypeName", "");
                    // The errors supervisor uses the same ISLADataProvider interface as the SLA
                    // supervisor. Only the concrete type differs, and it is taken from the
                    // ErrorsDataProvider section.
                    SLADataProviderInf.ISLADataProvider pErrorsDataProvider = Lra_Functions.Units.Lra_Functions.CreateInstanceFromAssembly(sErrorsDataProviderAssemblyName, sErrorsDataProviderTypeName) as SLADataProviderInf.ISLADataProvider;
                    pErrorsDataProvider.Init(this);
                    pErrorsSupervisor.SetDataProvider(pErrorsDataProvider);
                }
                __Result = pErrorsSupervisor;
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_Result.LoadErrorsSupervisorFromFile has ended", "", -1);
            }
            catch (Exception ex)
            {
                Borland.Delphi.Units.System.ExceptObject = ex;
                E = ex;
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TLra_Result.LoadErrorsSupervisorFromFile(). Throwing Exception.", E);
                throw new System.Exception("TLra_Result.LoadErrorsSupervisorFromFile terminated abnormally.", E);
            }
            return __Result;
        }

        /// <summary>
        /// Writes SLAConfigString to SLAConfiguration.xml in this result's SLARules directory,
        /// creating the directory when it does not exist. An empty configuration string writes
        /// nothing. SaveToFile calls this only when the string is non-empty. Other failures are
        /// logged and rethrown wrapped.
        /// </summary>
        internal void UpdateSLAConfigDir()
        {
            System.Exception E = default(System.Exception);
            System.IO.StreamWriter pStreamWriter = default(System.IO.StreamWriter);
            try
            {
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_Result.UpdateSLAConfigDir has started", "", -1);
                try
                {
                    // On an early return the finally block still runs with a null writer. It
                    // closes nothing and only passes the null through FreeAndNil.
                    if (Borland.Delphi.Units.System.CompareStr(this.SLAConfigString, Borland.Vcl.Units.SysUtils.EmptyStr) == 0)
                    {
                        this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_Result.UpdateSLAConfigDir: The result SLA configuration string is empty. exiting the procedure.", "", -1);
                        Borland.Delphi.Units.System.ExceptObject = null;
                        return;
                    }
                    string sSLADirPath = Borland.Vcl.Units.SysUtils.EmptyStr;
                    // The directory label is keyed by the database id. With m_ResIdInDB 7 the
                    // label is "SLARules7".
                    string sDirLabel = "SLARules" + Borland.Vcl.Units.SysUtils.IntToStr(this.m_ResIdInDB);
                    sSLADirPath = ((TLra_ResultMgr)(this.m_Father)).DirsCollection.GetDirPath(sDirLabel);
                    // A trailing delimiter is removed because a single backslash is appended
                    // below; without this the path would contain a doubled separator.
                    sSLADirPath = Borland.Vcl.Units.SysUtils.ExcludeTrailingPathDelimiter(sSLADirPath);
                    // When the directory exists, the file is opened with append set to false, so
                    // any earlier SLAConfiguration.xml is overwritten rather than extended.
                    if (Borland.Vcl.Units.SysUtils.DirectoryExists(sSLADirPath))
                        pStreamWriter = new StreamWriter(sSLADirPath + "\\" + Borland.Vcl.Units.SysUtils.ExtractFileName("SLAConfiguration.xml"), false);
                    else
                    {
                        // MakeDir registers the directory under the same label and returns its
                        // full path, which is then used to build the file path.
                        string sSLADirFullPath = ((TLra_ResultMgr)(this.m_Father)).DirsCollection.MakeDir(sDirLabel, sDirLabel);
                        string sSLAConfigPath = sSLADirFullPath + "\\" + "SLAConfiguration.xml";
                        pStreamWriter = new StreamWriter(sSLAConfigPath);
                    }
                    // The whole configuration string is written in one call.
                    pStreamWriter.Write(this.SLAConfigString);
                }
                finally
                {
                    // The writer is null when the method returned early or when opening the file
                    // threw, so Close is guarded.
                    if (pStreamWriter != null)
                        pStreamWriter.Close();
                    object oStreamWriter = pStreamWriter;
                    Borland.Vcl.Units.SysUtils.FreeAndNil(ref oStreamWriter);
                    pStreamWriter = oStreamWriter as System.IO.StreamWriter;
                }
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_Result.UpdateSLAConfigDir has ended", "", -1);
            }
            catch (Exception ex)
            {
                // A failure while choosing the directory or writing the file is logged, then
                // rethrown wrapped in a new Exception that keeps the original.
                Borland.Delphi.Units.System.ExceptObject = ex;
                E = ex;
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TLra_Result.UpdateSLAConfigDir(). Throwing Exception.", E);
                throw new System.Exception("TLra_Result.UpdateSLAConfigDir terminated abnormally.", E);
            }
        }

        /// <summary>
        /// Builds a fresh errors-data supervisor. A data provider and a supervisor are created from
        /// the ErrorsDataProvider and ErrorsDataSupervisor sections of ErrorsDataConfig.ini, and
        /// the provider is bound to this result before it is attached. Unlike CreateSLASupervisor,
        /// no rules or configuration text are loaded. Failures are logged and rethrown wrapped.
        /// </summary>
        internal ErrorsDataSupervisorInf.TErrorsDataSupervisorAbstract CreateErrorsSupervisor()
        {
            ErrorsDataSupervisorInf.TErrorsDataSupervisorAbstract __Result = default(ErrorsDataSupervisorInf.TErrorsDataSupervisorAbstract);
            MyIniFiles.TMyMemIniFile pErrorsDataConfigFile = default(MyIniFiles.TMyMemIniFile);
            System.Exception E = default(System.Exception);
            try
            {
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_Result.CreateErrorsSupervisor has started", "", -1);
                string ConfigFilePath = System.IO.Path.Combine(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath(), "ErrorsDataConfig.ini");
                pErrorsDataConfigFile = new MyIniFiles.TMyMemIniFile(ConfigFilePath, false);

                string sErrorsDataProviderAssemblyName = pErrorsDataConfigFile.ReadString(
                    "ErrorsDataProvider", "ErrorsDataProviderAssemblyName", "");
                string sErrorsDataProviderTypeName = pErrorsDataConfigFile.ReadString(
                    "ErrorsDataProvider", "ErrorsDataProviderTypeName", "");
                SLADataProviderInf.ISLADataProvider pErrorsDataProvider = Lra_Functions.Units.Lra_Functions.CreateInstanceFromAssembly(sErrorsDataProviderAssemblyName, sErrorsDataProviderTypeName) as SLADataProviderInf.ISLADataProvider;
                // The provider is initialised with this result before the supervisor is created,
                // so it is ready when it is attached.
                pErrorsDataProvider.Init(this);

                string sErrorsDataSupervisorAssemblyName = pErrorsDataConfigFile.ReadString("ErrorsDataSupervisor",
                    "ErrorsDataSupervisorAssemblyName", "");
                string sErrorsDataSupervisorTypeName = pErrorsDataConfigFile.ReadString("ErrorsDataSupervisor",
                    "ErrorsDataSupervisorTypeName", "");
                ErrorsDataSupervisorInf.TErrorsDataSupervisorAbstract pErrorsDataSupervisor = Lra_Functions.Units.Lra_Functions.CreateInstanceFromAssembly(sErrorsDataSupervisorAssemblyName, sErrorsDataSupervisorTypeName) as ErrorsDataSupervisorInf.TErrorsDataSupervisorAbstract;
                pErrorsDataSupervisor.SetDataProvider(pErrorsDataProvider);

                __Result = pErrorsDataSupervisor;
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_Result.CreateErrorsSupervisor has ended", "", -1);
            }
            catch (Exception ex)
            {
                Borland.Delphi.Units.System.ExceptObject = ex;
                E = ex;
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TLra_Result.CreateErrorsSupervisor(). Throwing TSLAException.", E);
                throw new System.Exception("TLra_Result.CreateErrorsSupervisor terminated abnormally.", E);
            }
            return __Result;
        }

        /// <summary>
        /// Returns the manager's WorkSpacePath cut at its last backslash, which is the folder that
        /// contains the workspace file. The kept length is the full length minus the tail returned
        /// by AnsiStrRScan. For example, "C:\ws\a.lra" has 11 characters and the tail "\a.lra" has
        /// 6, leaving "C:\ws". A null tail keeps the whole path, and a null path gives an empty
        /// string.
        /// </summary>
        protected internal string GetResultDBPath()
        {
            string __Result = default(string);
            string sWSPath = ((TLra_ResultMgr)(this.m_Father)).WorkSpacePath;
            string argsSub = Workarounds.Units.Workarounds.AnsiStrRScan(sWSPath, '\\');
            int iLength = (sWSPath?.Length ?? 0) - (argsSub?.Length ?? 0);
            if (sWSPath == null)
                sWSPath = string.Empty;
            if (iLength > sWSPath.Length)
                sWSPath = sWSPath.PadRight(iLength);
            else
                sWSPath = sWSPath.Substring(0, iLength);
            __Result = sWSPath;
            return __Result;
        }

        /// <summary>
        /// Returns the manager's WorkSpacePath unchanged. ResultDBPath, by contrast, strips the
        /// last path segment.
        /// </summary>
        protected internal string GetResultWSPath()
        {
            string __Result = default(string);
            string sResultWSPath = ((TLra_ResultMgr)(this.m_Father)).WorkSpacePath;
            __Result = sResultWSPath;
            return __Result;
        }

        /// <summary>
        /// Computes m_DefaultGranularity from the length of time being shown. It starts with the
        /// metadata end time. With edge filtering on, it uses min(FEEndTime, EndTime) minus
        /// FEStartTime instead, so FEStart 100, FEEnd 900 and EndTime 600 give 500. When the global
        /// filter limits time, the filter's span may shrink this further.
        /// AdvicedGranularityForTimeRange then turns the final range into a granularity.
        /// </summary>
        protected internal void SetDefaultGranularity()
        {
            int iTransactionsTimeRange = GetMetadataHandle().EndTime;
            if (TimeEdgeFilterInfo.bFilterEdges)
            {
                int FEStartTime = TimeEdgeFilterInfo.FEStartTime;
                // The edge end is capped at the metadata end time, so an edge window that runs
                // past the data cannot widen the range.
                int FEEndTime = global::System.Math.Min(TimeEdgeFilterInfo.FEEndTime, GetMetadataHandle().EndTime);
                iTransactionsTimeRange = FEEndTime - FEStartTime;
            }
            int timeRange = iTransactionsTimeRange;
            // A time filter can only narrow the range. The span of its first time value replaces
            // the range only when it is smaller, and an empty or missing time dimension leaves the
            // range unchanged.
            if (this.m_GlobalFilter.IsTimeFilterd())
            {
                int OldTimeRangeFromMaxTime = timeRange;
                dimension.TLra_Dimension TimeDimObj = (dimension.TLra_Dimension)m_GlobalFilter.GetDimensionObj(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:TIME_DIM_NAME"));
                if (TimeDimObj != null && !TimeDimObj.IsEmpty())
                {
                    LRTypes.TRangePair RangeInterval = default(LRTypes.TRangePair);
                    TimeDimObj.GetDimensionValue(0, ref RangeInterval);
                    // The span is rounded and kept at 1 or more. A filter from 20 to 120.4 gives
                    // 100, which replaces 500. A zero-width filter gives 1. The checked conversion
                    // throws if the rounded span does not fit in a long.
                    timeRange = (int)global::System.Math.Max(checked((long)System.Math.Round(RangeInterval.max - RangeInterval.min)), 1L);
                    if (OldTimeRangeFromMaxTime < timeRange)
                        timeRange = OldTimeRangeFromMaxTime;
                }
            }
            // The same range always produces the same granularity, so the default depends only on
            // the metadata end time, the edge filter and the time filter.
            this.m_DefaultGranularity = Lra_Functions.Units.Lra_Functions.AdvicedGranularityForTimeRange(timeRange);
        }

        /// <summary>
        /// set the default response time Granularity
        /// </summary>
        protected internal void SetDefaultReponseTime()
        {
            int iFilterMaxResponseTime;
            float fMinResponseTime;
            float fMaxResponseTime;
            float fDecreesCoeff;
            int iFilterDecreesCoeff;
            // Reads the response-time dimension from the global metadata. When the dimension is
            // absent, m_DefaultResponseTime is left untouched.
            dimension.TLra_Dimension pResponseTimeDimObj = ((graphmetadatainfo.TGalratra_DimensionMetaDataInfo)GlobalMetadata).GetDimensionObj(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:TRANSACTION_RESPONSE_TIME_DIMENSION_NAME"));
            // The starting bounds are 1000 for the minimum and 0 for the maximum. The loop widens
            // them: a value below 1000 lowers the minimum, and a value above 0 raises the maximum.
            fMinResponseTime = 1000;
            fMaxResponseTime = 0;
            if (pResponseTimeDimObj != null)
            {
                iFilterDecreesCoeff = 20;
                LRTypes.TRelatedContinuousDimensionValue DimValue = default(LRTypes.TRelatedContinuousDimensionValue);
                // Every value of the dimension is visited. Each value is a range, and its min and
                // max update the running bounds.
                for (iFilterMaxResponseTime = 0; iFilterMaxResponseTime <= pResponseTimeDimObj.DimensionValuesCount - 1; iFilterMaxResponseTime = iFilterMaxResponseTime + 1)
                {
                    pResponseTimeDimObj.GetDimensionValue(iFilterMaxResponseTime, ref DimValue);
                    if (DimValue.Value.min < fMinResponseTime)
                        fMinResponseTime = CheckedToSingle(DimValue.Value.min);
                    if (DimValue.Value.max > fMaxResponseTime)
                        fMaxResponseTime = CheckedToSingle(DimValue.Value.max);
                }
                // The spread is divided by 20. Values spanning 0.5 to 10.5 give (10.5 - 0.5) / 20
                // = 0.5. A dimension with no values keeps the starting bounds and gives (0 - 1000)
                // / 20 = -50. SetTheDefaultValue then picks the table entry.
                fDecreesCoeff = CheckedToSingle((fMaxResponseTime - fMinResponseTime) / (double)iFilterDecreesCoeff);
                this.SetTheDefaultValue(fDecreesCoeff, ref this.m_DefaultResponseTime);
            }
        }

        /// <summary>
        /// Narrows a double to float and throws OverflowException when the result is infinite or
        /// NaN. For example, 1e40 becomes float infinity and throws, while 0.5 passes through
        /// unchanged.
        /// </summary>
        private static float CheckedToSingle(double value)
        {
            float fValue = (float)value;
            if (float.IsInfinity(fValue) || float.IsNaN(fValue))
                throw new OverflowException();
            return fValue;
        }

        /// <summary>
        /// Picks the Granularities table entry just below the first entry greater than val, and
        /// stores it in ValueToSet. If entry k at index 1 to 9 is the first one above val, entry
        /// k-1 is chosen.
        /// </summary>
        protected internal void SetTheDefaultValue(float val, ref float ValueToSet)
        {
            ValueToSet = 0;
            // The scan runs over indices 1 to 9. It stops once Index reaches 10, so entries 0 to 9
            // can be read.
            int Index = 1;
            do
            {
                if (LraResult.Units.LraResult.Granularities[Index] > (float)val)
                {
                    ValueToSet = LraResult.Units.LraResult.Granularities[Index - 1];
                    break;
                }
                Index = Index + 1;
            } while(Index != 10);
            
            // When no entry exceeds val, or when the chosen entry is 0, the result is entry 9. Any
            // other choice below 1 is raised to 1, so the result is never below 1.
            if (ValueToSet == 0.0f)
                ValueToSet = LraResult.Units.LraResult.Granularities[9];
            else if (ValueToSet < 1.0f)
                ValueToSet = 1.0f;
        }

        /// <summary>
        /// Returns the manager's session-wide summary-data flag. bResInSummaryData, by contrast,
        /// exposes this result's own m_ResSDMode.
        /// </summary>
        protected internal bool CheckDataMode()
        {
            bool __Result = default(bool);
            bool pTempBool = ((TLra_ResultMgr)(this.m_Father)).SummaryDataMode;
            __Result = pTempBool;
            return __Result;
        }

        /// <summary>
        /// The time format code is session-wide and always comes from the manager. The loading
        /// constructor passes it to the data builder.
        /// </summary>
        protected internal int GetTimeFormatCode()
        {
            int __Result = default(int);
            int iTempInt = ((TLra_ResultMgr)(this.m_Father)).TimeFormatCode;
            __Result = iTempInt;
            return __Result;
        }

        /// <summary>
        /// Converts the absolute start and end times in place, using ChangeTimesZones with true and
        /// the scenario time zone. Every constructor calls this after setting the absolute times,
        /// whether they came from load information or from an ini file.
        /// </summary>
        protected internal void TimesFromGMT()
        {
            m_ScenarioStartTime.AbsoluteTime = LraTime.Units.LraTime.ChangeTimesZones(this.m_ScenarioStartTime.AbsoluteTime, this.ScenarioTimeZone, true);
            m_ScenarioEndTime.AbsoluteTime = LraTime.Units.LraTime.ChangeTimesZones(this.m_ScenarioEndTime.AbsoluteTime, this.ScenarioTimeZone, true);
        }

        /// <summary>
        /// Applies the reverse conversion, ChangeTimesZones with false, without changing the stored
        /// time. SaveToFile writes this value, so the ini constructor's TimesFromGMT call restores
        /// the in-memory value.
        /// </summary>
        protected internal int StartTimeInGMT()
        {
            int __Result = default(int);
            int iStartTimeInGMT = LraTime.Units.LraTime.ChangeTimesZones(this.m_ScenarioStartTime.AbsoluteTime, this.ScenarioTimeZone, false);
            __Result = iStartTimeInGMT;
            return __Result;
        }

        /// <summary>
        /// Gives the end-time counterpart of StartTimeInGMT, also used by SaveToFile.
        /// </summary>
        protected internal int EndTimeInGMT()
        {
            int __Result = default(int);
            int iEndTimeInGMT = LraTime.Units.LraTime.ChangeTimesZones(this.m_ScenarioEndTime.AbsoluteTime, this.ScenarioTimeZone, false);
            __Result = iEndTimeInGMT;
            return __Result;
        }

        /// <summary>
        /// Returns the session's relative start and end times from the manager, not this result's
        /// own scenario times.
        /// </summary>
        protected internal void GetSessionTimes(ref int iStartTime, ref int iEndTime)
        {
            TLra_ResultMgr ResultsMgrObj = (TLra_ResultMgr)m_Father;
            iStartTime = ResultsMgrObj.m_SessionStartTime.RelativeTime;
            iEndTime = ResultsMgrObj.m_SessionEndTime.RelativeTime;
        }

        /// <summary>
        /// Uses m_ResultTDName when iTestID is not -1, and m_ResultName otherwise. It then keeps
        /// only the file name without its extension.
        /// </summary>
        protected internal string GetTestName()
        {
            string __Result = default(string);
            string sTestName;
            if (this.IsFromQualityCenter())
                sTestName = m_ResultTDName;
            else
                sTestName = m_ResultName;

            // For "C:\res\run1.lrr" the test name is "run1".
            sTestName = Borland.Vcl.Units.SysUtils.ChangeFileExt(Borland.Vcl.Units.SysUtils.ExtractFileName(sTestName), "");
            __Result = sTestName;
            return __Result;
        }

        /// <summary>
        /// Loads a result through the manager's data builder, then copies the builder's load
        /// information into this object. The builder is configured before Load. If Load fails, a
        /// message box names the result and the exception is rethrown. Every later step depends on
        /// rLoadInfo from that load. The SLA configuration, logger, database id and both
        /// supervisors are set up only when the import status is 0.
        /// </summary>
        public TLra_Result(string ResultName, string CombResName, System.MarshalByRefObject Father)
        {
            Borland.Vcl.TPersistentHelper.Create(this);
            m_TestID = -1;
            m_RunID = -1;
            this.m_ResultName = ResultName;
            this.m_EventMetaData = new dimension.TLra_RCDimensionData();
            LraDataBuilder.TLraDataBuilder pLraDataBuilder = default(LraDataBuilder.TLraDataBuilder);
            TLra_ResultMgr ResultMgrObj = default(TLra_ResultMgr);
            System.Exception E = default(System.Exception);
            System.Exception E2 = default(System.Exception);
            // The database name swaps the extension of CombResName for "mdb". For "run.lrr" the
            // tail is ".lrr", Copy keeps the first 7 - 4 + 1 = 4 characters, "run.", and the
            // result is "run.mdb".
            string sExtension = Workarounds.Units.Workarounds.AnsiStrRScan(CombResName, '.');
            this.m_ResultDBName = Borland.Delphi.Units.System.Copy(CombResName, 1, (CombResName?.Length ?? 0) - (sExtension?.Length ?? 0) + 1) + "mdb";
            this.m_Father = Father;
            // The ProTune flag is read from the result file's own ini "Scenario" section before
            // loading starts.
            this.m_IsProTuneResult = IsResultProTune(TLra_ResultClass.Instance, ResultName);
            ResultMgrObj = (TLra_ResultMgr)m_Father;
            string sFileLabel;
            StreamReader pSLAStreamReader;
            try
            {
                // The builder is shared by the manager. Its web granularity data, event metadata,
                // result count and time format code are set before Load, which reads them.
                pLraDataBuilder = ResultMgrObj.DataBaseBuilder;
                pLraDataBuilder.SetWebGranularityData(ResultMgrObj.DataCollectionInfo);
                pLraDataBuilder.SetEventMetaData(this.m_EventMetaData);
                pLraDataBuilder.NumResults = this.GetAllResultNamesInDB().Count;
                pLraDataBuilder.TimeFormatCode = this.TimeFormatCode;
                // A DataCreationMode of 1 in the manager's settings marks this result as summary
                // data. That flag is passed to Load and decides the mode written back below.
                this.m_ResSDMode = ResultMgrObj.DataCollectionInfo.DataCreationMode == 1;
                try
                {
                    pLraDataBuilder.Load(ResultName, this.m_ResSDMode, true);
                }
                finally
                {
                }
            }
            catch (ELra_ResultError ex)
            {
                // An ELra_ResultError is rethrown as is, without the message box shown for other
                // failures.
                Borland.Delphi.Units.System.ExceptObject = ex;
                ELra_ResultError E3 = ex;
                throw;
            }
            catch (Exception ex)
            {
                // Other failures show the CANT_OPEN_DIR message with the result name and are then
                // rethrown, so no TLra_Result object is produced.
                object oException = (ex is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
                Borland.Delphi.Units.System.ExceptObject = oException;
                Lra_Functions.Units.Lra_Functions.MyMessageBox(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:CANT_OPEN_DIR") + ResultName, Borland.Vcl.Units.Forms.Application.Title, 64);
                throw;
            }

            // Initialize the Global filter object
            m_GlobalFilter = new filterdata.TLra_FilterData();

            // The global filter must exist first, because this call adds to
            // GlobalFilter.DimeFunction.
            InitializeGlobalFilterFromGlobalMetadata(this.GlobalMetadata);

            // Update some variables from the DataBaseBuilder's load information
            this.m_ResultGUID = pLraDataBuilder.rLoadInfo.ResultGUID;
            // The time zone, daylight saving offset and scenario times are copied from the
            // builder's load information. The absolute times are converted by TimesFromGMT just
            // below.
            this.m_ScenarioTimeZone = pLraDataBuilder.rLoadInfo.ScenarioTimeZone;
            this.m_DaylightSavingSecsAddition = pLraDataBuilder.rLoadInfo.DaylightSavingSecsAddition;
            this.m_ScenarioStartTime.RelativeTime = pLraDataBuilder.rLoadInfo.ScenarioStartTime.RelativeTime;
            this.m_ScenarioStartTime.AbsoluteTime = pLraDataBuilder.rLoadInfo.ScenarioStartTime.AbsoluteTime;
            this.m_ScenarioEndTime.RelativeTime = pLraDataBuilder.rLoadInfo.ScenarioEndTime.RelativeTime;
            this.m_ScenarioEndTime.AbsoluteTime = pLraDataBuilder.rLoadInfo.ScenarioEndTime.AbsoluteTime;
            this.m_WebGranularity = pLraDataBuilder.rLoadInfo.DataCollectionCfg.iWebGranu;
            this.m_LogFileName = pLraDataBuilder.rLoadInfo.ErrorsLogFileName;
            // Get the scenario summary information
            this.m_ScenarioSummaryInfo = pLraDataBuilder.rLoadInfo.ScenarioSummaryInfo;
            // Because all the time information is designed to be from 0 rather then from GMT we need to convert the GMT to local time as described.
            TimesFromGMT();
            // The following three fields were loaded earlier, but we rather perform this "double Assignment" because of it uniformity with the times fields in the interface.
            this.TimeEdgeFilterInfo.bFilterEdges = pLraDataBuilder.rLoadInfo.bFilterEdges;
            // The edge filter start and end are copied from the same load information.
            // GetRelevantTime and SetDefaultGranularity later read them.
            this.TimeEdgeFilterInfo.FEStartTime = pLraDataBuilder.rLoadInfo.FEStartTime;
            this.TimeEdgeFilterInfo.FEEndTime = pLraDataBuilder.rLoadInfo.FEEndTime;

            // A non-zero EndLoadMode stops the SLA and supervisor setup below.
            this.m_ImportEndStatus = (int)pLraDataBuilder.rLoadInfo.EndLoadMode;
            this.m_FatalError = pLraDataBuilder.rLoadInfo.sFatalError;
            // When aggregation was used, the session is marked with DataCreationMode 3. Otherwise
            // it gets 1 or 2, depending on the summary-data flag. GetAggFieldsUI chooses its field
            // list from this value.
            if (pLraDataBuilder.rLoadInfo.AggUsed)
            {
                ResultMgrObj.DataCollectionInfo.DataCreationMode = 3;
                // Only a positive automatic aggregation granularity copies the per-type
                // aggregation flags. It also sets BaseAggGran, which GetMTDGroupAggregation
                // returns for aggregated groups.
                if (pLraDataBuilder.rLoadInfo.iAutoAggGranu > 0)
                {
                    ResultMgrObj.DataCollectionInfo.AggIgnoreFields = "Vuser ID";
                    ResultMgrObj.DataCollectionInfo.AggIgnoreUIFields = "VuserID";
                    ResultMgrObj.DataCollectionInfo.bAggOnTrnas = pLraDataBuilder.rLoadInfo.DataCollectionCfg.bAggOnTrnas;
                    ResultMgrObj.DataCollectionInfo.bAggOnDataPoints = pLraDataBuilder.rLoadInfo.DataCollectionCfg.bAggOnDataPoints;
                    ResultMgrObj.DataCollectionInfo.bAggOnWeb = pLraDataBuilder.rLoadInfo.DataCollectionCfg.bAggOnWeb;
                    ResultMgrObj.DataCollectionInfo.bAggOnMon = pLraDataBuilder.rLoadInfo.DataCollectionCfg.bAggOnMon;
                    ResultMgrObj.DataCollectionInfo.bAggOnErrors = pLraDataBuilder.rLoadInfo.DataCollectionCfg.bAggOnErrors;
                    ResultMgrObj.DataCollectionInfo.BaseAggGran = pLraDataBuilder.rLoadInfo.iAutoAggGranu;
                }
            }
            else
            {
                // Set the DataCollectionInfo variables for operation within EEResMgr
                if (this.m_ResSDMode)
                    ResultMgrObj.DataCollectionInfo.DataCreationMode = 1;
                else
                    ResultMgrObj.DataCollectionInfo.DataCreationMode = 2;
            }
            // Only a load that ended with status 0 gets a logger, a database id, the SLA
            // configuration text and supervisors. Otherwise these fields keep their defaults.
            if (ImportEndStatus == 0)
            {
                // The logger is fetched here because CreateSLASupervisor and
                // CreateErrorsSupervisor below write to it.
                this.m_pLogger = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
                this.m_ResIdInDB = ResultMgrObj.GetResultIdByResultName(m_ResultName);
                // close all opened files
                ResultMgrObj.DirsCollection.FreeResources();
                // The directory path and the file name are joined with no separator added here.
                sFileLabel = ResultMgrObj.DirsCollection.GetDirPath("SLARules" + Borland.Vcl.Units.SysUtils.IntToStr(m_ResIdInDB)) + Borland.Vcl.Units.SysUtils.ExtractFileName("SLAConfiguration.xml");
                if (Borland.Vcl.Units.SysUtils.FileExists(sFileLabel))
                {
                    // The whole file is read into m_SLAConfigString. CreateSLASupervisor loads
                    // rules from that string, not from the file.
                    pSLAStreamReader = new StreamReader(sFileLabel);
                    try
                    {
                        this.m_SLAConfigString = pSLAStreamReader.ReadToEnd();
                    }
                    finally
                    {
                        object oStreamReader = pSLAStreamReader;
                        Borland.Vcl.Units.SysUtils.FreeAndNil(ref oStreamReader);
                        pSLAStreamReader = oStreamReader as System.IO.StreamReader;
                    }
                }
                else
                    m_SLAConfigString = Borland.Vcl.Units.SysUtils.EmptyStr;
                // we want even if an exception has been encountered create the TLra_Result objects.
                try
                {
                    // Each supervisor is created in its own try block. A failure in one leaves
                    // that field null, while the result object and the other supervisor are still
                    // built.
                    this.m_SLASupervisor = this.CreateSLASupervisor();
                }
                catch (Exception ex)
                {
                    Borland.Delphi.Units.System.ExceptObject = ex;
                    E = ex;
                    this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception caught within TLra_Result.Create. The session SLA Supervisor was not created properly. Refer to the CreateSLASupervisor function in order to verify the cause. setting the SLASupervisor to nil.", E);
                    this.m_SLASupervisor = null;
                    Borland.Delphi.Units.System.ExceptObject = null;
                }
                try
                {
                    this.m_ErrorsDataSupervisor = this.CreateErrorsSupervisor();
                }
                catch (Exception ex)
                {
                    Borland.Delphi.Units.System.ExceptObject = ex;
                    E2 = ex;
                    this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception caught within TLra_Result.Create. The session Errors Supervisor was not created properly. Refer to the CreateErrorsSupervisor function in order to verify the cause. setting the ErrorsDataSupervisor to nil.", E2);
                    this.m_ErrorsDataSupervisor = null;
                    Borland.Delphi.Units.System.ExceptObject = null;
                }
            }
        }

        /// <summary>
        /// Rebuilds a result from an ini section written by SaveToFile. It reads the identity, the
        /// GMT times, the edge filter, ids, the scenario summary and the global filter. It then
        /// reads the SLA configuration XML. Each supervisor is restored from its saved file, or a
        /// new one is created when none was restored. Unlike the other loading constructors,
        /// failures in CreateSLASupervisor or CreateErrorsSupervisor are not caught here and
        /// propagate to the caller.
        /// </summary>
        public TLra_Result(MyIniFiles.TMyMemIniFile IniFile, string SectionName, System.MarshalByRefObject Father)
        {
            Borland.Vcl.TPersistentHelper.Create(this);
            this.m_Father = Father;
            string sWSFolderName;
            sWSFolderName = ((TLra_ResultMgr)(this.m_Father)).WorkSpacePath;
            this.m_ResultName = IniFile.ReadString(SectionName, "ResultPath", "");
            this.m_ResultGUID = IniFile.ReadString(SectionName, "LRRID", "");
            this.m_ResultTDName = IniFile.ReadString(SectionName, "ResultTDPath", this.m_ResultName);
            // This database name comes from the workspace path, not from a result name. For
            // "C:\ws\a.lra" the tail is ".lra" and the name becomes "C:\ws\a.mdb".
            string LastPathDelimiter = Workarounds.Units.Workarounds.AnsiStrRScan(sWSFolderName, '.');
            this.m_ResultDBName = Borland.Delphi.Units.System.Copy(sWSFolderName, 1, (sWSFolderName?.Length ?? 0) - (LastPathDelimiter?.Length ?? 0) + 1) + "mdb";
            // WebGran defaults to -1 when the key is absent.
            this.m_WebGranularity = IniFile.ReadInteger(SectionName, "WebGran", -1);

            // time zone details
            this.m_ScenarioTimeZone = IniFile.ReadInteger(SectionName, "ScenarioTimeZone", LraTime.Units.LraTime.LRA_TIME_ZONE_MISSING);
            // The time zone defaults to LRA_TIME_ZONE_MISSING and the daylight saving addition
            // defaults to 0.
            this.m_DaylightSavingSecsAddition = IniFile.ReadInteger(SectionName, "DaylightSavingSecsAddition", 0);
            this.m_ScenarioStartTime.AbsoluteTime = IniFile.ReadInteger(SectionName, "ScenarioStartTime", 0);
            // The saved start and end times are in GMT. A missing end defaults to -1 and a missing
            // start defaults to 0.
            this.m_ScenarioEndTime.AbsoluteTime = IniFile.ReadInteger(SectionName, "ScenarioEndTime", -1);

            // Initialize the title start and end scenario times
            this.m_ScenarioStartTime.RelativeTime = 0;
            // The relative end is the difference of the absolute times, computed before
            // TimesFromGMT converts them. Start 1000 and end 4600 give a relative end of 3600.
            this.m_ScenarioEndTime.RelativeTime = this.m_ScenarioEndTime.AbsoluteTime - this.m_ScenarioStartTime.AbsoluteTime;

            // A missing ResInSD key means the result is not in summary-data mode.
            this.m_ResSDMode = IniFile.ReadBool(SectionName, "ResInSD", false);
            TimesFromGMT();

            // Edge Filter details
            this.TimeEdgeFilterInfo.bFilterEdges = IniFile.ReadBool(SectionName, "FilterEdge", false);
            this.TimeEdgeFilterInfo.FEStartTime = IniFile.ReadInteger(SectionName, "FSartTime", 0);
            // The saved start key is spelled "FSartTime", matching SaveToFile. FEndTime falls back
            // to the relative end computed above.
            this.TimeEdgeFilterInfo.FEEndTime = IniFile.ReadInteger(SectionName, "FEndTime", this.m_ScenarioEndTime.RelativeTime);
            this.m_TestID = IniFile.ReadInteger(SectionName, "TDTestID", -1);
            this.m_RunID = IniFile.ReadInteger(SectionName, "TDRunID", -1);
            this.m_IsProTuneResult = IniFile.ReadBool(SectionName, "IsProTuneResult", false);
            // Only the exact string "Goal Oriented" selects the goal-oriented summary fields. Any
            // other value, including a missing key, is treated as a manual scenario.
            if (Borland.Delphi.Units.System.CompareStr(IniFile.ReadString(SectionName, "Scenario Type", ""), "Goal Oriented") == 0)
            {
                this.m_ScenarioSummaryInfo.ScenarioType = LRTypes.TLra_ScenarioType.gsGoalOriented;
                this.m_ScenarioSummaryInfo.LoadBehavior = IniFile.ReadString(SectionName, "Load Behavior", "");
                this.m_ScenarioSummaryInfo.ScenarioDuration = IniFile.ReadString(SectionName, "Scenario Duration", "");
                this.m_ScenarioSummaryInfo.GoalProfileName = IniFile.ReadString(SectionName, "Goal Profile Name", "");
                this.m_ScenarioSummaryInfo.Goal = IniFile.ReadString(SectionName, "Goal", "");
                this.m_ScenarioSummaryInfo.MinNumVusers = IniFile.ReadString(SectionName, "Min Number of Vusers", "");
                this.m_ScenarioSummaryInfo.MaxNumVusers = IniFile.ReadString(SectionName, "Max Number of Vusers", "");
            }
            else
            {
                this.m_ScenarioSummaryInfo.ScenarioType = LRTypes.TLra_ScenarioType.gsManual;
                this.m_ScenarioSummaryInfo.ScheduleName = IniFile.ReadString(SectionName, "Schedule Name", "");
                this.m_ScenarioSummaryInfo.Mode = IniFile.ReadString(SectionName, "Mode", "");
                this.m_ScenarioSummaryInfo.LoadBehavior = IniFile.ReadString(SectionName, "Load Behavior", "");
                this.m_ScenarioSummaryInfo.ScenarioDuration = IniFile.ReadString(SectionName, "Scenario Duration", "");
            }
            this.m_GlobalFilter = new filterdata.TLra_FilterData();
            int NumFilters = IniFile.ReadInteger(SectionName, "NumFilters", 0);
            // NumFilters tells the filter how many saved dimensions to read from the
            // "<section>_GLOBALFILTER" section.
            this.m_GlobalFilter.ReadFromFile(IniFile, NumFilters, SectionName + "_GLOBALFILTER", "DimensionFunctions");

            // No event metadata is restored from the ini file.
            this.m_EventMetaData = null;

            this.m_pLogger = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
            // The database id selects the SLARules directory, so it must be known before the
            // configuration file is located.
            this.m_ResIdInDB = ((TLra_ResultMgr)(m_Father)).GetResultIdByResultName(m_ResultName);
            string sDirLabel = ((TLra_ResultMgr)(this.m_Father)).DirsCollection.GetDirPath("SLARules" + Borland.Vcl.Units.SysUtils.IntToStr(m_ResIdInDB)) + Borland.Vcl.Units.SysUtils.ExtractFileName("SLAConfiguration.xml");
            if (!Borland.Vcl.Units.SysUtils.FileExists(sDirLabel))
                this.m_SLAConfigString = Borland.Vcl.Units.SysUtils.EmptyStr;
            else
            {
                StreamReader pSLAStreamReader = new StreamReader(sDirLabel);
                this.m_SLAConfigString = pSLAStreamReader.ReadToEnd();
                object oStreamReader = pSLAStreamReader;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref oStreamReader);
                pSLAStreamReader = oStreamReader as System.IO.StreamReader;
            }

            // we want even if an exception has been encountered create the TLra_Result object.
            this.m_SLASupervisor = null;
            // The manager's result count at this moment is used as the index of the saved
            // supervisor files. With 2 results already registered, SLASupervisor2.xml and
            // ErrorsDataSupervisor2.xml are read.
            int iResultIndex = ((TLra_ResultMgr)(m_Father)).GetResultCount();
            this.m_SLASupervisor = LoadSupervisorFromFile(iResultIndex);
            // CreateSLASupervisor runs only when nothing was restored. The same fallback follows
            // for the errors supervisor.
            if (this.m_SLASupervisor == null)
                this.m_SLASupervisor = this.CreateSLASupervisor();
            this.m_ErrorsDataSupervisor = null;
            this.m_ErrorsDataSupervisor = this.LoadErrorsSupervisorFromFile(iResultIndex);
            if (this.m_ErrorsDataSupervisor == null)
                this.m_ErrorsDataSupervisor = this.CreateErrorsSupervisor();
        }

        /// <summary>
        /// Builds a result from load information and event metadata supplied by the caller, without
        /// running the data builder. It copies the identity, times and edge filter from rLoadInfo,
        /// reads the SLA configuration XML from the SLARules directory, and creates fresh
        /// supervisors. A failure in either supervisor is caught and leaves that field null.
        /// </summary>
        public TLra_Result(string ResultName, string CombResName, System.MarshalByRefObject Father, LRTypes.LoadInfoRec rLoadInfo, dimension.TLra_RCDimensionData EventMetaData)
        {
            Borland.Vcl.TPersistentHelper.Create(this);
            this.m_ResultName = ResultName;
            this.m_EventMetaData = EventMetaData;
            System.Exception E = default(System.Exception);
            System.Exception E2 = default(System.Exception);
            string sExtension = Workarounds.Units.Workarounds.AnsiStrRScan(CombResName, '.');
            this.m_ResultDBName = Borland.Delphi.Units.System.Copy(CombResName, 1, (CombResName?.Length ?? 0) - (sExtension?.Length ?? 0) + 1) + "mdb";
            this.m_TestID = -1;
            this.m_RunID = -1;
            this.m_Father = Father;
            // The summary-data flag comes from the manager's current DataCreationMode, where 1
            // means summary data.
            this.m_ResSDMode = ((TLra_ResultMgr)m_Father).DataCollectionInfo.DataCreationMode == 1;
            // Initialize the Global filter object
            this.m_GlobalFilter = new filterdata.TLra_FilterData();

            // The global filter is created just above, so this call can add default dimension
            // functions to it.
            InitializeGlobalFilterFromGlobalMetadata(this.GlobalMetadata);

            // Update some variables from the Loader's load information
            this.m_ResultGUID = rLoadInfo.ResultGUID;
            this.m_ScenarioTimeZone = rLoadInfo.ScenarioTimeZone;
            this.m_ScenarioStartTime.RelativeTime = rLoadInfo.ScenarioStartTime.RelativeTime;
            this.m_ScenarioStartTime.AbsoluteTime = rLoadInfo.ScenarioStartTime.AbsoluteTime;
            this.m_ScenarioEndTime.RelativeTime = rLoadInfo.ScenarioEndTime.RelativeTime;
            this.m_ScenarioEndTime.AbsoluteTime = rLoadInfo.ScenarioEndTime.AbsoluteTime;
            this.m_ScenarioSummaryInfo = rLoadInfo.ScenarioSummaryInfo;
            // Because all the time information is designed to be from 0 rather then from GMT we need to convert the GMT to local time as described.
            TimesFromGMT();
            // The following three fields were loaded earlier, but we rather perform this "double Assignment" because of it uniformity with the times fields in the interface.
            this.TimeEdgeFilterInfo.FEStartTime = rLoadInfo.FEStartTime;
            this.TimeEdgeFilterInfo.FEEndTime = rLoadInfo.FEEndTime;
            this.TimeEdgeFilterInfo.bFilterEdges = rLoadInfo.bFilterEdges;

            // Unlike the loading constructor, the logger and database id are always set here.
            this.m_pLogger = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
            this.m_ResIdInDB = ((TLra_ResultMgr)(m_Father)).GetResultIdByResultName(m_ResultName);
            string sDirLabel = ((TLra_ResultMgr)(this.m_Father)).DirsCollection.GetDirPath("SLARules" + Borland.Vcl.Units.SysUtils.IntToStr(m_ResIdInDB)) + Borland.Vcl.Units.SysUtils.ExtractFileName("SLAConfiguration.xml");
            if (!Borland.Vcl.Units.SysUtils.FileExists(sDirLabel))
                m_SLAConfigString = Borland.Vcl.Units.SysUtils.EmptyStr;
            else
            {
                StreamReader pSLAStreamReader = new StreamReader(sDirLabel);
                this.m_SLAConfigString = pSLAStreamReader.ReadToEnd();
                object oStreamReader = pSLAStreamReader;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref oStreamReader);
                pSLAStreamReader = oStreamReader as System.IO.StreamReader;
            }

            // we want even if an exception has been encountered create the TLra_Result objects.
            try
            {
                // Each supervisor is built independently, and a failure is logged while the object
                // is still created.
                this.m_SLASupervisor = this.CreateSLASupervisor();
            }
            catch (Exception ex)
            {
                Borland.Delphi.Units.System.ExceptObject = ex;
                E = ex;
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception caught within TLra_Result.Create. The session SLA Supervisor was not created properly. Refer to the CreateSLASupervisor function in order to verify the cause. setting the SLASupervisor to nil.", E);
                this.m_SLASupervisor = null;
                Borland.Delphi.Units.System.ExceptObject = null;
            }
            try
            {
                this.m_ErrorsDataSupervisor = this.CreateErrorsSupervisor();
            }
            catch (Exception ex)
            {
                Borland.Delphi.Units.System.ExceptObject = ex;
                E2 = ex;
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception caught within TLra_Result.Create. The session Errors Supervisor was not created properly. Refer to the CreateErrorsSupervisor function in order to verify the cause. setting the ErrorsDataSupervisor to nil.", E2);
                this.m_ErrorsDataSupervisor = null;
                Borland.Delphi.Units.System.ExceptObject = null;
            }
        }

        /// <summary>
        /// Frees the global filter and drops the references to both supervisors. Disposed_ turns
        /// later calls into no-ops, so the filter is freed once.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                if (this.m_GlobalFilter != null)
                    this.m_GlobalFilter.Free();
                this.m_SLASupervisor = null;
                this.m_ErrorsDataSupervisor = null;

                Disposed_ = true;
            }
        }

        /// <summary>
        /// Copies each dimension-function fragment of the global metadata that GlobalFilter does
        /// not yet contain into the filter as a default entry. A null metadata object does nothing.
        /// </summary>
        public void InitializeGlobalFilterFromGlobalMetadata(graphmetadatainfo.TLra_GlobalMetaDataInfo aGlobalMetadata)
        {
            if (aGlobalMetadata != null)
            {
                bool bAtLeastOneValuefromFuncFound = false;
                for (int i = 0; i <= ((graphmetadatainfo.TGalratra_DimensionMetaDataInfo)aGlobalMetadata).DimeFunc.Count() - 1; i = i + 1)
                {
                    // Only TLra_DimeFuncFragment items are considered, and only when FindMatch
                    // finds no equal entry already in the filter.
                    if (((graphmetadatainfo.TGalratra_DimensionMetaDataInfo)aGlobalMetadata).DimeFunc.get_Items(i) is dimension.TLra_DimeFuncFragment && GlobalFilter.DimeFunction.FindMatch(((graphmetadatainfo.TGalratra_DimensionMetaDataInfo)aGlobalMetadata).DimeFunc.get_Items(i)) < 0)
                    {
                        // A second unmatched fragment in one call throws, so at most one default
                        // fragment is added each time.
                        if (bAtLeastOneValuefromFuncFound == true)
                            throw new Exception("TLra_Result.InitializeGlobalFilterFromGlobalMetadata: Duplication of TLra_DimeFuncFragment in global filter.");
                        dimension.TLra_DimeFuncFragment GraphFunction = (dimension.TLra_DimeFuncFragment)((graphmetadatainfo.TGalratra_DimensionMetaDataInfo)aGlobalMetadata).DimeFunc.get_Items(i);
                        dimension.TLra_DimeFuncFragment DefaultFunction = new dimension.TLra_DimeFuncFragment();
                        // The copy takes the graph fragment's settings, clears its values, then
                        // adds from the graph fragment through AddValue with index 0. The filter
                        // owns the new fragment.
                        DefaultFunction.Assign(GraphFunction);
                        DefaultFunction.ClearAll();
                        DefaultFunction.AddValue(GraphFunction, 0, false);
                        GlobalFilter.DimeFunction.Add(DefaultFunction);
                        bAtLeastOneValuefromFuncFound = true;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the manager's session-wide data collection settings. Nothing is stored per
        /// result.
        /// </summary>
        public LRTypes.DataCollectionCfgRec GetDataCollectionInfo()
        {
            LRTypes.DataCollectionCfgRec __Result = default(LRTypes.DataCollectionCfgRec);
            LRTypes.DataCollectionCfgRec pTempResult;
            pTempResult = ((TLra_ResultMgr)(this.m_Father)).DataCollectionInfo;
            __Result = pTempResult;
            return __Result;
        }

        /// <summary>
        /// Returns AggIgnoreUIFields when the session's DataCreationMode is 3, SummaryAggUIFields
        /// when it is 1, and null for any other mode.
        /// </summary>
        public string GetAggFieldsUI()
        {
            string __Result = default(string);
            LRTypes.DataCollectionCfgRec DataCollectionInfo;
            DataCollectionInfo = this.GetDataCollectionInfo();
            if (DataCollectionInfo.DataCreationMode == 3)
                __Result = DataCollectionInfo.AggIgnoreUIFields;
            else if (DataCollectionInfo.DataCreationMode == 1)
                __Result = DataCollectionInfo.SummaryAggUIFields;

            return __Result;
        }

        /// <summary>
        /// Collects the filter dimensions whose names appear in the comma-separated aggregation
        /// field list, in the filter's dimension order. The names go into FieldsUI, comma-joined,
        /// and the method returns how many matched. With the list "VuserID,Host" and filter
        /// dimensions Host, Time and VuserID, FieldsUI becomes "Host,VuserID" and the result is 2.
        /// </summary>
        public int GetAggFieldsEffected(filterdata.TLra_FilterData FilterObj, ref string FieldsUI)
        {
            dimension.TLra_Dimension DimObj;
            int i;
            Borland.Vcl.TStringList aggFieldsList = new Borland.Vcl.TStringList();
            FieldsUI = "";
            int n = 0;
            try
            {
                string aggFieldsUI = this.GetAggFieldsUI();
                int index;
                Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(aggFieldsUI, aggFieldsList, false);
                for (i = 0; i <= FilterObj.DimensionCount - 1; i = i + 1)
                {
                    DimObj = FilterObj.GetDimensionObj(i);
                    index = aggFieldsList.IndexOf(DimObj.DimensionName);
                    if (index >= 0)
                    {
                        if (Borland.Delphi.Units.System.CompareStr(FieldsUI, "") != 0)
                            FieldsUI = FieldsUI + ",";
                        FieldsUI = FieldsUI + DimObj.DimensionName;
                        n++;
                    }
                }
            }
            finally
            {
                ((Borland.Vcl.TStrings)(aggFieldsList)).Free();
            }
            return n;
        }

        /// <summary>
        /// Builds the edge filter from the manager's session settings (bFilterEdges,
        /// iEdgeStartTime, iEdgeEndTime), not from this result's TimeEdgeFilterInfo.
        /// </summary>
        public LRTypes.TimeEdgeFilterRec GetSesLevelTimeEdgeFilter()
        {
            LRTypes.TimeEdgeFilterRec __Result = default(LRTypes.TimeEdgeFilterRec);
            LRTypes.TimeEdgeFilterRec pTimeFilterInfo = default(LRTypes.TimeEdgeFilterRec);
            LRTypes.DataCollectionCfgRec pDataCollectionCfg = this.GetDataCollectionInfo();

            pTimeFilterInfo.bFilterEdges = pDataCollectionCfg.bFilterEdges;
            pTimeFilterInfo.FEStartTime = pDataCollectionCfg.iEdgeStartTime;
            pTimeFilterInfo.FEEndTime = pDataCollectionCfg.iEdgeEndTime;

            __Result = pTimeFilterInfo;
            return __Result;
        }


        /// <summary>
        /// Asks the shared data builder to unload this result by name, after passing it the
        /// database configuration and directory location. Any failure is swallowed without logging,
        /// so the caller receives no signal either way.
        /// </summary>
        public void RemoveSelfFromDataBase()
        {
            TLra_ResultMgr ResultMgrObj;
            LRTypes.DBConfigRec DBCfgData = default(LRTypes.DBConfigRec);
            try
            {
                ((database.TLra_AdoNet_DatabaseDataModule)(this.GetDatabaseHandle())).GetConfigData(ref DBCfgData);
                ResultMgrObj = (TLra_ResultMgr)(this.m_Father);
                LRTypes.LoadInfoRec tempRecord = ResultMgrObj.DataBaseBuilder.rLoadInfo;
                tempRecord.SetDirsLocation(ResultMgrObj.GetDirsLocation());
                ResultMgrObj.DataBaseBuilder.rDBCfgData = DBCfgData;
                // Unload runs only after rDBCfgData has been set from the current database
                // configuration.
                ResultMgrObj.DataBaseBuilder.UnLoad(m_ResultName);
            }
            catch (Exception ex)
            {
                // The caught exception is recorded and then cleared, so nothing propagates.
                object oException = (ex is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
                Borland.Delphi.Units.System.ExceptObject = oException;
                Borland.Delphi.Units.System.ExceptObject = null;
            }
        }

        /// <summary>
        /// Writes this result to an ini section with the same keys the ini constructor reads. Start
        /// and end are written in GMT through StartTimeInGMT and EndTimeInGMT, so loading them and
        /// applying TimesFromGMT gives back the in-memory values. The global filter is saved to
        /// "&lt;section&gt;_GLOBALFILTER". The SLA configuration is written to its XML file only
        /// when it is non-empty.
        /// </summary>
        public void SaveToFile(MyIniFiles.TMyMemIniFile IniFile, string SectionName)
        {
            IniFile.WriteString(SectionName, "LRRID", this.m_ResultGUID);
            IniFile.WriteString(SectionName, "ResultPath", this.m_ResultName);
            IniFile.WriteString(SectionName, "ResultTDPath", this.m_ResultTDName);
            // NumFilters counts only the non-empty filter dimensions. ReadFromFile uses this
            // number when the section is loaded.
            IniFile.WriteInteger(SectionName, "NumFilters", this.m_GlobalFilter.NotEmptyDimensionCount);
            IniFile.WriteInteger(SectionName, "ScenarioTimeZone", this.m_ScenarioTimeZone);
            IniFile.WriteInteger(SectionName, "DaylightSavingSecsAddition", this.m_DaylightSavingSecsAddition);
            // The GMT conversion is applied only to the value written; the in-memory times are
            // left unchanged.
            IniFile.WriteInteger(SectionName, "ScenarioStartTime", this.StartTimeInGMT());
            IniFile.WriteInteger(SectionName, "ScenarioEndTime", this.EndTimeInGMT());
            IniFile.WriteBool(SectionName, "ResInSD", this.m_ResSDMode);
            IniFile.WriteInteger(SectionName, "WebGran", this.m_WebGranularity);
            IniFile.WriteBool(SectionName, "FilterEdge", this.TimeEdgeFilterInfo.bFilterEdges);
            IniFile.WriteInteger(SectionName, "FSartTime", this.TimeEdgeFilterInfo.FEStartTime);
            IniFile.WriteInteger(SectionName, "FEndTime", this.TimeEdgeFilterInfo.FEEndTime);
            IniFile.WriteInteger(SectionName, "TDTestID", this.m_TestID);
            IniFile.WriteInteger(SectionName, "TDRunID", this.m_RunID);
            IniFile.WriteBool(SectionName, "IsProTuneResult", this.m_IsProTuneResult);
            // The scenario type decides which summary fields are written, matching the branch in
            // the ini constructor. Goal-oriented results store goal and Vuser limits, and manual
            // results store schedule name and mode.
            if (this.m_ScenarioSummaryInfo.ScenarioType == LRTypes.TLra_ScenarioType.gsGoalOriented)
            {
                IniFile.WriteString(SectionName, "Scenario Type", "Goal Oriented");
                IniFile.WriteString(SectionName, "Goal Profile Name", this.m_ScenarioSummaryInfo.GoalProfileName);
                IniFile.WriteString(SectionName, "Goal", this.m_ScenarioSummaryInfo.Goal);
                IniFile.WriteString(SectionName, "Min Number of Vusers", this.m_ScenarioSummaryInfo.MinNumVusers);
                IniFile.WriteString(SectionName, "Max Number of Vusers", this.m_ScenarioSummaryInfo.MaxNumVusers);
                IniFile.WriteString(SectionName, "Load Behavior", this.m_ScenarioSummaryInfo.LoadBehavior);
                IniFile.WriteString(SectionName, "Scenario Duration", this.m_ScenarioSummaryInfo.ScenarioDuration);
            }
            else
            {
                IniFile.WriteString(SectionName, "Scenario Type", "Manual");
                IniFile.WriteString(SectionName, "Schedule Name", this.m_ScenarioSummaryInfo.ScheduleName);
                IniFile.WriteString(SectionName, "Mode", this.m_ScenarioSummaryInfo.Mode);
                IniFile.WriteString(SectionName, "Load Behavior", this.m_ScenarioSummaryInfo.LoadBehavior);
                IniFile.WriteString(SectionName, "Scenario Duration", this.m_ScenarioSummaryInfo.ScenarioDuration);
            }
            // Save the filter
            this.m_GlobalFilter.SaveToFile(IniFile, SectionName + "_GLOBALFILTER", "DimensionFunctions", true);

            // Save the SLA Configuration string
            if (Borland.Delphi.Units.System.CompareStr(this.SLAConfigString, Borland.Vcl.Units.SysUtils.EmptyStr) != 0)
                UpdateSLAConfigDir();
        }

        // This method is used to save attribuets for the template files.
        // Attributes for templates do not include the scenario summary, SLA and errors supervisors configuration and etc.
        public void SaveToTemplateFile(MyIniFiles.TMyMemIniFile IniFile, string SectionName)
        {
            // Unlike SaveToFile, NumFilters here is the full DimensionCount. The filter is saved
            // with false as the last argument, where SaveToFile passes true.
            IniFile.WriteInteger(SectionName, "NumFilters", this.m_GlobalFilter.DimensionCount);
            // Save the filter
            this.m_GlobalFilter.SaveToFile(IniFile, SectionName + "_GLOBALFILTER", "DimensionFunctions", false);
            return;
        }

        /// <summary>
        /// Computes both defaults. SetDefaultGranularity must see the current metadata and filters,
        /// and SetDefaultReponseTime fills m_DefaultResponseTime, which GetDefaultResponseTime
        /// reads.
        /// </summary>
        public void SetDefaultData()
        {
            SetDefaultGranularity();
            SetDefaultReponseTime();
        }

        /// <summary>
        /// With edge filtering on, returns the overlap of the scenario window and the edge window;
        /// otherwise it returns the scenario window. Scenario 0 to 600 with an edge of 60 to 900
        /// gives 60 to 600.
        /// </summary>
        public void GetRelevantTime(ref int OutStart, ref int OutEnd)
        {
            if (TimeEdgeFilterInfo.bFilterEdges)
            {
                OutStart = global::System.Math.Max(this.StartTime.RelativeTime, this.TimeEdgeFilterInfo.FEStartTime);
                OutEnd = global::System.Math.Min(this.EndTime.RelativeTime, this.TimeEdgeFilterInfo.FEEndTime);
            }
            else
            {
                OutStart = this.StartTime.RelativeTime;
                OutEnd = this.EndTime.RelativeTime;
            }
        }

        public database.TLra_DatabaseDataModule GetDatabaseHandle()
        {
            // Obtain the Local Database object from the ResultsMgr
            database.TLra_DatabaseDataModule AResult;
            AResult = ((TLra_ResultMgr)m_Father).GetDatabaseHandle();
            return AResult;
        }

        public metadata_info.TGalratra_MetadataInfo GetMetadataHandle()
        {
            // Obtain the Metadata object from the ResultsMgr
            metadata_info.TGalratra_MetadataInfo AResult;
            AResult = ((TLra_ResultMgr)m_Father).GetMetadataHandle();
            return AResult;
        }

        public graphmetadatainfo.TLra_GlobalMetaDataInfo GetGlobalMetadataHandle()
        {
            // Obtain the Global Metadata object from the ResultsMgr
            graphmetadatainfo.TLra_GlobalMetaDataInfo AResult;
            AResult = ((TLra_ResultMgr)m_Father).GlobalMetadata;
            return AResult;
        }

        /// <summary>
        /// Converts m_DefaultResponseTime, as set by SetDefaultReponseTime, into a value and a time
        /// scale.
        /// </summary>
        public void GetDefaultResponseTime(ref int Val, ref groupbydata.TTimeScaleType TimeScale)
        {
            ConvertToTimeScale(this.m_DefaultResponseTime, ref Val, ref TimeScale);
        }

        /// <summary>
        /// A result counts as coming from the test repository when its test id is anything other
        /// than -1. The first and third constructors set -1, and the ini constructor reads TDTestID
        /// with a default of -1.
        /// </summary>
        public bool IsFromQualityCenter()
        {
            bool __Result = default(bool);
            bool bResultIsFromQC = this.iTestID != -1;
            __Result = bResultIsFromQC;
            return __Result;
        }

        /// <summary>
        /// Picks a display format from the session span and the default time scale. The span uses
        /// the larger of the session end and iExtEndTime, so the default -1 has no effect on a
        /// non-negative end. A span above 3600 gives "hh:nn". Otherwise a seconds scale gives
        /// "hh:nn:ss", and anything else gives "nn:ss". A session from 0 to 4000 gives "hh:nn".
        /// </summary>
        public string GetDefaultTimeFormat(int iExtEndTime = -1)
        {
            string __Result = default(string); 
            int iDefaultTimeGranularity = 0;
            int iStartTime = 0;
            int iEndTime = 0;
            groupbydata.TTimeScaleType vTimeScale = default(groupbydata.TTimeScaleType);
            GetDefaultTimeGranularity(ref iDefaultTimeGranularity, ref vTimeScale, -1);
            GetSessionTimes(ref iStartTime, ref iEndTime);
            iEndTime = global::System.Math.Max(iEndTime, iExtEndTime);
            if (iEndTime - iStartTime > 3600)
                __Result = "hh:nn";
            else if (vTimeScale == groupbydata.TTimeScaleType.gtsSeconds)
                __Result = "hh:nn:ss";
            else
                __Result = "nn:ss";
            return __Result;
        }

        /// <summary>
        /// Only the time scale from GetDefaultTimeGranularity is kept; the granularity value is
        /// discarded.
        /// </summary>
        public groupbydata.TTimeScaleType GetDefaultTimeScale()
        {
            groupbydata.TTimeScaleType __Result = default(groupbydata.TTimeScaleType);
            int vVal = 0;
            groupbydata.TTimeScaleType vTimeScale = default(groupbydata.TTimeScaleType);
            GetDefaultTimeGranularity(ref vVal, ref vTimeScale, -1);
            __Result = vTimeScale;
            return __Result;
        }

        /// <summary>
        /// Returns 1 for a summary-data result or a group not listed in the manager's AggMTDGroups,
        /// and the session's BaseAggGran for a listed group. For example, a listed group with
        /// BaseAggGran 5 gives 5.
        /// </summary>
        public int GetMTDGroupAggregation(string MTDGroupName)
        {
            TLra_ResultMgr ResultMgrObj;
            int __Result = 0;
            if (this.m_ResSDMode)
                __Result = 1;
            else
            {
                ResultMgrObj = (TLra_ResultMgr)m_Father;
                if (ResultMgrObj.AggMTDGroups.IndexOf(MTDGroupName) != -1)
                {
                    LRTypes.DataCollectionCfgRec DataCollectionCfg = ((TLra_ResultMgr)this.m_Father).DataCollectionInfo;
                    __Result = DataCollectionCfg.BaseAggGran;
                }
                else
                    __Result = 1;
            }
            return __Result;
        }

        /// <summary>
        /// A group counts as aggregated when it appears in either AggMTDGroups or AggDiagMTDGroups.
        /// Unlike GetMTDGroupAggregation, summary-data mode does not change the answer.
        /// </summary>
        public bool IsDataForMTDGroupAggregated(string MTDGroupName)
        {
            TLra_ResultMgr ResultMgrObj;
            bool __Result = default(bool);
            ResultMgrObj = (TLra_ResultMgr)m_Father;
            __Result = ResultMgrObj.AggMTDGroups.IndexOf(MTDGroupName) != -1;
            
            if (!__Result)
                // if we have is diag data aggregation check if the MTD group is listed in the diag aggregation mtds
                __Result = ResultMgrObj.AggDiagMTDGroups.IndexOf(MTDGroupName) != -1;

            return __Result;
        }

        /// <summary>
        /// Returns the manager's own list of all result names, not a copy. The loading constructor
        /// uses its Count as the builder's NumResults.
        /// </summary>
        public Borland.Vcl.TStringList GetAllResultNamesInDB()
        {
            Borland.Vcl.TStringList __Result = default(Borland.Vcl.TStringList);
            Borland.Vcl.TStringList pTempList = ((TLra_ResultMgr)(this.m_Father)).AllResultNames;
            __Result = pTempList;
            return __Result;
        }

        public void GetAllResultsUINames(ref Borland.Vcl.TStringList slResultsNames)
        {
            ((TLra_ResultMgr)(this.m_Father)).GetResultsUINames(ref slResultsNames);
        }

        public bool CheckIfInCrossMode()
        {
            bool __Result = default(bool);
            bool pTempBool = ((TLra_ResultMgr)(this.m_Father)).CheckIfInCrossMode();
            __Result = pTempBool;
            return __Result;
        }


        public int GetMinGranularity(string UiName)
        {
            int __Result;
            // [Input]: Name of web page
            // [Output]: Minimum granularity of this web entry
            TLra_ResultMgr res = this.m_Father as TLra_ResultMgr;
            // 5 is the fallback. It is returned as is when automatic web granularity is on, or
            // when neither of the first two loader entries matches.
            int iRes = 5;
            if (!res.DataCollectionInfo.bUseAutoWebGranu)
            {
                int i = 0;
                // Only LoaderGranArray entries 0 and 1 are searched, and the first exact,
                // case-sensitive UIName match wins.
                for (; i < 2; i++)
                {
                    if (Borland.Delphi.Units.System.CompareStr(res.LoaderGranArray[i].UIName, UiName) == 0)
                    {
                        iRes = res.LoaderGranArray[i].GranularyTime;
                        break;
                    }
                }
                // A granularity longer than the scenario is replaced by GetDefaultWebGranularity.
                // With a match of 10 and a relative scenario end of 8, the result becomes the
                // default for a length of 8.
                if (iRes > this.m_ScenarioEndTime.RelativeTime)
                {
                    iRes = Lra_Functions.Units.Lra_Functions.GetDefaultWebGranularity(this.m_ScenarioEndTime.RelativeTime);
                }
            }
            __Result = iRes;
            return __Result;
        }

        public bool CheckIfDataExistForEvent(string EventType)
        {
            return ((TLra_ResultMgr)(this.m_Father)).CheckIfDataExistForEvent(EventType);
        }

        /// <summary>
        /// Returns true when the result file exists and its "Scenario" section's Product value
        /// contains "protune" or "tuning", ignoring case. A missing file or an empty Product value
        /// gives false. For example, "Performance Tuning" is lowercased to "performance tuning" and
        /// matches "tuning".
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static bool IsResultProTune(TLra_ResultClass Self, string LrrFileName)
        {
            MyIniFiles.TMyMemIniFile LrrFile = default(MyIniFiles.TMyMemIniFile);
            bool bResult = false;
            if (Borland.Vcl.Units.SysUtils.FileExists(LrrFileName))
            {
                LrrFile = new MyIniFiles.TMyMemIniFile(LrrFileName, false);
                try
                {
                    string AProdLine = LrrFile.ReadString("Scenario", "Product", "");
                    if (Borland.Delphi.Units.System.CompareStr(AProdLine, "") == 0)
                    {
                        Borland.Delphi.Units.System.ExceptObject = null;
                    }
                    else
                    {
                        AProdLine = Borland.Vcl.Units.SysUtils.LowerCase(AProdLine);
                        // The value is lowercased first, so the search for the two lowercase
                        // substrings ignores case. A non-null position from AnsiStrPos means the
                        // substring was found.
                        bResult = ((Borland.Delphi.Units.System.CompareStr(Workarounds.Units.Workarounds.AnsiStrPos(AProdLine, "protune"), null) != 0) || (Borland.Delphi.Units.System.CompareStr(Workarounds.Units.Workarounds.AnsiStrPos(AProdLine, "tuning"), null) != 0));
                    }
                }
                finally
                {
                    ((Borland.Vcl.TCustomIniFile)LrrFile).Free();
                }
            }
            return bResult;
        }

        /// <summary>
        /// Returns this result's position in the manager's AllResultNames, or -1 when the name is
        /// not there.
        /// </summary>
        public int GetResultIndex()
        {
            int __Result = default(int);
            TLra_ResultMgr ResultMgrObj;
            int iResIndex;
            ResultMgrObj = (TLra_ResultMgr)m_Father;
            iResIndex = ResultMgrObj.AllResultNames.IndexOf(ResultName);
            __Result = iResIndex;
            return __Result;
        }

        [Browsable(false)]
        public string ResultName
        {
            get
            {
                string vResultName = this.m_ResultName;
                return vResultName;
            }
        }

        /// <summary>
        /// The path is recomputed from the manager's WorkSpacePath on every read, so it follows any
        /// change to the workspace.
        /// </summary>
        [Browsable(false)]
        public string ResultDBPath
        {
            get
            {
                string sResultDBName = GetResultDBPath();
                return sResultDBName;
            }
        }

        [Browsable(false)]
        public string ResultWSPath
        {
            get
            {
                string sResultWSPath = GetResultWSPath();
                return sResultWSPath;
            }
        }

        [Browsable(false)]
        public string ResultDBName
        {
            get
            {
                string sResultDbName = this.m_ResultDBName;
                return sResultDbName;
            }
            set
            {
                this.m_ResultDBName = value;
            }
        }

        [Browsable(false)]
        public string ResultGUID
        {
            get
            {
                string sResultGUID = this.m_ResultGUID;
                return sResultGUID;
            }
            set
            {
                this.m_ResultGUID = value;
            }
        }

        /// <summary>
        /// The name is recomputed on each read through GetTestName, so it follows changes to
        /// iTestID and ResultTDName.
        /// </summary>
        [Browsable(false)]
        public string TestName
        {
            get
            {
                string Result = GetTestName();
                return Result;
            }
        }

        [Browsable(false)]
        public int ScenarioTimeZone
        {
            get
            {
                int iResult = this.m_ScenarioTimeZone;
                return iResult;
            }
        }

        [Browsable(false)]
        public int DaylightSavingSecsAddition
        {
            get
            {
                int iResult = this.m_DaylightSavingSecsAddition;
                return iResult;
            }
        }

        /// <summary>
        /// Holds both the relative time, which counts from the scenario start at 0, and the
        /// absolute time after conversion by TimesFromGMT.
        /// </summary>
        [Browsable(false)]
        public LRTypes.TimeRecord StartTime
        {
            get
            {
                LRTypes.TimeRecord iResult = this.m_ScenarioStartTime;
                return iResult;
            }
        }

        [Browsable(false)]
        public LRTypes.TimeRecord EndTime
        {
            get
            {
                LRTypes.TimeRecord iResult = this.m_ScenarioEndTime;
                return iResult;
            }
        }

        [Browsable(false)]
        public LRTypes.TLra_ScenarioSummaryInfo ScenarioSummaryInfo
        {
            get
            {
                LRTypes.TLra_ScenarioSummaryInfo AResult = this.m_ScenarioSummaryInfo;
                return AResult;
            }
        }

        [Browsable(false)]
        public graphmetadatainfo.TLra_GlobalMetaDataInfo GlobalMetadata
        {
            get
            {
                graphmetadatainfo.TLra_GlobalMetaDataInfo __Result = default(graphmetadatainfo.TLra_GlobalMetaDataInfo);
                graphmetadatainfo.TLra_GlobalMetaDataInfo pTempGlobalMetaDataInfo;
                pTempGlobalMetaDataInfo = this.GetGlobalMetadataHandle();
                __Result = pTempGlobalMetaDataInfo;
                return __Result;
            }
        }

        [Browsable(false)]
        public filterdata.TLra_FilterData GlobalFilter
        {
            get
            {
                filterdata.TLra_FilterData pTempGlobalFilter = this.m_GlobalFilter;
                return pTempGlobalFilter;
            }
            set
            {
                this.m_GlobalFilter = value;
            }
        }

        /// <summary>
        /// The answer is delegated to the manager on each read.
        /// </summary>
        [Browsable(false)]
        public bool InCrossMode
        {
            get
            {
                bool bResult = this.CheckIfInCrossMode();
                return bResult;
            }
        }

        [Browsable(false)]
        public System.MarshalByRefObject Father
        {
            get
            {
                System.MarshalByRefObject pFather = this.m_Father;
                return pFather;
            }
        }

        [Browsable(false)]
        public dimension.TLra_RCDimensionData EventMetaData
        {
            get
            {
                dimension.TLra_RCDimensionData __Result = default(dimension.TLra_RCDimensionData);
                dimension.TLra_RCDimensionData pEventMetaData = this.m_EventMetaData;
                __Result = pEventMetaData;
                return __Result;
            }
            set
            {
                this.m_EventMetaData = value;
            }
        }

        /// <summary>
        /// Holds the data builder's EndLoadMode from the loading constructor. It stays at its
        /// default in the other constructors.
        /// </summary>
        [Browsable(false)]
        public int ImportEndStatus
        {
            get
            {
                int pImportEndStatus = this.m_ImportEndStatus;
                return pImportEndStatus;
            }
        }

        [Browsable(false)]
        public bool UserExecutionNotesExist
        {
            get
            {
                bool pUserExecNotes = this.m_UserExecNotes;
                return pUserExecNotes;
            }
            set
            {
                this.m_UserExecNotes = value;
            }
        }

        /// <summary>
        /// Reads the manager's session-wide summary mode. bResInSummaryData holds this result's own
        /// flag.
        /// </summary>
        [Browsable(false)]
        public bool InSummaryDataMode
        {
            get
            {
                bool bSummaryDataMode = this.CheckDataMode();
                return bSummaryDataMode;
            }
        }

        [Browsable(false)]
        public int TimeFormatCode
        {
            get
            {
                int iTimeFormatCode = this.GetTimeFormatCode();
                return iTimeFormatCode;
            }
        }

        [Browsable(false)]
        public int WebGranularity
        {
            get
            {
                int pWebGranularity = this.m_WebGranularity;
                return pWebGranularity;
            }
            set
            {
                this.m_WebGranularity = value;
            }
        }

        [Browsable(false)]
        public bool bResInSummaryData
        {
            get
            {
                bool bResSDMode = this.m_ResSDMode;
                return bResSDMode;
            }
            set
            {
                this.m_ResSDMode = value;
            }
        }

        /// <summary>
        /// A value other than -1 makes IsFromQualityCenter true and switches GetTestName to
        /// ResultTDName.
        /// </summary>
        [Browsable(false)]
        public int iTestID
        {
            get
            {
                int pTemp = this.m_TestID;
                return pTemp;
            }
            set
            {
                this.m_TestID = value;
            }
        }

        [Browsable(false)]
        public int iRunID
        {
            get
            {
                int pTemp = this.m_RunID;
                return pTemp;
            }
            set
            {
                this.m_RunID = value;
            }
        }

        [Browsable(false)]
        public string ResultTDName
        {
            get
            {
                string pTemp = this.m_ResultTDName;
                return pTemp;
            }
            set
            {
                this.m_ResultTDName = value;
            }
        }

        [Browsable(false)]
        public string LogFileName
        {
            get
            {
                string sTemp = this.m_LogFileName;
                return sTemp;
            }
        }

        [Browsable(false)]
        public bool IsProTuneResult
        {
            get
            {
                bool pTemp = this.m_IsProTuneResult;
                return pTemp;
            }
            set
            {
                this.m_IsProTuneResult = value;
            }
        }

        [Browsable(false)]
        public string FatalError
        {
            get
            {
                string sTemp = this.m_FatalError;
                return sTemp;
            }
        }

        /// <summary>
        /// This may be null when creation failed in a constructor. UpdateSLAConfiguration throws in
        /// that case.
        /// </summary>
        [Browsable(false)]
        public SLASupervisorInf.TSLaSupervisorAbstract SLASupervisor
        {
            get
            {
                SLASupervisorInf.TSLaSupervisorAbstract pTemp = this.m_SLASupervisor;
                return pTemp;
            }
            set
            {
                this.m_SLASupervisor = value;
            }
        }

        /// <summary>
        /// Holds the raw SLA configuration XML. An empty string skips rule loading in
        /// CreateSLASupervisor and UpdateSLAConfiguration, and skips writing the file in
        /// SaveToFile.
        /// </summary>
        [Browsable(false)]
        public string SLAConfigString
        {
            get
            {
                string pTemp = this.m_SLAConfigString;
                return pTemp;
            }
            set
            {
                this.m_SLAConfigString = value;
            }
        }

        [Browsable(false)]
        public ErrorsDataSupervisorInf.TErrorsDataSupervisorAbstract ErrorsDataSupervisor
        {
            get
            {
                ErrorsDataSupervisorInf.TErrorsDataSupervisorAbstract pTemp = this.m_ErrorsDataSupervisor;
                return pTemp;
            }
            set
            {
                this.m_ErrorsDataSupervisor = value;
            }
        }

        /// <summary>
        /// Returns the highest aggregation level among the non-empty group names in the manager's
        /// AggMTDGroups, starting from 1. For a non-summary result every listed group returns
        /// BaseAggGran, so BaseAggGran 5 gives 5. A summary-data result gives 1. Any exception is
        /// logged and the result becomes 1.
        /// </summary>
        public int GetMaxAggregation()
        {
            int __Result = default(int);
            int i = default(int);
            int aggregationLevel;
            Borland.Vcl.TStringList pAggMTDGroups = default(Borland.Vcl.TStringList);
            int maxAggregation;
            try
            {
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_Result.GetMaxAggregation has started", "", -1);

                maxAggregation = 1;
                pAggMTDGroups = ((TLra_ResultMgr)(m_Father)).AggMTDGroups;
                // Empty or null group names are skipped, so they never raise the maximum.
                for (i = 0; i <= ((Borland.Vcl.TStrings)(pAggMTDGroups)).Count - 1; i = i + 1)
                    if (!IsEmptyMTDGroup(((Borland.Vcl.TStrings)(pAggMTDGroups)).get_Strings(i)))
                    {
                        aggregationLevel = GetMTDGroupAggregation(((Borland.Vcl.TStrings)(pAggMTDGroups)).get_Strings(i));
                        if (aggregationLevel > maxAggregation)
                            maxAggregation = aggregationLevel;
                    }
                __Result = maxAggregation;
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_Result.GetMaxAggregation has started", "", -1);
            }
            catch (Exception ex)
            {
                Borland.Delphi.Units.System.ExceptObject = ex;
                System.Exception E = ex;
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TLra_Result.GetMaxAggregation(). Setting the maximum aggregation to 1.", E);
                __Result = 1;
                Borland.Delphi.Units.System.ExceptObject = null;
            }
            return __Result;
        }

        /// <summary>
        /// Treats both null and the empty string as an empty group name.
        /// </summary>
        public bool IsEmptyMTDGroup(string groupName)
        {
            bool __Result = default(bool);
            if (Borland.Delphi.Units.System.CompareStr(groupName, null) == 0 || Borland.Delphi.Units.System.CompareStr(groupName, Borland.Vcl.Units.SysUtils.EmptyStr) == 0)
                __Result = true;
            else
                __Result = false;
            return __Result;
        }

        /// <summary>
        /// Create a rules file for the result from the SLA configuration template.
        /// It will contain the transactions within the result.
        /// </summary>
        public string CreateEmptyRulesFile()
        {
            // Creates the SLARules directory for this result's database id, then copies
            // SLAConfiguration.xml from the dat directory into it. A config writer named in
            // SLAConfig.ini then injects the session's transactions into the copy, and the file's
            // final text is returned.
            string __Result = default(string);
            MyIniFiles.TMyMemIniFile configIniFile = default(MyIniFiles.TMyMemIniFile);
            DirsCollection.TLra_DirsCollection pMTTDirs;
            string sSLADirLabel;
            string sSLARulesDirFullPath;
            string sDirLabel = "SLARules" + Borland.Vcl.Units.SysUtils.IntToStr(this.m_ResIdInDB);
            pMTTDirs = ((TLra_ResultMgr)(this.m_Father)).DirsCollection;

            // MakeDir registers the directory under the "SLARules<id>" label and returns its full
            // path, where the template copy is placed.
            sSLARulesDirFullPath = pMTTDirs.MakeDir(sDirLabel, sDirLabel);
            string ConfigFilePath = System.IO.Path.Combine(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath(), "SLAConfig.ini");
            configIniFile = new MyIniFiles.TMyMemIniFile(ConfigFilePath, false);

            string sSLADataProviderAssemblyName = configIniFile.ReadString("SLADataProvider", "SLADataProviderAssemblyName", "");
            string sSLADataProviderTypeName = configIniFile.ReadString("SLADataProvider", "SLADataProviderTypeName", "");
            SLADataProviderInf.ISLADataProvider pSLADataProvider = (SLADataProviderInf.ISLADataProvider)Lra_Functions.Units.Lra_Functions.CreateInstanceFromAssembly(sSLADataProviderAssemblyName, sSLADataProviderTypeName);
            // The writer uses a data provider bound to this result, so InjectSessionTransactions
            // reads this result's transactions.
            pSLADataProvider.Init(this);

            string sSLAConfigWriterAssemblyName = configIniFile.ReadString("SLAConfigWriter", "SLAConfigWriterAssemblyName", "");
            string sSLAConfigWriterTypeName = configIniFile.ReadString("SLAConfigWriter", "SLAConfigWriterTypeName", "");
            SLAConfigWriterInf.ISLAConfigWriter pSLAConfigWriter = (SLAConfigWriterInf.ISLAConfigWriter)Lra_Functions.Units.Lra_Functions.CreateInstanceFromAssembly(sSLAConfigWriterAssemblyName, sSLAConfigWriterTypeName);
            pSLAConfigWriter.SetDataProvider(pSLADataProvider);

            sSLADirLabel = System.IO.Path.Combine(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath(), "SLAConfiguration.xml");

            // copy the SLA configuration template to the SLARules dir
            string sSLARulesPath = sSLARulesDirFullPath + "\\" + "SLAConfiguration.xml";
            // CopyFile is called with false for its fail-if-exists argument, so an existing
            // SLAConfiguration.xml in the rules directory is overwritten by the template.
            Borland.Vcl.Units.Windows.CopyFile(sSLADirLabel, sSLARulesPath, (Borland.Delphi.LongBool)false);

            // load transactions into current
            pSLAConfigWriter.InjectSessionTransactions(sSLARulesPath);
            // read the new file
            StreamReader pSLAStreamReader = new StreamReader(sSLARulesPath);
            // The text is read back only after InjectSessionTransactions has changed the copied
            // file, so the returned string includes the transactions.
            __Result = pSLAStreamReader.ReadToEnd();
            object oStreamReader = pSLAStreamReader;
            Borland.Vcl.Units.SysUtils.FreeAndNil(ref oStreamReader);
            pSLAStreamReader = oStreamReader as System.IO.StreamReader;
            return __Result;
        }

        /// <summary>
        /// Holds the database id that selects the "SLARules&lt;id&gt;" directory used by the SLA
        /// configuration methods.
        /// </summary>
        [Browsable(false)]
        public int ResIdInDB
        {
            get
            {
                int nTemp = this.m_ResIdInDB;
                return nTemp;
            }
            set
            {
                this.m_ResIdInDB = value;
            }
        }

        [Browsable(false)]
        public LRTypes.DataCollectionCfgRec DataCollectionInfo
        {
            get
            {
                LRTypes.DataCollectionCfgRec AResult = this.GetDataCollectionInfo();
                return AResult;
            }
        }

        /// <summary>
        /// Reloads the SLA rules into the existing supervisor from the current SLAConfigString. A
        /// missing supervisor is logged and reported with the SLA_SUPERVISOR_UNDEFINED message. An
        /// empty string leaves the supervisor's current rules in place. All failures are rethrown
        /// wrapped.
        /// </summary>
        public void UpdateSLAConfiguration()
        {
            System.Exception E = default(System.Exception);
            int aggregation;
            StreamReader pSLAStreamReader = default(StreamReader);
            MemoryStream pMemoryStream = default(MemoryStream);
            try
            {
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_Result.UpdateSLAConfiguration has started", "", -1);
                if (this.m_SLASupervisor == null)
                {
                    this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "TLra_Result.UpdateSLAConfiguration: " + Borland.Vcl.Units.SysUtils.Format("The SLA supervisor of the result %s is undefined.", new object[]
                    {
                        this.m_ResultName
                    }), "", -1);
                    throw new System.Exception(Borland.Vcl.Units.SysUtils.Format(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:SLA_SUPERVISOR_UNDEFINED"), new object[]
                    {
                        this.m_ResultName
                    }));
                }
                // The aggregation groups are refreshed before GetMaxAggregation, as in
                // CreateSLASupervisor, so the rules load at the current level.
                if (Borland.Delphi.Units.System.CompareStr(this.m_SLAConfigString, Borland.Vcl.Units.SysUtils.EmptyStr) != 0)
                {
                    ((TLra_ResultMgr)(m_Father)).ReadAggMTDGroups();
                    aggregation = GetMaxAggregation();
                    // The old rules are cleared first, so the new rules replace them instead of
                    // being added to them.
                    this.m_SLASupervisor.ClearSLASupervisor(false);
                    try
                    {
                        pMemoryStream = new MemoryStream();
                        byte[] byteSLAConfigString = System.Text.Encoding.UTF8.GetBytes(this.SLAConfigString);
                        pMemoryStream.Write(byteSLAConfigString, 0, byteSLAConfigString?.Length ?? 0);
                        pSLAStreamReader = new StreamReader(pMemoryStream);
                        // The position is reset after Write; otherwise LoadSLARules would read
                        // from the end of the stream and find nothing.
                        if (pSLAStreamReader.BaseStream != null)
                            pSLAStreamReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
                        this.m_SLASupervisor.LoadSLARules(pSLAStreamReader, aggregation);
                    }
                    finally
                    {
                        pMemoryStream.Close();
                        object oMemoryStream = pMemoryStream;
                        Borland.Vcl.Units.SysUtils.FreeAndNil(ref oMemoryStream);
                        pMemoryStream = oMemoryStream as System.IO.MemoryStream;
                        pSLAStreamReader.Close();
                        object oStreamReader = pSLAStreamReader;
                        Borland.Vcl.Units.SysUtils.FreeAndNil(ref oStreamReader);
                        pSLAStreamReader = oStreamReader as System.IO.StreamReader;
                    }
                }
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_Result.UpdateSLAConfiguration has ended", "", -1);
            }
            catch (Exception ex)
            {
                Borland.Delphi.Units.System.ExceptObject = ex;
                E = ex;
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TLra_Result.UpdateSLAConfiguration(). Throwing Exception.", E);
                throw new System.Exception("TLra_Result.UpdateSLAConfiguration terminated abnormally.", E);
            }
        }

        /// <summary>
        /// Each of these persistence virtuals forwards to TPersistentHelper. The explicit interface
        /// members below route IPersistentVirtuals calls to the overridable versions.
        /// </summary>
        protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
        {
            Borland.Vcl.TPersistentHelper.AssignTo(this, Dest);
        }

        void Borland.Vcl.IPersistentVirtuals.AssignTo(System.MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        protected internal virtual void DefineProperties(Borland.Vcl.TFiler Filer)
        {
            Borland.Vcl.TPersistentHelper.DefineProperties(this, Filer);
        }

        void Borland.Vcl.IPersistentVirtuals.DefineProperties(Borland.Vcl.TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        protected internal virtual System.MarshalByRefObject GetOwner()
        {
            return Borland.Vcl.TPersistentHelper.GetOwner(this);
        }

        System.MarshalByRefObject Borland.Vcl.IPersistentVirtuals.GetOwner()
        {
            return this.GetOwner();
        }

        /// <summary>
        /// Sets up only the persistence helper, so names, filters, times and supervisors stay at
        /// their defaults.
        /// </summary>
        public TLra_Result()
        {
            Borland.Vcl.TPersistentHelper.Create(this);
        }

        public virtual void Assign(System.MarshalByRefObject Source)
        {
            Borland.Vcl.TPersistentHelper.Assign(this, Source);
        }

        public virtual string GetNamePath()
        {
            return Borland.Vcl.TPersistentHelper.GetNamePath(this);
        }

        public virtual Borland.Vcl.IDesignerNotify GetRootDesigner()
        {
            return Borland.Vcl.TPersistentHelper.GetRootDesigner(this);
        }

        /// <summary>
        /// Free, ClassType and the static class methods below forward to TObjectHelper, passing
        /// either this instance or the TLra_ResultClass metaclass.
        /// </summary>
        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free(this);
        }

        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.TClass))]
        public Borland.Delphi.TClass ClassType()
        {
            return Borland.Delphi.TObjectHelper.ClassType(this);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        static public string ClassName(TLra_ResultClass Self)
        {
            return Borland.Delphi.TObjectHelper.ClassName(Self);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        static public bool ClassNameIs(TLra_ResultClass Self, [System.Runtime.InteropServices.In] string Name)
        {
            return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.TClass))]
        static public Borland.Delphi.TClass ClassParent(TLra_ResultClass Self)
        {
            return Borland.Delphi.TObjectHelper.ClassParent(Self);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        static public System.Type ClassInfo(TLra_ResultClass Self)
        {
            return Borland.Delphi.TObjectHelper.ClassInfo(Self);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        static public bool InheritsFrom(TLra_ResultClass Self, Borland.Delphi.TClass AClass)
        {
            return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        static public System.Reflection.MemberInfo MethodAddress(TLra_ResultClass Self, [System.Runtime.InteropServices.In] string AName)
        {
            return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        static public string MethodName(TLra_ResultClass Self, System.Reflection.MemberInfo ACode)
        {
            return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        {
            return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Forces the class constructor of LraResult.Units.LraResult to run before this type is
        /// used; the Granularities table read by SetTheDefaultValue lives in that type.
        /// </summary>
        static TLra_Result()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraResult.Units.LraResult).TypeHandle);
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class TLra_ResultClass : Borland.Delphi.TClass
        {
            
            /// <summary>
            /// This single metaclass instance is passed to the static class methods, such as
            /// IsResultProTune in the loading constructor.
            /// </summary>
            public static readonly TLra_ResultClass Instance;

            public TLra_ResultClass()
            {
                FInstanceTypeHandle = typeof(TLra_Result).TypeHandle;
            }

            /// <summary>
            /// Creates Instance, then runs TLra_Result's class constructor, so the unit's static
            /// data is initialised before any result is created.
            /// </summary>
            static TLra_ResultClass()
            {
                Instance = new TLra_Result.TLra_ResultClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TLra_Result).TypeHandle);
            }

            /// <summary>
            /// Each Create overload builds a TLra_Result through the matching constructor and
            /// returns it as object.
            /// </summary>
            public virtual object Create(string ResultName, string CombResName, System.MarshalByRefObject Father)
            {
                object __Result = new TLra_Result(ResultName, CombResName, Father);
                return __Result;
            }

            /// <summary>
            /// Opens IniFileName into a new in-memory ini file, then uses the ini constructor. The
            /// argument order differs from the overload that takes an open ini file.
            /// </summary>
            public virtual object Create(System.MarshalByRefObject Father, string IniFileName, string SectionName)
            {
                object __Result = new TLra_Result(new MyIniFiles.TMyMemIniFile(IniFileName, false), SectionName, Father);
                return __Result;
            }

            public virtual object Create(MyIniFiles.TMyMemIniFile IniFile, string SectionName, System.MarshalByRefObject Father)
            {
                object __Result = new TLra_Result(IniFile, SectionName, Father);
                return __Result;
            }

            /// <summary>
            /// This overload passes the caller's load information and event metadata through, so no
            /// data builder load runs.
            /// </summary>
            public virtual object Create(string ResultName, string CombResName, System.MarshalByRefObject Father, LRTypes.LoadInfoRec rLoadInfo, dimension.TLra_RCDimensionData EventMetaData)
            {
                object __Result = new TLra_Result(ResultName, CombResName, Father, rLoadInfo, EventMetaData);
                return __Result;
            }

            /// <summary>
            /// Builds an empty result through the parameterless constructor.
            /// </summary>
            public virtual object Create()
            {
                object __Result = new TLra_Result();
                return __Result;
            }
        }
    }
}
