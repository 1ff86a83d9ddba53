/*
 * Names the kind of data getPseudoShapeData writes; values reach native code as integers.
 */
namespace Melmedex.Common.Interop.WBResultReaderPlugIn
{
    public enum WBPseudoShapeData
    {
        enumReaderShellThickness = 0,
        enumReaderBeamSectionData = 1,
        enumReaderIelcArrayData = 2,
        enumReaderSectionData = 3,
    }

}
