/*
 * Supplies the name and icon for an unloaded part component. The name serves as both text and
 * display text with an empty description. The design icon is shown unless the component is null or
 * deleted, in which case -1 is returned with no overlay.
 */
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class UnloadedPartComponentPresenter
    {    
        public void GetName(IPartComponent component, out string text, out string displayText, out string description)
        {
            text = component.Name;
            displayText = text;
            description = string.Empty;
        }

        public int GetImage(IPartComponent component, CustomTreeNode.CheckState checkState,  out int overlayIndex)
        {
            overlayIndex = -1;
            if (component != null && !component.IsDeleted)
            {
                return StructureViewImages.Design;
            }
            return -1;
        }

    } 
}
