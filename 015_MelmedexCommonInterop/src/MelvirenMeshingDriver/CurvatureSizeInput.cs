namespace Melmedex.Common.Interop.MelvirenMeshingDriver;


/// <summary>
/// Holds three curvature sizing fields: the first is an int, the other two are doubles.
/// </summary>
public struct CurvatureSizeInput
{
    public int _UseCurvature;
    public double _CurvatureMinSize;
    public double _CurvatureAngle;
}
