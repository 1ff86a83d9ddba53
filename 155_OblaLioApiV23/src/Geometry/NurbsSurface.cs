using OblaLio.Geometry;

namespace OblaLio.Api.V23.Geometry
{
	/// <summary>Represents a non-uniform rational b-spline (NURBS) surface.</summary>
	[ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.InternalScripting)]
	public class NurbsSurface : Surface
	{
		/// <summary>
		/// Built by Creator through the wrapper registry.
		/// </summary>
		internal NurbsSurface(INurbsSurface subject)
			: base(subject)
		{ }

		internal static new NurbsSurface Wrap(INurbsSurface subject)
		{
			return (NurbsSurface)Surface.Wrap(subject);
		}

		[Extension(typeof(OblaLio.Geometry.INurbsSurface))]
		internal class Creator : WrapperCreator<object, Base>
		{
			public override Base CreateWrapper(object subject)
			{
				return new NurbsSurface((INurbsSurface)subject);
			}
		}
	}
}
