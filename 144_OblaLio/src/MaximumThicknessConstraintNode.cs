using System;
using OblaLio.SpecialResultsFoundation;
using OblaLio.SpecialResultsFoundation.TopologyOptimization;
using OblaLio.UserInterface;
using ValueInfo = OblaLio.Numeric.ValueInfo<double>;

namespace OblaLio
{
    /// <summary>
    /// Node for the maximum thickness constraint (a length, stored in meters).
    /// </summary>
    internal class MaximumThicknessConstraintNode : TopologyOptimizationConstraintNode, IHyperlinkNode, IGeometryConstraintNode
    {
        private MaximumThicknessConstraint constraint;

        /// <summary>
        /// Created lazily; it is null if constraintData is of another constraint kind.
        /// </summary>
        private MaximumThicknessConstraint MaximumThicknessConstraint
        {
            get
            {
                if (this.constraint == null)
                {
                    constraint = TopologyOptimizationConstraint.Create(this.constraintData) as MaximumThicknessConstraint;
                }
                return constraint;
            }
        }

        public MaximumThicknessConstraintNode(IConstraintData constraintData, ITopologyOptimizationData settings) : base(constraintData, settings)
        {
        }

        public override string GetLabel()
        {
            return Properties.Resources.TopologyOptimizationMaximumThickness + ":";
        }

        public override Func<string, string> GetValidator()
        {
            return Validators.PositiveValueValidator;
        }

        protected override string DisplayValue
        {
            get { return ValueInfo.Format(GetCurrentValue(), Units); }
        }

        public override string HyperlinkName
        {
            get { return "topoOptMaximumThicknessConstraint"; }
        }

        protected override double GetCurrentValue()
        {
            return MaximumThicknessConstraint.GetValue();
        }

        bool IHyperlinkNode.TrySetValue(string hyperlinkName, string value)
        {
            if (String.IsNullOrEmpty(value))
                return true;

            UnitsNet.IQuantity quantity;

            // Takes any length unit UnitsNet can parse, for example "5 mm", which is then stored
            // as 0.005 meters.
            if (!UnitsNetLengthValueInfo.Instance.TryParseQuantity(value, out quantity))
                return false;

            TopologyOptimizationSessionManager.Instance.SetMaximumThickness(settings, (double)quantity.ToUnit(UnitsNet.Units.LengthUnit.Meter).Value);
            return true;
        }

        bool IHyperlinkNode.TryGetInputValue(string hyperlinkName, out string value)
        {
            return TryGetValueImpl(hyperlinkName, out value);
        }

        protected override ValueInfo ValueInfo
        {
            get { return UnitsNetLengthValueInfo.Instance; }
        }
    }
}
