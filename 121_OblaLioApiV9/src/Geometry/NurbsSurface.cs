namespace OblaLio.Api.V9.Geometry
{
	/// <summary>
	/// A NURBS surface.
	/// </summary>
	public class NurbsSurface : Surface
	{
		[Extension(typeof(OblaLio.Geometry.INurbsSurface))]
		internal class Creator : WrapperCreator<object, Base>
		{
			/// <summary>Creates a new wrapper around an object</summary>
			public override Base CreateWrapper(object subject)
			{
				return new NurbsSurface((OblaLio.Geometry.INurbsSurface)subject);
			}
		}

		internal NurbsSurface(OblaLio.Geometry.INurbsSurface subject)
			: base(subject)
		{
		}
	}
}
