/*
 * Connection color: by type 0, manual 1, by object 2.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSFEConnectionColorOption
    {
        kFEConnectionColorByType = 0,
        kFEConnectionColorManual,
        kFEConnectionColorByObject
    }
}
