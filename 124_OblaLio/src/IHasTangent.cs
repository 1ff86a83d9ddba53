/*
 * Provides a tangent direction in an evaluation context, either as it is or projected onto a given
 * plane. Each method's bool result says whether its out direction was produced.
 */
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio
{
	public interface IHasTangent
	{
		bool TryGetTangent(IEvalContext context, bool forcePaperSpace, out Direction tangent);

		bool TryGetProjectedTangent(IEvalContext context, bool forcePaperSpace, IPlane plane, out Direction projectedTangent);
	}
}
