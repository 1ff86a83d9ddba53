/*
 * An extend-selection tool subclass whose only change is clearing isFacetExtendSelection, so no
 * Complete button appears.
 */
namespace OblaLio.UserInterface
{
    internal class FacetsShrinkSelectionTool : FacetsExtendSelectionTool
    {
        public FacetsShrinkSelectionTool(IInteractionWindow window)
            : base(window)
        {
            isFacetExtendSelection = false;
        }
    }
}
