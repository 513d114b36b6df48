/*
 * Defines the TAPITypes enum. It also runs, in list order, the static initializers of the ADO,
 * analysis server, database, filter, group-by, metadata and statistics units it depends on, the
 * first time diagRunClassConstructor is called.
 */
namespace data.Units {
  public sealed class data {
    static data() {
      #region initializations
      // An exception from any entry stops the list there, and the failure is raised as
      // TypeInitializationException on this use and on any later use of the class.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ADODB).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(analysis_server_driver.Units.analysis_server_driver).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(database.Units.database).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(filterdata.Units.filterdata).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(groupbydata.Units.groupbydata).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(selectstring.Units.selectstring).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(graphmetadatainfo.Units.graphmetadatainfo).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(metadata_info.Units.metadata_info).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(dimension.Units.dimension).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StatisticClasses.Units.StatisticClasses).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(metadata.Units.metadata).TypeHandle);
      diagRunClassConstructor();
      #endregion
    }

    /// <summary>
    /// The body is empty; a call from outside starts the initializer chain on first use only.
    /// </summary>
    public static void diagRunClassConstructor() {
      return;
    }

    /// <summary>
    /// Refers to TAPITypes through a private field.
    /// </summary>
    private static class UnitTypes {
      private static TAPITypes TAPITypes;
    }
  }
}

namespace data {
  [Borland.Delphi.TUnitNameAttribute("data")]
  public enum TAPITypes : byte {
    /// <summary>
    /// The enum is backed by byte, with LOW_LEVEL as 0 and HIGH_LEVEL as 1. A cast such as
    /// (TAPITypes)2 still compiles and gives an unnamed value, so a switch over the two names does
    /// not cover every possible value.
    /// </summary>
    LOW_LEVEL = 0,
    HIGH_LEVEL = 1
  }
}
