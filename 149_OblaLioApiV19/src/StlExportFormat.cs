/*
 * STL export encoding: text or binary.
 */
namespace OblaLio.Api.V19
{
    public enum StlExportFormat
    {
        Text, Binary
    }
}
