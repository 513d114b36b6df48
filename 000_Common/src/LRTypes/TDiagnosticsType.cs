/*
 * Sources of diagnostics data, numbered 0..3 in declaration order.
 */
namespace LRTypes
{
    public enum TDiagnosticsType
    {
        dtLoadRunner, dtJmeter, dtHPSilk, dtGeneralTableAPI
    }
}
