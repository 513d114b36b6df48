/*
 * Runs the static initializers of the metadata, dimension, filter, analysis-server, ini-file and
 * helper units, in list order, when graphmetadatainfo is first used. It also exposes the
 * MAX_MAP_STRINGS_COUNT constant and a reference to TGroupsOfIndexes.
 */
namespace graphmetadatainfo.Units {
  public sealed class graphmetadatainfo {
    /// <summary>
    /// The value 100 is copied into the code that reads this const, so callers built separately
    /// keep the old value until they are rebuilt. Reading it never runs the static constructor.
    /// </summary>
    public const byte MAX_MAP_STRINGS_COUNT = 100;
    #region initialization
    static graphmetadatainfo() {
      #region Dependencies
      // Dependencies such as metadata_info and dimension initialize before metadata here; any type
      // already initialized elsewhere is skipped.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Contnrs).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(metadata_info.Units.metadata_info).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(dimension.Units.dimension).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(metadata.Units.metadata).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(filterdata.Units.filterdata).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(analysis_server_driver.Units.analysis_server_driver).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MyIniFiles.Units.MyIniFiles).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Workarounds.Units.Workarounds).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(VCLHack.Units.VCLHack).TypeHandle);
      #endregion
      // Placed after the dependency region, so it runs once all listed units are initialized; its
      // body is empty.
      diagRunClassConstructor();
    }
    #endregion

    public static void diagRunClassConstructor() {
      return;
    }

    /// <summary>
    /// Refers to TGroupsOfIndexes through a private static field.
    /// </summary>
    private static class UnitTypes {
      private static TGroupsOfIndexes TGroupsOfIndexes;
    }
  }
}
