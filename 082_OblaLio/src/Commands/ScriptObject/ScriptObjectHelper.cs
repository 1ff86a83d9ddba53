using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Commands.ScriptObject
{
    /// <summary>
    /// The types smart variables can stand for, and the type a script object's type name names
    /// (smart variable context proxies register their types here; the V23 smart variable wrapper
    /// factory picks a wrapper by the type).
    /// </summary>
    public static class ScriptObjectHelper
    {
        /// <summary>
        /// The smart variable types registered, in registration order.
        /// </summary>
        public static IList<Type> SupportedSmartVariableTypesOrdered { get; } = new List<Type>();

        /// <summary>
        /// The smart variable types registered, by the display name their context proxy gives them.
        /// </summary>
        public static IDictionary<string, Type> SupportedSmartVariableTypes { get; } = new Dictionary<string, Type>();

        /// <summary>
        /// The registered type of that full or simple name (the first one), else the type of that
        /// name in the program or by its assembly-qualified name; null when there is none.
        /// </summary>
        public static Type GetScriptObjectTypeFromName(string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
                return null;
            return SupportedSmartVariableTypesOrdered.FirstOrDefault(t => t.FullName == typeName)
                ?? SupportedSmartVariableTypesOrdered.FirstOrDefault(t => t.Name == typeName)
                ?? typeof(IEvaluation).Assembly.GetType(typeName, false)
                ?? Type.GetType(typeName, false);
        }
    }
}
