namespace OblaLio
{
    /// <summary>
    /// Class representing a dock item for boundary conditions in the user interface.
    /// </summary>
    partial class BoundaryConditionsDockItem : PanelDockItem
    {
        /// <summary>
        /// The dock item named "boundaryConditionsDockItem", holding a boundary conditions panel of the session.
        /// </summary>
        public BoundaryConditionsDockItem(MainForm mainForm)
            : base("boundaryConditionsDockItem")
        {
            Control = new BoundaryConditionsPanel(OblaLio.UserInterface.Session.Current) { Dock = System.Windows.Forms.DockStyle.Fill };
        }

        /// <summary>
        /// Gets the title text for the boundary conditions dock item.
        /// </summary>
        protected override string TitleText
        {
            // Read from resources each time, so the title follows the current UI language.
            get { return Properties.Resources.DockingBarBoundaryConditionsTitle; }
        }
    }
}
