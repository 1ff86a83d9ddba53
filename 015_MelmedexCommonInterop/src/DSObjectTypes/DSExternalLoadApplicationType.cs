/*
 * External load applied as boundary (1) or initial condition (2); 0 is unknown.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSExternalLoadApplicationType
    {
        kApplicationTypeUnknown,
        kApplicationTypeBoundaryCondition,
        kApplicationTypeInitialCondition
    }
}
