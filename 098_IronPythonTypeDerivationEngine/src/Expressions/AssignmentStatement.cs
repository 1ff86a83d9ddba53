/*
 * Models an assignment: ParsingNames must be true while target children are fed, so DoProcessChild
 * records them as plain, dotted or tuple names, and false for the value child, which becomes
 * Right. The defined type comes from Right. GetContext uses the text before the caret to decide
 * whether completion concerns the target, the value just after `=`, or something inside the value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using IronPythonTypeDerivationEngine.Contexts;

using Microsoft.Scripting.Utils;

using ScriptFoundation.Services;
using ScriptFoundation.Source;

using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Expressions
{
	public class AssignmentStatement : Declaration, PythonDerivationContracts.Expressions.IAssignmentStatement
	{
		public AssignmentStatement(INode parent, ISourceSpan sourceSpan, string[] source)
			: base(parent, sourceSpan, source)
		{
			this.DottedNames = new System.Collections.Generic.List<IList<string>>();
			this.Names = new List<string>();
			this.TupleNames = new List<string>();
		}

		public IList<IList<string>> DottedNames { get; }

		public IList<string> Names { get; }

		public bool ParsingNames { private get; set; }

		public IList<string> TupleNames { get; }

		public IExpression Right { get; set; }

		public override IContext GetContext(ISourceLocation location, IScope scope, IDocumentNamespace ns, IServiceProvider provider, bool isMember)
		{
			// The caret sits just after `=` when the trimmed prefix ends with it; then the
			// target's type decides what may be assigned.
			var start = TextUpTo(location)?.Trim();
			if (start?.EndsWith("=") == true)
			{
				// Trying to assign a value
				var lt = GetLeftType(ns);

				// if the left type is unknown, or it's a property that doesn't have a "set"
				if (lt == null)
				{
					return new Context(scope, ns, location, provider, this, ContextType.None);
				}

				// A reflected property with no public setter cannot be assigned, so no suggestions
				// are offered.
				if (lt is PythonDerivationContracts.Types.IReflectedMemberInfo refMemberInfo)
				{
					if (refMemberInfo.MemberInfo is PropertyInfo pi && pi.GetSetMethod() == null)
					{
						return new Context(scope, ns, location, provider, this, ContextType.None);
					}
				}

				return new AssignmentContext(scope, lt, ns, location, provider, this);
			}

			// An `=` earlier in the prefix means the caret is inside the value, so the value
			// expression answers.
			if (start?.Contains("=") == true)
			{
				return Right?.GetContext(location, scope, ns, provider, isMember) ?? new EmptyContext();
			}

			return new Context(scope, ns, location, provider, this, ContextType.Assignment);
		}

		public IParsedType GetLeftType(IDocumentNamespace ns)
		{
			var expr = this.Children.FirstOrDefault();
			// Leading error nodes are skipped via Next so a parse error before the target does not
			// hide it.
			while (expr is IErrorExpression)
			{
				expr = expr.Next;
			}

			if (expr is PythonDerivationContracts.Expressions.INameExpression nameExpr)
			{
				return nameExpr.GetType(ns);
			}

			if (expr is PythonDerivationContracts.Expressions.IMemberExpression memberExpression)
			{
				return memberExpression.GetType(ns);
			}

			return null;
		}

		protected override void DoProcessChild(INode child)
		{
			if (ParsingNames)
			{
				if (child is NameExpression nameExpression)
				{
					Names.Add(nameExpression.Name);
				}

				if (child is MemberExpression memberExpr)
				{
					DottedNames.Add(memberExpr.Text.Split('.'));
				}

				if (child is TupleExpression tupleExpr)
				{
					var names = new List<string>();
					foreach (var expr in tupleExpr.Expressions)
					{
						// A tuple with any non-name element, such as `a, b.c`, contributes none of
						// its names, since the method returns before AddRange.
						if (!(expr is NameExpression tupleName))
						{
							return;
						}

						names.Add(tupleName.Name);
					}

					TupleNames.AddRange(names);
				}
			}
			else
			{
				// Outside name parsing each child overwrites Right, so the last one wins; a
				// non-expression child sets it to null.
				Right = child as IExpression;
			}
		}

		protected override IParsedType GetDefiningType(IDocumentNamespace documentNamespace)
		{
			return Right?.GetType(documentNamespace)?.Assign();
		}
	}
}
