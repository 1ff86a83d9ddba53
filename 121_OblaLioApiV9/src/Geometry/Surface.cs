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

		/// <summary>
		/// Whether the point lies on this surface.
		/// </summary>
		public bool ContainsPoint(Point point)
		{
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
				delegate { return SpatialHelper.ContainsPoint(Unwrap("this", this), point); });
		}

		/// <summary>
		/// The intersections of this surface with the curve, each with its evaluation on this
		/// surface and on the curve; the reported point is the curve side's.
		/// </summary>
		public System.Collections.Generic.ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>> IntersectCurve(Curve curve)
		{
			Argument.ObjectIsNotNull("curve", curve);
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
			{
				var intersections = OblaLio.Modeler.DefaultModeler.Modeler.Intersect(Unwrap("this", this), OblaLio.Geometry.TrimmedCurve.Create(Curve.Unwrap("curve", curve)));
				if (intersections.Count == 0)
					return OblaLio.Collections.EmptyCollection<IntPoint<SurfaceEvaluation, CurveEvaluation>>.Default;
				return OblaLio.Collections.CollectionHelper.ConvertAll(intersections, intersection =>
					new IntPoint<SurfaceEvaluation, CurveEvaluation>(
						new SurfaceEvaluation(this, intersection.First),
						new CurveEvaluation(intersection.Second),
						Point.Wrap(intersection.Second.Point)));
			});
		}
	}
}
