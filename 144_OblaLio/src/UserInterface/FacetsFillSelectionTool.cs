/*
 * An extend-selection tool with isFacetExtendSelection cleared, so no Complete button is added.
 */
namespace OblaLio.UserInterface
{
	internal class FacetsFillSelectionTool : FacetsExtendSelectionTool
	{
		public FacetsFillSelectionTool(IInteractionWindow window)
			: base(window)
		{
			isFacetExtendSelection = false;
		}
	}
}
