/*
 * Builds a PythonType for a class declaration while the parser streams the declaration's children.
 * The parser sets Mode before each group of children. Decorator expressions widen the statement's
 * span and are added as decorators, base expressions become base classes, and body assignments,
 * methods and nested classes are folded into the type. The earliest child start seen in Bases and
 * Body modes is recorded. GetContext uses these marks and the text before a location to pick
 * decorator, name, base or body completion. AddInstanceAssignment lets assignments found outside
 * the body add instance members.
 */
using System.Linq;
using IronPythonTypeDerivationEngine.Contexts;
using IronPythonTypeDerivationEngine.HelperTypes;
using IronPythonTypeDerivationEngine.Types;
using PythonDerivationContracts.Expressions;
using PythonDerivationContracts.Types;
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;
using Context = IronPythonTypeDerivationEngine.Contexts.Context;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class ClassStatement : Declaration,IClassStatement
    {
        /// <summary>
        /// Selects which part of the declaration the children handed to DoProcessChild belong to.
        /// </summary>
        public enum ClassParseMode
        {
            Decorators,
            Bases,
            Body
        }
        /// <summary>
        /// Created once in the constructor; every member gathered from the children goes into it,
        /// and GetDefiningType returns it.
        /// </summary>
        private readonly PythonType _type;
        /// <summary>
        /// These stay null until a child arrives in the matching mode. Until then, the private
        /// GetContext falls back to tests on the text.
        /// </summary>
        private ISourceLocation _baseStart;
        private ISourceLocation _bodyStart;

        public ClassStatement(INode parent, ISourceSpan sourceSpan, string[] source, string name, string documentation,IDeclarationScope scope)
            : base(parent, sourceSpan, source)
        {
            Name=name;
            Scope = scope;
            // Links the scope back to this declaration.
            scope.Declaration = this;
            _type = new PythonType(name,documentation);
        }

        public string Name { get; }
        public IScope Scope { get; }
        public ClassParseMode Mode { private get; set; }
        
        /// <summary>
        /// A null statement is ignored. The assignment is treated as non-static, so a two-part
        /// dotted target a.b also adds member b.
        /// </summary>
        public void AddInstanceAssignment(IAssignmentStatement statement, IDocumentNamespace ns)
        {
            if (statement == null)
            {
                return;
            }
            ProcessAssignment(statement, false, ns);
        }

        public override IContext GetContext(ISourceLocation location, IScope scope, IDocumentNamespace ns, IServiceProvider provider, bool isMember)
        {
            var definitionContext = GetContext(location);
            if (definitionContext == ClassContext.Base)
            {
                // Text ending in ':' closes the header, so a location right after it counts as the
                // body even though it is past the base start.
                var left = TextUpTo(location)?.Trim();
                if (left?.EndsWith(":") == true)
                {
                    return new Context(scope, ns, location, provider, this, ContextType.ClassBody);
                }
            }
            switch (definitionContext)
            {
                case ClassContext.Decorators:
                case ClassContext.Base:
                    return new Context(scope, ns, location, provider, this, ContextType.Global);
                case ClassContext.Name:
                    return new Context(scope, ns, location, provider, this, ContextType.ClassDeclarationName);
                case ClassContext.Body:
                    return new Context(scope, ns, location, provider, this, ContextType.ClassBody);
                default:
                    return new Context(scope, ns, location, provider, this, ContextType.ClassDeclarationName);
            }
        }

        protected override void DoProcessChild(INode child)
        {
            // Error expressions are skipped in every mode.
            if (child is IErrorExpression)
            {
                return;
            }
            switch (Mode)
            {
                case ClassParseMode.Decorators:
                    if (!(child is IExpression expression))
                    {
                        return;
                    }
                    // The decorator widens the statement's span. The text cache is cleared so that
                    // Text is rebuilt for the wider span.
                    SourceSpan = SourceSpan.Union(child.SourceSpan);
                    ClearTextCache();
                    var decor = expression.GetType(Scope.DocumentNamespace);
                    if (decor != null)
                    {
                        _type.Decorators.Add(decor);
                    }
                    break;
                case ClassParseMode.Bases:
                    // Keeps the smallest start whatever order the children arrive in.
                    if (_baseStart == null || _baseStart.CompareTo(child.SourceSpan.Start)>0)
                    {
                        _baseStart = child.SourceSpan.Start;
                    }
                    if (!(child is IExpression bc))
                    {
                        return;
                    }
                    // Only bases that resolve to a PythonType are recorded; base types of any
                    // other kind are dropped.
                    var baseClass = bc.GetType(Scope.DocumentNamespace) as PythonType;
                    if (baseClass!=null)
                    {
                        _type.BaseClasses.Add(baseClass);
                    }
                    break;
                case ClassParseMode.Body:
                    if (_bodyStart == null || _bodyStart.CompareTo(child.SourceSpan.Start) > 0)
                    {
                        _bodyStart = child.SourceSpan.Start;
                    }
                    // Class-level assignments are static. Children of other kinds only move the
                    // recorded body start.
                    if (child is IAssignmentStatement assigment)
                    {
                        ProcessAssignment(assigment, true, Scope.DocumentNamespace);
                        break;
                    }
                    if (child is IMethodStatement method)
                    {
                        ProcessMethod(method);
                        break;
                    }
                    if (child is IClassStatement classStatement)
                    {
                        ProcessClass(classStatement);
                    }
                    break;
            }
        }

        protected override IParsedType GetDefiningType(IDocumentNamespace documentNamespace)
        {
            return _type;
        }

        /// <summary>
        /// The order of the checks matters: body first, then bases, then text. Past the body start,
        /// text ending in "def" gives Name. With no recorded start, null text gives Decorators, ':'
        /// gives Body, "class" or "def" gives Name, '@' gives Decorators, and anything else gives
        /// Base.
        /// </summary>
        private ClassContext GetContext(ISourceLocation location)
        {
            if (_bodyStart != null && location.CompareTo(_bodyStart) > 0)
            {
                var text = TextUpTo(location)?.Trim();
                if (text?.EndsWith("def") == true)
                {
                    return ClassContext.Name;
                }
                return ClassContext.Body;
            }
            if (_baseStart != null && location.CompareTo(_baseStart)> 0)
            {
                return ClassContext.Base;
            }
            var left = TextUpTo(location)?.Trim();
            if (left == null)
            {
                return ClassContext.Decorators;
            }
            if (left.EndsWith(":"))
            {
                return ClassContext.Body;
            }
            if (left.EndsWith("class"))
            {
                return ClassContext.Name;
            }
            if (left.EndsWith("def"))
            {
                return ClassContext.Name;
            }
            if (left.EndsWith("@"))
            {
                return ClassContext.Decorators;
            }
            return ClassContext.Base;
        }

        private enum ClassContext
        {
            Decorators,
            Name,
            Base,
            Body
        }

        /// <summary>
        /// Every plain name gets the resolved type. For an instance assignment, each dotted name
        /// with exactly two parts also adds its second part as a non-static member.
        /// </summary>
        private void ProcessAssignment(IAssignmentStatement statement, bool isStatic, IDocumentNamespace ns)
        {
            var assignmentType = statement.ResolveType(ns);
            foreach (var name in statement.Names)
            {
                _type.ProcessAssignment(assignmentType, name, isStatic);
            }
            if (!isStatic)
            {
                foreach (var memberBases in statement.DottedNames)
                {
                    if (memberBases?.Count == 2)
                    {
                        _type.ProcessAssignment(assignmentType, memberBases[1], false);
                    }
                }
            }
        }

        /// <summary>
        /// A nested class is added only when it resolves to an IPythonType.
        /// </summary>
        private void ProcessClass(IClassStatement statement)
        {
            var resolvedType = statement.ResolveType(statement.Scope.DocumentNamespace) as IPythonType;
            if (resolvedType == null)
            {
                return;
            }
            _type.ProcessClass(resolvedType);
        }

        private void ProcessMethod(IMethodStatement statement)
        {
            // The owning type is set before ResolveType so that the method is resolved against
            // this class. Whether the method is static comes from the resolved function.
            statement.SetClassType(_type);
            var resolvedType = statement.ResolveType(statement.Scope.DocumentNamespace) as IPythonFunctionBase;
            if (resolvedType == null)
            {
                return;
            }
            _type.ProcessMethod(resolvedType, resolvedType.IsStatic);
        }
    }
}
