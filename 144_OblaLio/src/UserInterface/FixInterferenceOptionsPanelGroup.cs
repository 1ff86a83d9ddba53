/*
 * Builds the fix-options group of the interference tool's options panel. The group has a single
 * checkbox bound to the FixInterferenceCutSmallerBody command, whose execute and update handlers
 * are registered by FixInterferenceHandler, and it shows under a fix-options header and icon.
 */
using System.Drawing;

using OblaLio;
using OblaLio.UserInterface;
using OblaLio.Properties;
namespace OblaLio.UserInterface
{
    internal sealed class FixInterferenceOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        public FixInterferenceOptionsPanelGroup(IDynamicToolOptionsPanel panel, BaseFixHandler handler)
            : base(panel, null)
        {
            SubItems.Add(CreateCheckBox("FixInterferenceCutSmallerBody", false));

        }

        protected override string HeaderText
        {
            get { return Resources.FindFixToolFixOptionsGroup; }
        }

        protected override Image HeaderImage
        {
            get { return Properties.ImageResources.FixOptionsHeader16; }
        }
    }
}
