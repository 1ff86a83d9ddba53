namespace OblaLio.Api.V9.Geometry
{
	/// <summary>
	/// A conical surface.
	/// </summary>
	public class Cone : Surface
	{
		[Extension(typeof(OblaLio.Geometry.ICone))]
		internal class Creator : WrapperCreator<object, Base>
		{
			/// <summary>Creates a new wrapper around an object</summary>
			public override Base CreateWrapper(object subject)
			{
				return new Cone((OblaLio.Geometry.ICone)subject);
			}
		}

		internal Cone(OblaLio.Geometry.ICone subject)
			: base(subject)
		{
		}
	}
}
