/*
 * Turns replay script text, or an already parsed expression, into a replay parameter value whose
 * kind depends on the expression's shape and derived .NET type. The string entry point parses
 * through the session's feature-track environment and accepts only a single expression, then hands
 * it to the expression overload. That overload sorts the expression: boolean names and constants
 * become primitive or numeric values, and calls go to ParseMethod. Reads of variable blocks and
 * names of numeric parameter blocks become copies of those blocks' values bound back to the block.
 * Anything it cannot model becomes a custom value that keeps the original text. ParseMethod
 * resolves a call to a static method or constructor and builds one ReplayParameter per supplied
 * argument for a composite value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.Scripting_Legacy;
using OblaLio.UserInterface;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using IronPythonTypeDerivationEngine.Expressions;
using IronPythonTypeDerivationEngine.HelperTypes;
using PythonDerivationContracts.Expressions;
using PythonDerivationContracts.Types;
using TypeDerivationContracts.Types;
using IScope = TypeDerivationContracts.Namespace.IScope;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Instance form for callers holding an IReplayValueFactory; the static members carry the
    /// logic.
    /// </summary>
    public class ReplayParameterValueFactory : IReplayValueFactory
    {
        /// <summary>
        /// Passes a null scope, so the scope produced by parsing the text is used instead.
        /// </summary>
        public IReplayParameterValue CreateParameterValue(string value, bool isOutput, bool pureNumeric = false)
        {
            return CreateParameterValue(value, null, isOutput, pureNumeric);
        }

        public static IReplayParameterValue CreateParameterValue(string value, IScope scope, bool isOutput, bool pureNumeric = false)
        {
            // With no feature-track environment the null-conditional chain yields null here rather
            // than throwing.
            var namedScope = Session.Current.ScriptingContext.FeatureTrackEnvironment?.ParseScript(value);
            var node = namedScope?.GetExpression(1);
            // Only text that yields exactly one expression is accepted; no expression, or a
            // following one reachable through Next, returns null, so callers must handle a null
            // value.
            if (node == null || node.Next != null)
                return null;
            // An explicit scope wins; otherwise the parsed script's own scope supplies the
            // document namespace used for type derivation.
            return CreateParameterValue(node as IExpression, scope ?? namedScope, isOutput, pureNumeric);

        }

        /// <summary>
        /// Whenever expression is non-null, scope must be non-null too, because its
        /// DocumentNamespace is read right away for type derivation.
        /// </summary>
        public static IReplayParameterValue CreateParameterValue(IExpression expression, IScope scope, bool isOutput, bool pureNumeric = false)
        {
            if (expression == null)
                return null;

            // Kept because expression may be replaced by its operand below, and every returned
            // value records the original text, so "-5" stays "-5".
            var initialExpression = expression;
            var returnType = IronPythonTypeDerivationEngine.HelperTypes.TypeHelper.GetDotNetType(expression.GetType(scope.DocumentNamespace));
            if (returnType == null) // Python types will likely return NULL.
            {
                // 对于任何里面没有脚本对象的表达式，我们能确定返回类型为“null”，我们可以确信我们要找的是自定义的脚本参数。
                // 除了IronPythom表达式之外，我们需要考虑其他变体。
                // 以下类型的正确性将验证它们。
                var nameExpression = expression as INameExpression;
                // Only a bare True or False name counts as primitive here; any other untyped
                // expression, including non-name nodes where text is null, becomes a custom value.
                var text = nameExpression?.Name;
                switch (text)
                {
                    case "False":
                    case "True":
                        return new ReplayPrimitiveVariableValue(initialExpression.Text);
                    default:
                        return new ReplayCustomVariableValue(initialExpression.Text);
                }
            }

            // The unary wrapper is stripped for classification only: for "-2.5" the operand 2.5 is
            // a constant, so the constant branch runs while the stored text still reads "-2.5".
            var unaryExpression = expression as UnaryExpression;
            if (unaryExpression != null)
            {
                expression = unaryExpression.Expression;
            }

            if (expression is IConstantExpression)
            {
                if (pureNumeric)
                {
                    // Parsed from the original text with invariant culture and thousands
                    // separators: "1,000.5" gives 1000.5 and "-2.5" gives -2.5; anything
                    // unparsable becomes 0.0 without error.
                    if (!double.TryParse(initialExpression.Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var value))
                        value = 0.0;
                    return new ReplayPureNumericParameterValue(value);
                }

                // Constants whose derived type is not numeric, such as strings, are kept as
                // primitive text.
                if (!ScriptHelper.IsNumericType(returnType))
                {
                    return new ReplayPrimitiveVariableValue(initialExpression.Text);
                }
                return new ReplayNumericVariableValue(initialExpression.Text);
            }
            else if (expression is ICallExpression)
            {
                return ParseMethod(expression as ICallExpression, scope, initialExpression, isOutput);
            }
            else if (expression is IMemberExpression)
            {
                // A single name child with a ".Value" suffix, as in X4.Value, may be a read of a
                // variable block registered under that name.
                var children = expression.GetAllChildren();
                if (children.Count == 1)
                {
                    var child = children[0] as INameExpression;
                    IReplayBlockBase_Legacy block;
                    var environment = Session.Current.ScriptingContext.FeatureTrackEnvironment as IFeatureTrackEnvironment_Legacy;
                    // 如果这引用了变量块，则使用参数块并在此情况下设置父级。
                    if (child != null && expression.Text.EndsWith(".Value") &&
                        environment != null && environment.ReplayBlockManager.TryGetBlock(
                            child.Name, out block))
                    {
                        if (block is ReplayVariableBlock)
                        {
                            // The block's current value is copied rather than shared, and the copy
                            // is then bound to the block through its ParameterBlock property.
                            var result = ((block as ReplayVariableBlock).Parameter.Value).Copy();
                            result.ParameterBlock = block as IReplayParameterBlockInterface;
                            return result;
                        }
                    }
                }

                // Also reached when the named block exists but is not a variable block; returnType
                // is non-null here because the null case returned earlier.
                if (!returnType.IsEnum)
                {
                    return new ReplayCustomVariableValue(initialExpression.Text);
                }

                // The derived type is fetched again and must be a reflected enum type, not only a
                // .NET enum, for the member to be kept as primitive text.
                if (!(expression.GetType(scope.DocumentNamespace) is IReflectedEnumType))
                {
                    return new ReplayCustomVariableValue(initialExpression.Text);
                }

                return new ReplayPrimitiveVariableValue(initialExpression.Text);
            }
            else
            {
                // 完整标识符列表
                // 如果我们在另一个参数块中找到它们，我们可以构造一个参数引用。
                var nameExpression = expression as INameExpression;
                IReplayBlockBase_Legacy block;
                // A bare name becomes a bound copy only when a block with that name exists and is
                // a numeric parameter block, so "P3" naming such a block yields its value bound to
                // P3, while unknown names or other nodes stay custom.
                switch (nameExpression?.Name)
                {
                    case "False":
                    case "True":
                        return new ReplayPrimitiveVariableValue(initialExpression.Text);
                    default:
                        if(nameExpression == null || !(Session.Current.ScriptingContext.FeatureTrackEnvironment is IFeatureTrackEnvironment_Legacy legacyEnvironment) || !legacyEnvironment.ReplayBlockManager.TryGetBlock(nameExpression.Name, out block))
                            return new ReplayCustomVariableValue(initialExpression.Text);
                        if (!(block is IReplayNumericParameterBlock numericBlock))
                            return new ReplayCustomVariableValue(initialExpression.Text);
                        var result = numericBlock.ParameterValue.Copy();
                        result.ParameterBlock = (IReplayParameterBlockInterface)numericBlock;
                        return result;
                }
            }
        }

        /// <summary>
        /// Null inputs return null; every shape it cannot represent falls back to a custom value
        /// carrying originalExpression's text.
        /// </summary>
        public static IReplayParameterValue ParseMethod(ICallExpression callExpression, IScope scope, INode originalExpression, bool isOutput)
        {
            if (originalExpression == null || callExpression == null)
                return null;
            // TryGetMethod may replace callExpression with the resolved call node, which is
            // compared with the original further down.
            if (!ReplayScriptInfo.TryGetMethod(callExpression, scope, out callExpression, out var member))
                return new ReplayCustomVariableValue(originalExpression.Text);

            var methodBase = member.MemberInfo as MethodBase;
            if (methodBase == null)
                return new ReplayCustomVariableValue(originalExpression.Text);

            // Fetched once for both the method and constructor paths; each argument's hint is the
            // summary of the parameter at the same index.
            var doc = member.GetDocumentation();
            if (methodBase is MethodInfo)
            {
                var methodInfo = (MethodInfo) methodBase;
                if (!methodInfo.IsStatic)
                {
                    // 不能使用非静态构造函数方法在反向遍历脚本。
                    return new ReplayCustomVariableValue(originalExpression.Text);
                }

                var returnType = methodInfo.ReturnType;
                var valueAttribute = methodInfo.GetCustomAttribute(typeof(ScriptValueTypeAttribute)) as ScriptValueTypeAttribute;
                if (valueAttribute != null)
                {
                    // 如果它是有效类型返回的，那就是我们应该处理的。
                    // 使用此属性表示返回类型与方法的实际返回类型之间存在差异。
                    if (callExpression.ArgExpressions.Count != 1)
                        return new ReplayCustomVariableValue(originalExpression.Text);
                    // Exactly one constant argument, optionally signed as in -3, is required; the
                    // result is numeric with the attribute's type instead of the method's return
                    // type.
                    var arg = callExpression.ArgExpressions[0];
                    var unaryArg = arg as UnaryExpression;
                    if (unaryArg != null)
                        arg = unaryArg.Expression;
                    if (!(arg is IConstantExpression))
                        return new ReplayCustomVariableValue(originalExpression.Text);
                    return new ReplayNumericVariableValue(originalExpression.Text, valueAttribute.Type);
                }

                // Methods marked as rendering primitives stay as text, as a selection value when
                // their return type is assignable to ISelection.
                if (methodInfo.GetCustomAttribute(typeof(CanRenderPrimitiveMethodAttribute)) != null)
                {
                    if (typeof(ISelection).IsAssignableFrom(returnType))
                        return new ReplaySelectionVariableValue(originalExpression.Text);
                    return new ReplayPrimitiveVariableValue(originalExpression.Text);
                }

                // 如果我们调用的表达式不同，`表达式本身不能表示帮助器的脚本。这意味着某些东西（推测脚本助手）在'IScriptSelectionBase'类型上被调用。`
                // 如果包含此方法的实例不是名称表达式，则强制进入自定义脚本。
                if (!ReferenceEquals(originalExpression, callExpression))
                    return new ReplayCustomVariableValue(originalExpression.Text);

                var pcount = methodInfo.GetParameters();
                // Optional parameters set the accepted argument range: with three parameters of
                // which one is optional, two or three arguments pass while one or four fall back
                // to custom text.
                var reqParams = pcount.Count(p => !p.IsOptional);
                if (callExpression.ArgExpressions.Count < reqParams || callExpression.ArgExpressions.Count > pcount.Length)
                    return new ReplayCustomVariableValue(originalExpression.Text);
                // Only supplied arguments get a ReplayParameter, so omitted optional parameters
                // are not listed.
                var limit = callExpression.ArgExpressions.Count;
                var parameters = new List<IReplayParameter>();
                var member2 = methodInfo;
                for (var i = 0; i < limit; i++)
                {
                    var param = pcount[i];
                    var arg = callExpression.ArgExpressions[i];
                    var newParam = new ReplayParameter(param.Name, null, isOutput)
                    {
                        Hint = doc?.Parameters[i]?.Summary
                    };
                    // Each argument expression is handed to its ReplayParameter together with the
                    // same scope as the call.
                    newParam.Initialize(arg, scope);
                    parameters.Add(newParam);
                }

                // Records the per-argument parameters, the method, the call target's text, the
                // original text and the method's return type.
                return new ReplayCompositeVariableValue(parameters, member2, callExpression.Target.Text,
                    originalExpression.Text, returnType);
            }

            // Constructor path: there is no static check and no attribute handling, and the result
            // type is the constructor's declaring type.
            var methodInfo2 = methodBase as ConstructorInfo;
            if (methodInfo2 == null)
                return new ReplayCustomVariableValue(originalExpression.Text);

            var returnType2 = methodInfo2.DeclaringType;
            if (returnType2 == null)
                return new ReplayCustomVariableValue(originalExpression.Text);

            var parameters2 = new List<IReplayParameter>();
            var member3 = methodInfo2;
            var pcount2 = methodInfo2.GetParameters();
            var reqParams2 = pcount2.Count(p => !p.IsOptional);
            // Same argument-count range rule as for static methods.
            if (callExpression.ArgExpressions.Count < reqParams2 || callExpression.ArgExpressions.Count > pcount2.Length)
                return new ReplayCustomVariableValue(originalExpression.Text);
            var limit2 = callExpression.ArgExpressions.Count;
            for (var j = 0; j < limit2; j++)
            {
                var param2 = pcount2[j];
                var arg2 = callExpression.ArgExpressions[j];
                var newParam2 = new ReplayParameter(param2.Name, null, isOutput)
                {
                    Hint = doc?.Parameters[j]?.Summary
                };
                newParam2.Initialize(arg2, scope);
                parameters2.Add(newParam2);
            }

            return new ReplayCompositeVariableValue(parameters2, member3, callExpression.Target.Text,
                originalExpression.Text, returnType2);
        }
    }
}
