/*
 * An evaluation whose parent body is reached indirectly. It can be tested against a given body and
 * copied for a copied body.
 */
using OblaLio.Modeler;
using OblaLio.Properties;

namespace OblaLio
{
	public interface IHasIndirectParentBody : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
	{
		INominalBody ParentBody { get; }

		bool IsParentBody(INominalBody body);

		/// <summary>
		/// Receives the target part, the original and copied bodies, and the CopyTracker shared
		/// across the copy, and returns a new IHasIndirectParentBody.
		/// </summary>
		IHasIndirectParentBody CopyForCopiedBody(IPart toPart, INominalBody originalBody, INominalBody copyBody, CopyTracker copyTracker);
	}
}
