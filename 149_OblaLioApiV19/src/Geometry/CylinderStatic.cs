
namespace OblaLio.Api.V19.Geometry
{
    /// <summary>
    /// This class makes remote calls as needed for Cylinders.
    /// </summary>
    internal class CylinderStatic : RemoteStatic
    {
        /// <summary>
        /// Creates a new cylinder with the given frame and radius. The Z-axis is set to the Z-axis of the frame.
        /// The frame normal is the surface parameterization orientation (Right-handed/left-handed coordinate system defined by U parameter, V parameterization and surface normal).
        /// </summary>
        /// <param name="frame">Frame of the cylinder. The Z direction of the frame is the axis direction.</param>
        /// <param name="radius">Radius of the cylinder.</param>
        public Cylinder Create(Frame frame, double radius)
        {
          // Checked before the remote call, so a non-positive radius is rejected under the
          // argument name "radius" before any kernel work.
          Argument.LengthIsPositive("radius", radius);
          return RemoteObject.Result<Cylinder>(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, (() =>
          {
                // A default Frame unwraps to the world frame, so it is accepted here.
                OblaLio.Geometry.IFrame geometryFrame = OblaLio.Api.V19.Geometry.Frame.Unwrap("frame", frame);
                // Only the origin and the X and Y directions are passed on; the frame's Z
                // direction is not given to the kernel directly.
                OblaLio.Geometry.ICylinder geometryCylinder = new OblaLio.Geometry.Cylinder(geometryFrame.Origin, geometryFrame.DirX, geometryFrame.DirY, radius);
                return OblaLio.Api.V19.Geometry.Cylinder.Wrap(geometryCylinder);
          }));
        }
    }
}
