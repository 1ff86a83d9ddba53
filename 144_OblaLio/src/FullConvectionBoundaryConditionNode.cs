namespace OblaLio
{
    using System;

    using OblaLio.Properties;
    using OblaLio.SpecialResultsFoundation.Commands;

    /// <summary>
    /// Special Results Full Convection Boundary Condition node.
    /// </summary>
    internal class FullConvectionBoundaryConditionNode : BoundaryConditionNode
    {
        /// <summary>
        /// Initializes an instance of class FullConvectionBoundaryConditionNode
        /// </summary>
        /// <param name="boundaryCondition">boundary condition</param>
        /// <param name="subNodeType">property type of sub node in the full convection</param>
        public FullConvectionBoundaryConditionNode(INominalBoundaryCondition boundaryCondition, BcProperty subNodeType = BcProperty.Value)
            : base(boundaryCondition, BcNodeComponent.NotApplicable, subNodeType)
        {
        }

        /// <summary>
        /// Creates node
        /// </summary>
        /// <param name="vectorDir">vector directory</param>
        /// <param name="subNodeType">Reference property</param>
        protected override void CreateNode(BcNodeComponent vectorDir, BcProperty subNodeType)
        {
            // Label, image and handlers are set even for a condition with no value, so such a node
            // still shows and reacts.
            this.Text = this.GetLabel();
            this.Image = this.GetImage();
            this.SetupHandlers();

            // A condition with no value gets no value cell and no edit cell.
            if (this.subject.IsNoValueBC)
            {
                return;
            }

            var cellText = string.Empty;

            // With time data the value comes from the time definition, so only the empty cell is
            // added.
            if (!this.HasTimeDataDataDefinition)
            {
                // The isFree result is not used here; the cell text is built the same way either
                // way.
                var val = this.GetBcValue(out var isFreeTemperature);

                this.linkLabel = MinimalHelper.Instance.IsMinimalSr ? this.minimalLinkLabelFormatString : BoundaryConditionNode.linkLabelFormatString;

                // Format the value using BC value settings
                var valueString = SpecialResultsModule.GetValueInfoForBCType(this.Subject.Type, subNodeType)
                    .Format(val, BoundaryConditionNode.Units);

                // Not used if Subject is free
                cellText = string.Format(
                    this.linkLabel,
                    BoundaryConditionNode.linkLabelUrl,
                    valueString);
            }

            var cell = new DevComponents.AdvTree.Cell(cellText);

            this.Cells.Add(cell);

            this.CreateEditCell();
        }

        /// <summary>
        /// Gets BC value
        /// </summary>
        /// <param name="isFree">Returns if property is free</param>
        /// <returns>BC value</returns>
        protected override double GetBcValue(out bool isFree)
        {
            isFree = false;
            var value = double.NaN;
            // For this class Value and Ambient both show the full convection temperature, while
            // Film shows the subject value.
            switch (this.property)
            {
                case BcProperty.Film:
                    value = this.subject.Value;
                    break;
                case BcProperty.Value:
                case BcProperty.Ambient:
                    var condition = this.subject as IFullConvectionCondition;
                    if (condition != null)
                    {
                        value = condition.FullConvectionTemperature;
                    }

                    break;
                default:
                    value = this.subject.Value;
                    break;
            }

            return value;
        }

        /// <summary>
        /// Try to set value on boundary condition node
        /// </summary>
        /// <param name="hyperlinkName">hyperlink name</param>
        /// <param name="value">A string that can be validated and used as value</param>
        /// <returns>true if successful, false otherwise</returns>
        public override bool TrySetValue(string hyperlinkName, string value)
        {
            // The value info is looked up for this node's property, so parsing uses the units and
            // rules of the edited property.
            var valueInfo = SpecialResultsModule.GetValueInfoForBCType(this.Subject.Type, this.property);
            var units = Units;
            if (valueInfo.TryParse(value, units, out var val))
            {
                // The new value is applied to every boundary condition selected in the tree, not
                // only to this node's subject.
                var bcs = this.GetSelectedBcsFromTree();
                var convectionVal = (double)val;
                if (ModifyBoundaryConditionValueCommand.Execute(bcs, convectionVal, this.property, true))
                {
                    return true;
                }
            }

            // A parse failure and a failed command both return false, so the caller cannot tell
            // the two apart.
            return false;
        }

        /// <summary>
        /// Gets node image
        /// </summary>
        /// <returns>node image</returns>
        protected override System.Drawing.Image GetImage()
        {
            bool isFree = this.subject.HasNoReference;

            if (this.property == BcProperty.Ambient)
            {
                return isFree
                    ? FailedBcTemp16
                    : OblaLio.Properties.ImageResources.BcTemp16;
            }

            return isFree
                    ? FailedBcConvection16
                    : OblaLio.Properties.ImageResources.BcConvection16;
        }

        /// <summary>
        /// Gets node label
        /// </summary>
        /// <returns>node label</returns>
        public override string GetLabel()
        {
            switch (this.property)
            {
                case BcProperty.Film:
                    return OblaLio.Properties.Resources.SrBcNodeFilmCoefficient;
                case BcProperty.Ambient:
                    return OblaLio.Properties.Resources.SrBcNodeAmbientTemp;
                default:
                    var name = CaptionHelper.GetName(this.Subject, true);

                    if (!string.IsNullOrEmpty(name))
                    {
                        return name;
                    }

                    return OblaLio.Properties.Resources.SrBcNodeConvection;
            }
        }
    }
}
