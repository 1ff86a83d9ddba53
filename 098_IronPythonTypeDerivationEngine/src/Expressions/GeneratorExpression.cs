/*
 * Derives the type of a generator expression as a function value with an empty name and no
 * parameters. Its return type combines the types of the yield statements found in the body.
 * Statement lists and nested scoped statements are flattened through ProcessChild, but class and
 * method statements are not entered. Each yield statement reached is recorded. The return type is
 * computed each time DeriveType runs, so every child must be processed before the type is
 * requested.
 */
using System.Collections.Generic;
using IronPythonTypeDerivationEngine.Types;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;
using ScriptFoundation.Source;
using PythonDerivationContracts.Types;
using PythonDerivationContracts.Expressions;
using IronPythonTypeDerivationEngine.HelperTypes;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class GeneratorExpression : Expression, IScopedStatement
    {
        /// <summary>
        /// Collects YieldStatement nodes, stored through their ExpressionWrapper base, in the order
        /// they are met.
        /// </summary>
        private readonly List<ExpressionWrapper> _returnStatements;

        public GeneratorExpression(INode parent, ISourceSpan sourceSpan, string[] source, IScope scope) : base(parent,
            sourceSpan, source)
        {
            Scope = scope;
            _returnStatements = new List<ExpressionWrapper>();
        }
        public IScope Scope { get; }
        protected override IParsedType DeriveType(IDocumentNamespace documentNamespace)
        {
            // The return type is recomputed from the collected yields on each call. The boolean
            // flags and the empty lists are passed as fixed values.
            return new PythonFunction(string.Empty, null, false, true, false, GetReturnType(),
                new List<IPythonParameter>(), new List<IParsedType>());
        }

        protected override void DoProcessChild(INode child)
        {
            if (child is IStatementListWrapper statmentList)
            {
                foreach (var childNode in statmentList.InnerStatements)
                {
                    if (childNode != null)
                    {
                        ProcessChild(childNode);
                    }
                }
            }

            if (child is IScopedStatement statmentScoped)
            {
                // Nested classes and methods are not entered, so yields inside them do not affect
                // this generator's type.
                if (statmentScoped is IClassStatement || statmentScoped is IMethodStatement)
                {
                    return;
                }

                var children = statmentScoped.GetAllChildren();
                if (children != null)
                {
                    foreach (var childNode in children)
                    {
                        if (childNode != null)
                        {
                            ProcessChild(childNode);
                        }
                    }
                }
            }

            // Only yield statements that are not also return statements are recorded.
            if (!(child is ReturnStatement))
            {
                if (child is YieldStatement returnWrapper)
                {
                    _returnStatements.Add(returnWrapper);
                }
            }
        }

        private IParsedType GetReturnType()
        {
            IParsedType returnType = null;
            foreach (var returnStatement in _returnStatements)
            {
                // Each yield's type passes through Assign before merging, and a yield with a null
                // type is skipped.
                var statementReturnType = returnStatement.GetType(Scope.DocumentNamespace)?.Assign();
                if (statementReturnType != null)
                {
                    if (returnType == null)
                    {
                        returnType = statementReturnType;
                    }
                    else
                    {
                        // The two types are merged into their common base. If two yields have no
                        // common base, the result becomes null at once and the remaining yields
                        // are not examined.
                        returnType = TypeHelper.GetCommonBaseParsedType(returnType, statementReturnType);
                        if (returnType == null)
                        {
                            return null;
                        }
                    }
                }
            }

            // With no yields, or only yields of unknown type, the result is null.
            return returnType;
        }
    }
}
