/*
 * Types a unary operator expression from its single operand. For a reflected .NET operand it
 * searches for a public static operator method; for a Python instance it searches the class for
 * the Python operator method. The method's return type becomes the result.
 */
using System;
using System.Linq;
using System.Reflection;
using IronPythonTypeDerivationEngine.Contexts;
using IronPythonTypeDerivationEngine.HelperTypes;
using IronPythonTypeDerivationEngine.Types;
using PythonDerivationContracts.Types;
using ScriptFoundation.Source;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.HelperTypes;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;
using ServiceProvider = ScriptFoundation.Services.IServiceProvider;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class UnaryExpression : Expression, IUnaryExpression
    {
        public UnaryExpression(INode parent, ISourceSpan sourceSpan, string[] source, TypeHelper.IronPythonOperator @operator)
            : base(parent, sourceSpan, source)
        {
            Operator = @operator;
        }

        public IExpression Expression { get; private set; }

        public TypeHelper.IronPythonOperator Operator { get; }

        /// <summary>
        /// Maps the internal operator to the contract enum exposed to callers.
        /// </summary>
        public OperatorType OperatorType => OperatorConverter.ToExternal(Operator);

        public override IContext GetContext(ISourceLocation location, IScope scope, IDocumentNamespace ns,
            ServiceProvider provider,
            bool isMember)
        {
            return new Context(scope, ns, location, provider, this, ContextType.Expression);
        }

        public override bool HasSideEffects()
        {
            // False only when an operand exists and reports no side effects; a missing operand
            // counts as having them.
            return Expression?.HasSideEffects() != false;
        }

        protected override IParsedType DeriveType(IDocumentNamespace documentNamespace)
        {
            var type = Expression?.GetType(documentNamespace);
            switch (type)
            {
                case IReflectedInstanceType reflectedInstance:
                {
                    var returnType = FindDotNetOp(reflectedInstance.Type);
                    // FindDotNetOp returns null only when the operand's .NET type is null, because
                    // an operand without the method keeps its own type.
                    return returnType == null
                        ? null
                        : new ReflectedInstanceType(returnType);
                }
                case IPythonInstance pythonInstance:
                    return FindPythonOp(pythonInstance.PythonClass);
            }

            // Any other operand type, or a missing operand, gives null.
            return null;
        }

        protected override void DoProcessChild(INode child)
        {
            if (!(child is IExpression expression))
            {
                return;
            }

            // Only the first expression child is kept; later ones are ignored.
            if (Expression == null)
            {
                Expression = expression;
                return;
            }
        }

        private Type FindDotNetOp(Type left)
        {
            var methodName = BinaryExpression.GetDotNetMethodName(Operator);
            var opMethods = left?.GetMethods(BindingFlags.Static | BindingFlags.Public).Where(m => m.Name == methodName);
            var opMethod = opMethods?.FirstOrDefault();
            // With no matching method the operand type itself is returned, so a reflected type
            // lacking the operator still yields that type. When several methods share the name,
            // the first one found is used.
            return opMethod?.ReturnType ?? left;
        }

        private IParsedType FindPythonOp(IPythonType left)
        {
            var methodName = BinaryExpression.GetPythonMethodName(Operator);
            // An operator with no Python method name yields no type.
            if (methodName == null)
            {
                return null;
            }

            var opMethod =
                left?.Methods.FirstOrDefault(m => m.Name == methodName) as IPythonFunction;
            // A missing class, or a match that is not an IPythonFunction, also gives null.
            return opMethod?.ReturnType;
        }
    }
}
