/*
 * Finds the call or index expression whose parameter list surrounds the caret and turns it into
 * parameter information: argument types and index for calls, and the generic argument index for
 * indexing. It returns null when there is no context, the node is not an expression, no enclosing
 * expression's parameter span contains the location, or the target type cannot be found.
 */
using PythonDerivationContracts.Expressions;
using PythonDerivationContracts.Types;
using ScriptFoundation.Services;
using ScriptingContext.ParameterInfo;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Types;
using IronPythonTypeDerivationEngine.Types;

namespace IronPythonScriptingContext.ParameterInfo
{
	/// <summary>
	/// The parameter info provider.
	/// </summary>
	public class ParameterInfoProvider : IParameterInfoProvider
	{
		#region Public methods

		/// <summary>
		/// Gets the parameter info.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <returns>Returns the parameter info.</returns>
		public IParameterInfo GetParameterInfo(IContext context)
		{
			if (context == null)
			{
				return null;
			}

			if (!(context.Node is IExpression expression))
			{
				return null;
			}

			IHasParametersExpression hasParametersExpression = null;
			// The walk goes outward, so in f(g(x), y) a caret on y lies outside g's parameter span
			// and f is chosen.
			while (expression != null)
			{
				if (expression is IHasParametersExpression hasParametersExpressionInner)
				{
					if (hasParametersExpressionInner.GetParameterSpan()?.Contains(context.Location) == true)
					{
						hasParametersExpression = hasParametersExpressionInner;
						break;
					}
				}

				expression = expression.Parent as IExpression;
			}

			var type = hasParametersExpression?.GetTargetType(context.Namespace);
			if (type == null)
			{
				return null;
			}

			// Calling a Python class shows its constructor, bound to an instance of that class
			// when the constructor is a Python function.
			if (hasParametersExpression is ICallExpression && type is IPythonType pythonType)
			{
				type = pythonType.Constructor;
				if (type is IPythonFunction pythonFunction)
				{
					type = new PythonBoundFunction(pythonFunction, new PythonInstanceType(pythonType));
				}
			}

			switch (hasParametersExpression)
			{
				case ICallExpression callExpression:
					var parameterTypes = callExpression.GetParameterTypes(context.Namespace);
					var index = callExpression.GetParameterIndex(context.Location);
					return new ParameterInfo(type, parameterTypes, index);
				case IIndexExpression indexExpression:
					index = indexExpression.GetParameterIndex(context.Location);
					return new GenericParameterInfo(type, index);
			}

			return null;
		}

		#endregion
	}
}
