/*
 * Marker tracked-reference type for surface colors whose rule keeps only live references.
 */
namespace OblaLio
{
	[TrackedReferenceRules(TrackedReferenceSurvivorRule.LiveReferencesOnly)]
	public sealed class SurfaceColorToFaceReferenceType : TrackedReferenceType
	{
		private SurfaceColorToFaceReferenceType()
		{
		}
	}
}
