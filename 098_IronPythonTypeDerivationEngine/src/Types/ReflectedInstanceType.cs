/*
 * Represents an instance of a reflected .NET Type: it is its own instance and its own assignment
 * result, and calling it yields null. Members and name lookups come first from TypeHelper
 * reflection over the wrapped Type, then from the extension methods the given namespace registers
 * for that Type. ReflectedGenericInstanceType converts those extension methods into parsed types.
 * Equality also accepts a Python instance whose class is a PythonBuiltInType importing the same
 * Type, so a comparison made from this side against the Python view of that built-in succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using IronPythonTypeDerivationEngine.Documentation;
using IronPythonTypeDerivationEngine.HelperTypes;

using JetBrains.Annotations;

using PythonDerivationContracts.Types;

using ScriptFoundation.Source;

using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Types
{
    /// <summary>
    /// Presents the type that is either a module import (y in from x import y) or an assembly import (y in import x.y).
    /// </summary>
    public class ReflectedInstanceType : ParsedTypeBase, IReflectedInstanceType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReflectedInstanceType"/> class.
        /// </summary>
        /// <param name="type">
        /// The type that describes the instance.
        /// </param>
        public ReflectedInstanceType([NotNull] Type type)
            : base(TypeHelper.GetNonGenericName(type)) => Type = type;

        /// <inheritdoc />
        public IParsedType InnerType => InstanceType;

        /// <inheritdoc />
        public IParsedType InstanceType => new ReflectedMemberInfo(Type, null, true);

        /// <inheritdoc />
        public Type Type { get; }

        /// <inheritdoc />
        public static bool operator ==(ReflectedInstanceType left, IParsedType right) => Equals(left, right);

        /// <inheritdoc />
        public static bool operator !=(ReflectedInstanceType left, IParsedType right) => !Equals(left, right);

        /// <inheritdoc />
        public override IParsedType Assign() => this;

        /// <inheritdoc />
        public override IParsedType Call() => null;

        /// <inheritdoc />
        public bool Equals(ReflectedInstanceType other)
        {
            if (other == null)
            {
                return false;
            }

            // Equal only when the base comparison holds and both wrap the same Type.
            return base.Equals(other) && Type.Equals(other.Type);
        }

        /// <inheritdoc />
        public override bool Equals(IParsedType other)
        {
            // A Python instance of a built-in class importing this exact Type counts as equal even
            // though it is not a ReflectedInstanceType, so this check has to run before the cast
            // below.
            if (other is IPythonInstance python && python.PythonClass is PythonBuiltInType builtIn && builtIn.ImportedType == Type)
            {
                return true;
            }

            // Because && short-circuits, the cast runs only after base.Equals has returned true.
            return base.Equals(other) && Equals((ReflectedInstanceType)other);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // The same built-in equivalence rule as the IParsedType overload, applied to
            // comparisons made through object.
            if (obj is IPythonInstance python && python.PythonClass is PythonBuiltInType builtIn && builtIn.ImportedType == Type)
            {
                return true;
            }

            return base.Equals(obj) && Equals((ReflectedInstanceType)obj);
        }

        /// <inheritdoc />
        public override IDocumentation GetDocumentation()
        {
            // Summary and remarks come from the documentation lookup for the Type, while the enum,
            // static, abstract and interface flags are read from the Type itself; the second flag
            // is passed as false.
            var sc = DocumentationHelper.GetDocumentation(Type);

            return new ClassDocumentation(
                TypeHelper.GetScriptName(Type, null),
                sc.Summary,
                sc.Remarks,
                Type.IsEnum,
                false,
                TypeHelper.GetIsStatic(Type),
                Type.IsAbstract,
                Type.IsInterface);
        }

        /// <inheritdoc />
        public override int GetHashCode() => base.GetHashCode() + 1;

        /// <inheritdoc />
        public override IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns)
        {
            // A null member list from TypeHelper is treated as empty, so the loop below adds no
            // reflected members.
            var members = TypeHelper.GetMembers(Type) ?? new List<IParsedType>();

            var retVal = new List<INamedTypeProxy>();

            foreach (var member in members)
            {
                // Null entries are skipped rather than wrapped, since TypeProxy reads the type's
                // Name when it is constructed.
                if (member != null)
                {
                    retVal.Add(new TypeProxy(member));
                }
            }

            // Without a namespace there is no extension-method map to consult, so only the
            // reflected members are returned.
            if (ns == null)
            {
                return retVal;
            }

            foreach (var pair in ns.GetExtensionMethods(Type).Values)
            {
                // Incomplete extension entries are skipped instead of failing the whole listing.
                if (pair?.ContainingType == null || pair.ExtensionMethod == null)
                {
                    continue;
                }

                var extension = ProcessExtensionMethod(pair.ContainingType, pair.ExtensionMethod);

                // Extensions the helper returns as null are dropped.
                if (extension != null)
                {
                    retVal.Add(new TypeProxy(extension));
                }
            }

            return retVal;
        }

        /// <inheritdoc />
        public override IParsedType ResolveName(IDocumentNamespace ns, string name)
        {
            // Direct members take precedence over extension methods of the same name; a member
            // that is found is returned in its instance form.
            var resolved = TypeHelper.ResolveName(Type, name, false);

            if (resolved != null)
            {
                return resolved.ToInstance();
            }

            if (ns == null)
            {
                return null;
            }

            // Extensions are looked up by exact name in the namespace's map for this Type; a
            // missing key yields null.
            if (!ns.GetExtensionMethods(Type).TryGetValue(name, out var em))
            {
                return null;
            }

            if (em.ExtensionMethod == null || em.ContainingType == null)
            {
                return null;
            }

            return ProcessExtensionMethod(em.ContainingType, em.ExtensionMethod);
        }

        /// <inheritdoc />
        public override IParsedType ToInstance() => this;

        /// <summary>
        /// Delegates to the generic instance type's conversion of an extension method declared on
        /// myBaseTypeDefined.
        /// </summary>
        private static IParsedType ProcessExtensionMethod(Type myBaseTypeDefined, System.Reflection.MethodInfo extMethod) =>
            ReflectedGenericInstanceType.ProcessExtensionMethod(myBaseTypeDefined, extMethod);
    }
}
