using ScriptFoundation.Services;
using TypeDerivationContracts.Contexts;

namespace ScriptingContext.ParameterInfo
{
    /// <summary>
    /// Defines the contract for services that provide parameter information.
    /// </summary>
    public interface IParameterInfoProvider : IService
    {
        /// <summary>
        /// Gets the method information based on the current scope.
        /// </summary>
        /// <param name="context">The context that the request is using.</param>
        /// <returns>Returns the parameter info instance for the request.</returns>
        IParameterInfo GetParameterInfo(IContext context);
    }
}
