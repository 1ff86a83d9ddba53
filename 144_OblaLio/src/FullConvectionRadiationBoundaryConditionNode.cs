/*
 * Shows one property of a full convection radiation boundary condition as a tree node, with its
 * label, icon and a value cell formatted as a link. CreateNode first sets the text, image and
 * handlers, then reads the value through GetBcValue. It formats that value with the value info for
 * the subject's type and the sub node's property, in the shared Units. GetBcValue, GetImage and
 * GetLabel each switch on the same inherited property field, so a new property needs a case in
 * each switch to get its own value, image and label. Film and any unlisted property read the
 * subject's plain Value.
 */
namespace OblaLio
{
    using System;

    using OblaLio.Properties;
    using OblaLio.SpecialResultsFoundation.Commands;

    /// <summary>
    /// Special Results Full Convection Radiation Boundary Condition node.
    /// </summary>
    internal class FullConvectionRadiationBoundaryConditionNode : FullConvectionBoundaryConditionNode
    {
        /// <summary>
        /// Initializes an instance of class <see cref="FullConvectionRadiationBoundaryConditionNode"/>
        /// </summary>
        /// <param name="boundaryCondition">boundary condition</param>
        /// <param name="subNodeType">subnode type</param>
        public FullConvectionRadiationBoundaryConditionNode(INominalBoundaryCondition boundaryCondition, BcProperty subNodeType = BcProperty.Value)
            : base(boundaryCondition, subNodeType)
        {
        }

        /// <summary>
        /// Creates node
        /// </summary>
        /// <param name="vectorDir">vector directory</param>
        /// <param name="subNodeType">subnode type</param>
        protected override void CreateNode(BcNodeComponent vectorDir, BcProperty subNodeType)
        {
            this.Text = this.GetLabel();
            this.Image = this.GetImage();
            this.SetupHandlers();

            // The cell text stays empty when time data defines the value, so the cell is still
            // added but carries no link.
            var cellText = string.Empty;

            var val = this.GetBcValue(out var isFreeTemperature);
            // Unlike the base class, there is no early return for no-value conditions, so the
            // value cell and the edit cell are always added. A Value sub node gets an empty link
            // label and an empty cell.
            if (subNodeType == BcProperty.Value)
            {
                this.linkLabel = string.Empty;
                cellText = string.Empty;
            }
            else if (!this.HasTimeDataDataDefinition)
            {
                // In minimal mode the instance format string is used, otherwise the shared static
                // one; the format receives the link URL as argument 0 and the formatted value as
                // argument 1.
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
        /// <param name="isFree">if property is free</param>
        /// <returns>value</returns>
        protected override double GetBcValue(out bool isFree)
        {
            // isFree is always reported false here, whatever the property.
            isFree = false;
            // NaN is returned for Ambient, Emissivity or Farfield when the subject does not
            // implement IFullConvectionRadiationCondition.
            var value = double.NaN;
            switch (this.property)
            {
                case BcProperty.Film:
                    value = this.subject.Value;
                    break;
                // Unlike the base class, Value is not mapped to FullConvectionTemperature here; it
                // falls to the default case and reads subject.Value.
                case BcProperty.Ambient:
                    var condition = this.subject as IFullConvectionRadiationCondition;
                    if (condition != null)
                    {
                        value = condition.FullConvectionTemperature;
                    }

                    break;
                case BcProperty.Emissivity:
                    var fcrCondition = this.subject as IFullConvectionRadiationCondition;
                    if (fcrCondition != null)
                    {
                        value = fcrCondition.Emissivity;
                    }
                    break;
                case BcProperty.Farfield:
                    var bc = this.subject as IFullConvectionRadiationCondition;
                    if (bc != null)
                    {
                        value = bc.FarfieldTemperature;
                    }
                    break;
                default:
                    value = this.subject.Value;
                    break;
            }

            return value;
        }

        /// <summary>
        /// Gets node image
        /// </summary>
        /// <returns>node image</returns>
        protected override System.Drawing.Image GetImage()
        {
            // A subject with no reference gets the failed variant of whichever icon is chosen
            // below.
            bool isFree = this.subject.HasNoReference;

            // Ambient and Farfield both use the temperature icon; every other property uses the
            // convection radiation icon.
            if (this.property == BcProperty.Ambient || this.property == BcProperty.Farfield)
            {
                return isFree
                    ? FailedBcTemp16
                    : OblaLio.Properties.ImageResources.BcTemp16;
            }

            return isFree
                    ? FailedBcConvectionRadiation16
                    : OblaLio.Properties.ImageResources.BcConvectionRadiation16;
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
                case BcProperty.Emissivity:
                    return OblaLio.Properties.Resources.SrBcNodeEmissivity;
                case BcProperty.Farfield:
                    return OblaLio.Properties.Resources.SrBcNodeFarfieldTemp;
                default:
                    // This default case covers Value among others: it uses the subject's caption
                    // name, and falls back to the generic resource when that name is null or
                    // empty.
                    var name = CaptionHelper.GetName(this.Subject, true);
                    if (!string.IsNullOrEmpty(name))
                    {
                        return name;
                    }

                    return OblaLio.Properties.Resources.SrBcNodeConvectionRadiation;
            }
        }

        /// <summary>
        /// Gets BC value validator
        /// </summary>
        /// <returns>value validator</returns>
        public override Func<string, string> GetValidator()
        {
            // Only Emissivity swaps in its own validator; every other property keeps the base
            // validator.
            if (this.property == BcProperty.Emissivity)
            {
                return Validators.EmissivityValidator;
            }

            return base.GetValidator();
        }
    }
}
