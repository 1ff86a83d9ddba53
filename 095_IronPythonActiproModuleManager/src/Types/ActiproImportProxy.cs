/*
 * Wraps an ActiproModuleReference so it can act both as an import proxy and as a parsed type. The
 * constructor stores the same reference twice: once as the IParsedType that answers assignment,
 * call, documentation, member and name queries, and once as the module reference whose DoImport
 * runs when Import is called. Two proxies are equal only when they are equal at the base level and
 * have the same full path. TryResolve returns the wrapped reference straight away.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IronPythonTypeDerivationEngine.Types;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonActiproModuleManager.Types {
    internal class ActiproImportProxy : ParsedTypeBase, IEquatable<ActiproImportProxy>, IImportProxy {
        #region Private Members

        /// <summary>
        /// Compared in the typed Equals but not used for hashing.
        /// </summary>
        private readonly string _fullPath;
        private readonly IParsedType _realType;
        private readonly ActiproModuleReference _reference;
        #endregion

        #region Constructor
        public ActiproImportProxy( string name, string fullPath, ActiproModuleReference reference )
            : base( name ) {
            _fullPath = fullPath;
            _realType = reference;
            Children = new List<IImportProxy>();
            Parent?.Children.Add( this );
            _reference = reference;
        }

        #endregion

        #region Implementation of IImportProxy

        public ICollection<IImportProxy> Children {
            get;
        }

        /// <summary>
        /// Every proxy reports the same empty Guid, so Id does not tell instances apart.
        /// </summary>
        public Guid Id => Guid.Empty;

        public object ImportedObject => this;

        public bool IsPackage => false;

        public IImportProxy Parent => null;

        public static bool operator ==( ActiproImportProxy left, ActiproImportProxy right ) {
            return Equals( left, right );
        }

        public static bool operator !=( ActiproImportProxy left, ActiproImportProxy right ) {
            return !Equals( left, right );
        }

        public override IParsedType Assign() {
            return _realType.Assign();
        }

        public override IParsedType Call() {
            return _realType.Call();
        }

        public override bool Equals( IParsedType other ) {
            // Both overrides check base equality first, then compare full paths through the typed
            // overload.
            return base.Equals( other ) && Equals( (ActiproImportProxy)other );
        }

        public override bool Equals( object obj ) {
            return base.Equals( obj ) && Equals( (ActiproImportProxy)obj );
        }

        public bool Equals( ActiproImportProxy other ) {
            // The == operator goes through the static object.Equals, which returns true for two
            // nulls without calling back into this method, so a null argument gives false here.
            if( other == (ActiproImportProxy)null ) {
                return false;
            }
            return base.Equals( other ) && _fullPath.Equals( other._fullPath );
        }

        public override IDocumentation GetDocumentation() {
            return _realType.GetDocumentation();
        }

        public override int GetHashCode() {
            // Equal proxies are also equal at the base level, so they hash alike; proxies that
            // differ only in path share a hash.
            return base.GetHashCode();
        }

        public override IList<INamedTypeProxy> GetMembers( IDocumentNamespace ns ) {
            if( IsPackage ) {
                return Children.Where( c => c != null ).Select( c => new TypeProxy( c ) as INamedTypeProxy ).ToList();
            }
            return _realType.GetMembers( ns );
        }

        public void Import() {
            // When the reference is null, no import happens.
            _reference?.DoImport();
        }

        public bool TryResolve( int? wait, out IParsedType type ) {
            // The wait argument is ignored, and the call reports success with whatever reference
            // was stored.
            type = _realType;
            return true;
        }

        public override IParsedType ResolveName( IDocumentNamespace ns, string name ) {
            if( IsPackage ) {
                return Children.FirstOrDefault( c => c != null && c.Name == name );
            }
            return _realType.ResolveName( ns, name );
        }

        public override IParsedType ToInstance() {
            // Returns the proxy itself instead of forwarding to the wrapped type as Call and
            // Assign do.
            return this;
        }
        #endregion
    }
}
