using ScriptFoundation.Services;
using TypeDerivationContracts.Contexts;

namespace ScriptingContext.QuickInfo
{
    /// <summary>
    /// Defines the contract for services that provide quick info information.
    /// </summary>
    public interface IQuickInfoProvider : IService
    {
        /// <summary>
        /// Gets the quick info instance for the current context.
        /// </summary>
        /// <param name="context">The context for the request.</param>
        /// <returns>Returns the quick info instance.</returns>
        IQuickInfo GetQuickInfo(IContext context);
    }
}
