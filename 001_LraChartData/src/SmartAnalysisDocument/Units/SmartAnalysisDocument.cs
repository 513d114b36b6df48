/*
 * Holds the unit wrapper for smart analysis documents: a public byte constant of 15 and an empty
 * initializer run by the static constructor. UnitTypes keeps one private field for the smart
 * analysis document type.
 */
namespace SmartAnalysisDocument.Units
{
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using System.Windows.Forms;
    using TeEngine.Units;
    using SmartDocument.Units;
    
    using ValuesData.Units;
    
    using StatisticClasses.Units;
    using SmartConstants.Units;
    using LraSeries.Units;
    using LraChartData.Units;
    using LRTypes.Units;

public sealed class SmartAnalysisDocument
{
    static SmartAnalysisDocument()
    {
        InitializeUnit();
    }
    public const byte SMART_CORR_LOW_NUMBER_OF_POINTS_PER_LINE = 15;

    public static void InitializeUnit()
    {
    }
    private class UnitTypes
    {
        private TSmartAnalysisDoc TSmartAnalysisDoc;
    }
}

}
