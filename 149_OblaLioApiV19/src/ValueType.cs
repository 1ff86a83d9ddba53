/*
 * Absolute or relative; not System.ValueType, so qualify the name when both are visible.
 */
namespace OblaLio.Api.V19
{
    public enum ValueType
    {
        Absolute,
        Relative
    }
}
