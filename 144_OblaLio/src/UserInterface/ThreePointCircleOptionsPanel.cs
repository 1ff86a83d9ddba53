/*
 * Builds the options panel for the three-point-circle tool. The constructor creates one group at
 * index 0. The group's header uses the general-options text and the three-point-circle icon, and
 * it holds one checkbox created from the key "ThreePointCircleSegment".
 */
using System.Drawing;

namespace OblaLio.UserInterface
{
    internal class ThreePointCircleOptionsPanel : BaseSketchToolOptionsPanel
    {
        public ThreePointCircleOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive handler) : base(panel, handler, true, false)
        {
            var passive = new ThreePointCircleOptionsPanelGroup(panel, 0);
        }

        private class ThreePointCircleOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public ThreePointCircleOptionsPanelGroup(IDynamicToolOptionsPanel panel, int? index = null) : base(panel, index)
            {
                // The key string is passed unchanged, and the checkbox is then added to this
                // group's SubItems.
                var createSegment = CreateCheckBox("ThreePointCircleSegment");
                SubItems.Add(createSegment);
            }

            protected override string HeaderText
            {
                get { return Properties.Resources.GeneralOptionsGroup; }
            }

            protected override Image HeaderImage
            {
                get { return Properties.ImageResources.ThreePointCircleTool; }
            }
        }
    }
}
