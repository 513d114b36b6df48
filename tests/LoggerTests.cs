using System;
using System.IO;
using PCLoggerFactory;
using RCW_PCLogger;
using Xunit;

// JOBS.md 35: the logger singleton, its level rules read from the logger's ini and its exception logging.
[Collection("Logger")]
public class LoggerTests
{
	static string Root = Path.Combine(Path.GetTempPath(), "LoggerTests_" + Guid.NewGuid().ToString("N")) + "/";

	/// Points the logger's registry key at a temporary root, writes <root>/<folder>/Config.log with the given
	/// level (none: no config file) and returns a fresh logger for that folder and the log file it writes.
	static TPCLoggerSingleton NewLogger(string folder, string level, out string logFile)
	{
		Directory.CreateDirectory(Root + folder);
		using (var Key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Mercury Interactive\LoadRunner\PCLogger"))
			Key.SetValue("RootFolder", Root);
		if (level != null)
			File.WriteAllText(Root + folder + "/Config.log", "[General]\r\nLogLevel=" + level + "\r\n");
		PCLoggerFactory.Units.PCLoggerFactory.Finalization();
		logFile = Path.Combine(Path.GetTempPath(), "PCLogs", folder, "PCLogger.log");
		if (File.Exists(logFile)) File.Delete(logFile);
		return TPCLoggerSingleton.GetInstance(TPCLoggerSingleton.MetaClass.Instance, folder);
	}

	static string Read(string file) { return File.Exists(file) ? File.ReadAllText(file) : ""; }

	[Fact]
	public void InfoLevelWritesInfoAndErrorButNotDebug()
	{
		string log;
		var Logger = NewLogger("RunInfo" + Guid.NewGuid().ToString("N"), "Info", out log);
		Logger.Log(LogLevel.LogDebug, "debug line");
		Logger.Log(LogLevel.LogInfo, "info line");
		Logger.Log(LogLevel.LogError, "error line");
		string Text = Read(log);
		Assert.DoesNotContain("debug line", Text);
		Assert.Contains("info line", Text);
		Assert.Contains("error line", Text);
		// The same instance is handed out whatever folder later callers pass.
		Assert.Same(Logger, TPCLoggerSingleton.GetInstance(TPCLoggerSingleton.MetaClass.Instance, "Other"));
	}

	[Fact]
	public void ErrorLevelWritesOnlyErrorsAndTheLevelIsCachedFor30Seconds()
	{
		string log;
		string Folder = "RunErr" + Guid.NewGuid().ToString("N");
		var Logger = NewLogger(Folder, "error", out log);
		Logger.Log(LogLevel.LogInfo, "info line");
		Logger.Log(LogLevel.LogError, "error line");
		// A changed config is not read again within 30 seconds of the last read.
		File.WriteAllText(Root + Folder + "/Config.log", "[General]\r\nLogLevel=debug\r\n");
		Logger.Log(LogLevel.LogDebug, "debug line");
		string Text = Read(log);
		Assert.DoesNotContain("info line", Text);
		Assert.Contains("error line", Text);
		Assert.DoesNotContain("debug line", Text);
	}

	[Fact]
	public void MissingConfigTurnsLoggingOff()
	{
		string log;
		var Logger = NewLogger("RunNone" + Guid.NewGuid().ToString("N"), null, out log);
		Logger.Log(LogLevel.LogError, "error line");
		Assert.DoesNotContain("error line", Read(log));
	}

	[Fact]
	public void ExceptionIsLoggedWithItsBaseException()
	{
		string log;
		var Logger = NewLogger("RunEx" + Guid.NewGuid().ToString("N"), "debug", out log);
		Exception Ex;
		try { throw new InvalidOperationException("outer", new ArgumentException("inner cause")); }
		catch (Exception E) { Ex = E; }
		Logger.Log(LogLevel.LogError, "while saving", Ex);
		string Text = Read(log);
		Assert.Contains("*** Logging an exception ***", Text);
		Assert.Contains("while saving", Text);
		Assert.Contains("Exception message:     outer", Text);
		Assert.Contains("Base exception details follow:", Text);
		Assert.Contains("Exception message:     inner cause", Text);
		Assert.Contains("*** End of exception.    ***", Text);
	}
}
