/*
 * Tree node that shows and edits the percent compliance increase constraint. The current value
 * comes from a constraint object built from the constraint data and is formatted with
 * PercentageValueInfo in the node's units. Text entered through the hyperlink is parsed with the
 * same ValueInfo, checked to be non-negative and passed to the session manager's
 * SetComplianceIncrease.
 */
using OblaLio.SpecialResultsFoundation.TopologyOptimization;
using OblaLio.Numeric;
using OblaLio.Properties;
using System;

namespace OblaLio
{
    internal class PercentComplianceIncreaseConstraintNode : TopologyOptimizationConstraintNode, IHyperlinkNode, ISolutionConstraintNode
    {
        private PercentComplianceIncreaseConstraint constraint;

        /// <summary>
        /// Initializes a new instance of the <see cref="PercentComplianceIncreaseConstraintNode"/> class.
        /// </summary>
        /// <param name="constraintData">The constraint data.</param>
        /// <param name="settings">The settings for the Topology Optimization analysis.</param>
        public PercentComplianceIncreaseConstraintNode(IConstraintData constraintData, ITopologyOptimizationData settings)
            : base(constraintData, settings)
        {
        }

        /// <summary>
        /// Gets the constraint.
        /// </summary>
        private PercentComplianceIncreaseConstraint PercentComplianceIncreaseConstraint
        {
            get
            {
                // The constraint is built from constraintData on first access and reused for every
                // later read.
                if (this.constraint == null)
                {
                    this.constraint = TopologyOptimizationConstraint.Create(constraintData) as PercentComplianceIncreaseConstraint;
                }

                return this.constraint;
            }
        }

        /// <inheritdoc />
        public override string GetLabel()
        {
            return Resources.TopologyOptimizationPercentComplianceIncrease + ":";
        }

        /// <inheritdoc />
        public override Func<string, string> GetValidator()
        {
            // Validators.PositiveValueValidator checks the text typed in the edit dialog.
            return Validators.PositiveValueValidator;
        }

        /// <inheritdoc />
        protected override string DisplayValue => this.ValueInfo.Format(this.GetCurrentValue(), this.Units);

        /// <inheritdoc/>
        public override string HyperlinkName => "topoOptPercentComplianceIncreaseConstraint"; // do not LSOC

        /// <inheritdoc />
        protected override double GetCurrentValue()
        {
            return this.PercentComplianceIncreaseConstraint.GetValue();
        }

        bool IHyperlinkNode.TrySetValue(string hyperlinkName, string value)
        {
            double parsedValue;
            // Empty text counts as success but changes nothing, so clearing the field keeps the
            // current value.
            if (string.IsNullOrEmpty(value))
            {
                return true;
            }
            else if (!this.ValueInfo.TryParse(value, this.Units, out parsedValue))
            {
                return false;
            }
            else if (parsedValue < 0)
            {
                return false;
            }

            TopologyOptimizationSessionManager.Instance.SetComplianceIncrease(this.settings, parsedValue);
            return true;
        }

        bool IHyperlinkNode.TryGetInputValue(string hyperlinkName, out string value)
        {
            // Delegates to the base node's shared implementation, which opens the input dialog.
            return this.TryGetValueImpl(hyperlinkName, out value);
        }

        /// <inheritdoc />
        protected override ValueInfo<double> ValueInfo => PercentageValueInfo.Instance;
    }
}
