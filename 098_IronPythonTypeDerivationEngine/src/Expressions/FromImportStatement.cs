/*
 * Represents a "from ... import ..." statement. The constructor joins the module path into
 * FromName and pairs each imported name with its alias. Process then registers those pairs with
 * the Python document namespace and sends star entries to AddImportStar. When no entry was
 * registered and FromName is not empty, it falls back to ProcessImport on the module itself.
 * Positions inside the statement get an import context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using IronPythonTypeDerivationEngine.Contexts;
using PythonDerivationContracts.Expressions;
using PythonDerivationContracts.Namespace;
using ScriptFoundation.Source;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Expressions;
using System.Threading;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class FromImportStatement : Statement, IImportStatement
    {
        #region Fields

        /// <summary>
        /// Each pair is (alias, name), and the alias equals the name when no alias list was given.
        /// </summary>
        private readonly List<Tuple<string, string>> _imports = new List<Tuple<string, string>>();

        #endregion

        #region Constructor

        public FromImportStatement(IList<string> root, IList<string> asNames, IList<string> names, INode parent,
            ISourceSpan sourceSpan, string[] source) : base(parent, sourceSpan, source)
        {
            #region From

            // An empty root list gives an empty FromName; Aggregate without a seed would throw on
            // an empty sequence.
            if (root.Count == 0)
            {
                FromName = string.Empty;
            }
            else
            {
                // The parts are joined with dots, so ["os", "path"] gives "os.path".
                FromName = root.Aggregate((acc, v) => acc + "." + v) ??
                           string.Empty;
            }

            #endregion

            #region Import

            // Without aliases, each name serves as its own alias.
            if (asNames == null)
            {
                asNames = new List<string>();
                foreach (var name in names)
                {
                    asNames.Add(name);
                }
            }

            // The counts are compared after defaulting, so a mismatch can only come from an
            // explicit alias list.
            if (asNames.Count != names.Count)
            {
                throw new ArgumentException("AsName count should equal dottedName count");
            }

            for (var i = 0; i < asNames.Count; i++)
            {
                // A null alias is stored as an empty string so that later comparisons never see
                // null.
                var asName = asNames[i] ?? string.Empty;
                var name = names[i];
                _imports.Add(new Tuple<string, string>(asName, name));
            }

            #endregion
        }

        #endregion

        #region Implementation of IImportStatement

        public override IContext GetContext(ISourceLocation location, IScope scope, IDocumentNamespace ns,
            ScriptFoundation.Services.IServiceProvider provider, bool isMember)
        {
            return new ImportContext(scope, ns, location, provider, this, isMember);
        }

        public void Process(IPythonDocumentNamespace documentNamespace, CancellationToken cancelToken)
        {
            if (documentNamespace == null)
            {
                return;
            }

            var imported = false;
            foreach (var tuple in _imports)
            {
                if (tuple == null)
                {
                    continue;
                }

                // A star entry is recognized by its alias. When no alias list is given, the name
                // "*" is copied into the alias, so such an entry matches here.
                if (tuple.Item1 == "*")
                {
                    imported = true;
                    documentNamespace.AddImportStar(FromName, cancelToken);
                    continue;
                }

                // Entries with a null or empty name are skipped and do not count as imported.
                if (string.IsNullOrEmpty(tuple.Item2))
                {
                    continue;
                }

                imported = true;
                documentNamespace.AddImport(FromName, tuple.Item2, tuple.Item1);
            }

            // When no entry was registered, the module named by FromName is passed to
            // ProcessImport instead, unless FromName is empty.
            if (!imported && !string.IsNullOrEmpty(FromName))
            {
                documentNamespace.ProcessImport(FromName);
            }
        }

        #endregion

        #region Implementation override Expression

        protected override void DoProcessChild(INode child)
        {
        }

        #endregion

        #region Properties

        public string FromName { get; }

        #endregion
    }
}
