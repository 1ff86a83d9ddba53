using OblaLio.Geometry;

namespace OblaLio.Api.V23.Geometry
{
	/// <summary>
	/// Builds spheres on the kernel side, reached through Sphere.Static.
	/// </summary>
	internal class SphereStatic : RemoteStatic
	{
		public Sphere Create(Frame frame, double radius)
		{
			// Checked before the remote call, so a non-positive radius fails without any kernel
			// work.
			Argument.LengthIsPositive("radius", radius);
			// Only the origin and X and Y directions are passed; the frame's Z direction is left
			// to the kernel constructor.
			return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, delegate() {
				OblaLio.Geometry.IFrame frameNative = Frame.Unwrap("frame", frame);
				return Sphere.Wrap(new OblaLio.Geometry.Sphere(
					frameNative.Origin,
					frameNative.DirX,
					frameNative.DirY,
					radius));
			});
		}
	}
}
