/*
 * Represents a lambda node and derives a function type for it. The parser sets Mode and then feeds
 * children to DoProcessChild. Each child is sorted by the current mode into a decorator list, a
 * parameter list or a return/yield list, and the earliest body position is recorded. When the type
 * is asked for, DeriveType builds a PythonFunction from those lists, resolving every entry against
 * the lambda's own scope rather than the namespace passed in. GetContext separately decides
 * whether a cursor lies in the body or the parameters by looking for a colon in the text before
 * it.
 */
using System.Collections.Generic;
using System.Linq;
using IronPythonTypeDerivationEngine.Contexts;
using IronPythonTypeDerivationEngine.HelperTypes;
using IronPythonTypeDerivationEngine.Types;
using IronPythonTypeDerivationEngine.Namespace;
using PythonDerivationContracts.Types;
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class LambdaExpression : Expression, IScopedStatement
    {
        private readonly string _documentation;
        private readonly bool _isGenerator;

        private readonly List<IExpression> _decorators = new List<IExpression>();
        private readonly List<ParameterExpression> _parameterExpressions = new List<ParameterExpression>();
        /// <summary>
        /// Return and yield statements are kept together, so a generator's yielded values and a
        /// function's returned values feed the same return-type fold.
        /// </summary>
        private readonly List<ExpressionWrapper> _returnStatements = new List<ExpressionWrapper>();
       
        /// <summary>
        /// Smallest start among all children processed in Body mode. It stays null until the first
        /// body child arrives.
        /// </summary>
        private ISourceLocation _bodyStart;

        public LambdaExpression(
            INode parent,
            ISourceSpan sourceSpan,
            string[] source,
            string name,
            string documentation,
            bool isGenerator,
            IDeclarationScope scope
        )
            : base(parent, sourceSpan, source)
        {
            Name = name;
            _documentation = documentation;
            _isGenerator = isGenerator;
            Scope = scope;

            // Links the passed scope back to this node. Scope, and through it
            // Scope.DocumentNamespace, is what every later type lookup in this class uses.
            scope.Declaration = this;
        }

        /// <summary>
        /// Selects which list DoProcessChild fills, so it must be switched before the children of
        /// each part are passed in. It reuses MethodStatement's enum.
        /// </summary>
        public MethodStatement.MethodParseMode Mode { get; set; }
        public string Name { get; }
        public IScope Scope { get; }

        public override IContext GetContext(
            ISourceLocation location,
            IScope scope,
            IDocumentNamespace ns,
            IServiceProvider provider,
            bool isMember
        )
        {
            // Any colon in the text up to the cursor means the parameter list is over, and the
            // lambda's own scope is used: "lambda x: x." gives Body, while "lambda x, " gives
            // Parameter with the caller's scope. A null text also falls through to Parameter.
            if (TextUpTo(location)?.Contains(":") ?? false)
                return new Context(Scope, Scope.DocumentNamespace, location, provider, this, ContextType.Body);
            return new Context(scope, ns, location, provider, this, ContextType.Parameter);
        }

        protected override IParsedType DeriveType(IDocumentNamespace documentNamespace)
        {
            // Passes true where MethodStatement passes false in the same position, and false where
            // MethodStatement passes IsStatic.
            return new PythonFunction(Name, _documentation, true, _isGenerator, false, GetReturnType(), GetParameters(), GetDecorators());
        }

        protected override void DoProcessChild(INode child)
        {
            switch (Mode)
            {
                case MethodStatement.MethodParseMode.Decorators:
                    // Children that are not expressions are silently dropped in decorator mode.
                    if (!(child is IExpression decorator))
                        return;
                    _decorators.Add(decorator);
                    break;
                case MethodStatement.MethodParseMode.Parameters:
                    if (!(child is ParameterExpression parameterExpression))
                        return;
                    _parameterExpressions.Add(parameterExpression);
                    break;
                case MethodStatement.MethodParseMode.Body:
                    // Keeps the minimum start whatever order children arrive in, so a later child
                    // that starts earlier still moves _bodyStart back.
                    if (_bodyStart == null)
                    {
                        _bodyStart = child.SourceSpan.Start;
                    }
                    else if (child.SourceSpan.Start.CompareTo(_bodyStart) < 0)
                    {
                        _bodyStart = child.SourceSpan.Start;
                    }

                    // Only direct children are inspected here; returns wrapped inside nested
                    // statements are not unwrapped as they are in MethodStatement.
                    if (child is ReturnStatement returnStatement)
                        _returnStatements.Add(returnStatement);
                    else if (child is YieldStatement yieldStatement)
                        _returnStatements.Add(yieldStatement);
                    break;
            }
        }

        private IList<IParsedType> GetDecorators()
        {
            return _decorators.Select(p => p.GetType(Scope.DocumentNamespace)).ToList();
        }

        private IList<IPythonParameter> GetParameters()
        {
            return _parameterExpressions.Select(p => p.GetParameterType(Scope.DocumentNamespace)).ToList();
        }

        /// <summary>
        /// Folds all return/yield types into one. Null types are skipped, the first non-null type
        /// seeds the result, and each later one narrows it through GetCommonBaseParsedType. For
        /// types A, null, B the result is the common base of A and B. If no common base is found,
        /// null is returned at once, and with no typed returns the result is also null.
        /// </summary>
        private IParsedType GetReturnType()
        {
            IParsedType parsedType = null;

            foreach (var argument in _returnStatements)
            {
                var type = argument.GetType(Scope.DocumentNamespace)?.Assign();
                if (type == null)
                    continue;
                if (parsedType == null)
                {
                    parsedType = type;
                    continue;
                }

                parsedType = TypeHelper.GetCommonBaseParsedType(parsedType, type);
                if (parsedType == null)
                    return null;
            }

            return parsedType;
        }
    }
}
