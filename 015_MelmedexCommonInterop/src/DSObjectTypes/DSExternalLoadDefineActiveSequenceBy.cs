/*
 * Active sequence chosen by row (1) or by value (2); 0 is undefined.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSExternalLoadDefineActiveSequenceBy
    {
        kActiveSequenceByUndefined,
        kActiveSequenceByRow,
        kActiveSequenceByValue
    }
}
