/*
 * Reflected type whose members can also come from a dynamic resolver. When the resolver wraps
 * other types, each wrapped System.Type becomes a ReflectedInstanceType that is consulted first. A
 * resolver that is also an ITypeResolver then adds its named members and can hide the type's own
 * reflected members. When the resolver is not an ITypeResolver, only the wrapped types' members
 * are offered, and the type's own reflected members are not used.
 */
using IronPythonTypeDerivationEngine.Types;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TypeDerivationContracts.HelperTypes;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Namespace {
    public class ReflectedDynamicType : ReflectedInstanceType {
        private readonly ITypeResolver _resolver;
        private readonly ReflectedInstanceType[] _innerTypes;
        public ReflectedDynamicType(System.Type type, IDynamicTypeResolver resolver) : base(type) {
            if (resolver is ITypeWrapperResolver tw) {
                // Entries of InnerTypes that are not a System.Type are skipped.
                _innerTypes = tw.InnerTypes.OfType<System.Type>().Select(t => new ReflectedInstanceType(t)).ToArray();
            } else {
                _innerTypes = new ReflectedInstanceType[0];
            }
            _resolver = resolver as ITypeResolver;
        }

        public override IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns) {
            var contents = new List<INamedTypeProxy>();

            foreach (var inner in _innerTypes) {
                var innerMembers = inner?.GetMembers(ns);
                if (innerMembers != null) {
                    contents.AddRange(innerMembers);
                }
            }

            if (_resolver == null) {
                return contents;
            }

            // Base members come after the wrapped types' members and before the resolver's named
            // members, unless HideOtherMembers is set.
            contents.AddRange((_resolver.HideOtherMembers ? null : base.GetMembers(ns)) ?? new List<INamedTypeProxy>());

            // Names whose member type comes back null are left out of the list.
            foreach (var member in _resolver.MemberNames) {
                var mInfo = _resolver.GetMemberType(member);
                if (mInfo == null) {
                    continue;
                }

                contents.Add(new TypeProxy(new PythonMemberType(member, new ReflectedMemberInfo(mInfo, null, true), string.Empty, false)));
            }

            return contents;
        }

        /// <summary>
        /// Lookup order: the first wrapped type that resolves the name wins. Next comes a name the
        /// resolver lists, returned as an instance of its member type, or null when that type is
        /// null. Last comes the base lookup, unless HideOtherMembers is set.
        /// </summary>
        public override IParsedType ResolveName(IDocumentNamespace ns, string name) {
            foreach (var inner in _innerTypes) {
                var innerResult = inner?.ResolveName(ns, name);
                if (innerResult != null) {
                    return innerResult;
                }
            }

            if (_resolver == null) {
                return null;
            }

            if (_resolver.MemberNames.Contains(name)) {
                var mInfo = _resolver.GetMemberType(name);
                return mInfo == null ? null : new ReflectedMemberInfo(mInfo, null, true).ToInstance();
            }

            return _resolver.HideOtherMembers ? null : base.ResolveName(ns, name);
        }
    }
}
