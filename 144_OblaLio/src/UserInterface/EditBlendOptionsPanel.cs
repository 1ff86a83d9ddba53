/*
 * Blend editing options panel that adds one group, holding a toggle button for showing control
 * points, on top of the base sketch options.
 */
namespace OblaLio.UserInterface
{
    using OblaLio.Geometry;

    internal class EditBlendOptionsPanel : BaseSketchToolOptionsPanel
    {
        #region Nested type: EditBlendOptionsPanelGroup

        private class EditBlendOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public EditBlendOptionsPanelGroup(IDynamicToolOptionsPanel panel, int? index = null)
                : base(panel, index)
            {
                IButtonOption buttonOption = CreateButton("ShowControlPoints", OptionButtonStyle.Toggle);
                SubItems.Add(buttonOption);
            }

            protected override string HeaderText
            {
                get
                {
                    return Properties.Resources.BlendButtonText;
                }
            }
        }

        #endregion

        public EditBlendOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel, handler, true, false)
        {
            // The builder is given the panel and index 0; the instance itself is not stored.
            new EditBlendOptionsPanelGroup(panel, 0);
        }
    }
}
