namespace OfficeWorkarounds.Units
{
    public sealed partial class OfficeWorkarounds
    {
        /// <summary>The value passed for an omitted optional COM argument.</summary>
        public static object EmptyParam = System.Reflection.Missing.Value;
    }
}
