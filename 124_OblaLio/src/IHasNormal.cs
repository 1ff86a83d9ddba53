/*
 * Offers a normal direction for an evaluation context, and its bool result reports whether normal
 * was set.
 */
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio
{
	public interface IHasNormal
	{
		bool TryGetNormal(IEvalContext context, out Direction normal);
	}
}
