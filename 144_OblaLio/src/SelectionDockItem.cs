namespace OblaLio
{
    using Unity;
    using OblaLio.Components;
    using OblaLio.IoC;
    using OblaLio.UserInterface;

    /// <summary>
    /// Dock item for the selection panel. RestoreOldPowerSelection can swap its hosted control for
    /// OldPowerSelectionPanel.
    /// </summary>
    internal class SelectionDockItem : PanelDockItem
    {
        public SelectionDockItem()
            : base("selectionDockItem")
        {
            Control = new PowerSelectionPanel(Session.Current) { Dock = System.Windows.Forms.DockStyle.Fill };
        }

        protected override string TitleText =>
            Properties.Resources.DockingBarSelectionTitle;


        /// <summary>
        /// Gets the PowerSelectionPanel.
        /// </summary>
        /// <value>The power selection panel.</value>
        public PowerSelectionPanel PowerSelectionPanel => Control as PowerSelectionPanel;

        /// <summary>
        /// Uses the old power selection panel.
        /// </summary>
        public void RestoreOldPowerSelection(MainForm mainForm)
        {
            // When LegacyBehavior.IsCurrent(1.201) holds, the current panel is kept unchanged.
            if (LegacyBehavior.IsCurrent(1.201))
                return;

            // If our current power selection panel is not the new one,
            // don't bother switching.
            if (Control is OldPowerSelectionPanel)
                return;

            var panel = Control as PowerSelectionPanel;
            // Uninitializes the outgoing panel's commands before it is replaced. The
            // null-conditional skips this when Control is not a PowerSelectionPanel.
            panel?.UninitializeCommands();

            IRibbonPresentation currentRibbonPresentation = ContainerRepository.RootContainer.Resolve<IRibbonPresentation>();
            // Fills the dock item and grows or shrinks with its content.
            var oldPowerSelection = new OldPowerSelectionPanel(Session.Current, currentRibbonPresentation) { AutoSize = true, AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink, Dock = System.Windows.Forms.DockStyle.Fill };
            Control = oldPowerSelection;
        }
    }
}
