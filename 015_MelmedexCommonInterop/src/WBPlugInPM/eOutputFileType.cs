/*
 * Output formats for ConvertAssembly, with explicit values 0 to 4 that cross COM as plain
 * integers.
 */
namespace Melmedex.Common.Interop.WBPlugInPM {
    public enum eOutputFileType {
        kOutputFileType_Default = 0,
        kOutputFileType_PMDB = 1,
        kOutputFileType_SAT = 2,
        kOutputFileType_XML = 3,
        kOutputFileType_XMLEBOM = 4
    }
}
