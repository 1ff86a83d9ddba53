/*
 * Types a binary operator node: DoProcessChild takes the first two expression children as Left and
 * Right, and DeriveType computes the result from their assigned types. Numeric operands are
 * promoted by their position in TypeHelper.NumericTypes, with comparisons giving bool; other CLR
 * operands are resolved through static op_ methods, and Python instances through the special
 * method on their class. GetContext hands completion inside the left operand to it and otherwise
 * offers values matching the left operand's type.
 */
using System;
using System.Linq;
using System.Reflection;

using IronPythonTypeDerivationEngine.Contexts;
using IronPythonTypeDerivationEngine.HelperTypes;
using IronPythonTypeDerivationEngine.Types;

using PythonDerivationContracts.Types;

using ScriptFoundation.Services;
using ScriptFoundation.Source;

using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.HelperTypes;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

using IServiceProvider = ScriptFoundation.Services.IServiceProvider;

namespace IronPythonTypeDerivationEngine.Expressions
{
	public class BinaryExpression : Expression, IBinaryExpression
	{
		public BinaryExpression(INode parent, ISourceSpan sourceSpan, string[] source, TypeHelper.IronPythonOperator @operator)
			: base(parent, sourceSpan, source)
		{
			this.Operator = @operator;
		}

		public IExpression Left { get; private set; }

		public TypeHelper.IronPythonOperator Operator { get; }

		public OperatorType OperatorType => OperatorConverter.ToExternal(Operator);

		public IExpression Right { get; private set; }

		public override IContext GetContext(ISourceLocation location, IScope scope, IDocumentNamespace ns, IServiceProvider provider, bool isMember)
		{
			// With no left operand yet, or the caret inside it, the left side answers; a missing
			// Left falls back to a plain Context.
			if (Left == null || Left.SourceSpan.Contains(location))
			{
				return Left?.GetContext(location, scope, ns, provider, isMember)
					   ?? new Context(scope, ns, location, provider, this, ContextType.None);
			}

			// Past the left operand the right side is expected to match its type, so an
			// AssignmentContext keyed on Left's type is returned.
			var type = Left.GetType(ns);
			return new AssignmentContext(scope, type, ns, location, provider, this);
		}

		public override bool HasSideEffects()
		{
			// A missing operand counts as having side effects: null Left gives true, otherwise
			// Left's own result, and only when Left has none is Right consulted, a null Right
			// again giving true.
			return !(Left?.HasSideEffects()
					 ?? true)
					   ? Right?.HasSideEffects() ?? true
					   : true;
		}

		/// <summary>
		/// Maps operators to CLR operator method names; Invert, TrueDivide, Power, FloorDivide and
		/// In have no entry and give null.
		/// </summary>
		internal static string GetDotNetMethodName(TypeHelper.IronPythonOperator @operator) => @operator switch
		{
			TypeHelper.IronPythonOperator.Pos => "op_UnaryPlus",
			TypeHelper.IronPythonOperator.Negate => "op_UnaryNegation",
			TypeHelper.IronPythonOperator.Add => "op_Addition",
			TypeHelper.IronPythonOperator.Subtract => "op_Subtraction",
			TypeHelper.IronPythonOperator.Multiply => "op_Multiply",
			TypeHelper.IronPythonOperator.Divide => "op_Division",
			TypeHelper.IronPythonOperator.Mod => "op_Modulus",
			TypeHelper.IronPythonOperator.BitwiseAnd => "op_BitwiseAnd",
			TypeHelper.IronPythonOperator.BitwiseOr => "op_BitwiseOr",
			TypeHelper.IronPythonOperator.Xor => "op_ExclusiveOr",
			TypeHelper.IronPythonOperator.LeftShift => "op_LeftShift",
			TypeHelper.IronPythonOperator.RightShift => "op_RightShift",
			TypeHelper.IronPythonOperator.LessThan => "op_LessThan",
			TypeHelper.IronPythonOperator.LessThanOrEqual => "op_LessThanOrEqual",
			TypeHelper.IronPythonOperator.GreaterThan => "op_GreaterThan",
			TypeHelper.IronPythonOperator.GreaterThanOrEqual => "op_GreaterThanOrEqual",
			TypeHelper.IronPythonOperator.Equal => "op_Equality",
			TypeHelper.IronPythonOperator.NotEqual => "op_Inequality",
			_ => null,
		};

		/// <summary>
		/// Python special-method names per operator; unlisted operators give null, which
		/// FindPythonOp treats as no result.
		/// </summary>
		internal static string GetPythonMethodName(TypeHelper.IronPythonOperator @operator) => @operator switch
		{
			TypeHelper.IronPythonOperator.Pos => "__pos__",
			TypeHelper.IronPythonOperator.Invert => "__invert__",
			TypeHelper.IronPythonOperator.Negate => "__neg__",
			TypeHelper.IronPythonOperator.Add => "__add__",
			TypeHelper.IronPythonOperator.Subtract => "__sub__",
			TypeHelper.IronPythonOperator.Multiply => "__mul__",
			TypeHelper.IronPythonOperator.Divide => "__div__",
			TypeHelper.IronPythonOperator.TrueDivide => "__truediv__",
			TypeHelper.IronPythonOperator.Mod => "__mod__",
			TypeHelper.IronPythonOperator.BitwiseAnd => "__and__",
			TypeHelper.IronPythonOperator.BitwiseOr => "__or__",
			TypeHelper.IronPythonOperator.Xor => "__xor__",
			TypeHelper.IronPythonOperator.LeftShift => "__lshift__",
			TypeHelper.IronPythonOperator.RightShift => "__rshift__",
			TypeHelper.IronPythonOperator.Power => "__pow__",
			TypeHelper.IronPythonOperator.FloorDivide => "__floordiv__",
			TypeHelper.IronPythonOperator.LessThan => "__lt__",
			TypeHelper.IronPythonOperator.LessThanOrEqual => "__le__",
			TypeHelper.IronPythonOperator.GreaterThan => "__gt__",
			TypeHelper.IronPythonOperator.GreaterThanOrEqual => "__ge__",
			TypeHelper.IronPythonOperator.Equal => "__eq__",
			TypeHelper.IronPythonOperator.NotEqual => "__ne__",
			TypeHelper.IronPythonOperator.In => "__contains__",
			_ => null,
		};

		protected override IParsedType DeriveType(IDocumentNamespace documentNamespace)
		{
			var left = Left?.GetType(documentNamespace)?.Assign();
			var right = Right?.GetType(documentNamespace)?.Assign();
			var leftEntry = GetNumericIndex(left);
			var rightEntry = GetNumericIndex(right);

			// Both operands numeric: comparisons give bool, other operators give the operand later
			// in NumericTypes, ties going right; indices 2 and 5 give the right type.
			if (leftEntry > 0 && rightEntry > 0)
			{
				switch (Operator)
				{
					case TypeHelper.IronPythonOperator.Equal:
					case TypeHelper.IronPythonOperator.NotEqual:
					case TypeHelper.IronPythonOperator.GreaterThan:
					case TypeHelper.IronPythonOperator.GreaterThanOrEqual:
					case TypeHelper.IronPythonOperator.LessThan:
					case TypeHelper.IronPythonOperator.LessThanOrEqual:
						return new ReflectedInstanceType(typeof(bool));
				}

				if (leftEntry <= rightEntry)
				{
					return right;
				}

				return left;
			}

			if (left is IReflectedInstanceType li)
			{
				if (right is IReflectedInstanceType ri)
				{
					// Two CLR types go through FindDotNetOp; a null there makes the whole result
					// unknown rather than falling through to the Python check.
					var op = FindDotNetOp(li.Type, ri.Type);
					if (op == null)
					{
						return null;
					}

					return new ReflectedInstanceType(op);
				}
			}

			// Only the left operand's Python class is searched for the operator method; Right's
			// type is not consulted.
			if (left is IPythonInstance ip)
			{
				return FindPythonOp(ip.PythonClass);
			}

			return null;
		}

		protected override void DoProcessChild(INode child)
		{
			var expression = child as IExpression;
			if (expression == null)
			{
				return;
			}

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

		private Type FindDotNetOp(Type left, Type right)
		{
			var methodName = GetDotNetMethodName(this.Operator);
			var right1 = right;
			var left1 = left;
			if ((right1 != null) && (left1 != null))
			{
				// The left type's public static operator methods are tried first, then the right
				// type's; each must take exactly two parameters accepting left and right in that
				// order, and the first match's return type is the result.
				foreach (var method in left1.GetMethods(BindingFlags.Public | BindingFlags.Static).Where(m => m.Name == methodName))
				{
					var parameters = method.GetParameters();
					if (parameters.Length == 2)
					{
						if (parameters[0].ParameterType.IsAssignableFrom(left1))
						{
							if (parameters[1].ParameterType.IsAssignableFrom(right1))
							{
								return method.ReturnType;
							}
						}
					}
				}

				foreach (var method in right1.GetMethods(BindingFlags.Public | BindingFlags.Static).Where(m => m.Name == methodName))
				{
					var parameters = method.GetParameters();
					if (parameters.Length == 2)
					{
						if (parameters[0].ParameterType.IsAssignableFrom(left1))
						{
							if (parameters[1].ParameterType.IsAssignableFrom(right1))
							{
								return method.ReturnType;
							}
						}
					}
				}

				// Without a matching operator method, numeric types promote as in DeriveType, ties
				// going to the right type.
				var leftEntry = Array.IndexOf(TypeHelper.NumericTypes, left1);
				var rightEntry = Array.IndexOf(TypeHelper.NumericTypes, right1);
				if (leftEntry >= 0 && rightEntry > 0)
				{
					if (leftEntry <= rightEntry)
					{
						return right1;
					}

					return left1;
				}

				// Related types give the right type in both cases: the base when left derives from
				// right, the derived type when right derives from left; unrelated types give left.
				if (left1.IsSubclassOf(right1))
				{
					return right1;
				}

				if (right1.IsSubclassOf(left1))
				{
					return right1;
				}

				return left1;
			}

			// one type is null, which may happen for a None type
			// Either the implementor has applied metaprogramming on the type
			// and this will cause a crash here, but we'll try it anyway
			var type = right1 ?? left1;
			// At most one operand type is known here; its own static operator method's return type
			// is used, or the type itself when there is none.
			if (type != null && methodName != null)
			{
				try
				{
					var method = type.GetMethod(methodName, BindingFlags.Public | BindingFlags.Static);
					return (method != null) ? method.ReturnType : type;
				}
				catch
				{
					// Type.GetMethod throws AmbiguousMatchException when several overloads share
					// the name, in which case the known operand type is returned.
					return left ?? right;
				}
			}

			return left ?? right;
		}

		private IParsedType FindPythonOp(IPythonType left)
		{
			var methodName = GetPythonMethodName(this.Operator);
			if (methodName == null)
			{
				return null;
			}

			// Instance methods are searched before static ones; a match that is not an
			// IPythonFunction yields null.
			var result = left?.Methods.FirstOrDefault(m => m.Name == methodName)
						 ?? left?.StaticMethods.FirstOrDefault(m => m.Name == methodName);
			return (result as IPythonFunction)?.ReturnType;
		}

		private int GetNumericIndex(IParsedType type)
		{
			// Returns the CLR type's NumericTypes index, for reflected types directly and for
			// Python instances of built-in types through the imported type; anything else gives
			// -1.
			if (type is IReflectedInstanceType rt)
			{
				return Array.IndexOf(TypeHelper.NumericTypes, rt.Type);
			}

			if (type is IPythonInstance pi)
			{
				if (pi.PythonClass is PythonBuiltInType bt)
				{
					return Array.IndexOf(TypeHelper.NumericTypes, (Type)bt.ImportedType);
				}
			}

			return -1;
		}
	}
}
