/*
 * Holds the start, stop and step parts of a slice. The caller sets Mode before each child is
 * added, and DoProcessChild stores the child in the slot Mode names.
 */
using PythonDerivationContracts.Expressions;
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class SliceExpression : Expression, ISliceExpression
    {
        public SliceExpression(INode parent, ISourceSpan sourceSpan, string[] source) : base(parent, sourceSpan, source)
        {
        }

        public bool HasStep { get; set; }

        public ProcessMode Mode { get; set; }

        public IExpression Start { get; private set; }

        public IExpression Step { get; private set; }

        public IExpression Stop { get; private set; }

        protected override IParsedType DeriveType(IDocumentNamespace documentNamespace)
        {
            // No type is derived, so GetType gives a slice a type only through a registered cast.
            return null;
        }

        protected override void DoProcessChild(INode child)
        {
            if (!(child is IExpression expression))
            {
                return;
            }

            // A second child arriving in the same mode replaces the first; non-expression children
            // are ignored.
            switch (Mode)
            {
                case ProcessMode.Start:
                    Start = expression;
                    break;
                case ProcessMode.Step:
                    Step = expression;
                    break;
                case ProcessMode.Stop:
                    Stop = expression;
                    break;
            }
        }

        public enum ProcessMode
        {
            Start,
            Step,
            Stop
        }
    }
}
