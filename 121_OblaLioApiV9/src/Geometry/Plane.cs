namespace OblaLio.Api.V9.Geometry
{
	/// <summary>
	/// A plane.
	/// </summary>
	public class Plane : Surface
	{
		[Extension(typeof(OblaLio.Geometry.IPlane))]
		internal class Creator : WrapperCreator<object, Base>
		{
			/// <summary>Creates a new wrapper around an object</summary>
			public override Base CreateWrapper(object subject)
			{
				return new Plane((OblaLio.Geometry.IPlane)subject);
			}
		}

		internal Plane(OblaLio.Geometry.IPlane subject)
			: base(subject)
		{
		}

		private static PlaneStatic factory;

		private static PlaneStatic Static
		{
			// Created on first use and then reused.
			get { return factory ?? (factory = SingleCall.Create<PlaneStatic>()); }
		}

		internal static Plane Wrap(OblaLio.Geometry.IPlane subject)
		{
			return (Plane)Base.CreateWrapper(subject);
		}

		/// <summary>Null passes through as null.</summary>
		internal static OblaLio.Geometry.IPlane Unwrap(string argName, Plane wrapper)
		{
			return (OblaLio.Geometry.IPlane)Geometry.Unwrap(argName, wrapper);
		}

		/// <summary>
		/// A transformed copy of the plane; a null plane gives null.
		/// </summary>
		public static Plane operator *(Matrix trans, Plane plane)
		{
			if ((Base)plane == (Base)null)
				return null;
			return Wrap((OblaLio.Geometry.IPlane)Unwrap("plane", plane).CreateTransformedCopy(Matrix.Unwrap("trans", trans)));
		}

		/// <summary>Creates the plane through the frame's origin spanned by its X and Y directions.</summary>
		public static Plane Create(Frame frame)
		{
			return Static.Create(frame);
		}

		/// <summary>
		/// The XY plane of the world frame; a new plane is created on every access.
		/// </summary>
		public static Plane PlaneXY
		{
			get { return Create(Frame.Create(Point.Origin, Direction.DirX, Direction.DirY)); }
		}
	}
}
