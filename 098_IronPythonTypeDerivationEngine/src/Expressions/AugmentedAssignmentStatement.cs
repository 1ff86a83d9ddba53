/*
 * Derives the type an augmented assignment gives its target by combining each target's type just
 * before the statement with the right-hand type, promoting along TypeHelper.NumericTypes when both
 * are numeric.
 */
using System;

using IronPythonTypeDerivationEngine.HelperTypes;

using ScriptFoundation.Source;

using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Expressions
{
	public class AugmentedAssignmentStatement : AssignmentStatement
	{
		public AugmentedAssignmentStatement(TypeDerivationContracts.Expressions.INode parent, ISourceSpan sourceSpan, string[] source, TypeHelper.IronPythonOperator @operator)
			: base(parent, sourceSpan, source)
		{
			this.Operator = @operator;
		}

		public TypeHelper.IronPythonOperator Operator { get; }

		protected override IParsedType GetDefiningType(IDocumentNamespace documentNamespace)
		{
			IParsedType prevType = null;
			foreach (var name in this.Names)
			{
				if (name == null)
				{
					continue;
				}

				IParsedType iParsedType;
				// The prior type is looked up one column left of the statement, or at the end of
				// the previous line; at the very document start only the right-hand type is used.
				if (SourceSpan.Start.LineOffset > 1)
				{
					iParsedType = documentNamespace.GetType(name, new SourceLocation(SourceSpan.Start.Line, SourceSpan.Start.LineOffset - 1));
				}
				else if (SourceSpan.Start.Line > 1)
				{
					iParsedType = documentNamespace.GetType(name, new SourceLocation(SourceSpan.Start.Line - 1, Int32.MaxValue));
				}
				else
				{
					return base.GetDefiningType(documentNamespace);
				}

				if (prevType == null)
				{
					prevType = iParsedType;
				}
				else if (!Equals(prevType, iParsedType))
				{
					return base.GetDefiningType(documentNamespace);
				}
			}

			var right = base.GetDefiningType(documentNamespace);
			if (right == null)
			{
				return prevType;
			}

			if (prevType == null)
			{
				return right;
			}

			if (Equals(prevType, right))
			{
				return right;
			}

			var leftEntry = Array.IndexOf(TypeHelper.NumericTypes, prevType);
			var rightEntry = Array.IndexOf(TypeHelper.NumericTypes, right);
			// The higher NumericTypes index wins: prior index 2 and right index 4 give the right
			// type.
			if (leftEntry >= 0 && rightEntry > 0)
			{
				if (leftEntry <= rightEntry)
				{
					return right;
				}

				return prevType;
			}

			return prevType;
		}
	}
}
