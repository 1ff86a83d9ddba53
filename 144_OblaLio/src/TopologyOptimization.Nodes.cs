/*
 * Defines tree nodes for topology optimization: a base node for one constraint, and a node that
 * exposes the result meshes. The constraint node keeps the constraint it shows alongside the
 * optimization settings. Its label, validator, display value, hyperlink name, current value and
 * value info throw NotImplementedException here, so a usable node overrides them. TryGetValueImpl
 * formats the current value and opens the hyperlink input prompt, and RemoveConstraint asks the
 * session manager to drop the constraint.
 */
using System;
using OblaLio.Numeric;
using OblaLio.SpecialResultsFoundation.TopologyOptimization;
using OblaLio.UserInterface;
using Properties = OblaLio.Properties;

namespace OblaLio
{
    #region TopologyOptimizationNodes

    #region TopologyOptimizationConstraintNode

    internal class TopologyOptimizationConstraintNode : TopologyOptimizationNodeBase
    {
        /// <summary>
        /// The constraint this node shows and can remove from the settings.
        /// </summary>
        protected IConstraintData constraintData;

        public TopologyOptimizationConstraintNode(IConstraintData constraintData, ITopologyOptimizationData settings)
            : base(settings, false)
        {
            this.constraintData = constraintData;
            // The base cell setup runs explicitly here, after constraintData is assigned, while
            // the empty override below turns any virtual call to SetupCell into a no-op.
            base.SetupCell();
        }

        protected override void SetupCell()
        {
            //No Cell setup
        }

        public override string GetLabel()
        {
            throw new NotImplementedException();
        }

        public override Func<string, string> GetValidator()
        {
            throw new NotImplementedException();
        }

        protected override string DisplayValue
        {
            get { throw new NotImplementedException(); }
        }

        public override string HyperlinkName
        {
            get { throw new NotImplementedException(); }
        }

        protected virtual double GetCurrentValue()
        {
            throw new NotImplementedException();
        }

        protected virtual ValueInfo<double> ValueInfo
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        protected virtual ISpecialResultsValueInfo SrValueInfo
        {
            get { return ValueInfo as ISpecialResultsValueInfo; }
        }

        /// <summary>
        /// Uses the edit format when the value info also implements ISpecialResultsValueInfo, and
        /// plain Format otherwise. It then prompts in the active window with that text and a double
        /// value type, and returns false if the prompt does not yield a value.
        /// </summary>
        protected virtual bool TryGetValueImpl(string hyperlinkName, out string value)
        {
            string initialValue;
            if (SrValueInfo != null)
            {
                initialValue = SrValueInfo.FormatForEdit(GetCurrentValue(), Units);
            }
            else
            {
                initialValue = ValueInfo.Format(GetCurrentValue(), Units);
            }


            value = string.Empty;
            if (!HyperlinkNodeHelper.TryGetInputValue(InteractionWindow.ActiveWindow, TreeControl, this, initialValue, typeof(double), out value))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Removal goes through the session manager with both the settings and the constraint,
        /// rather than changing the settings directly.
        /// </summary>
        public virtual void RemoveConstraint()
        {
            TopologyOptimizationSessionManager.Instance.RemoveConstraint(settings, constraintData);
        }

    }

    #endregion TopologyOptimizationConstraintNode

    #region TopologyOptimizationResultMeshNode

    /// <summary>
    /// Header node for result meshes that shows only its label and exposes the settings' result
    /// meshes through Results.
    /// </summary>
    internal class TopologyOptimizationResultMeshNode : TopologyOptimizationNodeBase
    {

        public TopologyOptimizationResultMeshNode(ITopologyOptimizationData settings) : base(settings, false)
        {
        }

        public override string GetLabel()
        {
            return Properties.Resources.TopologyOptimizationResultMeshNode;
        }
        protected override string Label
        {
            get { return string.Empty; }
        }

        protected override string DisplayValue
        {
            get { return string.Empty; }
        }
        public System.Collections.Generic.IEnumerable<IEvaluation> Results
        {
            get { return settings.ResultMeshes; }
        }

    }

    #endregion TopologyOptimizationResultMeshNode

    #endregion TopologyOptimizationNodes
}
