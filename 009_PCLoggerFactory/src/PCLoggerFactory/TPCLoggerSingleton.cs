/*
 * Provides one shared logger for the process that passes messages to a COM file logger only when a
 * level read from an INI config file allows it. GetInstance creates the single instance under a
 * lock and stores it in the factory's shared field. Log checks the wrapped logger and IsEnabled
 * before passing a message on, and discards every exception. IsEnabled rereads the config's
 * LogLevel at most every 30 seconds and caches it.
 */
using System;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Threading;

namespace PCLoggerFactory
{
	///
	/// <para>
	/// Main and only instance of custom PerfCenter logger
	/// </para>
	/// 
	[Borland.Delphi.TUnitNameAttribute("PCLoggerFactory")]
	public partial class TPCLoggerSingleton : IDisposable
	{
		/// <summary>
		/// Wrapped COM logger. It is null after a failed construction or after Dispose, and then
		/// every Log call returns without writing.
		/// </summary>
		internal RCW_PCLogger.IPCFileLogger m_pLogger;
		internal string m_ConfigFilePath;
		/// <summary>
		/// Set once in the constructor. When true, each due refresh in IsEnabled returns false
		/// without opening the file, and because the check time never advances, every call counts
		/// as due.
		/// </summary>
		internal bool m_ConfigFilePathNotExists;
		internal DateTime m_LastCheckTime;
		internal string m_LastResultCache;
		protected internal bool Disposed_;

		internal void InternalLogException(RCW_PCLogger.LogLevel eLogLevel, Exception ex)
		{

			Log(eLogLevel, "Exception type:        " + ex.GetType().Name, "", -1);
			Log(eLogLevel, "Exception message:     " + ex.Message, "", -1);
			Log(eLogLevel, "Exception stack trace: " + ex.StackTrace, "", -1);
		}

		/// <summary>
		/// Returns whether eLogLevel passes the configured level. The cached level is refreshed
		/// when 30 seconds have passed since the last successful read, or when the clock reads
		/// earlier than that read.
		/// </summary>
		internal bool IsEnabled(RCW_PCLogger.LogLevel eLogLevel)
		{
			bool Result;
			double nElapsed;
			Borland.Vcl.TIniFile fFile;
			DateTime dNow = DateTime.Now;
			nElapsed = dNow.Subtract(m_LastCheckTime).TotalSeconds;
			if (nElapsed >= 30 || dNow < m_LastCheckTime)
			{
				if (m_ConfigFilePathNotExists)
				{
					Result = false;
					return Result;
				}
				try
				{
					fFile = new Borland.Vcl.TIniFile(m_ConfigFilePath);
					try
					{
						m_LastResultCache = fFile.ReadString(@"General", @"LogLevel", "");
						// An empty or missing LogLevel returns false and leaves m_LastCheckTime
						// unchanged, so the next call reads the file again.
						if (m_LastResultCache.Equals(""))
						{
							Result = false;
							return Result;
						}
						m_LastCheckTime = DateTime.Now;
						// Trimming and lower-casing make " Debug " in the file match "debug".
						m_LastResultCache = m_LastResultCache.Trim().ToLower();
					}
					finally
					{
						fFile.Free();
					}
				}
				catch (Exception e)
				{
					Result = false;
					return Result;
				}
			}
			// Levels nest. "debug" enables Debug, Info and Error, "info" enables Info and Error,
			// and "error" enables only Error. Any other cached value, or any other level, gives
			// false.
			Result = false;
			switch (eLogLevel)
			{
				case RCW_PCLogger.LogLevel.LogInfo:
				{
					Result = (m_LastResultCache.Equals("info") || m_LastResultCache.Equals("debug"));
				}
				break;
				case RCW_PCLogger.LogLevel.LogDebug:
				{
					Result = m_LastResultCache.Equals("debug");
				}
				break;
				case RCW_PCLogger.LogLevel.LogError:
				{
					Result = (m_LastResultCache.Equals("error") || m_LastResultCache.Equals("info") || m_LastResultCache.Equals("debug"));
				}
				break;
			}
			return Result;
		}

		/// <summary>
		/// Creates the COM logger, then finds the config file through the registry. Any exception
		/// frees and clears m_pLogger, which leaves an instance that logs nothing.
		/// </summary>
		protected internal TPCLoggerSingleton([System.Runtime.InteropServices.In] string sFolderName)
		{
			Microsoft.Win32.RegistryKey fOurKey;
			m_ConfigFilePath = null;
			m_ConfigFilePathNotExists = false;
			try
			{
				m_pLogger = new RCW_PCLogger.PCFileLoggerClass();
				m_pLogger.Init(-1, sFolderName);
				fOurKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Mercury Interactive\LoadRunner\PCLogger");
				if (fOurKey != null)
				{
					try
					{
						object oRootFolder = fOurKey.GetValue("RootFolder");
						if (oRootFolder != null)
						{
							// RootFolder and sFolderName are joined without a separator, so the
							// registry value must end with one. For example, "R\" and "App" give
							// "R\App\Config.log".
							m_ConfigFilePath = oRootFolder.ToString() + sFolderName + @"\Config.log";
							m_ConfigFilePathNotExists = !System.IO.File.Exists(m_ConfigFilePath);
						}
					}
					finally
					{
						fOurKey.Close();
					}
				}
				// Backdating by 30 seconds makes the first IsEnabled call read the config.
				m_LastCheckTime = DateTime.Now.AddSeconds(-30);
				m_LastResultCache = "";
			}
			catch (Exception e)
			{
				object gLocalObject = m_pLogger;
				Borland.Vcl.Units.SysUtils.FreeAndNil(ref gLocalObject);
				m_pLogger = (RCW_PCLogger.IPCFileLogger)gLocalObject;
			}
		}

		/// <summary>
		/// Uses double-checked locking on the factory's lock object. The outer null test skips the
		/// lock once the instance exists, and the inner test stops two threads from both
		/// constructing it. Only the first call uses sFolderName; later calls get the existing
		/// instance whatever folder they pass.
		/// </summary>
		[Borland.Delphi.TMethodAttribute(4u)]
		public static TPCLoggerSingleton GetInstance(TPCLoggerSingleton.MetaClass Self, [System.Runtime.InteropServices.In] string sFolderName)
		{
			if (PCLoggerFactory.Units.PCLoggerFactory.gpLogger == null)
			{
				try
				{
					System.Threading.Monitor.Enter(PCLoggerFactory.Units.PCLoggerFactory.gSynchCreateInstance);
					if (PCLoggerFactory.Units.PCLoggerFactory.gpLogger == null)
					{
						PCLoggerFactory.Units.PCLoggerFactory.gpLogger = new TPCLoggerSingleton(sFolderName);
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(PCLoggerFactory.Units.PCLoggerFactory.gSynchCreateInstance);
				}
			}
			TPCLoggerSingleton Result = PCLoggerFactory.Units.PCLoggerFactory.gpLogger;
			return Result;
		}

		/// <summary>
		/// Frees the COM logger once, guarded by Disposed_. It does not clear the factory's shared
		/// field, so GetInstance keeps returning this instance, and its Log calls then do nothing.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				try
				{
					object gLocalObject = m_pLogger;
					Borland.Vcl.Units.SysUtils.FreeAndNil(ref gLocalObject);
					m_pLogger = (RCW_PCLogger.IPCFileLogger)gLocalObject;
				}
				catch (Exception e)
				{
					m_pLogger = null;
				}
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Exceptions from IsEnabled or from the COM call are discarded, so logging never throws to
		/// the caller.
		/// </summary>
		public void Log(RCW_PCLogger.LogLevel eLogLevel, [System.Runtime.InteropServices.In] string bstrLogMsg, string bstrSourceFileName = "", int nSourceLine = -1)
		{
			try
			{
				if (m_pLogger == null)
				{
					return;
				}
				if (!IsEnabled(eLogLevel))
				{
					return;
				}
				m_pLogger.Log(eLogLevel, bstrLogMsg, bstrSourceFileName, nSourceLine);
			}
			catch (Exception e)
			{
			}
		}

		/// <summary>
		/// Writes a header, the message, and the exception's type, message and stack trace, then
		/// the innermost exception's details if it differs from ex, then a footer. Each line goes
		/// through the other overload and its own level check.
		/// </summary>
		public void Log(RCW_PCLogger.LogLevel eLogLevel, [System.Runtime.InteropServices.In] string bstrLogMsg, Exception ex)
		{
			try
			{
				Log(eLogLevel, "*** Logging an exception ***", "", -1);
				Log(eLogLevel, bstrLogMsg, "", -1);
				Log(eLogLevel, "Exception details follow:", "", -1);
				InternalLogException(eLogLevel, ex);
				Exception oBase = ex.GetBaseException();
				if (oBase != null && !oBase.Equals(ex))
				{
					Log(eLogLevel, "Base exception details follow:", "", -1);
					InternalLogException(eLogLevel, oBase);
				}
				Log(eLogLevel, "*** End of exception.    ***", "", -1);
			}
			catch (Exception e)
			{
			}
		}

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
		public static string ClassName(TPCLoggerSingleton.MetaClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassName(Self);
		}

		[Borland.Delphi.TMethodAttribute(4u)]
		public static bool ClassNameIs(TPCLoggerSingleton.MetaClass Self, [System.Runtime.InteropServices.In] string Name)
		{
			return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}

		[Borland.Delphi.TMethodAttribute(4u)]
		[return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.TClass))]
		public static Borland.Delphi.TClass ClassParent(TPCLoggerSingleton.MetaClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassParent(Self);
		}

		[Borland.Delphi.TMethodAttribute(4u)]
		public static Type ClassInfo(TPCLoggerSingleton.MetaClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassInfo(Self);
		}

		[Borland.Delphi.TMethodAttribute(4u)]
		public static bool InheritsFrom(TPCLoggerSingleton.MetaClass Self, Borland.Delphi.TClass AClass)
		{
			return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}

		[Borland.Delphi.TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TPCLoggerSingleton.MetaClass Self, [System.Runtime.InteropServices.In] string AName)
		{
			return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}

		[Borland.Delphi.TMethodAttribute(4u)]
		public static string MethodName(TPCLoggerSingleton.MetaClass Self, System.Reflection.MemberInfo ACode)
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
        /// Runs the factory's static constructor first, so its lock object exists before
        /// GetInstance locks on it.
        /// </summary>
        static TPCLoggerSingleton()
        {
            // Static Constructor Invocation
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PCLoggerFactory.Units.PCLoggerFactory).TypeHandle);
        }
    }
}
