/*
 * Declares integer enums used by the mesher COM interfaces. Each member's value is its position
 * from 0, so reordering changes what native code receives.
 */
namespace Melmedex.Common.Interop.DSMesher
{
    /// <summary>
    /// ADAPT_REFINEMENT_ON is 0 and OFF is 1, the reverse of a zero-means-off reading.
    /// </summary>
    public enum Adapt_RefinementLevel
    {
        ADAPT_REFINEMENT_ON,
        ADAPT_REFINEMENT_OFF
    }
    /// <summary>
    /// ICrossFieldService.Execute reports through this type, and CROSSFIELDOK is 0.
    /// </summary>
    public enum CROSSFIELDRETURN_TYPE
    {
        CROSSFIELDOK,
        NOTRIANGLEINMBE2LIST,
        NOCROSSFIELDTOCOMPUTED,
        INFINITELOOPWHENCOMPUTEANGLE,
        BADDIRICHLETENERGY,
        SOLVERFAIL,
        SOMECOMPLEXSOLUTIONHAVEZERONORM,
        SINGULARITIESINDICESWRONG,
        NONMANIFOLDMESH,
        ORIENTATIONINCONSISTENT
    }
    public enum DIRECTIONFIELD_TYPE
    {
        WITHOUT_CROSSFIELD,
        WITH_CROSSFIELD,
        STRAINFIELD
    }
    public enum DSMeshElementOrderTypes
    {
        kProgramControlledOrder,
        kLowOrder,
        kHighOrder,
        kMixedOrder
    }
    public enum DSMeshSheetLocations
    {
        kBottomOfSheet,
        kMiddleOfSheet,
        kTopOfSheet,
        kSheetOr3DSolid
    }
}
