/*
 * Named choices for blocking: material options, decomposition methods, block kinds, Cartesian grid
 * spacing and sizing, sketch constraints and block conversions.
 */
namespace OblaLio.Api.V23.Scripting.Commands
{
    public enum BlockMaterialOptionType {Body, Component}
    /// <summary>
    /// Only Standard has an explicit value, and the rest count up from it: Aggressive is 2 and
    /// ThinSweep is 10. No member has 0, so the default value of this enum has no name.
    /// </summary>
    public enum BlockingDecompositionType {Standard = 1, Aggressive, Free, BoundingBox, Load, Automatic, StandardMapped, StandardSwept, CartSweep, ThinSweep}
    public enum BlockingType {BlockVolume, BlockFace, BlockEdge, BlockVertex}
    public enum CartesianGridSpacingType {Uniform, KeyPointSplits}
    public enum CartesianSizeType {AutomaticallyDetermined, UserDefined, Off}
    public enum ConstraintType {Angle, ArcLengh, Coincident, Concentric, Distance, EqualDistance, EqualRadius, Fixed, Horizontal, 
        Length, MidPoint, Parallel, Pattern1D, Pattern2D, Radius, Symmetric, Vertical}
    public enum ConvertBlockType {ToMapped, ToSwept, ToFree, MappedToMapped, ToMappedTri, ToFreeAllQuad, ToFreeQuadDom, ToFreeTri, ToFreeSemiMapped}
}
