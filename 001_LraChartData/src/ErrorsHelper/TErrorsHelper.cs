using PCLoggerFactory;
using RCW_PCLogger;
using Lra_Functions;
using LRTypes;

using System;
using System.IO;
namespace ErrorsHelper
{
	/// <summary>
	/// Helper class for the import of the Erros module (* mdb).
	/// </summary>
	[Borland.Delphi.TUnitNameAttribute("ErrorsHelper")]
	public partial class TErrorsHelper
	{
		/// <summary>
		/// Checks if OutputMdbPath's value is a valid location.
		/// Specifically, if it's pointed to a valid OUTPUT.MDB/TUBES.MDB file.
		/// May throw a TErrorHelperException exception if an Exception occurs.
		/// </summary>
		[Borland.Delphi.TMethodAttribute(4u)]
		public static bool IsFilenameExistsAndValid(TErrorsHelper.jc Self, string OutputMdbPath)
		{
			PCLoggerFactory.TPCLoggerSingleton vLogger;
			database.TLra_DatabaseDataModule vOutputMdbDM;
			Exception vPreservException;
			bool retval = false;
			/* first log */
			vLogger = TPCLoggerSingleton.GetInstance(TPCLoggerSingleton.MetaClass.Instance, "Analysis");
			vLogger.Log(LogLevel.LogDebug, "TErrorsHelper.IsFilenameExistsAndValidOutputMdbPath was entered. OutputMdbPath = "
				+ OutputMdbPath, "", -1);
			try
			{
				// A missing file returns false without opening anything; only a failed connection
				// to an existing file throws.
				if (File.Exists(OutputMdbPath))
				{
					LRTypes.DBConfigRec vTmpOutputDBrec = new LRTypes.DBConfigRec();
					vTmpOutputDBrec.DBType = 1;
					vTmpOutputDBrec.sDataBaseLocation = OutputMdbPath;
					vOutputMdbDM = new database.TLra_DatabaseDataModule(vTmpOutputDBrec);
					try
					{
						// A successful connect is the whole test of validity, and no tables are
						// inspected here.
						vOutputMdbDM.ConnectToDataBase(true, true);
						retval = true;
					}
					finally
					{
						// The connection is closed and freed even when connecting fails, so the
						// file is not left open before the exception is wrapped.
						vOutputMdbDM?.DisConnectFromeDataBase();
						vOutputMdbDM.Free();
					}
				}
			}
			catch (Exception e)
			{
				vPreservException = e;
				vLogger.Log(LogLevel.LogDebug, 
					String.Format("{0}: Exception occurred while connecting errors database {1}. Inner message: {2}", 
					"TErrorsHelper.IsFilenameExistsAndValidOutputMdbPath", 
					OutputMdbPath, 
					vPreservException.Message),
					"", -1);
				// The original exception is kept as the inner exception, so callers see one
				// exception type while the root cause is still available.
				throw new TErrorHelperException(Borland.Vcl.Units.SysUtils.Format(
					Units.ErrorsHelper.GetString("ErrorsHelper:ERROR_WHILE_CONNECT_DB"),
					new object[] { OutputMdbPath }), vPreservException);
			}
			vLogger.Log(LogLevel.LogDebug, "TErrorsHelper.IsFilenameExistsAndValidOutputMdbPath ended. Result = "
				+ retval.ToString(), "", -1);
			return retval;
		}
		/// <summary>
		/// Checks if the given db is of a supported version.
		/// May throw a TErrorHelperException exception when errors occur.
		/// </summary>
		[Borland.Delphi.TMethodAttribute(4u)]
		public static bool IsDBVersionCorrect(TErrorsHelper.jc Self, string OutputMdbPath)
		{
			database.TLra_DatabaseDataModule vOutputMdbDM;
			PCLoggerFactory.TPCLoggerSingleton vLogger;
			Exception vPreservException;
			bool retval = false;
			vLogger = TPCLoggerSingleton.GetInstance(TPCLoggerSingleton.MetaClass.Instance, "Analysis");
			vLogger.Log(LogLevel.LogDebug, "TErrorsHelper.IsDBVersionCorrect was entered. OutputMdbPath = " + OutputMdbPath, "", -1);
			LRTypes.DBConfigRec vTmpOutputDBrec = new LRTypes.DBConfigRec();
			vTmpOutputDBrec.DBType = 1;
			vTmpOutputDBrec.sDataBaseLocation = OutputMdbPath;
			try
			{
				vOutputMdbDM = new database.TLra_DatabaseDataModule(vTmpOutputDBrec);
				try
				{
					vOutputMdbDM.ConnectToDataBase(true, true);
					// The version counts as correct only when the table list holds QERRORSUMMARY;
					// an older file that lacks it returns false rather than throwing.
					retval = vOutputMdbDM.TablesCollection.Contains("QERRORSUMMARY");
				}
				finally
				{
					vOutputMdbDM?.DisConnectFromeDataBase();
					vOutputMdbDM.Free();
				}
			}
			catch (Exception e)
			{
				vPreservException = e;
				vLogger.Log(LogLevel.LogDebug,
					String.Format("{0}: Exception occurred while connecting errors database {1}. Inner message: {2}",
					"TErrorsHelper.IsDBVersionCorrect",
					OutputMdbPath,
					vPreservException.Message),
					"", -1);
				throw new TErrorHelperException(Borland.Vcl.Units.SysUtils.Format(
					Units.ErrorsHelper.GetString("ErrorsHelper:ERROR_WHILE_CONNECT_DB"),
					new object[] { OutputMdbPath }), vPreservException);
			}
			vLogger.Log(LogLevel.LogDebug, "TErrorsHelper.IsDBVersionCorrect ended. Result = " + retval.ToString(), "", -1);
			return retval;
		}
		/// <summary>
		/// Returns the path of the nearest error db.
		/// May throw a TErrorHelperException exception when errors occur.
		/// </summary>
		[Borland.Delphi.TMethodAttribute(4u)]
		public static string GetErrorMdbFilePath(TErrorsHelper.jc Self, ref string ErrorMessage)
		{
			PCLoggerFactory.TPCLoggerSingleton vLogger;
			vLogger = TPCLoggerSingleton.GetInstance(TPCLoggerSingleton.MetaClass.Instance, "Analysis");
			string retval = "";
			vLogger.Log(LogLevel.LogDebug, "TErrorsHelper.GetErrorMdbFilePath was entered.", "", -1);
			//if we don't have any open results loaded, we can't know the working directory, we can't know which bins are loaded, etc, so just cancel the operation:
			if (SessionMgr.Units.SessionMgr.GSessionMgr == null ||
				SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr == null ||
				SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.GetResultCount() == 0)
			{
				//cancel the operation
				ErrorMessage = Units.ErrorsHelper.GetString("ErrorsHelper:NO_RESULT_ERROR");
				vLogger.Log(LogLevel.LogDebug, String.Format(
					"{0} : Could not find a valid open result to work with.",
					"TErrorsHelper.GetErrorMdbFilePath"), "", -1);
				throw new TErrorHelperException(Units.ErrorsHelper.GetString("ErrorsHelper:NO_RESULT_ERROR"));
			}
			try
			{
				string vWorkingDirectory, vResultsOutputMdbPath;
				//if more than 1 result are loaded, we need to stop, because we don't know what working directory you'd 
				//want to use. Since they are loaded as a cross selection, I think, we need to cancel this import.
				if (SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.GetResultCount() != 1)
				{
					ErrorMessage = Units.ErrorsHelper.GetString("ErrorsHelper:CROSS_RESULT_NOT_SUPPORTED");
					vLogger.Log(LogLevel.LogDebug, String.Format(
						"{0} : Viewing Controller output messages in Cross result mode is not supported.",
						"TErrorsHelper.GetErrorMdbFilePath"), "", -1);
				}
				else
				{
					// The working directory is the folder that holds the workspace file, and
					// OUTPUT.MDB is looked for directly inside it.
					vWorkingDirectory = SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.WorkSpacePath;
					vWorkingDirectory = Path.GetDirectoryName(vWorkingDirectory);
					vResultsOutputMdbPath = Path.Combine(vWorkingDirectory, "OUTPUT.MDB");
					// Existence is checked before version because IsDBVersionCorrect opens the
					// file without checking that it is there. Either check can throw
					// TErrorHelperException when the connection fails.
					if (IsFilenameExistsAndValid(Self, vResultsOutputMdbPath))
					{
						if (IsDBVersionCorrect(Self, vResultsOutputMdbPath))
						{
							retval = vResultsOutputMdbPath;
						}
						else
						{
							ErrorMessage = Units.ErrorsHelper.GetString("ErrorsHelper:OLD_DB_VER");
							vLogger.Log(LogLevel.LogDebug, String.Format(
								"{0} : Database file {1} is of on older version.",
                                "TErrorsHelper.GetErrorMdbFilePath",
								vResultsOutputMdbPath), "", -1);
						}
					}
					else
					{
						vLogger.Log(LogLevel.LogDebug, String.Format(
							"{0} : Controller output messages mdb file was not found in {1}.",
							"TErrorsHelper.GetErrorMdbFilePath", vResultsOutputMdbPath), "", -1);
						//if the file wasn't found, need to check if it's a RES.DIR with an invalid reference to a parent dir
						//or working dir of a testname name that was renamed.
						if (!SessionMgr.Units.SessionMgr.GSessionMgr.ValidateResDir())
						{
							ErrorMessage = Units.ErrorsHelper.GetString("ErrorsHelper:ERROR_MDB_NOT_FOUND_IN_NO_DIR_1") + 
								Environment.NewLine +
								Units.ErrorsHelper.GetString("ErrorsHelper:ERROR_MDB_NOT_FOUND_IN_NO_DIR_2");
							vLogger.Log(LogLevel.LogDebug, String.Format(
								"{0} : The result directory used for this session is no longer a valid one.", 
								"TErrorsHelper.GetErrorMdbFilePath"), "", -1);
						}
						else if (!SessionMgr.Units.SessionMgr.GSessionMgr.IsResultGUIDValid())
						{
							ErrorMessage = Units.ErrorsHelper.GetString("ErrorsHelper:ERROR_RESULT_MISMATCHED") + Environment.NewLine +
								Units.ErrorsHelper.GetString("ErrorsHelper:ERROR_MDB_NOT_FOUND_IN_NO_DIR_2");
							vLogger.Log(LogLevel.LogDebug, Borland.Vcl.Units.SysUtils.Format(
								Units.ErrorsHelper.GetString("ErrorsHelper:ERROR_RESULT_MISMATCHED"), 
								new object[] { "TErrorsHelper.GetErrorMdbFilePath" }), "", -1);
						}
						else
						{
							// The second attempt looks beside the first loaded result name. Only
							// one result is open at this point, so index 0 is that result.
							vWorkingDirectory = SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.AllResultNames[0];
							vWorkingDirectory = Path.GetDirectoryName(vWorkingDirectory);
							vResultsOutputMdbPath = Path.Combine(vWorkingDirectory, "OUTPUT.MDB");
							if (IsFilenameExistsAndValid(Self, vResultsOutputMdbPath))
							{
								if (IsDBVersionCorrect(Self, vResultsOutputMdbPath))
								{
									retval = vResultsOutputMdbPath;
								}
								else
								{
									ErrorMessage = Units.ErrorsHelper.GetString("ErrorsHelper:OLD_DB_VER");
									vLogger.Log(LogLevel.LogDebug, String.Format(
										"{0} : Database file {1} is of on older version.", 
										"TErrorsHelper.GetErrorMdbFilePath",
										vResultsOutputMdbPath), "", -1);
								}
							}
							else
							{
								ErrorMessage = Units.ErrorsHelper.GetString("ErrorsHelper:ERROR_MDB_NOT_FOUND_IN_NO_DIR_1") +
									Environment.NewLine + 
									Units.ErrorsHelper.GetString("ErrorsHelper:ERROR_MDB_NOT_FOUND_IN_NO_DIR_2");
								vLogger.Log(LogLevel.LogDebug, String.Format(
									"{0} : Controller output messages mdb file was not found in {1}.", 
									"TErrorsHelper.GetErrorMdbFilePath",
									vResultsOutputMdbPath), "", -1);
							}
						}
					}
				}
			}
			finally
			{
				// The exit log also runs when an exception is thrown, and then shows the empty
				// result and whatever ErrorMessage held so far.
				vLogger.Log(LogLevel.LogDebug, String.Format(
					"TErrorsHelper.GetErrorMdbFilePath ended. Result = {0}, ErrorMessage = {1}", 
					retval.ToString(),
					ErrorMessage), "", -1);
			}
			return retval;
		}
		/// <summary>
		/// Copy file to chart destination.
		/// May throw a TErrorHelperException exception when copy errors occur.
		/// </summary>
		[Borland.Delphi.TMethodAttribute(4u)]
		public static bool CopyErrorFileIfNeeded(TErrorsHelper.jc Self, string ToLoc, [System.Runtime.InteropServices.DefaultParameterValue(-1)] int MBSizeThreshold)
		{
			string ErrorMessage = "";
			PCLoggerFactory.TPCLoggerSingleton vLogger;
			vLogger = TPCLoggerSingleton.GetInstance(TPCLoggerSingleton.MetaClass.Instance, "Analysis");
			bool retval = false;
			vLogger.Log(LogLevel.LogDebug, String.Format("TErrorsHelper.CopyErrorFileIfNeeded was entered. ToLoc = {0}, MBSizeThreshold = {1:d}", ToLoc, MBSizeThreshold), "", -1);
			try
			{
				// An empty path means no usable database was found; ErrorMessage then holds the
				// reason, unless more than one result is open.
				string vResultDbLocation = GetErrorMdbFilePath(Self, ref ErrorMessage);
				//if no results found, or no settings found for this result, don't copy anything
				if (("" == vResultDbLocation))
				{
					vLogger.Log(LogLevel.LogDebug, "TErrorsHelper.CopyErrorFileIfNeeded No File Found." + ErrorMessage, "", -1);
					return false;
				}
				string vToFolder = Path.GetDirectoryName(ToLoc);
				string vToFile = Path.GetFileName(vResultDbLocation);
				// The destination keeps only the folder of ToLoc and takes the file name of the
				// source database, so a ToLoc of "C:\Charts\a.xml" with a source of
				// "...\OUTPUT.MDB" becomes "C:\Charts\OUTPUT.MDB".
				ToLoc = Path.Combine(vToFolder, vToFile);
				//if the db already exists in destination, just exit and tell the application it was legit that we didn't copy it.
				//gets around the hassle of checking for filename changes etc.
				if (File.Exists(ToLoc))
				{
					vLogger.Log(LogLevel.LogDebug, "TErrorsHelper.CopyErrorFileIfNeeded has File.", "", -1);
					return false;
				}
				//check file size and do not copy if too big
				FileInfo vSourceFileInfo = new FileInfo(vResultDbLocation);
				long vSourceFileSize;
				try
				{
					vSourceFileSize = vSourceFileInfo.Length;
					//Note their threshold parameter is in MB, but vSourceFileInfo.Length returns number of bytes, so we need to convert the threshold, or else
					//we'd be comparing apples to oranges, and no file would be above the threshold.
					if ((MBSizeThreshold != -1 && vSourceFileSize > Lra_Functions.Units.Lra_Functions.MB2Bytes(MBSizeThreshold)))
					{
						vLogger.Log(LogLevel.LogDebug, String.Format(
							"TErrorsHelper.CopyErrorFileIfNeeded : File is larger than threshold. File: {0} Size: {1:N} bytes.",
							vResultDbLocation, vSourceFileSize), "", -1);
						return false;
					}
					vLogger.Log(LogLevel.LogDebug, "TErrorsHelper.CopyErrorFileIfNeeded try to copy to loc " + vToFolder, "", -1);
					// Overwrite is false, so a file created at ToLoc after the existence check
					// makes CopyTo throw, and that is reported as a copy error.
					vSourceFileInfo.CopyTo(ToLoc, false);

				}
				finally
				{
					// Clearing the reference releases no file handle, because FileInfo does not
					// keep the file open.
					vSourceFileInfo = null;
				}
				retval = true;

			}
			catch (Exception ex)
			{
				vLogger.Log(LogLevel.LogDebug, String.Format(
					"{0} : Exception occurred while trying to copy Controller output messages database. Inner message: {1}",
					"TErrorsHelper.CopyErrorFileIfNeeded",
					ex.Message), "", -1);

				throw new TErrorHelperException(Units.ErrorsHelper.GetString("ErrorsHelper:ERROR_WHILE_TRYING_TO_COPY"), ex);
			}
			finally
			{
				vLogger.Log(LogLevel.LogDebug, String.Format(
					"TErrorsHelper.CopyErrorFileIfNeeded ended. Result = {0}", 
					retval.ToString()), "", -1);
			}
			// This is reached only after a successful copy; every path that skips the copy returns
			// false earlier.
			return retval;
		}
	}
}
