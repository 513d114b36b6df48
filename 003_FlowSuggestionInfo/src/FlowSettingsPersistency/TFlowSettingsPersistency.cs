#define DEBUG
using FlowSettings;
using Borland.Delphi;
using Borland.Vcl;
using Preconditions;
using FlowSettingsFactory;
using MyIniFiles;
namespace FlowSettingsPersistency
{
  [Borland.Delphi.TUnitName("FlowSettingsPersistency")]
  public partial class TFlowSettingsPersistency
  {
    public TFlowSettingsPersistency()
      : base()
    {
    }

    public FlowSettings.TFlowSettings CreateSettingsFromFile(MyIniFiles.TMyMemIniFile IniFile)
    {
      FlowSettings.TFlowSettings Result = default(FlowSettings.TFlowSettings);
      #if DEBUG
      Preconditions.TPreconditions.AssertNotNull(Preconditions.TPreconditions.ClassRefTypes.Instance, IniFile,
                                                 "IniFile must be an open INI file."
                                                );

      #endif
      Result = FlowSettingsFactory.TFlowSettingsFactory.CreateFlowSettings(FlowSettingsFactory.TFlowSettingsFactory.ClassRefTypes.Instance);
      Result.IsEnabled = ((Borland.Vcl.TCustomIniFile) IniFile).ReadBool("FlowSettings",
                                                                         "IsEnabled", Result.IsEnabled
                                                                        );
      Result.MaximumErrorsInSummary = ((Borland.Vcl.TCustomIniFile) IniFile).ReadInteger("FlowSettings",
                                                                                         "MaxErrorsInSummary",
                                                                                         Result.MaximumErrorsInSummary
                                                                                        );
      Result.MaximumErrorsInOneDetail = ((Borland.Vcl.TCustomIniFile) IniFile).ReadInteger("FlowSettings",
                                                                                           "MaxErrorsInOneDetail",
                                                                                           Result.MaximumErrorsInOneDetail
                                                                                          );
      Result.ChartSnapshotWidth = ((Borland.Vcl.TCustomIniFile) IniFile).ReadInteger("FlowSettings",
                                                                                     "ChartSnapshotWidth",
                                                                                     Result.ChartSnapshotWidth
                                                                                    );
      Result.ChartSnapshotHeight = ((Borland.Vcl.TCustomIniFile) IniFile).ReadInteger("FlowSettings",
                                                                                      "ChartSnapshotHeight",
                                                                                      Result.ChartSnapshotHeight
                                                                                     );
      Result.AnalyzeCorrelations = ((Borland.Vcl.TCustomIniFile) IniFile).ReadBool("FlowSettings",
                                                                                   "AnalyzeCorrelations",
                                                                                   Result.AnalyzeCorrelations
                                                                                  );
      Result.AnalyzeErrors = ((Borland.Vcl.TCustomIniFile) IniFile).ReadBool("FlowSettings",
                                                                             "AnalyzeErrors",
                                                                             Result.AnalyzeErrors
                                                                            );
      Result.AnalyzeAlerts = (false);
      Result.AutoAdjustToSLA = ((Borland.Vcl.TCustomIniFile) IniFile).ReadBool("FlowSettings",
                                                                               "AutoAdjustToSLA",
                                                                               Result.AutoAdjustToSLA
                                                                              );
      ((Borland.Vcl.TStrings) Result.ChartsToCorrelate).CommaText = IniFile.ReadString("FlowSettings",
                                                                                       "ChartsToCorrelate",
                                                                                       ((Borland.Vcl.TStrings) Result.ChartsToCorrelate).CommaText
                                                                                      );
      Result.RefreshIntervalInSeconds = ((Borland.Vcl.TCustomIniFile) IniFile).ReadInteger("FlowSettings",
                                                                                           "RefreshIntervalInSeconds",
                                                                                           Result.RefreshIntervalInSeconds
                                                                                          );
      Result.ShowLinesWithInsufficientData = ((Borland.Vcl.TCustomIniFile) IniFile).ReadBool("FlowSettings",
                                                                                             "ShowLinesWithInsufficientData",
                                                                                             Result.ShowLinesWithInsufficientData
                                                                                            );
      Result.ShowLinesWithAtLeastThisCorrRate = IniFile.ReadFloat("FlowSettings",
                                                                  "ShowLinesWithAtLeastThisCorrRate",
                                                                  Result.ShowLinesWithAtLeastThisCorrRate
                                                                 );
      return Result;
    }
    
    public void StoreSettingsToFile(FlowSettings.TFlowSettings Settings, MyIniFiles.TMyMemIniFile IniFile)
    {
      #if DEBUG
      Preconditions.TPreconditions.AssertNotNull(Preconditions.TPreconditions.ClassRefTypes.Instance, IniFile,
                                                 "IniFile must be an open INI file."
                                                );

      Preconditions.TPreconditions.AssertValidFlowSettings(Settings, "Settings must be a valid TFlowSettings object."
                                                          );

      #endif
      ((Borland.Vcl.TCustomIniFile) IniFile).WriteBool("FlowSettings", "IsEnabled",
                                                       Settings.IsEnabled
                                                      );
      ((Borland.Vcl.TCustomIniFile) IniFile).WriteInteger("FlowSettings",
                                                          "MaxErrorsInSummary", Settings.MaximumErrorsInSummary
                                                         );
      ((Borland.Vcl.TCustomIniFile) IniFile).WriteInteger("FlowSettings",
                                                          "MaxErrorsInOneDetail", Settings.MaximumErrorsInOneDetail
                                                         );
      ((Borland.Vcl.TCustomIniFile) IniFile).WriteInteger("FlowSettings",
                                                          "ChartSnapshotWidth", Settings.ChartSnapshotWidth
                                                         );
      ((Borland.Vcl.TCustomIniFile) IniFile).WriteInteger("FlowSettings",
                                                          "ChartSnapshotHeight", Settings.ChartSnapshotHeight
                                                         );
      ((Borland.Vcl.TCustomIniFile) IniFile).WriteBool("FlowSettings",
                                                       "AnalyzeCorrelations", Settings.AnalyzeCorrelations
                                                      );
      ((Borland.Vcl.TCustomIniFile) IniFile).WriteBool("FlowSettings",
                                                       "AnalyzeErrors", Settings.AnalyzeErrors
                                                      );
      ((Borland.Vcl.TCustomIniFile) IniFile).WriteBool("FlowSettings",
                                                       "AnalyzeAlerts", Settings.AnalyzeAlerts
                                                      );
      ((Borland.Vcl.TCustomIniFile) IniFile).WriteBool("FlowSettings",
                                                       "AutoAdjustToSLA", Settings.AutoAdjustToSLA
                                                      );
      IniFile.WriteString("FlowSettings", "ChartsToCorrelate",
                          ((Borland.Vcl.TStrings) Settings.ChartsToCorrelate).CommaText
                         );
      ((Borland.Vcl.TCustomIniFile) IniFile).WriteInteger("FlowSettings",
                                                          "RefreshIntervalInSeconds", Settings.RefreshIntervalInSeconds
                                                         );
      ((Borland.Vcl.TCustomIniFile) IniFile).WriteBool("FlowSettings",
                                                       "ShowLinesWithInsufficientData",
                                                       Settings.ShowLinesWithInsufficientData
                                                      );
      IniFile.WriteFloat("FlowSettings", "ShowLinesWithAtLeastThisCorrRate", Settings.ShowLinesWithAtLeastThisCorrRate
                        );
      IniFile.UpdateFile();
    }
    
    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.TClass))]
    public Borland.Delphi.TClass ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    [Borland.Delphi.TMethod(4u)] public static string ClassName(TFlowSettingsPersistency.at Self)
    {
      return TObjectHelper.ClassName(((Borland.Delphi.TClass) Self));
    }

    [Borland.Delphi.TMethod(4u)] public static bool ClassNameIs(TFlowSettingsPersistency.at Self, [System.Runtime.InteropServices.InAttribute()]
    string Name)
    {
      return TObjectHelper.ClassNameIs(((Borland.Delphi.TClass) Self), Name);
    }

    [Borland.Delphi.TMethod(4u)] [return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.TClass))]
    public static Borland.Delphi.TClass ClassParent(TFlowSettingsPersistency.at Self)
    {
      return TObjectHelper.ClassParent(((Borland.Delphi.TClass) Self));
    }

    [Borland.Delphi.TMethod(4u)] public static System.Type ClassInfo(TFlowSettingsPersistency.at Self)
    {
      return TObjectHelper.ClassInfo(((Borland.Delphi.TClass) Self));
    }

    [Borland.Delphi.TMethod(4u)] public static bool InheritsFrom(TFlowSettingsPersistency.at Self, Borland.Delphi.TClass AClass)
    {
      return TObjectHelper.InheritsFrom(((Borland.Delphi.TClass) Self), AClass);
    }

    [Borland.Delphi.TMethod(4u)] public static System.Reflection.MemberInfo MethodAddress(TFlowSettingsPersistency.at Self, [System.Runtime.InteropServices.InAttribute()]
    string AName)
    {
      return TObjectHelper.MethodAddress(((Borland.Delphi.TClass) Self), AName);
    }

    [Borland.Delphi.TMethod(4u)] public static string MethodName(TFlowSettingsPersistency.at Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(((Borland.Delphi.TClass) Self), ACode);
    }

    public object FieldAddress([System.Runtime.InteropServices.InAttribute()]
    string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    static TFlowSettingsPersistency()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FlowSettingsPersistency.Units.FlowSettingsPersistency).TypeHandle);
    }
  }
}
