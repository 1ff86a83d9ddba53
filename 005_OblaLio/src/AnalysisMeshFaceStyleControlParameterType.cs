/*
 * Numbers the parameters of a face style mesh control, from 0 to 5.
 */
namespace OblaLio
{
    public enum AnalysisMeshFaceStyleControlParameterType
    {
        ElementSize = 0,
        SizeActive = 1,
        NumberDivision = 2,
        Method = 3,
        ConstrainBoundary = 4,
        MeshType = 5
    }
}
