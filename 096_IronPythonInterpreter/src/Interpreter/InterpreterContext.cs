using System.IO;
using IronPythonTypeDerivationEngine.Namespace;

namespace IronPythonInterpreter.Interpreter
{
	/// <summary>
	/// Manages the interpreter context setup, etc.
	/// </summary>
	public static class InterpreterContext
	{
		/// <summary>
		/// Adds a path for searching for assemblies and python code
		/// </summary>
		public static void AddCommentPath(string path)
		{
			if (path == null)
			{
				return;
			}

			DirectoryInfo info = new DirectoryInfo(path);
			if (!info.Exists)
			{
				return;
			}

			// Duplicate paths are not filtered here. Null and directories that do not exist are
			// ignored without any error.
			AssemblyManager.Instance.DocumentationSearchPaths.Add(info);
		}
	}
}
