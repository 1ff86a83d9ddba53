/*
 * Supplies only the header text and default image for the midsurface tool's create options group;
 * everything else comes from the base builder.
 */
using System.Drawing;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal sealed class CaeMidsurfaceCreateOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        public CaeMidsurfaceCreateOptionsPanelGroup(IDynamicToolOptionsPanel panel)
            : base(panel)
        {
        }

        protected override string HeaderText => Resources.MidsurfaceToolCreateOptionsGroup;

        protected override Image HeaderImage => ImageResources.OptionsPanelDefault;
    }
}
