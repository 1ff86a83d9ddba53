
namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// This class makes remote calls as needed for Ellipses.
    /// </summary>
    internal class EllipseStatic : RemoteStatic
    {
        /// <summary>
        /// Create a new instance of an ellipse, with the specified frame, majorRadius and minorRadius.
        /// </summary>
        /// <param name="frame">The frame that the ellipse will lie on</param>
        /// <param name="majorRadius">The major radius of the ellipse</param>
        /// <param name="minorRadius">The minor radius of the ellipse</param>
        public Ellipse Create(Frame frame, double majorRadius, double minorRadius)
        {
            // Both radii are checked before the remote call, so a non-positive value is rejected
            // under its own argument name.
            Argument.LengthIsPositive("majorRadius", majorRadius);
            Argument.LengthIsPositive("minorRadius", minorRadius);
            return RemoteObject.Result<Ellipse>(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, (() =>
            {
                // A default Frame unwraps to the world frame, so it is accepted here.
                OblaLio.Geometry.IFrame geometryFrame = OblaLio.Api.V23.Geometry.Frame.Unwrap("frame", frame);
                // The frame's X direction carries the major radius and its Y direction the minor
                // radius. Z is not passed.
                OblaLio.Geometry.IEllipse geometryEllipse = new OblaLio.Geometry.Ellipse(geometryFrame.Origin, geometryFrame.DirX, geometryFrame.DirY, majorRadius, minorRadius);
                return OblaLio.Api.V23.Geometry.Ellipse.Wrap(geometryEllipse);
            }));
        }
    }
}
