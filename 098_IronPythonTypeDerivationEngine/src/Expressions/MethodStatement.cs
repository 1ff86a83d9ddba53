/*
 * Represents a def statement, in a module or inside a class, and derives its function type. The
 * parser sets Mode and feeds children. Decorators may mark the method static and widen its span.
 * In a class method that is not static, the first parameter becomes the instance parameter. Body
 * children contribute return/yield statements, nested non-function scopes are flattened into the
 * body, and two-part assignments on the instance parameter are forwarded to the class. Decorators
 * must be processed before parameters so IsStatic is settled when the instance parameter is
 * chosen, and SetClassType only takes effect once that parameter exists. GetContext classifies a
 * cursor position for completion from the recorded start positions and the preceding text.
 */
using System.Collections.Generic;
using System.Linq;
using IronPythonTypeDerivationEngine.Contexts;
using IronPythonTypeDerivationEngine.Types;
using PythonDerivationContracts.Expressions;
using PythonDerivationContracts.Types;
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class MethodStatement : Declaration, IMethodStatement
    {
        /// <summary>
        /// Null when the parent is not a ClassStatement; this disables the instance-parameter logic
        /// and the instance-assignment forwarding.
        /// </summary>
        private readonly ClassStatement _classParent;

        private readonly string _documentation;
        private readonly bool _isGenerator;

        private readonly List<IExpression> _decorators = new List<IExpression>();
        private readonly List<ParameterExpression> _parameterExpressions = new List<ParameterExpression>();
        private readonly List<ExpressionWrapper> _returnStatements = new List<ExpressionWrapper>();

        /// <summary>
        /// First parameter of a method in a class that is not static, such as self; its name is
        /// matched against assignment targets in the body.
        /// </summary>
        private ParameterExpression _instanceParameter;
        private ISourceLocation _bodyStart;
        /// <summary>
        /// Earliest start of any child processed in Parameters mode, whether or not that child is a
        /// ParameterExpression.
        /// </summary>
        private ISourceLocation _parameterStart;

        public MethodStatement(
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
            scope.Declaration = this;

            _classParent = parent as ClassStatement;
        }

        public bool IsStatic { get; private set; }
        /// <summary>
        /// Only the setter is public, so callers can steer processing but not read the mode.
        /// </summary>
        public MethodParseMode Mode { private get; set; }
        public string Name { get; }
        public IScope Scope { get; }

        /// <summary>
        /// Finer than the parse mode: it adds Name for the position right after def.
        /// </summary>
        private enum MethodContext
        {
            Decorators,
            Name,
            Parameter,
            Body
        }

        public enum MethodParseMode
        {
            Decorators,
            Body,
            Parameters
        }

        public override IContext GetContext(
            ISourceLocation location,
            IScope scope,
            IDocumentNamespace ns,
            IServiceProvider provider,
            bool isMember
        )
        {
            var context = GetContext(location);
            // Overrides a Parameter result for two cases. Text ending in "=" is a default value,
            // as in "def f(x=", and gets a Body context. Text ending in ":" is an annotation, as
            // in "def f(x:", and gets a Function context.
            if (context == MethodContext.Parameter && (TextUpTo(location)?.Trim().EndsWith("=") ?? false))
                return new Context(scope, ns, location, provider, this, ContextType.Body);           
            if (context == MethodContext.Parameter && (TextUpTo(location)?.Trim().EndsWith(":") ?? false))
                return new Context(scope, ns, location, provider, this, ContextType.Function);

            switch (context)
            {
                case MethodContext.Decorators:
                    return new Context(scope, ns, location, provider, this, ContextType.Decorators);
                case MethodContext.Name:
                case MethodContext.Parameter:
                    return new Context(scope, ns, location, provider, this, ContextType.Parameter);
                case MethodContext.Body:
                    return new Context(scope, ns, location, provider, this, ContextType.Function);
                default:
                    return new Context(scope, ns, location, provider, this, ContextType.Function);
            }
        }

        public void SetClassType(IParsedType type)
        {
            // Does nothing for module-level functions, static methods, or methods that received no
            // parameter.
            if (_classParent == null || _instanceParameter == null || IsStatic)
                return;
            _instanceParameter.SetInstanceType(type.ToInstance());
        }

        protected override void DoProcessChild(INode child)
        {
            // Error expressions are dropped in every mode.
            if (child is IErrorExpression)
                return;
            switch (Mode)
            {
                case MethodParseMode.Decorators:
                    if (!(child is IExpression decorator))
                        return;
                    // Only the exact text "@staticmethod" sets IsStatic; any other spelling of the
                    // decorator leaves it false.
                    if (decorator.Text == "@staticmethod")
                    {
                        IsStatic = true;
                    }
                    // Grows the method's span to cover decorators above the def, and clears the
                    // text cache so text computed for the old span is not reused.
                    SourceSpan = SourceSpan.Union(decorator.SourceSpan);
                    ClearTextCache();
                    _decorators.Add(decorator);
                    break;
                case MethodParseMode.Parameters:
                    if (_parameterStart == null)
                    {
                        _parameterStart = child.SourceSpan.Start;
                    }
                    else if (child.SourceSpan.Start.CompareTo(_parameterStart) < 0)
                    {
                        _parameterStart = child.SourceSpan.Start;
                    }

                    if (!(child is ParameterExpression parameterExpression))
                        return;
                    // Relies on IsStatic already being final: if parameters arrived before the
                    // @staticmethod decorator, a static method's first parameter would become the
                    // instance parameter.
                    if (!IsStatic && _instanceParameter == null && _classParent != null)
                    {
                        _instanceParameter = parameterExpression;
                    }
                    _parameterExpressions.Add(parameterExpression);
                    break;
                case MethodParseMode.Body:
                    if (_bodyStart == null)
                    {
                        _bodyStart = child.SourceSpan.Start;
                    }
                    else if (child.SourceSpan.Start.CompareTo(_bodyStart) < 0)
                    {
                        _bodyStart = child.SourceSpan.Start;
                    }

                    // Statement list wrappers are expanded by sending each inner statement back
                    // through ProcessChild in the same Body mode. The wrapper itself then
                    // continues through the checks below.
                    if (child is IStatementListWrapper wrapper)
                    {
                        foreach (var inner in wrapper.InnerStatements)
                        {
                            if (inner != null)
                            {
                                ProcessChild(inner);
                            }
                        }
                    }

                    if (child is IScopedStatement innerScopedStatement)
                    {
                        // Nested classes, functions and generator expressions stop here, so their
                        // returns and assignments are not attributed to this method. Other scoped
                        // statements have all their children pulled in as if they were body
                        // statements.
                        if (innerScopedStatement is IClassStatement || innerScopedStatement is IMethodStatement || innerScopedStatement is GeneratorExpression)
                            return;
                        var children = innerScopedStatement.GetAllChildren();
                        if (children != null)
                        {
                            foreach (var innerChild in children)
                            {
                                if (innerChild != null)
                                {
                                    ProcessChild(innerChild);
                                }
                            }
                        }
                    }

                    if (_classParent != null && !IsStatic)
                    {
                        if (child is IAssignmentStatement assignment)
                        {
                            foreach (var dottedName in assignment.DottedNames)
                            {
                                // Only two-part names such as self.x qualify; self.a.b and bare x
                                // are skipped.
                                if (dottedName == null || dottedName.Count != 2) continue;

                                // The whole assignment is forwarded once for each dotted name that
                                // matches, so an assignment with two matching targets reaches the
                                // class twice.
                                if (dottedName[0] == _instanceParameter?.Name)
                                {
                                    // This is an instance initialization
                                    _classParent.AddInstanceAssignment(assignment, Scope.DocumentNamespace);
                                }
                            }
                        }
                    }

                    if (child is ReturnStatement returnStatement)
                        _returnStatements.Add(returnStatement);
                    else if (child is YieldStatement yieldStatement)
                        _returnStatements.Add(yieldStatement);
                    break;
            }
        }

        protected override IParsedType GetDefiningType(IDocumentNamespace documentNamespace)
        {
            // The IsStatic value passed here reflects only the decorators processed so far.
            return new PythonFunction(Name, _documentation, false, _isGenerator, IsStatic, GetReturnType(), GetParameters(), GetDecorators());
        }

        private MethodContext GetContext(ISourceLocation location)
        {
            // Start positions are checked first, with the body before the parameters, and both
            // comparisons are strict. A cursor exactly at the first body child therefore falls
            // through to the parameter check.
            if (_bodyStart != null && location.CompareTo(_bodyStart) > 0)
            {
                return MethodContext.Body;
            }

            if (_parameterStart != null && location.CompareTo(_parameterStart) > 0)
            {
                return MethodContext.Parameter;
            }

            // Fallback for positions before any recorded child. Null text gives Decorators, a
            // trailing ":" gives Body, a trailing "def" gives Name, a trailing "@" gives
            // Decorators, and anything else, such as "def f(", gives Parameter.
            var text = TextUpTo(location)?.Trim();
            if (text == null)
                return MethodContext.Decorators;

            if (text.EndsWith(":"))
                return MethodContext.Body;
            if (text.EndsWith("def"))
                return MethodContext.Name;
            if (text.EndsWith("@"))
                return MethodContext.Decorators;
            return MethodContext.Parameter;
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
        /// Same fold as in LambdaExpression: null types are skipped, the first type seeds the
        /// result, later types narrow it to a common base, and a failed narrowing returns null
        /// immediately.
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

                parsedType = HelperTypes.TypeHelper.GetCommonBaseParsedType(parsedType, type);
                if (parsedType == null)
                    return null;
            }

            return parsedType;
        }
    }
}
