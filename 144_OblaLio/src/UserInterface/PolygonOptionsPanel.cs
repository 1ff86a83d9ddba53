/*
 * Builds the options panel for the polygon tool. The constructor creates one group at index 0. The
 * group's header uses the general-options text and the polygon icon, and it holds one checkbox
 * created from the key "PolygonInternalRadius".
 */
#pragma warning disable 1591
using System.Drawing;

namespace OblaLio.UserInterface
{
    internal class PolygonOptionsPanel : BaseSketchToolOptionsPanel
    {
        public PolygonOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive handler) : base(panel, handler, true, false)
        {
            var passive = new PolygonOptionsPanelGroup(panel, 0);
        }

        private class PolygonOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public PolygonOptionsPanelGroup(IDynamicToolOptionsPanel panel, int? index = null) : base(panel, index)
            {
                // The key string is passed unchanged, and the checkbox is then added to this
                // group's SubItems.
                var internalBevel = CreateCheckBox("PolygonInternalRadius");
                SubItems.Add(internalBevel);
            }

            protected override string HeaderText
            {
                get { return Properties.Resources.GeneralOptionsGroup; }
            }

            protected override Image HeaderImage
            {
                get { return Properties.ImageResources.Polygon16; }
            }
        }
    }
}
#pragma warning restore 1591
