#define DEBUG
using System;
using System.Diagnostics;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using AxInterop.SHDocVw;
using PCLoggerFactory;
using StartPage;
using MainUnitInf;

namespace LRStartPageView
{
/// <summary>
/// Start page viewing tab class
/// </summary>
[global::Borland.Delphi.TUnitNameAttribute("LRStartPageView")]
public class TLra_StartPageView : LRHTMLView.TLra_HtmlView
{
  internal static StartPage.IStartPageManager m_StartPageManager;
  internal static PCLoggerFactory.TPCLoggerSingleton m_Logger;

  /// <summary>
  /// Wrapper for the ancestor form show event
  /// </summary>
  public void FormShow(object Sender)
  {
    string[] S;
    // Count is never negative, so this branch doesn't run; both branches size the array to Count.
    if (MainUnitInf.Units.MainUnitInf.MainFormObj.MruFilesList.Count < 0) {
      S = new string[0];	
    } else {
      S = new string[MainUnitInf.Units.MainUnitInf.MainFormObj.MruFilesList.Count];
    }
    
    // Copies the recent-files list into an array in its original order, so index I1 here matches
    // the index OpenRecentFileByIndex later receives.
    for (int I1 = 0, stop1 = MainUnitInf.Units.MainUnitInf.MainFormObj.MruFilesList.Count - 1; I1 <= stop1; I1++) {
      S[I1] = MainUnitInf.Units.MainUnitInf.MainFormObj.MruFilesList[I1];
    }
    try {
      CurrentURL = m_StartPageManager.GeneratePage(S);
    } catch (Exception) {
      m_Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "Unable to generate the start page's content.", "", -1);
      CurrentURL = "about:blank";
    }
    // CurrentURL is set before the ancestor's show runs, so the first navigation uses the
    // generated page.
    base.FormShow(Sender);
  }

  /// <summary>
  /// Catches links within the HTML file embedded in the browser
  /// </summary>
  internal void CatchUrl(object Sender, DWebBrowserEvents2_BeforeNavigate2Event BefNav)
  {
    // Every navigation other than to the generated page is cancelled, including link clicks, and
    // the URI is handed to the manager as a command; the browser itself never leaves the page.
    if ((BefNav.uRL as string) == CurrentURL) {
      return;
    }
    BefNav.cancel = true;
    try {
      // A command that fails is only logged; the user sees no error.
      m_StartPageManager.ExecuteUri(BefNav.uRL as string);
    } catch (Exception) {
      m_Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "Unable to execute the start page's command.", "", -1);
    }
    
  }

  /// <summary>
  /// Set up the event handlers for the browser events
  /// </summary>
  protected internal override void AssignEventHandlers()
  {
    base.AssignEventHandlers();
    // The handler is added after the ancestor's handlers; RemoveEventHandlers must detach the same
    // delegate to avoid a duplicate on reassignment.
    m_Browser.BeforeNavigate2 += (global::AxInterop.SHDocVw.DWebBrowserEvents2_BeforeNavigate2EventHandler)(CatchUrl);
  }

  /// <summary>
  /// Remove the defined event handlers from the browser
  /// </summary>
  protected internal override void RemoveEventHandlers()
  {
    base.RemoveEventHandlers();
    m_Browser.BeforeNavigate2 -= (global::AxInterop.SHDocVw.DWebBrowserEvents2_BeforeNavigate2EventHandler)(CatchUrl);
  }

  /// <summary>
  /// Returns the tab's caption
  /// </summary>
  public override string GetTabTitle()
  {
    string result;
    result = global::Borland.Delphi.Units.System.LoadResString(typeof(global::LRStartPageView.Units.LRStartPageView), "LRStartPageView:START_PAGE_CAPTION");
    return result;
  }
  static TLra_StartPageView()
  {
    // Runs once per process before first use; a missing or failing DLL here makes the type
    // unusable for the rest of the run.
    m_Logger = TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
    System.Reflection.Assembly DllAssembly;
    // The implementation DLL is looked up next to the executing assembly, not on the probing path.
    string DllPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "Stubs.dll"); // StartPageImpl.dll's stand-in (stubs/StartPage)
    
    DllAssembly = System.Reflection.Assembly.LoadFrom(DllPath);
    System.Diagnostics.Debug.Assert(DllAssembly != null);
    // CreateInstance yields null if the type is absent, and the as-cast yields null if it doesn't
    // implement the interface; only a debug assert catches either.
    m_StartPageManager = DllAssembly.CreateInstance("StartPage.StartPageManager") as StartPage.IStartPageManager;
    System.Diagnostics.Debug.Assert(m_StartPageManager != null);
  }
  
  public TLra_StartPageView(System.ComponentModel.Component AOwner)
           : base(AOwner)
  {
  }

  /// <summary>
  /// The "CreateNew" constructor.
  /// </summary>
  [global::Borland.Delphi.TIdentifierAttribute("CreateNew")]
  public TLra_StartPageView(System.ComponentModel.Component AOwner, [global::System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.DefaultParameterValue(global::Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault)] global::Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 CreateMode)
           : base(AOwner, Dummy, CreateMode)
  {
  }
}
}

namespace StartPageCommands
{


/// <summary>
/// This command will open an existing session, specified by its index relative to the start page's Mru files list
/// </summary>
[global::Borland.Delphi.TUnitNameAttribute("StartPageCommands")]
public class OpenSessionCommand : StartPage.IUriCommand
{
  internal int m_FileIndex;

  /// <summary>
  /// Pass in the file index as a string, as it is specified in the URI
  /// </summary>
  public OpenSessionCommand(string fileIndex)
  {
    // StrToInt throws on non-numeric text, so a malformed URI fails when the command is built,
    // before Execute.
    m_FileIndex = Borland.Vcl.Units.SysUtils.StrToInt(fileIndex);
  }

  /// <summary>
  /// Opens the requested file.
  /// </summary>
  public void Execute()
  {
    // The index refers to the recent-files list as it was when the page was generated.
    MainUnitInf.Units.MainUnitInf.MainFormObj.OpenRecentFileByIndex(m_FileIndex);
  }
}

/// <summary>
/// This command will open the open data logs dialog box
/// </summary>
[global::Borland.Delphi.TUnitNameAttribute("StartPageCommands")]
public class OpenSessionDialog : StartPage.IUriCommand
{

  /// <summary>
  /// Execute the command
  /// </summary>
  public void Execute()
  {
    MainUnitInf.Units.MainUnitInf.MainFormObj.ShowOpenDialog();
  }
}

/// <summary>
/// This command will open the new dialog box
/// </summary>
[global::Borland.Delphi.TUnitNameAttribute("StartPageCommands")]
public class OpenResultDialog : StartPage.IUriCommand
{
  
  /// <summary>
  /// Execute the command
  /// </summary>
  public void Execute()
  {
    MainUnitInf.Units.MainUnitInf.MainFormObj.ShowNewDialog();
  }
}

/// <summary>
/// This command will open the cross results dialog box
/// </summary>
[global::Borland.Delphi.TUnitNameAttribute("StartPageCommands")]
public class OpenCrossResults : StartPage.IUriCommand
{
  
  /// <summary>
  /// Execute the command
  /// </summary>
  public void Execute()
  {
    MainUnitInf.Units.MainUnitInf.MainFormObj.ShowCrossResultsDialog();
  }
}
}
