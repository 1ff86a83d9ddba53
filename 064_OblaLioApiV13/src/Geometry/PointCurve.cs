namespace OblaLio.Api.V13.Geometry
{
	/// <summary>
	/// A curve that is a single point (ICoordinateSystem's shape).
	/// </summary>
	public class PointCurve : Curve
	{
		[Extension(typeof(OblaLio.Geometry.IPointCurve))]
		internal new class Creator : WrapperCreator<object, Base>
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
	}
}
