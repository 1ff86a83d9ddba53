/*
 * Adds an options group with no items of its own for the find-fix unshare options, taking its
 * header text and image from resources.
 */
using System.Drawing;

namespace OblaLio.UserInterface
{
    internal class UnshareOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        public UnshareOptionsPanelGroup(IDynamicToolOptionsPanel panel)
            : base(panel)
        {
        }

        protected override string HeaderText
        {
            get { return Properties.Resources.FindFixToolUnshareOptionsGroup; }
        }

        protected override Image HeaderImage
        {
            get { return Properties.ImageResources.FindOptionsHeader16; }
        }
    }
}
