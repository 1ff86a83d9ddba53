using ScriptingContext.Snippets;
using System;
using TypeDerivationContracts.Types;

namespace ScriptingContext.QuickInfo
{
    /// <summary>
    /// Defines a contract for an info tip.
    /// </summary>
    public interface IQuickInfo
    {
        /// <summary>
        /// Gets the type of the item.
        /// </summary>
        IParsedType Type { get; }

        /// <summary>
        /// Finds the value.
        /// </summary>
        /// <param name="onCompleteCallback">The callback to fire when the value is resolved.</param>
        /// <param name="htmlEscape">The function used to escape html text.</param>
        void FindValue(Action<string> onCompleteCallback, Func<string, string> htmlEscape);
        /// <summary>
        /// Provides the HTML content for an item.
        /// </summary>
        /// <param name="htmlEscape">The function used to escape html text.</param>
        /// <returns>Returns the HTML content for QuickInfo.</returns>
        string GetContent(Func<string, string> htmlEscape);
    }
}
