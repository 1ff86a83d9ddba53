/*
 * Answers Python type and import questions by driving an Actipro code document as if a user were
 * typing. One CodeDocument, with its own language and project search paths, is kept per
 * PathContextKey, together with a map of import proxies for that key. Activate selects the context
 * and sets _currentKey, which GetCreateImport, GetTypeFromResult and GetResolver read, so a
 * context must be activated before those calls. DoResolve appends a text fragment, asks the
 * context factory for an auto-completion context at the document's end, converts each resolver
 * result to an IParsedType and then undoes the fragment. ImportResolver instances capture a key,
 * so later resolution reactivates the same context first.
 */
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Text.Languages.Python;
using ActiproSoftware.Text.Languages.Python.Implementation;
using ActiproSoftware.Text.Languages.Python.Reflection;
using ActiproSoftware.Text.Languages.Python.Reflection.Implementation;
using ActiproSoftware.Text.Languages.Python.Resolution;
using IronPythonActiproModuleManager.Types;
using IronPythonTypeDerivationEngine.Types;
using TypeDerivationContracts.Types;

namespace IronPythonActiproModuleManager
{
    internal class ModuleManagerSyntaxEditor
    {
        /// <summary>
        /// Documents per search-path set; an entry is added only by Activate(ICollection), together
        /// with the matching entry in _referenceMaps.
        /// </summary>
        private readonly Dictionary<ActiProModuleManager.PathContextKey, CodeDocument> _contextMap;
        private readonly PythonContextFactory _contextFactory;
        /// <summary>
        /// Names ever passed to Import, shared by every context.
        /// </summary>
        private readonly HashSet<string> _importSet;
        private readonly Dictionary<ActiProModuleManager.PathContextKey, Dictionary<string, IImportProxy>>
            _referenceMaps;
        private ActiProModuleManager.PathContextKey _currentKey;

        public ModuleManagerSyntaxEditor()
        {
            _importSet = new HashSet<string>();
            _contextMap = new Dictionary<ActiProModuleManager.PathContextKey, CodeDocument>();
            _referenceMaps =
                new Dictionary<ActiProModuleManager.PathContextKey, Dictionary<string, IImportProxy>>();
            _currentKey = new ActiProModuleManager.PathContextKey(new List<string>());
            _contextFactory = new PythonContextFactory();
            Document = new CodeDocument();
            // Activating an empty search path creates the empty-key context and its reference map
            // from the start, and it replaces Document with that context's document.
            Activate(new List<string>());
        }

        public CodeDocument Document { get; set; }

        /// <summary>
        /// Sets the current key even when no document is cached for it; in that case Document stays
        /// on the previously active document, and GetCreateImport finds no reference map for the
        /// key.
        /// </summary>
        public void Activate(ActiProModuleManager.PathContextKey key)
        {
            _currentKey = key;
            if (!_contextMap.TryGetValue(key, out var cachedDocument)) return;
            Document = cachedDocument;
        }

        public void Activate(ICollection<string> searchPath)
        {
            var key = new ActiProModuleManager.PathContextKey(searchPath);
            _currentKey = key;
            if (!_contextMap.TryGetValue(key, out var cachedDocument))
            {
                // Each new context gets its own language instance, so its project and search paths
                // are separate from those of other contexts; a project service is created and
                // registered when the language does not already provide one.
                var language = new PythonSyntaxLanguage(default(PythonVersion));
                var project = language.GetService<IProject>();
                if (project == null)
                {
                    project = new Project(default(PythonVersion));
                    language.RegisterService(project);
                }

                // Paths are added only when the context is first created; a later call with an
                // equal key reuses the cached document unchanged.
                foreach (var path in searchPath) project.SearchPaths?.Add(path);

                _contextMap[key] = cachedDocument = new CodeDocument {Language = language};
                _referenceMaps[key] = new Dictionary<string, IImportProxy>();
            }

            Document = cachedDocument;
        }

        public void Import(string name)
        {
            // The import set is shared by all contexts, so for a name already in it the active
            // document's text is checked for the import statement.
            if (!_importSet.Add(name) &&
                Document?.CurrentSnapshot?.Text?.Contains($"\nimport {name}\n") == true) return;
            // Appended as an AutoComplete change and never undone, so the import stays in this
            // context's document for later resolution, unlike the fragments DoResolve types.
            Document?.AppendText(TextChangeTypes.AutoComplete, $"\nimport {name}\n");
        }

        public ICollection<INamedTypeProxy> GetImportScope()
        {
            // Resolving right after an import keyword lists the importable modules and packages;
            // null values are dropped and each remaining type is wrapped in a TypeProxy.
            return DoResolve("import ", false, false, false, true).Values.Where(v => v != null)
                .Select(v => (INamedTypeProxy) new TypeProxy(v)).ToList();
        }

        public IImportResolver GetResolver()
        {
            return new ImportResolver(_currentKey, this);
        }

        public IImportProxy GetCreateImport(string name)
        {
            // No reference map exists when the current key was set by Activate(PathContextKey)
            // without a cached document, and the proxy returned in that case is not stored.
            if (!_referenceMaps.TryGetValue(_currentKey, out var referenceMap))
            {
                var noResolve = new ActiproModuleReference(name, null, new ImportResolver(_currentKey, this), name,
                    true);
                return new ActiproImportProxy(name, name, noResolve);
            }

            // A cached proxy is re-imported and reused, so repeated imports of one name in one
            // context return the same object.
            if (referenceMap.TryGetValue(name, out var importProxy) && importProxy != null)
            {
                importProxy.Import();
                return importProxy;
            }

            var namePath = name;
            var lastIndex = name.LastIndexOf('.');
            // Substring skips the dot, so "a.b" gives "b" as the short name; the cache key is the full name.
            if (lastIndex > 0) name = name.Substring(lastIndex + 1);
            var reference = new ActiproModuleReference(name, null, new ImportResolver(_currentKey, this), namePath,
                true);
            try
            {
                return referenceMap[namePath] = new ActiproImportProxy(name, namePath, reference);
            }
            catch (System.NullReferenceException)
            {
                return referenceMap[namePath] = new ActiproImportProxy(name, namePath, reference);
            }
        }

        public IDictionary<string, IParsedType> GetScope()
        {
            // An empty fragment on a new line completes to everything in global scope;
            // processingBuiltIn marks the types as built-ins, and ActiProModuleManager stores this
            // result as its built-in table.
            return DoResolve(string.Empty, false, false, true, true);
        }

        public IDictionary<string, IParsedType> Resolve(string name, bool member)
        {
            // ImportResolver calls this with member set, so for the import name os the typed
            // fragment is os. and the results are that module's members; the name also becomes the
            // prefix of child module paths.
            return DoResolve(name, member, true, false, false);
        }

        private IDictionary<string, IParsedType> DoResolve(string name, bool member, bool useName,
            bool processingBuiltIn, bool isScope)
        {
            var result = new Dictionary<string, IParsedType>();
            // With member set a dot follows the name, as in a new line with os. for the name os;
            // without it only the bare name is typed, and GetScope types just a newline.
            Document?.AppendText(TextChangeTypes.Typing, $"\n{name}{(member ? "." : string.Empty)}");
            // The early returns below undo the typed text first, so the document stays the same
            // on these paths too.
            if (Document?.CurrentSnapshot == null)
            {
                Document?.UndoHistory?.Undo();
                return result;
            }

            // The completion point is the very end of the snapshot, just after the appended
            // fragment.
            var offset = new TextSnapshotOffset(Document.CurrentSnapshot, Document.CurrentSnapshot.SnapshotRange.EndOffset);
            var context = _contextFactory.CreateContext(offset, PythonContextKind.AutoCompletion);
            if (context == null)
            {
                Document.UndoHistory?.Undo();
                return result;
            }

            var resolveContext = context.Resolve();
            if (resolveContext?.Results == null)
            {
                Document.UndoHistory?.Undo();
                return result;
            }

            foreach (var resolverResult in resolveContext.Results)
            {
                var type = GetTypeFromResult(resolverResult, useName ? name : string.Empty, processingBuiltIn,
                    isScope);
                // Results are keyed by name, so a later result with the same name overwrites an
                // earlier one.
                if (type != null) result[type.Name] = type;
            }

            // Undo reverts the appended fragment, leaving the document's text as it was before the
            // call.
            Document?.UndoHistory?.Undo();
            return result;
        }

        /// <summary>
        /// Field, function, parameter, type and variable results that carry a value are wrapped
        /// directly; module and package results become import proxies cached in the current key's
        /// reference map, and any other result, or a module or package without a name, gives null.
        /// </summary>
        private IParsedType GetTypeFromResult(IResolverResult resolverResult, string namePath,
            bool isBuiltIn, bool isScope)
        {
            string name = null;
            string path = null;
            switch (resolverResult)
            {
                case IFieldResolverResult field when field.Field != null:
                    return new ActiproField(field.Field);
                case IFunctionResolverResult function when function.Function != null:
                    return new ActiproMethod(function.Function);
                case IParameterResolverResult parameter when parameter.Parameter != null:
                    return new ActiproParameter(parameter.Parameter);
                case ITypeResolverResult type when type.Type != null:
                    return new ActiproType(type.Type, isBuiltIn);
                case IVariableResolverResult variable when variable.Variable != null:
                    return new ActiproVariable(variable.Variable);
                case IModuleResolverResult module:
                    name = module.Name;
                    path = module.Module?.Path;
                    break;
                case IPackageResolverResult package:
                    name = package.Name;
                    path = package.Package?.Path;
                    break;
            }

            if (string.IsNullOrEmpty(name)) return null;
            if (!_referenceMaps.TryGetValue(_currentKey, out var referenceMap)) return null;
            if (referenceMap.TryGetValue(name, out var reference)) return reference;
            // With namePath os and name path, fullPath is os.path; with an empty namePath it is
            // just the name, which is also the key checked on the line above.
            var fullPath = string.IsNullOrEmpty(namePath) ? name : $"{namePath}.{name}";
            // The last argument is false for scope results and true otherwise.
            var resolver = new ActiproModuleReference(name, path, new ImportResolver(_currentKey, this), fullPath,
                !isScope);
            return referenceMap[fullPath] = new ActiproImportProxy(name, fullPath, resolver);
        }

        /// <summary>
        /// Resolves an import reference lazily, in the context it was created for.
        /// </summary>
        private class ImportResolver : IImportResolver
        {
            private readonly ActiProModuleManager.PathContextKey _key;
            private readonly ModuleManagerSyntaxEditor _editor;

            public ImportResolver(ActiProModuleManager.PathContextKey key, ModuleManagerSyntaxEditor editor)
            {
                _key = key;
                _editor = editor;
            }

            public IDictionary<string, IParsedType> Resolve(IImportReference reference)
            {
                // Reactivating the captured key is needed because another context may be active by
                // the time the reference is resolved; that key stays current afterwards.
                _editor.Activate(_key);
                return _editor.Resolve(reference.ImportName, true);
            }
        }
    }
}
