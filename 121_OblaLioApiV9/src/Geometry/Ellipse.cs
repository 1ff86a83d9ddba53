namespace OblaLio.Api.V9.Geometry
{
	/// <summary>
	/// An ellipse.
	/// </summary>
	public class Ellipse : Curve
	{
		[Extension(typeof(OblaLio.Geometry.IEllipse))]
		internal class Creator : WrapperCreator<object, Base>
		{
			/// <summary>Creates a new wrapper around an object</summary>
			public override Base CreateWrapper(object subject)
			{
				return new Ellipse((OblaLio.Geometry.IEllipse)subject);
			}
		}

		internal Ellipse(OblaLio.Geometry.IEllipse subject)
			: base(subject)
		{
		}
	}
}
