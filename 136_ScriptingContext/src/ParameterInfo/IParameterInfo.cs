using System;
using System.Collections.Generic;
using TypeDerivationContracts.Types;

namespace ScriptingContext.ParameterInfo
{
    /// <summary>
    /// Defines a contract for information about a method's parameters.
    /// </summary>
    public interface IParameterInfo
    {
        /// <summary>
        /// Gets the index of the current arguments set.
        /// </summary>
        int Index { get; }
        /// <summary>
        /// Gets the overloaded method types.
        /// </summary>
        IList<IParsedType> MethodOverloads { get; }
        /// <summary>
        /// Gets the parameters for the current method.
        /// </summary>
        IList<IParsedType> ParameterTypes { get; }
        /// <summary>
        /// Gets the documentation for the parameter based on type information.
        /// </summary>
        /// <param name="type">The type to get..</param>
        /// <param name="htmlEscape">The function used to escape html text.</param>
        /// <param name="forceEscape">True if text should be double escaped.</param>
        /// <returns>Returns the documentation for the parameter.</returns>
        string GetDocumentation(IParsedType type, Func<string, string> htmlEscape, bool forceEscape = false);
        /// <summary>
        /// Gets a value indicating whether the type is valid for the given parameter..
        /// </summary>
        /// <param name="type">The type to check.</param>
        /// <returns>Returns true if the types are compatible.</returns>
        bool IsValid(IParsedType type);
    }
}
