namespace OblaLio.Api.V9.Geometry
{
	/// <summary>
	/// A curve that is a single point.
	/// </summary>
	public class PointCurve : Curve
	{
		[Extension(typeof(OblaLio.Geometry.IPointCurve))]
		internal class Creator : WrapperCreator<object, Base>
		{
			/// <summary>Creates a new wrapper around an object</summary>
			public override Base CreateWrapper(object subject)
			{
				return new PointCurve((OblaLio.Geometry.IPointCurve)subject);
			}
		}

		internal PointCurve(OblaLio.Geometry.IPointCurve subject)
			: base(subject)
		{
		}

		internal static PointCurve Wrap(OblaLio.Geometry.IPointCurve subject)
		{
			return (PointCurve)Base.CreateWrapper(subject);
		}

		/// <summary>Creates the point curve at the position.</summary>
		public static PointCurve Create(Point position)
		{
			return RemoteObject.Result<PointCurve>(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () =>
				Wrap(new OblaLio.Geometry.PointGeometryCurve(Point.Unwrap("position", position))));
		}
	}
}
