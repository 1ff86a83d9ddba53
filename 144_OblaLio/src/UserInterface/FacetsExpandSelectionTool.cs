/*
 * A variant of the extend-selection tool that clears isFacetExtendSelection, so its tool guide
 * gets no Complete button.
 */
namespace OblaLio.UserInterface
{
    internal class FacetsExpandSelectionTool : FacetsExtendSelectionTool
	{
		public FacetsExpandSelectionTool(IInteractionWindow window) : base(window)
		{
            isFacetExtendSelection = false;
		}
	}
}
