/*
 * Builds a mini toolbar with one horizontal row holding the element-size and edge-division
 * buttons, which are looked up by their command names, and turns off the toolbar's fade.
 */
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using BriveVik = OblaLio.ElroNia;

namespace OblaLio
{
    internal class SelectionSizeControlMiniToolbar : DynamicMiniToolbar
    {
        public SelectionSizeControlMiniToolbar()
            : base()
        {
            DynamicItemContainer itemcontainer0 = ItemContainer
                .AddContainer(DevComponents.DotNetBar.eOrientation.Horizontal);
            itemcontainer0.AddButton("AmiSelectToolElementSizeButtonItem");
            itemcontainer0.AddButton("AmiSelectToolEdgeDivisionButtonItem");


            this.Fade = false;


        }

    }
}
