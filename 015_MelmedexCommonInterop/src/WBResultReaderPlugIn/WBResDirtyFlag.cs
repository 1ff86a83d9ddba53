/*
 * Three-state result dirty flag whose values cross to native code as integers.
 */
namespace Melmedex.Common.Interop.WBResultReaderPlugIn
{
    public enum WBResDirtyFlag
    {
        enum_ResNotDirty = 0,
        enum_ResDirty = 1,
        enum_ResHisDirty = 2,
    }

}
