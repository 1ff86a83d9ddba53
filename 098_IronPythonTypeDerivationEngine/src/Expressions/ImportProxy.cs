/*
 * Stands in for an imported Python module or package name until the search context can resolve it
 * to a real parsed type, then forwards type operations to that result. Proxies form a tree: each
 * constructor adds the new proxy to its parent's Children, and package proxies answer member and
 * name lookups from those children instead of resolving. Resolution is cached in a field, and when
 * a module resolves, the children known at that moment are attached to it as inner modules.
 * Equality combines base equality with the full path, falling back to the bare name when no path
 * exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IronPythonTypeDerivationEngine.Documentation;
using IronPythonTypeDerivationEngine.HelperTypes;
using IronPythonTypeDerivationEngine.Namespace;
using IronPythonTypeDerivationEngine.Types;
using PythonDerivationContracts.Types;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Expressions
{
    class ImportProxy : ParsedTypeBase, IEquatable<ImportProxy>, IImportProxy
    {
        private readonly ModuleSearchContext _context;
        private readonly IDocumentation _doc;

        public ImportProxy(string name, bool isPackage, ModuleSearchContext context, Guid id, IImportProxy parent, IDocumentation doc = null) : base(name)
        {
            IsPackage = isPackage;
            _context = context;
            Id = id;
            Parent = parent;
            _doc = doc;
            Children = new List<IImportProxy>();
            // Registering here puts a child in the tree as soon as it is constructed; a null
            // parent leaves the proxy as a root.
            Parent?.Children.Add(this);
        }

        public ICollection<IImportProxy> Children { get; }

        public Guid Id { get; }

        public object ImportedObject => this;
        public bool IsPackage { get; }

        public IImportProxy Parent { get; }

        /// <summary>
        /// Cache filled by TryResolve; while it stays null, each call that needs the real type asks
        /// the context again.
        /// </summary>
        private IParsedType _realType;

        public static bool operator ==(ImportProxy left, ImportProxy right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(ImportProxy left, ImportProxy right)
        {
            return !Equals(left, right);
        }

        public override IParsedType Assign()
        {
            // Both a failed resolution and a successful one with a null type give null instead of
            // throwing.
            return TryResolve(null,out var resolvedType) ? resolvedType?.Assign() : null;
        }

        public override IParsedType Call()
        {
            return TryResolve(null, out var resolvedType) ? resolvedType?.Call() : null;
        }

        public override bool Equals(IParsedType other)
        {
            return base.Equals(other) && Equals((ImportProxy) other);
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj) && Equals((ImportProxy)obj);
        }

        public bool Equals(ImportProxy other)
        {
            if (other == null) return false;
            var thisPath = this.GetFullPath() ?? Name;
            var otherPath = other.GetFullPath() ?? other.Name;
            return base.Equals((ParsedTypeBase)other) && thisPath.Equals(otherPath);
        }

        public override IDocumentation GetDocumentation()
        {
            if (_realType != null) return _realType.GetDocumentation();

            if (_doc != null) return _doc;
            // Documentation passes 1 as the wait argument, unlike the other callers, which pass
            // null; when nothing resolves, a ClassDocumentation named after the proxy is returned.
            return TryResolve(1, out var resolvedType) && resolvedType != null
                ? resolvedType.GetDocumentation()
                : new ClassDocumentation(Name);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns)
        {
            // Packages list their non-null children wrapped in TypeProxy; plain modules defer to
            // the resolved type.
            return IsPackage
                ? Children.Where(c => c != null).Select(c => (INamedTypeProxy)new TypeProxy(c)).ToList()
                : TryResolve(null, out var resolvedType) ? resolvedType?.GetMembers(ns) : null;
        }

        public void Import()
        {
            _context.ImportObject(this.GetFullPath() ?? Name);
        }

        public override IParsedType ResolveName(IDocumentNamespace ns, string name)
        {
            // Package lookup matches a child by exact name and returns the first match, so a
            // duplicate name hides later children.
            if (IsPackage) return Children.FirstOrDefault(c => c != null && c.Name == name);
            if (TryResolve(null, out var resolvedType))
                return resolvedType?.ResolveName(ns, name);
            return null;
        }

        public override IParsedType ToInstance()
        {
            return this;
        }

        public bool TryResolve(int? wait, out IParsedType type)
        {
            if (_realType != null)
            {
                type = _realType;
                return true;
            }

            // Resolve writes straight into the cache, and its return value, not the field, becomes
            // the result, so true can come with a null type, which callers absorb with the
            // null-conditional calls.
            var res = _context.Resolve(this, wait, out _realType);

            type = _realType;
            // Children added after the first successful resolution never reach the module here,
            // because later calls return early from the cache.
            if (_realType != null && _realType is IPythonModule pythonModule)
                foreach (var importProxy in Children)
                    pythonModule.AddInnerModule(importProxy);

            return res;
        }
    }
}
