/*
 * Represents a bare identifier whose type comes from looking up its name in the document
 * namespace.
 */
using PythonDerivationContracts.Expressions;
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Expressions
{
	public class NameExpression : Expression, INameExpression
	{
		public NameExpression(string name, INode parent, ISourceSpan sourceSpan, string[] source) : base(parent, sourceSpan, source)
		{
			Name = name;
		}

		public string Name { get; }

		public override bool HasSideEffects()
		{
			// Reading a name is treated as free of side effects.
			return false;
		}

		protected override IParsedType DeriveType(IDocumentNamespace documentNamespace)
		{
			// The end of the identifier's span is passed as the position for the lookup.
			return documentNamespace.GetType(Name, SourceSpan.End);
		}

		protected override void DoProcessChild(INode child)
		{
		}
	}
}
