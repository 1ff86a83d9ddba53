/*
 * Builds the trim-away tool's options panel: the base sketch options panel with both flags false,
 * plus a group that uses the general options header text and the trim-away tool icon.
 */
namespace OblaLio.UserInterface
{
    /// <summary>
    /// Options for trim away.
    /// </summary>
    internal class TrimAwayOptionsPanel : BaseSketchToolOptionsPanel
    {
        public TrimAwayOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel, handler, false, false)
        {
            new TrimAwayOptionsGroup(panel);
        }
        private class TrimAwayOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public TrimAwayOptionsGroup(IDynamicToolOptionsPanel panel) : base(panel)
            {
                // The checkbox is created for the TrimAwayInverse command with false as its second
                // argument, then added to the group's sub-items so that it appears under the group
                // header.
                ICheckBoxOption inverse = CreateCheckBox("TrimAwayInverse", false);
                SubItems.Add(inverse);
            }

            protected override string HeaderText
            {
                get { return Properties.Resources.GeneralOptionsGroup; }
            }

            protected override System.Drawing.Image HeaderImage
            {
                get { return Properties.ImageResources.SmtTrimAwayTool; }
            }
        }
    }
}
