using System;

namespace OblaLio.Api.V13.Geometry
{
	internal class PlaneStatic : RemoteStatic
	{
		public Plane Create(Frame frame)
		{
			return RemoteObject.Result<Plane>(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () =>
			{
				OblaLio.Geometry.IFrame fr_frame = Frame.Unwrap("frame", frame);
				return Plane.Wrap(new OblaLio.Geometry.Plane(fr_frame.Origin, fr_frame.DirX, fr_frame.DirY));
			});
		}
	}
}
