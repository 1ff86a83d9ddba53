/*
 * Tree node that shows and edits the target frequency constraint. The value shown is read from a
 * constraint object created from the constraint data on first use and formatted with
 * FrequencyValueInfo in the node's units. Text entered through the hyperlink is parsed as a
 * frequency and sent to the session manager's SetTargetFrequency.
 */
using OblaLio.SpecialResultsFoundation.TopologyOptimization;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.UserInterface;
using System;

namespace OblaLio
{
    internal class TargetFrequencyConstraintNode : TopologyOptimizationConstraintNode, IHyperlinkNode, ISolutionConstraintNode
    {
        private TargetFrequencyConstraint constraint;

        /// <summary>
        /// Initializes a new instance of the <see cref="TargetFrequencyConstraintNode"/> class.
        /// </summary>
        /// <param name="constraintData">The constraint data.</param>
        /// <param name="topoOpt">Settings for the Topology Optimization analysis.</param>
        public TargetFrequencyConstraintNode(IConstraintData constraintData, ITopologyOptimizationData topoOpt)
            : base(constraintData, topoOpt)
        {
        }

        /// <summary>
        /// Gets the constraint.
        /// </summary>
        private TargetFrequencyConstraint TargetFrequencyConstraint
        {
            get
            {
                // The constraint is created once from constraintData and cached for later reads.
                if (this.constraint == null)
                {
                    this.constraint = TopologyOptimizationConstraint.Create(constraintData) as TargetFrequencyConstraint;
                }

                return this.constraint;
            }
        }

        /// <inheritdoc />
        public override string GetLabel()
        {
            return Resources.TopologyOptimizationTargetFrequency + ":";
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
        public override string HyperlinkName => "topoOptTargetFrequencyConstraint"; // do not LSOC

        /// <inheritdoc />
        protected override double GetCurrentValue()
        {
            return this.TargetFrequencyConstraint.GetValue();
        }

        bool IHyperlinkNode.TrySetValue(string hyperlinkName, string value)
        {
            double parsedValue;
            // Empty text returns true without changing the frequency.
            if (string.IsNullOrEmpty(value))
            {
                return true;
            }
            else if (!FrequencyValueInfo.Instance.TryParse(value, this.Units, out parsedValue))
            {
                return false;
            }

            TopologyOptimizationSessionManager.Instance.SetTargetFrequency(this.settings, parsedValue);
            return true;
        }

        bool IHyperlinkNode.TryGetInputValue(string hyperlinkName, out string value)
        {
            // Delegates to the base node's shared implementation, which opens the input dialog.
            return this.TryGetValueImpl(hyperlinkName, out value);
        }

        /// <inheritdoc />
        protected override ValueInfo<double> ValueInfo => FrequencyValueInfo.Instance;
    }
}
