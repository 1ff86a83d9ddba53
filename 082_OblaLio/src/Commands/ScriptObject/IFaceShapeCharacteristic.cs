using OblaLio.Geometry;

namespace OblaLio.Commands.ScriptObject
{
    /// <summary>
    /// A refine characteristic on the kind of surface a face has (the smart variable wrappers offer
    /// Plane, Cylinder, Sphere... members by it).
    /// </summary>
    public interface IFaceShapeCharacteristic : IRefineCharacteristic
    {
        SurfaceType SurfaceType { get; }
    }
}
