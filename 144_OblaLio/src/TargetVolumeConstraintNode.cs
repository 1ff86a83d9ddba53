/*
 * Shows and edits, as a tree node, the target volume constraint of a topology optimization. The
 * displayed value comes from a lazily created target volume constraint, formatted through the
 * UnitsNet volume value info in the node's units. Typed input is parsed as a volume quantity,
 * converted to cubic meters and passed to the session manager as the new target volume.
 */
using System;
using OblaLio.SpecialResultsFoundation;
using OblaLio.SpecialResultsFoundation.TopologyOptimization;
using OblaLio.UserInterface;
using ValueInfo = OblaLio.Numeric.ValueInfo<double>;

namespace OblaLio
{
    internal class TargetVolumeConstraintNode : TopologyOptimizationConstraintNode, IHyperlinkNode, IGeometryConstraintNode
    {
        /// <summary>
        /// Filled on the first read of the property below. If the created constraint is not a
        /// target volume constraint the field stays null, and creation is tried again on the next
        /// read.
        /// </summary>
        private TargetVolumeConstraint constraint;

        private TargetVolumeConstraint TargetVolumeConstraint
        {
            get
            {
                if (this.constraint == null)
                {
                    constraint = TopologyOptimizationConstraint.Create(this.constraintData) as TargetVolumeConstraint;
                }
                return constraint;
            }
        }

        public TargetVolumeConstraintNode(IConstraintData constraintData, ITopologyOptimizationData settings) : base(constraintData, settings)
        {
        }

        public override string GetLabel()
        {
            return Properties.Resources.TopologyOptimizationTargetVolumeNode + ":";
        }

        public override Func<string, string> GetValidator()
        {
            return Validators.VolumeValueValidator;
        }

        protected override string DisplayValue
        {
            get { return ValueInfo.Format(GetCurrentValue(), Units); }
        }

        public override string HyperlinkName
        {
            get { return "topoOptTargetVolumeConstraint"; }
        }

        protected override double GetCurrentValue()
        {
            return TargetVolumeConstraint.GetValue();
        }

        bool IHyperlinkNode.TrySetValue(string hyperlinkName, string value)
        {
            // Empty input counts as success and changes nothing.
            if (String.IsNullOrEmpty(value))
                return true;

            UnitsNet.IQuantity quantity;

            if (!UnitsNetVolumeValueInfo.Instance.TryParseQuantity(value, out quantity))
                return false;

            // Whatever volume unit the input is given in, the value is stored in cubic meters; for
            // example, 2 liters is stored as 0.002.
            TopologyOptimizationSessionManager.Instance.SetTargetVolume(settings, (double)quantity.ToUnit(UnitsNet.Units.VolumeUnit.CubicMeter).Value);
            return true;
        }
        bool IHyperlinkNode.TryGetInputValue(string hyperlinkName, out string value)
        {
            return TryGetValueImpl(hyperlinkName, out value);
        }

        protected override ValueInfo ValueInfo
        {
            get { return UnitsNetVolumeValueInfo.Instance; }
        }
    }
}
