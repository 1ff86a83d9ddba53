/*
 * Models a binary `and` node: DoProcessChild keeps the first two expression children as Left and
 * Right, and DeriveType computes the node's type from its expression children.
 */
using System.Linq;

using ScriptFoundation.Source;

using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Expressions
{
	public class AndExpression : Expression
	{
		public AndExpression(INode parent, ISourceSpan sourceSpan, string[] source)
			: base(parent, sourceSpan, source)
		{
		}

		public IExpression Left { get; private set; }

		public IExpression Right { get; private set; }

		protected override IParsedType DeriveType(IDocumentNamespace documentNamespace)
		{
			foreach (var expr in Children.OfType<IExpression>())
			{
				var type = expr.GetType(documentNamespace);
				// If we are an "and" the types must be bool
				if (type is PythonDerivationContracts.Types.IReflectedInstanceType rit)
				{
					var isBool = rit.Type == typeof(bool);
				}

				return null;
			}

			return new Types.ReflectedInstanceType(typeof(bool));
		}

		protected override void DoProcessChild(INode child)
		{
			var expression = child as IExpression;
			if (expression == null)
			{
				return;
			}

			// Non-expression children are skipped above, and once both slots are filled any
			// further expression children are dropped without error.
			if (Left == null)
			{
				Left = expression;
				return;
			}

			if (Right == null)
			{
				Right = expression;
				return;
			}
		}
	}
}
