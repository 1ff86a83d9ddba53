namespace OblaLio.Api.V18.Geometry
{
	/// <summary>
	/// Represents a circular curve in 3D.
	/// </summary>
	/// <remarks>Use the Unwrap method to convert from OblaLio.Api.V18.Geometry.Circle to OblaLio.Geometry.ICircle(internal).</remarks>
	public class Circle
	{
		/// <summary>The wrapped internal circle.</summary>
		readonly OblaLio.Geometry.ICircle subject;

		internal Circle(OblaLio.Geometry.ICircle subject)
		{
			this.subject = subject;
		}

		internal static OblaLio.Geometry.ICircle Unwrap(string argName, Circle wrapper)
		{
			// A null wrapper unwraps to null; argName is not read here.
			return wrapper == null ? null : wrapper.subject;
		}

		/// <summary>
		/// Creates a circle in the XY plane of a frame, centered at its origin; parameter 0 lies along the frame's X direction.
		/// </summary>
		/// <param name="frame">Frame of the circle</param>
		/// <param name="radius">Radius of the circle</param>
		/// <summary>The plane the circle lies in (the plane of its frame).</summary>
		public Plane Plane
		{
			get { return Plane.Wrap(subject.Plane); }
		}

		public static Circle Create(Frame frame, double radius)
		{
			var frame2 = Frame.Unwrap("frame", frame);
			return new Circle(new global::OblaLio.Geometry.Circle(frame2.Origin, frame2.DirX, frame2.DirY, radius));
		}
	}
}
