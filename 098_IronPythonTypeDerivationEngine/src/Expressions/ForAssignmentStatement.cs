/*
 * Models the target of a for loop as a declaration. Children arrive in two phases controlled by
 * ParsingNames. While it is true, a name, or a tuple made only of names, becomes the declared
 * target. Once it is false, each child is taken as the iterated expression. The defining type is
 * that expression's type passed through Assign. The caller must set ParsingNames before feeding
 * target children and clear it before the right-hand side.
 */
using System.Collections.Generic;
using IronPythonTypeDerivationEngine.Contexts;
using IronPythonTypeDerivationEngine.Namespace;
using PythonDerivationContracts.Expressions;
using PythonDerivationContracts.Namespace;
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class ForAssignmentStatement : Declaration, IForAssignmentStatement
    {
        #region Constructor

        public ForAssignmentStatement(INode parent, ISourceSpan sourceSpan, string[] source) : base(parent, sourceSpan,
            source)
        {
            TupleNames = new List<string>();
        }

        #endregion

        #region Overrides of Node

        public override IContext GetContext(ISourceLocation location, IScope scope, IDocumentNamespace ns,
            IServiceProvider provider, bool isMember)
        {
            // The parent's text up to the cursor decides the context. When that trimmed text is
            // empty or exactly "in", a loop variable reference is expected. Any other text is
            // treated as the left side of an assignment.
            var left = Parent?.TextUpTo(location)?.Trim();
            if (string.IsNullOrEmpty(left) || left == "in")
            {
                return new Context(scope, ns, location, provider, this, ContextType.LoopVariableReference);
            }

            return new Context(scope, ns, location, provider, this, ContextType.AssignmentStatementLeft);
        }

        #endregion

        #region Implementation override Expression

        protected override void DoProcessChild(INode child)
        {
            if (ParsingNames)
            {
                if (child is NameExpression nameExpression)
                {
                    Name = nameExpression.Name;
                    return;
                }

                if (child is TupleExpression tupleExpression)
                {
                    var names = new List<string>();
                    foreach (var expression in tupleExpression.Expressions)
                    {
                        // One element that is not a plain name aborts the whole tuple. For
                        // example, "a, b.c" leaves TupleNames unchanged.
                        if (!(expression is NameExpression nameExpression1))
                        {
                            return;
                        }

                        names.Add(nameExpression1.Name);
                    }

                    // Names are appended only after every element has passed the check, so a
                    // partial tuple is never added. A second tuple child would append its names
                    // after the first set.
                    Microsoft.Scripting.Utils.CollectionUtils.AddRange(TupleNames, names);
                }
            }
            else
            {
                // Each child in this phase overwrites Right, and a child that is not an expression
                // sets it to null.
                Right = child as IExpression;
            }
        }

        protected override IParsedType GetDefiningType(IDocumentNamespace documentNamespace)
        {
            return Right?.GetType(documentNamespace)?.Assign();
        }


        #endregion

        #region Properties

        public string Name { get; private set; }

        public bool ParsingNames { private get; set; }

        public IList<string> TupleNames { get; }

        private IExpression Right { get; set; }

        #endregion
    }
}
