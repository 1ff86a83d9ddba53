/*
 * Named choices for analysis settings such as vertex alignment, edge size control, mesh bias,
 * size-control behaviour, axes, beam properties and bias options.
 */
namespace OblaLio.Api.V23.Scripting.Commands
{
    public enum AlignVerticesType {Line, Plane}
    public enum AnalysisEdgeControlSizeMode {ElementSize, Division}
    /// <summary>
    /// Members carry explicit values, so None is 4 rather than 0, and
    /// default(AnalysisMeshControlBiasType) is Right.
    /// </summary>
    public enum AnalysisMeshControlBiasType {None = 4, Right = 0, Left = 1, Out = 2, In = 3, Edge = 5}
    public enum AnalysisSizeControlBehavior {Soft, Hard}
    public enum AxisType {AxisX, AxisY, AxisZ} 
    public enum BeamProperty {Area, Xcentroid, Ycentroid, Ixx, Ixy, Iyy, XshearCenter, YshearCenter, TorsionalConstant,
                              WarpingConstant, Xposition, Yposition, Orientation, IsRigid, IsReversed, PropertiesModified }
    public enum BiasOptions {BiasFactor, SmoothTransition, GrowthLaw}
}
