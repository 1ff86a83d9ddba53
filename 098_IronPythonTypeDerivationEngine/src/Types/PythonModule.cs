using System;
using System.Collections.Generic;
using System.Linq;
using IronPythonTypeDerivationEngine.Documentation;
using IronPythonTypeDerivationEngine.Namespace;
using PythonDerivationContracts.Types;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Types
{
    /// <inheritdoc/>
    /// <summary>
    ///   Represents a Python module.
    /// </summary>
    public sealed class PythonModule : ParsedTypeBase, IPythonModule, IEquatable<PythonModule>, IImportedType
    {
        /// <summary>
        ///   The dictionary of members belonging in the module.
        /// </summary>
        IDictionary<string, IParsedType> _members;

        /// <inheritdoc/>
        /// <summary>
        ///   Constructs the module based on a given name and module.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="module">The Python module.</param>
        public PythonModule(string name, IronPython.Runtime.PythonModule module)
            : base(name)
        {
            Module = module;
            Documentation = ModuleManager.Instance.GetDocumentation(module);
        }

        /// <inheritdoc/>
        /// <summary>
        /// 	The module imported.
        /// </summary>
        public object ImportedObject => Module;

        /// <inheritdoc/>
        /// <summary>
        ///   The documentation string.
        /// </summary>
        public string Documentation { get; }

        /// <inheritdoc/>
        /// <summary>
        ///   Gets the members contained in this module.
        /// </summary>
        public ICollection<IParsedType> Members
        {
            get
            {
                if (_members != null)
                    return _members.Values;

                // Members load on first access and are cached. Later reads never ask ModuleManager
                // again, so a module that changes after loading is not reflected.
                _members = ModuleManager.Instance.GetMembers(Module);

                return _members.Values;
            }
        }

        /// <summary>
        ///   The Python module.
        /// </summary>
        public IronPython.Runtime.PythonModule Module { get; }

        public static bool operator ==(PythonModule left, PythonModule right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(PythonModule left, PythonModule right)
        {
            return !Equals(left, right);
        }

        /// <inheritdoc/>
        /// <summary>
        /// 	This instance in a type for assignment.
        /// </summary>
        /// <returns>Returns the instance of this type.</returns>
        public override IParsedType Assign() => this;

        /// <inheritdoc/>
        /// <summary>
        /// 	This instance from a call.
        /// </summary>
        /// <returns>Returns the instance of calling this type.</returns>
        public override IParsedType Call() => null;

        /// <inheritdoc/>
        public override bool Equals(IParsedType other)
        {
            // The cast runs only after base.Equals has returned true for other.
            return base.Equals(other) && Equals((PythonModule) other);
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            // As with Equals(IParsedType), the cast runs only after base.Equals has returned true.
            return base.Equals(obj) && Equals((PythonModule) obj);
        }

        public bool Equals(PythonModule other)
        {
            // The null check goes through the == operator, which calls the static object.Equals.
            // That returns false for a null argument without calling back into this method, so
            // there is no recursion.
            if (other == null)
                return false;

            // Equal modules must wrap the very same IronPython module object, not just share a
            // name. Two imports of one name over different runtime modules stay distinct.
            return base.Equals(other) && ReferenceEquals(Module, other.Module);
        }

        /// <inheritdoc/>
        /// <summary>
        /// 	Gets documentation.
        /// </summary>
        /// <returns>Returns the documentation if it exists.</returns>
        public override IDocumentation GetDocumentation()
        {
            return new ModuleDocumentation(Name, Documentation, null);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // The hash uses only the base part, so modules that are equal here share a hash.
            // Modules that differ only by their runtime module share a hash too, which is allowed.
            return base.GetHashCode();
        }

        /// <inheritdoc/>
        /// <summary>
        /// 	Gets the members of the module.
        /// </summary>
        /// <param name="ns">The namespace.</param>
        /// <returns>Returns the members of a module.</returns>
        public override IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns)
        {
            // Null members are dropped, so callers get only non-null proxies.
            return Members.Where(m => m != null).Select(m => (INamedTypeProxy) new TypeProxy(m)).ToList();
        }

        public void AddInnerModule(IParsedType type)
        {
            if (type == null)
                return;

            // Loading the members before adding keeps an inner module added ahead of the first
            // read. Otherwise the later lazy load would replace the dictionary and drop it.
            if (_members == null)
                _members = ModuleManager.Instance.GetMembers(Module);

            // An existing member with the same name is overwritten, so the inner module wins.
            _members[type.Name] = type;
        }

        /// <inheritdoc />
        /// <summary>
        ///   Resolves a name within the module.
        /// </summary>
        /// <param name="ns">The namespace.</param>
        /// <param name="name">The name to resolve.</param>
        /// <returns>Returns the parsed type instance.</returns>
        public override IParsedType ResolveName(IDocumentNamespace ns, string name)
        {
            // Uses the same lazy load as Members, so name lookups work before Members has been
            // read.
            if (_members == null)
                _members = ModuleManager.Instance.GetMembers(Module);

            // An unknown name gives null rather than throwing.
            _members.TryGetValue(name, out var type);

            return type;
        }

        /// <inheritdoc />
        /// <summary>
        /// 	The instance of this type.
        /// </summary>
        /// <returns>Returns the instance of this type.</returns>
        public override IParsedType ToInstance() => this;

    }
}
