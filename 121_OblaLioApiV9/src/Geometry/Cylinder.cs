namespace OblaLio.Api.V9.Geometry
{
	/// <summary>
	/// A cylindrical surface.
	/// </summary>
	public class Cylinder : Surface
	{
		[Extension(typeof(OblaLio.Geometry.ICylinder))]
		internal class Creator : WrapperCreator<object, Base>
		{
			/// <summary>Creates a new wrapper around an object</summary>
			public override Base CreateWrapper(object subject)
			{
				return new Cylinder((OblaLio.Geometry.ICylinder)subject);
			}
		}

		internal Cylinder(OblaLio.Geometry.ICylinder subject)
			: base(subject)
		{
		}
	}
}
