namespace OblaLio.Api.V9.Geometry
{
	/// <summary>
	/// A procedural surface (offsets, blends and others the kernel evaluates).
	/// </summary>
	public class ProceduralSurface : Surface
	{
		[Extension(typeof(OblaLio.Geometry.IProceduralSurface))]
		internal class Creator : WrapperCreator<object, Base>
		{
			/// <summary>Creates a new wrapper around an object</summary>
			public override Base CreateWrapper(object subject)
			{
				return new ProceduralSurface((OblaLio.Geometry.IProceduralSurface)subject);
			}
		}

		internal ProceduralSurface(OblaLio.Geometry.IProceduralSurface subject)
			: base(subject)
		{
		}
	}
}
