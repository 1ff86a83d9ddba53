/*
 * Declares three contracts: relationships that yield direction pairs for a context, and reversible
 * relationships that produce a reversed copy instead of changing in place. The third is a stateful
 * orientation solver. It is loaded with relationships, a context and a starting matrix, yields
 * Matrix results and reports errors through a flag.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Drawing
{
	#region Interfaces
	public interface IOrientationRelationship
	{
		IEnumerable<DirectionPair> GetDirectionPairs(IEvalContext context);
	}
    public interface IReversibleViewRelationship : IOrientationViewRelationship, IViewRelationship, IOrientationRelationship, IHasDeterminantView, IDetachableRelationship<IDrawingView, IOrientationViewRelationship>
    {
        bool IsReversed { get; }
        IReversibleViewRelationship GetReversedCopy();
    }

#endregion

    public interface IOrientationState
    {
        void SetRelationships(IList<IOrientationViewRelationship> relationships, IEvalContext context, Matrix startOrientation);
        Matrix Compute();
        bool WindUp();
        void Reset();
        Matrix GetResult();
        bool ErrorFound { get; }
    }
}
