using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Exposes the datum target shape checkboxes for the placement options panel.
    /// </summary>
    internal class InsertDatumTargetPlacementPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private readonly ICheckBoxOption createPoint;
        private readonly ICheckBoxOption createCircularArea;
        private readonly ICheckBoxOption createRectangularArea;
        private readonly ICheckBoxOption createLine;
        private readonly ICheckBoxOption createAxis;

        public ICheckBoxOption CreatePoint => this.createPoint;

        public ICheckBoxOption CreateCircularArea => this.createCircularArea;

        public ICheckBoxOption CreateRectangularArea => this.createRectangularArea;

        public ICheckBoxOption CreateLine => this.createLine;

        public ICheckBoxOption CreateAxis => this.createAxis;

        /// <summary>
        /// The header text is shared with the insert symbol tool resource.
        /// </summary>
        protected override string HeaderText => Resources.InsertSymbolToolPlacementOptions;
    }
}
