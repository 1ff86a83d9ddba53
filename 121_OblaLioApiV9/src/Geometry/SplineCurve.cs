namespace OblaLio.Api.V9.Geometry
{
	/// <summary>
	/// A spline curve.
	/// </summary>
	public class SplineCurve : Curve
	{
		[Extension(typeof(OblaLio.Geometry.ISpline))]
		internal class Creator : WrapperCreator<object, Base>
		{
			/// <summary>Creates a new wrapper around an object</summary>
			public override Base CreateWrapper(object subject)
			{
				return new SplineCurve((OblaLio.Geometry.ISpline)subject);
			}
		}

		internal SplineCurve(OblaLio.Geometry.ISpline subject)
			: base(subject)
		{
		}
	}
}
