/*
 * Builds the rectangle tool's options panel: the base sketch options panel with its two flags set
 * to true and false, plus a group inserted at index 0 that uses the rectangle tool's header text
 * and icon.
 */
namespace OblaLio.UserInterface
{
    internal class RectangleOptionsPanel : BaseSketchToolOptionsPanel
    {
        public RectangleOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel, handler, true, false)
        {
            new RectangleOptionsPanelGroup(panel, 0);
        }

        private class RectangleOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public RectangleOptionsPanelGroup(IDynamicToolOptionsPanel panel, int? index = null)
                : base(panel, index)
            {
            }

            protected override string HeaderText
            {
                get { return Properties.Resources.RectangleToolOptionsGroup; }
            }

            protected override System.Drawing.Image HeaderImage
            {
                get { return Properties.ImageResources.RectangleTool; }
            }
        }
    }
}
