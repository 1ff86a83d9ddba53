using System;
using System.Collections.Generic;

namespace TypeDerivationContracts.Documentation
{
    /// <summary>
    /// The documentation of a type, member or parameter that intellisense and quick info show.
    /// </summary>
    public interface IDocumentation
    {
        /// <summary>
        /// Gets the documented name.
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Gets the documentation of the parameters, or null where there are none.
        /// </summary>
        IList<IDocumentation> Parameters { get; }
        /// <summary>
        /// Gets the remarks, or null.
        /// </summary>
        string Remarks { get; }
        /// <summary>
        /// Gets the summary, or null.
        /// </summary>
        string Summary { get; }
        /// <summary>
        /// Gets the name of the documented thing's type (a parameter's, a field's), or null.
        /// </summary>
        string Type { get; }

        /// <summary>
        /// Gets the documentation as html; text is escaped with htmlEscape, summary and remarks too
        /// when forceEscape is true.
        /// </summary>
        string GetHtml(Func<string, string> htmlEscape, bool forceEscape = false);
        /// <summary>
        /// Gives the HTML of a call's documentation with the parameter at index marked.
        /// </summary>
        string GetMethodHtml(Func<string, string> htmlEscape, int index, bool forceEscape = false);
    }
}
