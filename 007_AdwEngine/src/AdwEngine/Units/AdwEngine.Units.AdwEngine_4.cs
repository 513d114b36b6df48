/*
 * Holds one byte constant, MSR_GROWTH_RATE, set to 200.
 */
namespace AdwEngine.Units
{
    public sealed class AdwEngine
    {
        public const byte MSR_GROWTH_RATE = 200;
    }
}
