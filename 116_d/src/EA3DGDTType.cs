/// <summary>
/// The geometric characteristic of a PDF (PRC) feature control frame: form, profile, orientation, location, runout.
/// </summary>
enum EA3DGDTType
{
    A3DGDTStraightnessTolerance,
    A3DGDTFlatnessTolerance,
    A3DGDTCircularityTolerance,
    A3DGDTCylindricityTolerance,
    A3DGDTLineProfileTolerance,
    A3DGDTSurfaceProfileTolerance,
    A3DGDTAngularityTolerance,
    A3DGDTPerpendicularityTolerance,
    A3DGDTParallelismTolerance,
    A3DGDTPositionTolerance,
    A3DGDTCoaxialityTolerance,
    A3DGDTSymmetryTolerance,
    A3DGDTCircularRunoutTolerance,
    A3DGDTTotalRunoutTolerance
}
