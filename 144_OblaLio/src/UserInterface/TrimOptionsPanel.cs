/*
 * Sets up the options panel for the trim tool. It passes the handler and two false flags to the
 * sketch options base, then adds a general options group holding a single check box keyed
 * "TrimCornerOneSide".
 */
using OblaLio;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    class TrimOptionsPanel : BaseSketchToolOptionsPanel
    {
        public TrimOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel, handler, false, false)
        {
            // Only the panel is handed to the group, and the group instance itself is not kept
            // here.
            new TrimOptionsGroup(panel);
        }
        private class TrimOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public TrimOptionsGroup(IDynamicToolOptionsPanel panel)
                : base(panel)
            {
                // The check box is identified by the key string "TrimCornerOneSide".
                ICheckBoxOption tagTrimCorner = this.CreateCheckBox("TrimCornerOneSide");
                this.SubItems.Add(tagTrimCorner);
            }

            protected override string HeaderText
            {
                get { return Resources.GeneralOptionsGroup; }
            }

            /// <summary>
            /// The header image is the TrimCorner image resource, which matches the group's one
            /// option.
            /// </summary>
            protected override System.Drawing.Image HeaderImage
            {
                get { return Properties.ImageResources.TrimCorner; }
            }
        }
    }
}
