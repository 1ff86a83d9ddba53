namespace OblaLio.Api.V9.Geometry
{
	/// <summary>
	/// A surface of the kernel.
	/// </summary>
	public class Surface : Geometry
	{
		[Extension(typeof(OblaLio.Geometry.ISurface))]
		internal class Creator : WrapperCreator<object, Base>
		{
			/// <summary>Creates a new wrapper around an object</summary>
			public override Base CreateWrapper(object subject)
			{
				return new Surface((OblaLio.Geometry.ISurface)subject);
			}
		}

		internal Surface(OblaLio.Geometry.ISurface subject)
			: base(subject)
		{
		}

		/// <summary>The wrapper the registered creator makes for the surface's kind.</summary>
		internal static Surface Wrap(OblaLio.Geometry.ISurface subject)
		{
			return (Surface)Geometry.Wrap(subject);
		}

		/// <summary>Gets the wrapped surface; null passes through as null.</summary>
		internal static OblaLio.Geometry.ISurface Unwrap(string argName, Surface wrapper)
		{
			return (OblaLio.Geometry.ISurface)Geometry.Unwrap(argName, wrapper);
		}

		/// <summary>
		/// The evaluation of this surface at the given parameter.
		/// </summary>
		public SurfaceEvaluation Evaluate(PointUV param)
		{
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
				new SurfaceEvaluation(this, Unwrap("this", this).Evaluate(PointUV.Unwrap("param", param))));
		}

		/// <summary>
		/// The evaluation at the point of this surface closest to the given point.
		/// </summary>
		public SurfaceEvaluation ProjectPoint(Point point)
		{
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
				new SurfaceEvaluation(this, Unwrap("this", this).ProjectPoint(Point.Unwrap("point", point))));
		}
	}
}
