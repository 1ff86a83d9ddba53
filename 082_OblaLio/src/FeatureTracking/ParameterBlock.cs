using System;
using System.Runtime.Serialization;

using OblaLio.Scripting;
using OblaLio.ViewModels.Script;

namespace OblaLio.Commands.FeatureTracking
{
    /// <summary>
    /// A published parameter of the feature track: a named number with its unit kind.
    /// </summary>
    [DataContract]
    public class ParameterBlock : ExpressionBlock, IParameterBlock
    {
        public ParameterBlock(IFeatureTrackScriptMoniker moniker, string name, IFeatureTrackBlockContext context = null)
            : base(moniker, name, context)
        {
        }

        [DataMember]
        internal PublishedUnits? ValueType { get; set; }

        PublishedUnits? IParameterBlock.__ValueType => ValueType;

        /// <summary>
        /// Computes the parameter in the given context; false when it has no numeric value.
        /// </summary>
        public bool TryGetValue(IFeatureTrackBlockContext context, out double value)
        {
            value = 0.0;
            if (context == null || __Script == null || !context.TryComputeExpression(__Script, out object result) || !(result is IConvertible))
                return false;
            try
            {
                value = Convert.ToDouble(result);
            }
            catch (FormatException)
            {
                return false;
            }
            catch (InvalidCastException)
            {
                return false;
            }
            __Value = value;
            return true;
        }
    }
}
