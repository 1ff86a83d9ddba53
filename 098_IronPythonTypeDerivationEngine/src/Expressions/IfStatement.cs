/*
 * Narrows variable types from isinstance checks across the branches of an if chain. Each
 * IfStatementTest handles one branch. A positive test adds hard casts to the document namespace,
 * looking through parentheses and "and". A test starting with "not" instead collects inverse
 * types, looking through parentheses and "or". The enclosing IfStatement applies the inverse types
 * gathered so far as hard casts in each later branch. So after "if not isinstance(x, T):" the next
 * branch treats x as a T. This depends on each branch processing its test before it is handed to
 * the IfStatement.
 */
using System.Collections.Generic;
using IronPythonTypeDerivationEngine.HelperTypes;
using IronPythonTypeDerivationEngine.Types;
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class IfStatement : Statement, IScopedStatement
    {
        #region Fields

        /// <summary>
        /// Inverse types accumulated from the branches already seen, keyed by the variable's source
        /// text; a later branch overwrites an earlier entry for the same text.
        /// </summary>
        private readonly Dictionary<string, IParsedType> _inverseChecks = new Dictionary<string, IParsedType>();

        #endregion

        #region Constructor

        public IfStatement(INode parent, ISourceSpan sourceSpan, string[] source, IScope scope) : base(parent,
            sourceSpan, source)
        {
            Scope = scope;
        }

        #endregion

        #region Implementation override Expression

        protected override void DoProcessChild(INode child)
        {
            // Only branch tests take part, and every other child is ignored.
            if (!(child is IfStatementTest statementTest))
            {
                return;
            }

            // Inverse types are applied before this branch's own are merged in, so a branch only
            // receives those of the branches before it.
            foreach (var item in _inverseChecks)
            {
                if (item.Key != null)
                {
                    statementTest.AddInverseCheck(item.Key, item.Value);
                }
            }

            foreach (var item in statementTest.InverseTypes)
            {
                if (!string.IsNullOrEmpty(item.Key))
                {
                    // Entries with a null or empty key are not carried forward.
                    _inverseChecks[item.Key] = item.Value;
                }
            }
        }

        #endregion

        #region Properies

        public IScope Scope { get; }

        #endregion
    }

    public class IfStatementTest : Statement, IScopedStatement
    {
        #region Fields

        private readonly bool _hasTest;

        private IExpression _test;

        #endregion

        #region Constructor

        public IfStatementTest(INode parent, ISourceSpan sourceSpan, string[] source, bool hasTest, IScope scope)
            : base(parent, sourceSpan, source)
        {
            _hasTest = hasTest;
            Scope = scope;
            InverseTypes = new Dictionary<string, IParsedType>();
        }

        #endregion

        #region Implementation

        public void AddInverseCheck(string expression, IParsedType type)
        {
            // The cast is registered in the document namespace of this branch's scope, keyed by
            // the expression text.
            Scope.DocumentNamespace.AddHardCast(expression, type);
        }

        internal static void ProcessCheck(IExpression expression, IDocumentNamespace ns)
        {
            // Handles parentheses, "and" and isinstance calls, and adds nothing for any other
            // expression. Inside "a and b" both sides hold in the branch, so the casts from each
            // side are added.
            switch (expression)
            {
                case ParenthesisExpression parenthesisExpression:
                    if (parenthesisExpression.InnerExpression != null)
                    {
                        ProcessCheck(parenthesisExpression.InnerExpression, ns);
                    }

                    break;
                case AndExpression andExpression:
                    ProcessCheck(andExpression.Left, ns);
                    ProcessCheck(andExpression.Right, ns);
                    break;
                case CallExpression callExpression:
                    {
                        // Only calls whose target text is exactly "isinstance" and that have two
                        // arguments qualify. For example, "isinstance(x, str)" casts the text "x"
                        // to an instance of the type of "str".
                        if (callExpression.Target?.Text != "isinstance" || callExpression.ArgExpressions.Count != 2)
                        {
                            return;
                        }

                        var variable = callExpression.ArgExpressions[0];
                        var type = callExpression.ArgExpressions[1].GetType(ns);
                        if (type == null)
                        {
                            return;
                        }

                        // A reflected type with open generic parameters gets a generic instance
                        // type with an empty generic map, and a closed type gets a plain reflected
                        // instance type.
                        if (type is ReflectedMemberInfo reflectedMemberInfo)
                        {
                            if (reflectedMemberInfo.MemberInfo is System.Type reflectedType)
                            {
                                if (reflectedType.ContainsGenericParameters)
                                {
                                    ns.AddHardCast(variable.Text,
                                        new ReflectedGenericInstanceType(reflectedType, new Dictionary<System.Type, IParsedType>()));
                                }
                                else
                                {
                                    ns.AddHardCast(variable.Text,
                                        new ReflectedInstanceType(reflectedType));
                                }
                            }
                        }

                        // Generic member info supplies its own map of generic arguments. These
                        // checks are separate ifs, so a type object that matched more than one
                        // would get a cast from each.
                        if (type is ReflectedGenericMemberInfo reflectedGenericMemberInfo)
                        {
                            if (reflectedGenericMemberInfo.MemberInfo is System.Type reflectedType)
                            {
                                ns.AddHardCast(variable.Text,
                                    new ReflectedGenericInstanceType(reflectedType, reflectedGenericMemberInfo.GenericTypes));
                            }
                        }

                        if (type is PythonDerivationContracts.Types.IPythonType pythonType)
                        {
                            ns.AddHardCast(variable.Text,
                                new PythonInstanceType(pythonType));
                        }

                        break;
                    }
            }
        }

        internal static void ProcessInverseCheck(IExpression expression, IDocumentNamespace ns,
            Dictionary<string, IParsedType> inverseTypes)
        {
            // The counterpart for negated tests. Under "not (a or b)" neither side holds, so the
            // isinstance results of both sides are recorded as inverse types rather than casts.
            switch (expression)
            {
                case ParenthesisExpression parenthesisExpression:
                    if (parenthesisExpression.InnerExpression != null)
                    {
                        ProcessInverseCheck(parenthesisExpression.InnerExpression, ns, inverseTypes);
                    }

                    break;
                case OrExpression orExpression:
                    ProcessInverseCheck(orExpression.Left, ns, inverseTypes);
                    ProcessInverseCheck(orExpression.Right, ns, inverseTypes);
                    break;
                case CallExpression callExpression:
                    {
                        if (callExpression.Target?.Text != "isinstance" || callExpression.ArgExpressions.Count != 2)
                        {
                            return;
                        }

                        var variable = callExpression.ArgExpressions[0];
                        var type = callExpression.ArgExpressions[1].GetType(ns);
                        if (type == null)
                        {
                            return;
                        }

                        // A reflected type here always becomes a plain ReflectedInstanceType, with
                        // no generic variants. A Python type becomes a PythonInstanceType.
                        if (type is PythonDerivationContracts.Types.IReflectedMemberInfo reflectedMemberInfo)
                        {
                            if (reflectedMemberInfo.MemberInfo is System.Type reflectedType)
                            {
                                inverseTypes[variable.Text] = new ReflectedInstanceType(reflectedType);
                            }
                        }

                        if (type is PythonDerivationContracts.Types.IPythonType pythonType)
                        {
                            inverseTypes[variable.Text] = new PythonInstanceType(pythonType);
                        }

                        break;
                    }
            }
        }

        protected override void DoProcessChild(INode child)
        {
            // Only the first expression child is the test. A branch created without a test, and
            // every expression after the first, are ignored.
            if (!_hasTest || _test != null)
            {
                return;
            }

            if (!(child is IExpression expression))
            {
                return;
            }

            _test = expression;

            // A top-level "not" switches to inverse mode. Its operand's isinstance results go into
            // InverseTypes for the branches that follow, and this branch gets no casts. For
            // example, "if not isinstance(x, int):" records x as an int instance for the next
            // branch.
            if (child is UnaryExpression unaryExpression &&
                unaryExpression.Operator == TypeHelper.IronPythonOperator.Not)
            {
                ProcessInverseCheck(unaryExpression.Expression, Scope.DocumentNamespace, InverseTypes);
                return;
            }

            ProcessCheck(expression, Scope.DocumentNamespace);
        }

        #endregion

        #region Properies

        /// <summary>
        /// Filled only by a negated test and read by the enclosing IfStatement.
        /// </summary>
        public Dictionary<string, IParsedType> InverseTypes { get; }

        #endregion

        #region Implementation of IScopedStatement

        public IScope Scope { get; }

        #endregion
    }
}
