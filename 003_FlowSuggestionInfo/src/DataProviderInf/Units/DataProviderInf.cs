/*
 * Holds the DataProviderInf unit's startup hook: the static constructor runs Initialization once,
 * which is empty, and a nested class refers to IDataProvider.
 */
namespace DataProviderInf.Units {
using Borland.Delphi;
using filterdata.Units;
using LRTypes.Units;


public sealed class DataProviderInf {
	static DataProviderInf() {
		Initialization();
	}

	class TypeReferences {
		IDataProvider IDataProvider;
	}
	public static void Initialization() {
	}
}
} // End of DataProviderInf.Units namespace
