/*
 * Extension that lets every snippet builder registered with the context's IIntellisenseProvider
 * add to a result set; a missing context, service provider or provider adds nothing.
 */
using ScriptingContext.Intellisense;
using TypeDerivationContracts.Contexts;

namespace IronPythonScriptingContext.Intellisense.Info
{
    public static class IntellisenseInfoHelper
    {
        public static void AddSnippets(this IIntellisenseInfo info, IContext context)
        {
            var provider = context?.ServiceProvider?.RequestService<IIntellisenseProvider>();

            if (provider == null)
                return;

            foreach (var builder in provider.SnippetBuilders)
            {
                builder?.TryAddSnippet(context, info);
            }
        }
    }
}
