using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Helpers
{
    /// <summary>
    /// Returns the filter unchanged, relying on an implicit conversion from SelectionFilter to
    /// SelectionType.
    /// </summary>
    internal static class SelectionTypeConverter
    {
        public static SelectionType GetInternal(this SelectionFilter filter)
        {
            return filter;
        }
    }
}
