/*
 * Builds the placement options group for inserting a datum target. It holds five radio options,
 * for point, circular area, rectangular area, line and axis. Each option is created from its
 * resource key and added to SubItems in that order. Read-only properties expose each one, so a
 * caller can check which placement is chosen. The header text comes from the resources.
 */
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal class InsertDatumTargetPlacementPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private readonly ICheckBoxOption createPoint;
        private readonly ICheckBoxOption createCircularArea;
        private readonly ICheckBoxOption createRectangularArea;
        private readonly ICheckBoxOption createLine;
        private readonly ICheckBoxOption createAxis;

        public InsertDatumTargetPlacementPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel)
        {
            // CreateRadioButton returns an ICheckBoxOption, so every placement choice is typed as
            // a check box option even though it is built as a radio button.
            this.createPoint = this.CreateRadioButton("InsertDatumTargetPointOption");
            this.createCircularArea = this.CreateRadioButton("InsertDatumTargetCircularAreaOption");
            this.createRectangularArea = this.CreateRadioButton("InsertDatumTargetRectangularAreaOption");
            this.createLine = this.CreateRadioButton("InsertDatumTargetLineOption");
            this.createAxis = this.CreateRadioButton("InsertDatumTargetAxisOption");
            // Options only appear in the group once they are added to SubItems; creating them is
            // not enough.
            this.SubItems.Add(this.createPoint);
            this.SubItems.Add(this.createCircularArea);
            this.SubItems.Add(this.createRectangularArea);
            this.SubItems.Add(this.createLine);
            this.SubItems.Add(this.createAxis);
        }

        public ICheckBoxOption CreatePoint => this.createPoint;

        public ICheckBoxOption CreateCircularArea => this.createCircularArea;

        public ICheckBoxOption CreateRectangularArea => this.createRectangularArea;

        public ICheckBoxOption CreateLine => this.createLine;

        public ICheckBoxOption CreateAxis => this.createAxis;

        protected override string HeaderText => Resources.InsertSymbolToolPlacementOptions;
    }
}
