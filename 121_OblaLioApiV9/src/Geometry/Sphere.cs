namespace OblaLio.Api.V9.Geometry
{
	/// <summary>
	/// A spherical surface.
	/// </summary>
	public class Sphere : Surface
	{
		[Extension(typeof(OblaLio.Geometry.ISphere))]
		internal class Creator : WrapperCreator<object, Base>
		{
			/// <summary>Creates a new wrapper around an object</summary>
			public override Base CreateWrapper(object subject)
			{
				return new Sphere((OblaLio.Geometry.ISphere)subject);
			}
		}

		internal Sphere(OblaLio.Geometry.ISphere subject)
			: base(subject)
		{
		}
	}
}
