namespace OblaLio
{
    using System;

    using OblaLio.Properties;
    using OblaLio.SpecialResultsFoundation.TopologyOptimization;
    using OblaLio.UserInterface;

    using UnitsNet;
    using UnitsNet.Units;

    /// <summary>
    /// Topology Optimization BC inflation node
    /// </summary>
    internal class TopologyOptimizationBcInflationNode : TopologyOptimizationNodeBase, IHyperlinkNode
    {
        /// <summary>
        /// Initializes an instance of Topology Optimization BC inflation node
        /// </summary>
        /// <param name="settings">topology optimization settings</param>
        public TopologyOptimizationBcInflationNode(ITopologyOptimizationData settings)
            : base(settings, false)
        {
        }

        /// <summary>
        /// Gets node label
        /// </summary>
        /// <returns>node label</returns>
        public override string GetLabel()
        {
            // A colon is appended to the resource text, so the resource itself must not end with
            // one.
            return OblaLio.Properties.Resources.TopologyOptimizationBcInflationNode + ":";
        }

        /// <summary>
        /// Gets value validator
        /// </summary>
        /// <returns>value validator</returns>
        public override Func<string, string> GetValidator()
        {
            return Validators.BcInflationValueValidator;
        }

        /// <summary>
        /// Gets display value
        /// </summary>
        protected override string DisplayValue => this.ValueInfo.Format(this.GetCurrentValue(), this.Units);

        /// <summary>
        /// Gets hyperlink name
        /// </summary>
        public override string HyperlinkName => "topoOptBcInflation";

        /// <summary>
        /// Gets bc inflation size
        /// </summary>
        /// <returns>bc inflation size</returns>
        private double GetCurrentValue()
        {
            // The settings hold the size in meters; the formatter is given this meter value and
            // the document units.
            return Length.FromMeters(this.settings.BCInflationSize).Value;
        }

        /// <summary>
        /// Try to set value on topology optimization bc inflation size
        /// </summary>
        /// <param name="hyperlinkName">hyperlink name</param>
        /// <param name="value">A string that can be validated and used as value</param>
        /// <returns>true if successful, false otherwise</returns>
        bool IHyperlinkNode.TrySetValue(string hyperlinkName, string value)
        {
            // Empty input counts as success and changes nothing, so cancelling the editor is not
            // treated as an error.
            if (string.IsNullOrEmpty(value))
            {
                return true;
            }

            // Text that cannot be parsed as a length is refused, and the settings stay unchanged.
            if (!this.ValueInfo.TryParseQuantity(value, out var result))
            {
                return false;
            }

            // we internally use m, so value needs to have this unit
            var newValMeters = (double)result.ToUnit(LengthUnit.Meter).Value;
            // The size is set through the session manager, not written to the settings directly.
            TopologyOptimizationSessionManager.Instance.SetInflationSize(
                this.settings, newValMeters);
            return true;
        }

        /// <summary>
        /// The method returns true if a node text should be edited by regular
        /// means of editors, like from the Properties window. In this case
        /// the <see cref="TryGetInputValue" /> method will not be used
        /// </summary>
        /// <param name="hyperlinkName">The hyperlink name</param>
        /// <param name="value">Value</param>
        /// <returns>The method returns true if a node text should be edited</returns>
        bool IHyperlinkNode.TryGetInputValue(string hyperlinkName, out string value)
        {
            // The editor starts with the current size in the document units.
            var currentValueString = this.ValueInfo.FormatForEdit(this.GetCurrentValue(), this.Units);

            // The out value is set before the helper call, so it holds a value on every path.
            value = string.Empty;
            var result = HyperlinkNodeHelper.TryGetInputValue(
                InteractionWindow.ActiveWindow, this.TreeControl, this, currentValueString, typeof(double), out value);

            return result;
        }

        /// <summary>
        /// Gets value info
        /// </summary>
        private UserInterface.UnitsNetLengthValueInfo ValueInfo => UserInterface.UnitsNetLengthValueInfo.Instance;
    }
}
