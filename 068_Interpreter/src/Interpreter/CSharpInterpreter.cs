/*
 * Runs a C# snippet by pasting it into the Execute method of a generated class named Code,
 * compiling that class in memory with CodeDom and invoking it through reflection. Before the
 * snippet, generated statements copy each known dictionary entry into a typed local. After it,
 * generated statements write every known or newly declared top-level local back into both
 * dictionaries, so values persist across calls. New variables are found with regular expressions
 * over the raw snippet, and IsOuterScope filters out matches nested in braces or parentheses.
 * Compile errors and the innermost runtime exception message go to the error builder, and Write
 * output goes to the output builder.
 */
using Microsoft.CSharp;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace Interpreter
{
	public class CSharpInterpreter : ScriptInterpreter
	{
		#region Template

		/// <summary>
		/// Placeholders are {0} using directives and aliases, {1} dictionary-to-local mappings, {2}
		/// the user snippet and {3} local-to-dictionary mappings. Literal braces are doubled
		/// because the text goes through string.Format.
		/// </summary>
		private const string template =
@"
using System;
using System.Text;
using System.Linq;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

{0}
partial class Code : CodeExtensions {{
	public Code(IDictionary<string, Type> nameToType, IDictionary<string, object> nameToValue)
		: base(nameToType, nameToValue) {{
	}}

	public void Execute() {{

{1}
{2}

{3}
	}}
}}";

		#endregion

		#region Constructor

		public CSharpInterpreter(IDictionary<string, Type> nameToType, IDictionary<string, object> nameToValue)
			: base(nameToType, nameToValue)
		{
		}

		#endregion

		#region Method: ExecuteCode

		public override bool TryExecuteCode(string code, StringBuilder output, StringBuilder error, Func<List<object>, bool> traceBackMethod = null)
		{
			// Find undeclared variables by finding assignments outside the scope of
			// any functions and classes. Variables also can be discovered using
			// 'out' syntax, which is shown below.
			var operSep = "=[^=]";
			// Accepts dotted, generic and array type spellings such as System.Int32, List<int> or
			// int[].
			var typeName = @"[A-Za-z_][A-Za-z_0-9<,>\[\].]*";
			var valueName = @"[A-Za-z_]\w*";

			var missingVariables = new HashSet<string>();

			// Matches a declaration with an initializer such as "int x = 5". The =[^=] separator
			// rejects "==", so "a == b" does not count as a declaration.
			var assignments = new Regex(string.Format(@"{0}\s+(?<name>{1})\s*{2}", typeName, valueName, operSep));
			foreach (Match m in assignments.Matches(code))
			{
				// Make sure it isn't inside a function or class.
				if (IsOuterScope(code, m.Index))
				{
					missingVariables.Add(m.Groups["name"].Value);
				}
			}

			// Matches an uninitialized declaration such as "int y;" that the snippet later assigns
			// or passes as an out argument. The greedy middle part lets the later use appear
			// anywhere after the declaration, and the match starts at the declaration.
			var good = new Regex(
				// Match uninitialized definitions.
				string.Format(@"{0}\s+(?<name>{1})\s*;(.|\n)*", typeName, valueName) +
				// Match a later assignment or a use as an 'out' argument.
				string.Format(@"(\b\k<name>\s*{0}|(\(|,)\s*out\s+\k<name>\s*(,|\)))", operSep));

			int currentLocation = 0;
			while (true)
			{
				var match = good.Match(code, currentLocation);
				if (!match.Success)
				{
					break;
				}
				if (IsOuterScope(code, match.Index))
				{
					missingVariables.Add(match.Groups["name"].Value);
				}
				// Resumes the search at the declaration's own semicolon, so the next declaration
				// after it can still be found.
				currentLocation = code.IndexOf(";", match.Index);
			}

			// Generate code to map the NameToType and NameToValue dictionary values into local scope.
			var mappings = new StringBuilder();
			foreach (var pair in NameToType)
			{
				// Names the snippet declares itself are skipped here, because declaring the same
				// local twice in Execute would not compile.
				if (missingVariables.Contains(pair.Key))
				{
					continue;
				}

				// For example, an entry ("count", System.Int32) produces: System.Int32 count =
				// (System.Int32) NameToValue["count"];
				mappings.AppendLine(string.Format(@"{0} {1} = ({0}) NameToValue[""{1}""];", CSharpType.GetFullName(pair.Value), pair.Key));
			}

			// Generate code to map local scope variables into NameToType and NameToValue dictionaries.
			var reverseMappings = new StringBuilder();
			var uniqueNames = NameToType.Keys.Concat(missingVariables).Distinct();
			foreach (var name in uniqueNames)
			{
				// The cast to object lets the null test compile for value-type locals too. A null
				// local is recorded as typeof(object) because it has no runtime type to read.
				reverseMappings.AppendLine($@"NameToType[""{name}""] = (object) {name} == null ? typeof(object) : {name}.GetType();");
			}
			reverseMappings.AppendLine();
			foreach (var name in uniqueNames)
			{
				reverseMappings.AppendLine($@"NameToValue[""{name}""] = {name};");
			}

			using (var provider = new CSharpCodeProvider(new Dictionary<string, string> { { "CompilerVersion", "v4.0" } }))
			{
				var parameters = new CompilerParameters { GenerateExecutable = false, GenerateInMemory = true };
				parameters.ReferencedAssemblies.AddRange(new[] { "System.dll", "System.Core.dll", "System.Drawing.dll", "System.Windows.Forms.dll" });
				// Adds the assembly containing CodeBase and this interpreter so the generated code
				// can reach the types it defines.
				parameters.ReferencedAssemblies.Add(typeof(CodeBase).Assembly.Location);
				if (Assemblies != null)
				{
					parameters.ReferencedAssemblies.AddRange(Assemblies.ToArray());
				}

				List<string> sources = new List<string>();

				// Every .cs file under SourceFolder, searched recursively, is compiled into the
				// same in-memory assembly as the snippet.
				if (!string.IsNullOrEmpty(SourceFolder))
				{
					DirectoryInfo d = new DirectoryInfo(SourceFolder);

					var files = d.GetFiles("*.cs", SearchOption.AllDirectories);
					foreach (var file in files)
					{
						using (var reader = new StreamReader(file.FullName))
						{
							sources.Add(reader.ReadToEnd());
						}
					}
				}

				var importStatements = UsingDirectives == null ? string.Empty : string.Concat(UsingDirectives.Select(path => $"using {path};\n"));
				var aliasStatements = UsingAliases == null ? string.Empty : string.Concat(UsingAliases.Select(entry => $"using {entry.Key} = {entry.Value};\n"));

				var imports = importStatements + "\n" + aliasStatements;

				sources.Add(string.Format(template, imports, mappings, code, reverseMappings));

				var results = provider.CompileAssemblyFromSource(parameters, sources.ToArray());

				// Only non-warning entries are reported, and nothing is executed when compilation
				// fails.
				if (results.Errors.HasErrors)
				{
					foreach (CompilerError compilerError in results.Errors)
					{
						if (!compilerError.IsWarning)
						{
							error.AppendLine(compilerError.ErrorText);
						}
					}
					return false;
				}

				try
				{
					// Output is static, so this points every Write made by the script at the
					// caller's builder.
					Output.Builder = output;

					// Calls the generated constructor with the live dictionaries, so the reverse
					// mappings in Execute update the caller's own instances.
					var instance = results.CompiledAssembly.CreateInstance("Code", false, BindingFlags.CreateInstance, null, new object[] { NameToType, NameToValue }, null, null);
					instance.GetType().InvokeMember("Execute", BindingFlags.InvokeMethod, null, instance, null);
				}
				catch (Exception ex)
				{
					// Reflection invocation wraps script exceptions, so the chain is followed to
					// the innermost one, whose message is the one reported.
					while (ex.InnerException != null)
					{
						ex = ex.InnerException;
					}

					error.AppendLine(ex.Message);

					return false;
				}
			}

			return true;
		}

		#endregion

		#region Method: IsOuterScope

		/// <summary>
		/// Counts every brace and parenthesis character before index, including those inside string
		/// literals or comments, and reports outer scope only when both counts are zero. For
		/// example, at "int a" inside "void F() { int a = 1; }" one brace is open, so the result is
		/// false.
		/// </summary>
		private static bool IsOuterScope(string code, int index)
		{
			// Determine if code fragment is inside a function or class.
			int squiggleCount = 0, parenthesisCount = 0;
			for (int i = 0; i < index; i++)
			{
				switch (code[i])
				{
					case '{':
						squiggleCount++;
						break;
					case '}':
						squiggleCount--;
						break;
					case '(':
						parenthesisCount++;
						break;
					case ')':
						parenthesisCount--;
						break;
				}
			}
			return squiggleCount == 0 && parenthesisCount == 0;
		}

		#endregion
	}
}
