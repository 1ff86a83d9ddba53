/*
 * Holds one branch of a conditional expression. With hasTest, the first expression child is the
 * test and later expression children become the value, the last one winning; without it, every
 * expression child is a value. A test of the form 'not e' records inverse narrowing into
 * InverseTypes, and any other test is handed to IfStatementTest.ProcessCheck. The branch's type is
 * its value's type.
 */
using System.Collections.Generic;
using IronPythonTypeDerivationEngine.HelperTypes;
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class ConditionalExpressionTest : Expression, IScopedExpression
    {
        private readonly IDocumentNamespace _documentNamespace;
        private readonly bool _hasTest;
        private IExpression _expression;
        private IExpression _test;
        public ConditionalExpressionTest(INode parent, ISourceSpan sourceSpan, string[] source,IDocumentNamespace ns,bool hasTest)
            : base(parent, sourceSpan, source)
        {
            _documentNamespace = ns;
            _hasTest = hasTest;
            InverseTypes=new Dictionary<string, IParsedType>();
        }

        public Dictionary<string, IParsedType> InverseTypes { get; }

        /// <summary>
        /// Registers on the namespace given to the constructor, not on the one passed to
        /// DeriveType.
        /// </summary>
        public void AddInverseCheck(string expression,IParsedType type)
        {
            _documentNamespace.AddHardCast(expression, type);
        }

        protected override IParsedType DeriveType(IDocumentNamespace documentNamespace)
        {
            return _expression?.GetType(documentNamespace);
        }

        protected override void DoProcessChild(INode child)
        {
            // Once the test is taken, a later child becomes the value.
            if (!_hasTest||_test!=null)
            {
                if (!(child is IExpression expression))
                {
                    return;
                }
                _expression = expression;
                return;
            }
            if (!(child is IExpression test))
            {
                return;
            }
            _test = test;
            if (child is UnaryExpression unod && unod.Operator == TypeHelper.IronPythonOperator.Not)
            {
                IfStatementTest.ProcessInverseCheck(unod.Expression, _documentNamespace, InverseTypes);
                return;
            }
            IfStatementTest.ProcessCheck(test, _documentNamespace);
        }
    }
}
