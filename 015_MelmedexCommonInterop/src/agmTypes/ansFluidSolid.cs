/*
 * Fluid/solid classification: 0 fluid, 1 solid, 2 mixed, 3 undefined.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    public enum ansFluidSolid
    {
        ANS_FLUIDSOLID_FLUID = 0,
        ANS_FLUIDSOLID_SOLID = 1,
        ANS_FLUIDSOLID_MIXED = 2,
        ANS_FLUIDSOLID_UNDEFINED = 3,
    }
}
