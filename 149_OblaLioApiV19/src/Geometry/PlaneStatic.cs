/*
 * Creates a public Plane from the frame's origin and its X and Y directions, with the work done
 * inside RemoteObject.Result using immutable-value access on any thread.
 */
using OblaLio.Geometry;
using Plane = OblaLio.Api.V19.Geometry.Plane;

namespace OblaLio.Api.V19.Geometry
{
    internal class PlaneStatic : RemoteStatic
    {
        public Plane Create(Frame frame)
        {
            return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () =>
            {
                var subject = Frame.Unwrap("frame", frame);
                return Plane.Wrap(new global::OblaLio.Geometry.Plane(subject.Origin, subject.DirX, subject.DirY));
            });
        }
    }
}
