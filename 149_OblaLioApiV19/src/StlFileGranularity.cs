/*
 * How STL export splits its output: one file, one per part or one per body.
 */
namespace OblaLio.Api.V19
{
    public enum StlFileGranularity
    {
        SingleFile, FilePerPart, FilePerBody
    }
}
