using OblaLio.Geometry;

namespace OblaLio.Commands.ScriptObject
{
    /// <summary>
    /// A refine characteristic on the kind of curve an edge has (the smart variable wrappers offer
    /// Line, Circle, Ellipse... members by it).
    /// </summary>
    public interface ICurveShapeCharacteristic : IRefineCharacteristic
    {
        CurveType CurveType { get; }
    }
}
