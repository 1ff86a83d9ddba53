namespace OblaLio.Api.V9.Geometry
{
	/// <summary>
	/// A circle.
	/// </summary>
	public class Circle : Curve
	{
		[Extension(typeof(OblaLio.Geometry.ICircle))]
		internal class Creator : WrapperCreator<object, Base>
		{
			/// <summary>Creates a new wrapper around an object</summary>
			public override Base CreateWrapper(object subject)
			{
				return new Circle((OblaLio.Geometry.ICircle)subject);
			}
		}

		internal Circle(OblaLio.Geometry.ICircle subject)
			: base(subject)
		{
		}
	}
}
