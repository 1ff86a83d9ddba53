/*
 * Walks a Python syntax tree down to the outermost expression whose span contains a given source
 * location. It then runs a ScriptWalker over that expression inside a scope chosen for it. Every
 * Walk override hands off to ContainsStatement: statements and helper nodes that contain the
 * location return true so the walk goes deeper, and expressions stop the descent. WalkStatement
 * wraps the chosen scope in a new InnerSharedScope limited to the expression's span.
 * OverwriteStatement instead walks straight into the inner scope it is given. Both return
 * NodeScope, which stays null when no expression matches, and each node visited checks for
 * cancellation.
 */
using IronPython.Compiler.Ast;
using IronPythonTypeDerivationEngine.HelperTypes;
using IronPythonTypeDerivationEngine.Namespace;
using ScriptFoundation.Source;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Walkers
{
    public class StatementWalker : PythonWalker
    {
        #region Private Fields

        private readonly CancellationToken _cancellationToken;
        private readonly ISourceLocation _location;
        /// <summary>
        /// When true, the expression is walked directly into the inner scope; when false, a new
        /// InnerSharedScope is created over it.
        /// </summary>
        private readonly bool _overwrite;
        /// <summary>
        /// Holds the scope names and types that GetBestPossibleScope follows down from the document
        /// scope to choose the inner scope.
        /// </summary>
        private readonly List<ScopeId> _path;
        /// <summary>
        /// The source lines, passed on to the InnerSharedScope and to the ScriptWalker.
        /// </summary>
        private readonly string[] _source;

        #endregion Private Fields

        #region Private Constructors

        private StatementWalker(CancellationToken cancellationToken, IScope docScope, IScope innerScope, string[] source, ISourceLocation location, bool overwrite)
        {
            DocumentScope = docScope;
            InnerScope = innerScope;
            _cancellationToken = cancellationToken;
            _source = source;
            _location = location;
            _overwrite = overwrite;
            _path = new List<ScopeId>();
        }

        #endregion Private Constructors

        #region Public Properties

        public IScope DocumentScope { get; }
        /// <summary>
        /// When null, this is computed from DocumentScope on first need and then cached.
        /// </summary>
        public IScope InnerScope { get; private set; }
        /// <summary>
        /// Set only when an expression containing the location is walked; otherwise it stays null
        /// and the entry points return null.
        /// </summary>
        public IScope NodeScope { get; private set; }

        #endregion Public Properties

        #region Private Properties

        /// <summary>
        /// Throws OperationCanceledException once cancellation is requested and otherwise returns
        /// false. Reading it inside a condition therefore checks for cancellation without ever
        /// making the condition true.
        /// </summary>
        private bool Abort
        {
            get
            {
                _cancellationToken.ThrowIfCancellationRequested();
                return false;
            }
        }

        #endregion Private Properties

        #region Public Methods

        /// <summary>
        /// Because innerScope is supplied, GetInnerScope returns it as is, and the ScriptWalker
        /// writes straight into it.
        /// </summary>
        public static IScope OverwriteStatement(CancellationToken cancellationToken, PythonAst ast, IScope docScope, IScope innerScope, string[] source, ISourceLocation location)
        {
            StatementWalker walker = new StatementWalker(cancellationToken, docScope, innerScope, source, location, true);
            ast.Walk(walker);
            return walker.NodeScope;
        }

        /// <summary>
        /// With no inner scope supplied, the scope is derived from the document scope and then
        /// wrapped in a fresh InnerSharedScope.
        /// </summary>
        public static IScope WalkStatement(CancellationToken cancellationToken, PythonAst ast, IScope docScope, string[] source, ISourceLocation location)
        {
            StatementWalker walker = new StatementWalker(cancellationToken, docScope, null, source, location, false);
            ast.Walk(walker);

            return walker.NodeScope;
        }

        /// <summary>
        /// Expression overrides return false after ContainsStatement has handled them, so this
        /// walker never visits their children itself.
        /// </summary>
        public override bool Walk(AndExpression node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(BinaryExpression node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(CallExpression node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(ConditionalExpression node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(ConstantExpression node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(DictionaryComprehension node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(DictionaryExpression node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(ErrorExpression node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(GeneratorExpression node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(IndexExpression node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(LambdaExpression node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(ListComprehension node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(ListExpression node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(OrExpression node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(ParenthesisExpression node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(SetComprehension node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(SetExpression node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(SliceExpression node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(TupleExpression node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(UnaryExpression node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(YieldExpression node)
        {
            return ContainsStatement(node);
        }

        /// <summary>
        /// Statement overrides return true when the statement contains the location, which lets the
        /// walk continue into nested statements and down to the expression.
        /// </summary>
        public override bool Walk(AssertStatement node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(AssignmentStatement node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(AugmentedAssignStatement node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(BreakStatement node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(ClassDefinition node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(ContinueStatement node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(DelStatement node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(EmptyStatement node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(ExpressionStatement node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(ForStatement node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(FromImportStatement node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(FunctionDefinition node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(GlobalStatement node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(IfStatement node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(ImportStatement node)
        {
            return ContainsStatement(node);
        }

        /// <summary>
        /// The root returns true only when its span contains the location, so a location outside
        /// the module leaves NodeScope null.
        /// </summary>
        public override bool Walk(PythonAst node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(RaiseStatement node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(ReturnStatement node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(SuiteStatement node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(TryStatement node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(WhileStatement node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(WithStatement node)
        {
            return ContainsStatement(node);
        }

        /// <summary>
        /// Helper nodes such as keywords, parameters and module names follow the same rule and
        /// return true only when they contain the location.
        /// </summary>
        public override bool Walk(Keyword node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(ComprehensionFor node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(ComprehensionIf node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(DottedName node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(IfStatementTest node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(ModuleName node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(Parameter node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(RelativeModuleName node)
        {
            return ContainsStatement(node);
        }

        public override bool Walk(TryStatementHandler node)
        {
            return ContainsStatement(node);
        }
        #endregion Public Methods

        #region Private Methods

        private bool ContainsStatement(Node node)
        {
            if (node == null || Abort)
            {
                return false;
            }

            // A node whose span, taken from GetMelmedexSpan(0, 0), does not contain the location
            // is skipped together with all of its children.
            if (!node.GetMelmedexSpan(0, 0).Contains(_location))
            {
                return false;
            }

            // The first expression reached that contains the location is the outermost one on that
            // path, because returning false stops any deeper match.
            if (node is Expression)
            {
                IScope innerScope = GetInnerScope();
                // When no scope can be found, the expression is skipped and NodeScope keeps its
                // previous value.
                if (innerScope == null) return false;
                if (_overwrite)
                {
                    NodeScope = innerScope;
                }
                else
                {
                    // The new scope sits on top of the inner scope, covers only this expression's
                    // span and keeps the inner scope's namespace and offset.
                    NodeScope = new InnerSharedScope(innerScope.DocumentNamespace, innerScope, node.GetMelmedexSpan(0, 0), _source, innerScope.Offset);
                }

                ScriptWalker walker = new ScriptWalker(NodeScope, _source, _cancellationToken);
                node.Walk(walker);

                // False is returned because the ScriptWalker has already covered this expression's
                // children.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Follows the path one level at a time. At each level it gathers the children of every
        /// candidate whose name and exact runtime type match the entry, and records a candidate as
        /// the common ancestor when it is the only one. For example, with path [A as class, f as
        /// function] and candidates {doc}: doc becomes the ancestor and matches {A1}, then A1
        /// becomes the ancestor and matches {f1, f2}. The path then ends with two candidates, so A1
        /// is returned.
        /// </summary>
        private IScope GetBestPossibleScope(ICollection<IScope> possibleScopes, IScope commonAncestor, IList<ScopeId> path, int index)
        {
            if (index >= path.Count)
            {
                if (possibleScopes.Count == 1)
                {
                    return possibleScopes.First();
                }
                else
                {
                    return commonAncestor;
                }
            }

            ScopeId next = path[index];

            if (next == null)
            {
                // A null entry ends the search at the ancestor recorded before this level.
                return commonAncestor;
            }

            List<IScope> children = new List<IScope>();

            if (possibleScopes.Count == 1)
            {
                commonAncestor = possibleScopes.First();
            }

            foreach (IScope item in possibleScopes)
            {
                // GetType is compared with ==, so a subclass of the wanted scope type does not
                // match.
                IEnumerable<IScope> possibleScope = item.GetChildren().Where(c => c != null &&
                                                                            c.Name == next.Name &&
                                                                            c.GetType() == next.Type);
                children.AddRange(possibleScope);
            }

            if (children.Count == 0)
            {
                // When nothing matches at this level, the search falls back to the last unique
                // ancestor rather than failing.
                return commonAncestor;
            }
            else
            {
                return GetBestPossibleScope(children, commonAncestor, path, index + 1);
            }
        }

        /// <summary>
        /// The scope search starts from DocumentScope alone, and its result is cached in InnerScope
        /// so later expressions reuse it.
        /// </summary>
        private IScope GetInnerScope()
        {
            if (InnerScope == null)
            {
                List<IScope> scopes = new List<IScope>();
                scopes.Add(DocumentScope);
                return InnerScope = GetBestPossibleScope(scopes, null, _path, 0);
            }
            else
            {
                return InnerScope;
            }
        }

        #endregion Private Methods

        #region Private Classes

        /// <summary>
        /// Identifies one step of a scope path by its name and the exact runtime type of the scope.
        /// </summary>
        private class ScopeId
        {
            #region Public Constructors

            public ScopeId(string name, Type type)
            {
                Name = name;
                Type = type;
            }

            #endregion Public Constructors

            #region Public Properties

            public string Name { get; }
            public Type Type { get; }

            #endregion Public Properties
        }

        #endregion Private Classes
    }
}
