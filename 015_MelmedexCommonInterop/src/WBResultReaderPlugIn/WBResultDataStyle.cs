/*
 * Styles returned by get_resultDataStyle for a named result; the explicit numbers must match what
 * native code returns.
 */
namespace Melmedex.Common.Interop.WBResultReaderPlugIn
{
    public enum WBResultDataStyle
    {
        enumReaderScalar = 0,
        enumReaderVector = 1,
        enumReaderTensor = 2,
        enumReaderTensorStrain = 3,
        enumReaderEulerAngles = 4,
        enumReaderCoordinate = 5,
        enumReaderShearMomentDiagram = 6,
    }

}
