/*
 * Numbers the three parameters of a match mesh control.
 */
namespace OblaLio
{
    public enum AnalysisMeshMatchControlParameterType
    {
        Transformation = 0,
        DefaultTolerance = 1,
        RotationAngle = 2
    }
}
