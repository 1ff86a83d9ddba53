/*
 * Models attribute access on a target expression, such as obj.name. The target is the expression
 * child handed to DoProcessChild. The derived type is the target's type resolving Name, so a
 * missing target or an unresolved target type yields null. For a member request located exactly at
 * the expression's start, it offers a member context over the target's type.
 */
using IronPythonTypeDerivationEngine.Contexts;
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
	public class MemberExpression : Expression, IMemberExpression
	{
		public MemberExpression(string name, INode parent, ISourceSpan sourceSpan, string[] source) : base(parent, sourceSpan, source)
		{
			Name = name;
		}

		public string Name { get; }

		public IExpression Target { get; private set; }

		public override IContext GetContext(ISourceLocation location, TypeDerivationContracts.Namespace.IScope scope, IDocumentNamespace ns, IServiceProvider provider,
			bool isMember)
		{
			// Only a member request at the span's start is handled here; any other location falls
			// through to the base context.
			if (isMember && Equals(SourceSpan.Start, location))
			{
				var type = GetTargetType(ns);
				// With neither a target nor a target type there are no members to list, so a plain
				// reference context is returned instead.
				return type == null && Target == null
					? (IContext) new Context(scope, ns, location, provider, this, ContextType.Reference)
					: new MemberContext(scope, ns, location, provider, this, type);
			}

			return base.GetContext(location, scope, ns, provider, isMember);
		}

		public IParsedType GetTargetType(IDocumentNamespace documentNamespace)
		{
			return Target?.GetType(documentNamespace);
		}

		public override bool HasSideEffects()
		{
			// A missing target counts as having side effects; otherwise the target decides, and a
			// call parent with side effects also makes this true.
			return (Target?.HasSideEffects() ?? true)
			       || Parent is ICallExpression && Parent.HasSideEffects();
		}

		protected override IParsedType DeriveType(IDocumentNamespace documentNamespace)
		{
			IParsedType parent = Target?.GetType(documentNamespace);
			return parent?.ResolveName(documentNamespace, Name);
		}

		protected override void DoProcessChild(INode child)
		{
			// Each processed child replaces Target, so the last one wins, and a non-expression
			// child sets it to null.
			Target = child as IExpression;
		}
	}
}
