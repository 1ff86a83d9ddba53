/*
 * Import completeness levels, from structure only up to everything.
 */
namespace OblaLio.Api.V19
{
    public enum ImportCompleteness
    {
        Structure,
        StructureAndRendering,
        StructureAndRenderingWithBackup,
        Everything
    }
}
