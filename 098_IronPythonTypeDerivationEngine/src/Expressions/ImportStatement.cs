/*
 * Records the modules named by a plain import statement and registers them with a Python document
 * namespace. The constructor pairs each alias with its dotted name parts by position. Process
 * later joins each set of parts with dots and adds one import per non-empty result. Editor context
 * at a location comes from an ImportContext built over this statement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IronPythonTypeDerivationEngine.Contexts;
using PythonDerivationContracts.Namespace;
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;

namespace IronPythonTypeDerivationEngine.Expressions
{
	public class ImportStatement : Statement, PythonDerivationContracts.Expressions.IImportStatement
	{
		/// <summary>
		/// Each entry holds an alias, empty when none was given, and the dotted name split into its
		/// parts.
		/// </summary>
		private readonly List<Tuple<string, IList<string>>> _imports = new List<Tuple<string, IList<string>>>();

		public ImportStatement(IList<string> asNames, IList<IList<string>> dottedNames, INode parent, ISourceSpan sourceSpan,
			string[] source) : base(parent, sourceSpan, source)
		{
			// Aliases and dotted names are matched by index, so both lists must have the same
			// length.
			if (asNames.Count != dottedNames.Count)
			{
				throw new ArgumentException("AsName count should equal dottedName count");
			}

			for (var i = 0; i < asNames.Count; ++i)
			{
				var asName = asNames[i] ?? string.Empty;
				IList<string> dottedName = dottedNames[i];
				_imports.Add(new Tuple<string, IList<string>>(asName, dottedName));
			}
		}

		public string FromName
		{
			get { return null; }
		}

		public override IContext GetContext(ISourceLocation location, TypeDerivationContracts.Namespace.IScope scope, IDocumentNamespace ns,
			ScriptFoundation.Services.IServiceProvider provider, bool isMember)
		{
			return new ImportContext(scope, ns, location, provider, this, isMember);
		}

		public void Process(IPythonDocumentNamespace documentNamespace)
		{
			if (documentNamespace == null)
			{
				return;
			}

			foreach (var tuple in _imports)
			{
				// Joins the parts with dots, e.g. ["os", "path"] gives "os.path"; a null entry or
				// null parts give null and are skipped.
				var name = tuple?.Item2?.Aggregate((acc, v) => acc + "." + v);
				if (!string.IsNullOrEmpty(name))
				{
					// Every import here passes an empty string as the first argument, with the
					// alias last.
					documentNamespace.AddImport(string.Empty, name, tuple.Item1);
				}
			}
		}

		protected override void DoProcessChild(INode child)
		{
		}
	}
}
