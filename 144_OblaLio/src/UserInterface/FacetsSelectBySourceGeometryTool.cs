/*
 * Reuses the extend-selection tool unchanged except for clearing isFacetExtendSelection after base
 * construction, which drops the tool guide Complete button.
 */
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    internal class FacetsSelectBySourceGeometryTool : FacetsExtendSelectionTool
    {
        public FacetsSelectBySourceGeometryTool(IInteractionWindow window) : base(window)
        {
            isFacetExtendSelection = false;
        }
    }
}
