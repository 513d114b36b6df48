/*
 * Declares the resource key for a raw-data message. Its static constructor runs the initializers
 * of the data, UI, settings and analysis-server units it depends on, in list order. That chain
 * starts on the first call to diagRunClassConstructor; reading the message constant does not start
 * it.
 */
namespace TelraVia.Units {
  public sealed class TelraVia {
    /// <summary>
    /// The constant's value is the same key text that the attribute carries, so reading the
    /// constant yields exactly that key text.
    /// </summary>
    [Borland.Delphi.TResourceKeyString("TelraVia:TLra_RawData.GetRawDataFromDataSet:MSG_RAW_DATA_LOAD_FIRST")]
    public const string MSG_RAW_DATA_LOAD_FIRST = "TelraVia:TLra_RawData.GetRawDataFromDataSet:MSG_RAW_DATA_LOAD_FIRST";

    static TelraVia() {
      #region initializations
      // Entries run one after another. An exception from any of them stops the rest and leaves
      // TelraVia unusable, and every later use raises TypeInitializationException.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(data.Units.data).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(dimension.Units.dimension).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ADOWorkarounds.Units.ADOWorkarounds).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.IniFiles).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(graphmetadatainfo.Units.graphmetadatainfo).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MsrsTree.Units.MsrsTree).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GeneralClasses.Units.GeneralClasses).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(analysis_server_driver.Units.analysis_server_driver).TypeHandle);
      diagRunClassConstructor();
      #endregion
    }

    public static void diagRunClassConstructor() {
      return;
    }

    /// <summary>
    /// Names ERawDataException through a private field, so that type is referenced from this unit.
    /// </summary>
    private static class UnitTypes {
      private static ERawDataException ERawDataException;
    }
  }
}
