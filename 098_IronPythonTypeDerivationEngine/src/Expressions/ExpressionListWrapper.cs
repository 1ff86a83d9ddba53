/*
 * Statement node that gathers its expression children into InnerExpressions in the order they are
 * processed. Children that are not expressions are skipped.
 */
using System.Collections.Generic;
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class ExpressionListWrapper : Statement, IExpressionListWrapper
    {
        #region Constructor

        public ExpressionListWrapper(INode parent, ISourceSpan sourceSpan, string[] source) : base(parent,
            sourceSpan, source)
        {
            InnerExpressions = new List<IExpression>();
        }

        #endregion

        #region Implementation of IExpressionListWrapper

        public IList<IExpression> InnerExpressions { get; }

        protected override void DoProcessChild(INode child)
        {
            // The pattern match both filters and casts; a child that is not an expression returns
            // without being recorded.
            if (!(child is IExpression expression))
            {
                return;
            }

            InnerExpressions.Add(expression);
        }

        #endregion
    }
}
