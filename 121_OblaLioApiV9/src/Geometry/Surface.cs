namespace OblaLio.Api.V9.Geometry
{
	/// <summary>
	/// A surface of the kernel.
	/// </summary>
	public class Surface : Geometry
	{
		[Extension(typeof(OblaLio.Geometry.ISurface))]
		internal class Creator : WrapperCreator<object, Base>
		{
			/// <summary>Creates a new wrapper around an object</summary>
			public override Base CreateWrapper(object subject)
			{
				return new Surface((OblaLio.Geometry.ISurface)subject);
			}
		}

		internal Surface(OblaLio.Geometry.ISurface subject)
			: base(subject)
		{
		}
	}
}
