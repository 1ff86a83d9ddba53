using System;
using System.Collections.Generic;
using System.Reflection;

namespace ScriptEditor
{
	/// <summary>
	/// Works out from the script's text what the IntelliPrompt lists offer: the type of an expression, the names visible at
	/// the caret, the extension methods of a type and the imports.
	/// </summary>
	public interface IPromptHelper
	{
		/// <summary>
		/// True when the script already imports the type.
		/// </summary>
		bool IsTypeImported(Type type);

		/// <summary>
		/// The type info of the expression that ends at offset in line (lineNumber -1 for the command line); matchText gets
		/// the text after the last '.', expression the expression before it. With useFallbackType a type is assumed where
		/// none can be worked out; forMemberList is set by the member list, flag by no caller.
		/// </summary>
		IScriptTypeInfo FindTypeInfo(int lineNumber, string line, int offset, out string matchText, out string expression,
			bool useFallbackType, bool forMemberList, bool flag);

		/// <summary>
		/// The extension methods that take the type as their first argument, or null.
		/// </summary>
		IEnumerable<MethodInfo> GetExtensionMethods(Type type);

		/// <summary>
		/// Fills every kind of name visible at offset of line lineNumber of lines (-1 for the command line).
		/// </summary>
		void GetTokensForPrompt(string[] lines, int lineNumber, int offset, ref ICollection<string> pyFunctions,
			ref ICollection<string> namespaceItems, ref ICollection<IFunction> functions, ref ICollection<IClass> classes,
			ref ICollection<IModule> modules, ref ICollection<INameSpace> namespaces, ref ICollection<IGlobalClass> pyClasses,
			ref ICollection<Tuple<Type, string>> types, ref ICollection<Tuple<Type, string>> pyTypes);

		/// <summary>
		/// A new empty type info.
		/// </summary>
		IScriptTypeInfo CreateScriptTypeInfo();
	}
}
