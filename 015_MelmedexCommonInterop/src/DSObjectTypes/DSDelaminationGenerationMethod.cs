/*
 * How delamination interfaces are generated: Unknown 0, node matching 1, matched meshing 2,
 * surface splitting 3, pregenerated 4.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSDelaminationGenerationMethod
    {
        DSDelaminationGenerationMethodUnknown,
        DSDelaminationGenerationMethodNodeMatching,
        DSDelaminationGenerationMethodMatchedMeshing,
        DSDelaminationGenerationMethodSurfaceSplitting,
        DSDelaminationGenerationMethodPregeneratedInterface,
    }
}
