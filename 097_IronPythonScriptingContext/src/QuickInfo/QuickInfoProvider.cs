/*
 * Decides whether the node under the cursor gets a QuickInfo and whether that QuickInfo can look
 * up a runtime value. The type comes from an expression or a declaration. Constants and assignment
 * statements get no QuickInfo, and nodes without a type get one only when they are names or
 * parameters. Value lookup is enabled only when both resolver services are available and the node
 * has no side effects.
 */
using IronPythonTypeDerivationEngine.Expressions;
using PythonDerivationContracts.Expressions;
using ScriptFoundation.Services;
using ScriptingContext.QuickInfo;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Types;
using IExpression = TypeDerivationContracts.Expressions.IExpression;

namespace IronPythonScriptingContext.QuickInfo
{
    public class QuickInfoProvider : IQuickInfoProvider, IService
    {
        #region IQuickInfoProvider Members

        public IQuickInfo GetQuickInfo(IContext context)
        {
            if (context == null || context.Node is IConstantExpression) return null;

            IParsedType type = null;
            if (context.Node is IExpression expression)
            {
                // Each expression's type is resolved against the context's namespace; declarations
                // use ResolveType on the same namespace.
                type = expression.GetType(context.Namespace);
            }
            else if (context.Node is IDeclaration declaration)
            {
                if (declaration is IForAssignmentStatement || declaration is IAssignmentStatement)
                {
                    return null;
                }

                type = declaration.ResolveType(context.Namespace);
            }

            // Names and parameters still get a tip, showing an unknown type; other nodes without a
            // type get none.
            if (type == null && !(context.Node is INameExpression) && !(context.Node is IParameterExpression))
            {
                return null;
            }

            if (!(context.ServiceProvider?.RequestService<IValueResolver>() is IValueResolver valueResolver))
            {
                // Without resolvers the QuickInfo still shows type content, but its FindValue
                // returns without calling back.
                return new QuickInfo(type, null, null, context.Node);
            }

            if (!(context.ServiceProvider.RequestService<IDescriptionResolver>() is IDescriptionResolver descriptionResolver))
            {
                return new QuickInfo(type, null, null, context.Node);
            }

            // A node with side effects is not given resolvers, so no value lookup is attempted on
            // it.
            if (context.Node.HasSideEffects())
            {
                return new QuickInfo(type, null, null, context.Node);
            }

            return new QuickInfo(type, descriptionResolver, valueResolver, context.Node);
        }

        #endregion
    }
}
