/*
 * Types a Python `or` expression. The first two expression children are recorded as Left and
 * Right. DeriveType looks at every expression child and does not take a bool result for granted,
 * because `or` yields one of its operands.
 */
using System;
using System.Linq;
using IronPythonTypeDerivationEngine.Types;
using PythonDerivationContracts.Types;
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class OrExpression : Expression
    {
        public OrExpression(INode parent, ISourceSpan sourceSpan, string[] source)
            : base(parent, sourceSpan, source)
        {
        }

        public IExpression Left { get; private set; }
        public IExpression Right { get; private set; }

        protected override IParsedType DeriveType(IDocumentNamespace documentNamespace)
        {
            foreach (var type in Children.OfType<IExpression>().Select(e => e.GetType(documentNamespace)))
            {
                if (type != null)
                {
                    if (type is IReflectedInstanceType reflectedInstance)
                    {
                        if (reflectedInstance.Type != typeof(bool))
                            return null;
                        //we wont assume that left and right is a boolean
                        //since box comparison is used on any argument.
                        //check for ex. b = 1 or 2 will return 2
                        //and != Boolean
                    }
                    return null;
                }
                return null;
            }
            return new ReflectedInstanceType(typeof(bool));
        }

        /// <summary>
        /// Children after the second expression, and any child that is not an expression, leave
        /// Left and Right unchanged.
        /// </summary>
        protected override void DoProcessChild(INode child)
        {
            var exprChild = child as IExpression;
            if (exprChild == null)
                return;
            if (Left == null)
            {
                Left = exprChild;
                return;
            }
            if (Right == null)
            {
                Right = exprChild;
            }
        }
    }
}
