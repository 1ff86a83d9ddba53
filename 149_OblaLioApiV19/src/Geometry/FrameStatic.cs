
/*
 * Builds the three axis lines of a Frame for Frame.AxisX, AxisY and AxisZ, which reach it through
 * a lazily created FrameStatic instance. Each method unwraps the frame, pairs its origin with one
 * of its directions in a new geometry Line, and wraps the result. A default Frame unwraps to the
 * world frame, so its axes are the world axes.
 */
namespace OblaLio.Api.V19.Geometry
{
    /// <summary>
    /// This class makes remote calls as needed for Frames.
    /// </summary>
    internal class FrameStatic : RemoteStatic
    {
        public OblaLio.Api.V19.Geometry.Line GetAxisX(Frame frame)
        {
            OblaLio.Geometry.IFrame geometryFrame = OblaLio.Api.V19.Geometry.Frame.Unwrap("this", frame);
            OblaLio.Api.V19.Geometry.Line axisX = OblaLio.Api.V19.Geometry.Line.Wrap(new OblaLio.Geometry.Line(geometryFrame.Origin, geometryFrame.DirX));
            return axisX;
        }

        public OblaLio.Api.V19.Geometry.Line GetAxisY(Frame frame)
        {
            OblaLio.Geometry.IFrame geometryFrame = OblaLio.Api.V19.Geometry.Frame.Unwrap("this", frame);
            OblaLio.Api.V19.Geometry.Line axisY = OblaLio.Api.V19.Geometry.Line.Wrap(new OblaLio.Geometry.Line(geometryFrame.Origin, geometryFrame.DirY));
            return axisY;
        }

        public OblaLio.Api.V19.Geometry.Line GetAxisZ(Frame frame)
        {
            OblaLio.Geometry.IFrame geometryFrame = OblaLio.Api.V19.Geometry.Frame.Unwrap("this", frame);
            OblaLio.Api.V19.Geometry.Line axisZ = OblaLio.Api.V19.Geometry.Line.Wrap(new OblaLio.Geometry.Line(geometryFrame.Origin, geometryFrame.DirZ));
            return axisZ;
        }
    }
}
