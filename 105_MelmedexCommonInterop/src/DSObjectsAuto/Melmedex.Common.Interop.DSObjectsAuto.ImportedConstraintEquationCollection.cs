/*
 * Declares kDispId_ImportedConstraintEquationCollection, which holds one member whose explicit
 * value is 10.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    // ImportedConstraintEquationCollection enums
    public enum kDispId_ImportedConstraintEquationCollection
    {
        DISPID_ImportedCECollIndependentPointManagerId = 10,
    }
}
