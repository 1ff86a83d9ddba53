using OblaLio.Geometry;
using OblaLio.Graphics;
using OblaLio.Mechanical;
using OblaLio.Properties;

namespace OblaLio
{
	public interface IHasNormal
	{
		/// <summary>
		/// Returns false when no normal is available; normal is valid only on true.
		/// </summary>
		bool TryGetNormal(IEvalContext context, out Direction normal);
	}
}
