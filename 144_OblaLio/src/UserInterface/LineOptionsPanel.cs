using System.Drawing;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal partial class LineOptionsPanel : BaseSketchToolOptionsPanel
    {
        /// <summary>
        /// Creates a new instance of the <see cref="LineOptionsPanel" /> class.
        /// </summary>
        /// <param name="panel">The parent tool options panel.</param>
        /// <param name="handler">The object handling the managed active state.</param>
        public LineOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel, handler, true, false)
        {
            // The group is constructed at index 0 and discarded; its constructor lives in the
            // other part of this partial class.
            var group = new LineOptionsPanelGroup(panel, 0);
        }

        private partial class LineOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public LineOptionsPanelGroup(IDynamicToolOptionsPanel panel, int? index = null)
                : base(panel, index)
            {
            }

            protected override string HeaderText
            {
                // The header reuses the validated "Line" command text, so the panel title matches
                // the command's label.
                get { return UICommandHelper.GetValidatedUICommand("Line").Text; }
            }

            protected override Image HeaderImage
            {
                get { return Properties.ImageResources.LineTool; }
            }
        }
    }
}
