/*
 * Wraps an IronPython ScriptScope that holds an imported module as a parsed type. The module's
 * documentation string is fetched once at construction. Its member dictionary is built lazily
 * through ModuleManager on first use and cached in _members, and that cache is shared by Members,
 * both GetMembers overloads, AddInnerModule and ResolveName. When a name lookup finds an import
 * proxy, the proxy is replaced by its target if it can be resolved. Two wrappers are equal only
 * when the base equality holds and they hold the very same ScriptScope.
 */
using IronPythonTypeDerivationEngine.Namespace;
using Microsoft.Scripting.Hosting;
using PythonDerivationContracts.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Types
{
    public sealed class PythonImportedModule : ParsedTypeBase, IPythonModule, IImportedType
    {
        #region Private Fields

        /// <summary>
        /// Maps member name to type and stays null until first use. After that it is reused, so
        /// later changes to the ScriptScope do not show up.
        /// </summary>
        private Dictionary<string, IParsedType> _members;

        #endregion Private Fields

        #region Public Constructors

        public PythonImportedModule(string name, ScriptScope module) : base(name)
        {
            Module = module;
            Documentation = ModuleManager.Instance.GetDocumentation(module);
        }

        #endregion Public Constructors

        #region Public Properties

        public string Documentation { get; }

        public object ImportedObject => Module;

        public ICollection<IParsedType> Members
        {
            get
            {
                if (_members != null) return _members.Values;

                _members = ModuleManager.Instance.GetMembers(Module);

                return _members.Values;
            }
        }

        #endregion Public Properties

        #region Private Properties

        private ScriptScope Module { get; }

        #endregion Private Properties

        #region Public Methods

        public static bool operator ==(PythonImportedModule left, IParsedType right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(PythonImportedModule left, IParsedType right)
        {
            return !Equals(left, right);
        }

        public void AddInnerModule(IParsedType type)
        {
            if (type == null) return;
            // The members are loaded before adding; otherwise the first inner module would create
            // a dictionary that stops the real members from ever being fetched.
            if (_members == null) _members = ModuleManager.Instance.GetMembers(Module);
            // The indexer replaces any existing member with the same name instead of throwing.
            _members[type.Name] = type;
        }

        public override IParsedType Assign()
        {
            return this;
        }

        public override IParsedType Call()
        {
            return null;
        }

        public override bool Equals(IParsedType other)
        {
            return base.Equals(other) && Equals((PythonImportedModule)other);
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj) && Equals((PythonImportedModule)obj);
        }

        public bool Equals(PythonImportedModule other)
        {
            if (other == (IParsedType)null) return false;
            // Reference comparison means two wrappers with the same name over different
            // ScriptScope objects are not equal.
            return base.Equals(other) && ReferenceEquals(Module, other.Module);
        }

        public override IDocumentation GetDocumentation()
        {
            string file = null;
            // When there is no module or no __file__ variable, file stays null and the
            // documentation has no file path.
            Module?.TryGetVariable("__file__", out file);
            return new IronPythonTypeDerivationEngine.Documentation.ModuleDocumentation(Name, Documentation, file);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// This is a cancellable form of the lazy load; whichever loader runs first fills the cache
        /// that all the others then reuse.
        /// </summary>
        public ICollection<IParsedType> GetMembers(CancellationToken cancellationToken)
        {
            if (_members != null) return _members.Values;

            _members = ModuleManager.Instance.GetMembers(Module, cancellationToken);

            return _members.Values;
        }

        public override IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns)
        {
            // Null members are dropped and each remaining member is wrapped in a new TypeProxy.
            return Members.Where(m => m != null).Select(m => new TypeProxy(m)).ToList<INamedTypeProxy>();
        }

        public override IParsedType ResolveName(IDocumentNamespace ns, string name)
        {
            if (_members == null) _members = ModuleManager.Instance.GetMembers(Module);

            // An unknown name leaves member null, and that null is what the method returns.
            _members.TryGetValue(name, out IParsedType member);

            if (member is IImportProxy proxy)
            {
                // When the proxy cannot be resolved, the proxy itself is returned through the
                // final return.
                if (proxy.TryResolve(null, out IParsedType type)) return type;
            }

            return member;
        }

        public override IParsedType ToInstance()
        {
            return this;
        }

        #endregion Public Methods
    }
}
