using System;

namespace ScriptingContext.Intellisense
{
    /// <summary>
    /// Defines the contract for accessing intellisense description information.
    /// </summary>
    public interface IIntellisenseDescription
    {
        /// <summary>
        /// Gets the plain text from the documentation.
        /// </summary>
        string PlainText { get; }
        /// <summary>
        /// Returns an HTML description of the member.
        /// </summary>
        /// <param name="isDarkMode">True if dark mode is active.</param>
        /// <param name="htmlEscape">The function used to escape html text.</param>
        /// <param name="forceEscape">True if text should be double escaped.</param>
        /// <returns>Returns an HTML description of the member.</returns>
        string GetHtml(bool isDarkMode, Func<string, string> htmlEscape, bool forceEscape = false);
    }
}
