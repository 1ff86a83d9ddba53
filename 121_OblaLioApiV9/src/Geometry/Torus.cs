namespace OblaLio.Api.V9.Geometry
{
	/// <summary>
	/// A toroidal surface.
	/// </summary>
	public class Torus : Surface
	{
		[Extension(typeof(OblaLio.Geometry.ITorus))]
		internal class Creator : WrapperCreator<object, Base>
		{
			/// <summary>Creates a new wrapper around an object</summary>
			public override Base CreateWrapper(object subject)
			{
				return new Torus((OblaLio.Geometry.ITorus)subject);
			}
		}

		internal Torus(OblaLio.Geometry.ITorus subject)
			: base(subject)
		{
		}
	}
}
