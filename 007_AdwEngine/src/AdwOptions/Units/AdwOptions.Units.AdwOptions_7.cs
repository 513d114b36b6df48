/*
 * Declares a sealed class in this namespace that has no members.
 */
namespace AdwOptions.Units
{
    public sealed class AdwOptions
    {
    }
}
