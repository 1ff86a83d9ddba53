using System;

using OblaLio.Scripting;

using TypeDerivationContracts.Expressions;

namespace OblaLio.Commands.FeatureTracking
{
    /// <summary>
    /// A parameter value written as a literal (a string, a number or a truth value): it runs to that
    /// value without the interpreter.
    /// </summary>
    public class PrimitiveExpressionValue : ExpressionValue, IPrimitiveExpressionValue
    {
        public PrimitiveExpressionValue(IScriptParameter parent, string code, INode node, IBlockBase block, object value)
            : base(parent, code, node, block)
        {
            Value = value;
        }

        public object Value { get; }

        public override Type Type => Value?.GetType();

        public override bool TryRun(IFeatureTrackBlockContext context, out object value)
        {
            value = Value;
            Error = null;
            return true;
        }
    }
}
