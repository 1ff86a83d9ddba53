/*
 * Shows and edits, as a tree node, the topology optimization constraint that holds a percentage
 * volume reduction. The current value is read from a constraint object built lazily from the
 * node's constraint data. It is formatted with the percentage value info and the node's units.
 * Edits arrive as text through the hyperlink interface, are parsed with the same value info and
 * units, and are handed to the session manager as the new volume reduction.
 */
using System;
using OblaLio.SpecialResultsFoundation;
using OblaLio.SpecialResultsFoundation.TopologyOptimization;
using OblaLio.UserInterface;
using ValueInfo = OblaLio.Numeric.ValueInfo<double>;

namespace OblaLio
{
    internal class PercentReductionConstraintNode : TopologyOptimizationConstraintNode, IHyperlinkNode, IGeometryConstraintNode
    {
        /// <summary>
        /// Filled on the first read of the property below. If the created constraint is not a
        /// percent reduction constraint it stays null, and creation is tried again on the next
        /// read.
        /// </summary>
        private PercentReductionConstraint constraint;

        private PercentReductionConstraint PercentReductionConstraint
        {
            get
            {
                if (this.constraint == null)
                {
                    constraint = TopologyOptimizationConstraint.Create(this.constraintData) as PercentReductionConstraint;
                }
                return constraint;
            }
        }

        public PercentReductionConstraintNode(IConstraintData constraintData, ITopologyOptimizationData settings) : base(constraintData, settings)
        {
        }

        public override string GetLabel()
        {
            return Properties.Resources.TopologyOptimizationReductionPercentageNode + ":";
        }

        public override Func<string, string> GetValidator()
        {
            return Validators.PercentValidator;
        }

        protected override string DisplayValue
        {
            get { return ValueInfo.Format(GetCurrentValue(), Units); }
        }

        public override string HyperlinkName
        {
            get { return "topoOptPercentReductionConstraint"; }
        }

        protected override double GetCurrentValue()
        {
            return this.PercentReductionConstraint.GetValue();
        }

        bool IHyperlinkNode.TrySetValue(string hyperlinkName, string value)
        {
            // Empty input counts as success and leaves the setting unchanged.
            if (string.IsNullOrEmpty(value))
                return true;

            double newValue;
            // Text that does not parse in the current units is rejected, and the constraint keeps
            // its value.
            if (!ValueInfo.TryParse(value, Units, out newValue))
                return false;

            TopologyOptimizationSessionManager.Instance.SetVolumeReduction (settings, newValue);
            return true;
        }
        bool IHyperlinkNode.TryGetInputValue(string hyperlinkName, out string value)
        {
            return TryGetValueImpl(hyperlinkName, out value);
        }

        protected override ValueInfo ValueInfo
        {
            get { return Numeric.PercentageValueInfo.Instance; }
        }
    }
}
