/*
 * Sets up the sketch tool options panel for sheet metal. The base panel is constructed first, and
 * then a sheet-metal group with its own resource header text and junction-bend image is created at
 * index 0.
 */
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using System.Drawing;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal class SmtSketchToolOptionsPanel : BaseSketchToolOptionsPanel
    {
        public SmtSketchToolOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel, handler, true, false)
        {
            // The group is created with the panel and position 0; no reference to it is kept here.
            new SmtSketchOptionsPanelGroup(panel, 0);
        }
    }

    internal sealed class SmtSketchOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        public SmtSketchOptionsPanelGroup(IDynamicToolOptionsPanel panel, int? index = null)
            : base(panel, index)
        {
        }

        protected override string HeaderText
        {
            get { return Properties.Resources.SmtSketchOptionsGroup; }
        }

        protected override Image HeaderImage
        {
            get { return ImageResources.SmtJunctionBend; }
        }
    }
}
