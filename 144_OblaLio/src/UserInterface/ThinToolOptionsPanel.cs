/*
 * Constructing the panel builds a group headed by the general options text on the given panel. The
 * group holds one checkbox, ThinPropagateAllSameOffset, which starts unchecked; the panel does not
 * keep the group instance.
 */
namespace OblaLio.UserInterface
{
    class ThinToolOptionsPanel
    {
        public ThinToolOptionsPanel(IDynamicToolOptionsPanel panel)
        {
            new OptionsPanelGroup(panel);
        }

        class OptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public OptionsPanelGroup(IDynamicToolOptionsPanel panel)
                : base(panel)
            {
                this.SubItems.Add(CreateCheckBox("ThinPropagateAllSameOffset", false));
            }

            protected override string HeaderText
            {
                get { return OblaLio.Properties.Resources.GeneralOptionsGroup; }
            }
        }
    }
}
