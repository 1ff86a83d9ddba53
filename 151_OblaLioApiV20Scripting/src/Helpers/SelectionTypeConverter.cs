using OblaLio.Scripting;

namespace OblaLio.Api.V20.Scripting.Helpers
{
    /// <summary>
    /// Returns the filter unchanged as a SelectionType: the two enums share their flag bits.
    /// </summary>
    internal static class SelectionTypeConverter
    {
        public static SelectionType GetInternal(this SelectionFilter filter)
        {
            return (SelectionType)filter;
        }
    }
}
