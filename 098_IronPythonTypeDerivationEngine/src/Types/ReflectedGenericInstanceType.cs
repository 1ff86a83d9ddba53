using IronPythonTypeDerivationEngine.Documentation;
using IronPythonTypeDerivationEngine.HelperTypes;
using PythonDerivationContracts.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Types
{
    /// <summary>
    /// Represents an instance of a generic reflected type.
    /// </summary>
    public sealed class ReflectedGenericInstanceType : ParsedTypeBase, IReflectedInstanceType
    {
        /// <summary>
        /// Creates a new instance of the ReflectedGenericInstanceType class.
        /// </summary>
        /// <param name="type">Type that this instance represents.</param>
        /// <param name="genericTypeMap">The type map of generic type parameters to their implementation.</param>
        public ReflectedGenericInstanceType(Type type, IDictionary<Type, IParsedType> genericTypeMap) : base(type.GetNonGenericName())
        {
            // The map is held as given, and Equals compares it entry by entry by key,
            // regardless of enumeration order.
            GenericTypeMap = genericTypeMap;
            Type = type;
        }

        /// <summary>
        /// Gets the generic type map of generic parameters to parameter implementation.
        /// </summary>
        public IDictionary<Type, IParsedType> GenericTypeMap { get; }
        /// <summary>
        /// Gets a parsed type that this instance wraps.
        /// </summary>
        public IParsedType InnerType => InstanceType;

        /// <summary>
        /// Gets the type that this represents as an instance.
        /// </summary>
        public IParsedType InstanceType => new ReflectedGenericMemberInfo(Type, GenericTypeMap);

        /// <summary>
        /// Gets the type that this instance represents.
        /// </summary>
        public Type Type { get; }

        /// <summary>
        /// Determines if the left and right instances are equal to each other.
        /// </summary>
        /// <param name="left">Instance to compare to right.</param>
        /// <param name="right">Instance to compare to left.</param>
        /// <returns>true if left is equal to right, false if they are not.</returns>
        public static bool operator ==(ReflectedGenericInstanceType left, IParsedType right) => Equals(left, right);

        /// <summary>
        /// Determines if the left and right instances are not equal to each other.
        /// </summary>
        /// <param name="left">Instance to compare to right.</param>
        /// <param name="right">Instance to compare to left.</param>
        /// <returns>true if left is not equal to right, false if they are equal.</returns>
        public static bool operator !=(ReflectedGenericInstanceType left, IParsedType right) => !Equals(left, right);

        /// <summary>
        /// Promotes this declaration instance to an assignment instance.
        /// </summary>
        /// <returns>A new instance of the current type that represents the assignment.</returns>
        public override IParsedType Assign() => this;

        /// <summary>
        /// Performs a callable operation on this instance that is initiated by a direct call to this instance through __call__.
        /// </summary>
        /// <returns>Null as this cannot be called directly.</returns>
        public override IParsedType Call() => null;

        /// <inheritdoc />
        public bool Equals(ReflectedGenericInstanceType other) => !(other is null) && (ReferenceEquals(this, other) || (base.Equals(other) && GenericTypeMap.Count == other.GenericTypeMap.Count && GenericTypeMap.All(kv => other.GenericTypeMap.TryGetValue(kv.Key, out IParsedType v) && Equals(kv.Value, v)) && Type.Equals(other.Type)));

        /// <inheritdoc />
        public override bool Equals(IParsedType other) => base.Equals(other) && Equals((ReflectedGenericInstanceType)other);

        /// <inheritdoc />
        public override bool Equals(object obj) => base.Equals(obj) && Equals((ReflectedGenericInstanceType)obj);

        /// <inheritdoc />
        public override IDocumentation GetDocumentation()
        {
            IScriptComment comment = Type.GetDocumentation();
            return new ClassDocumentation(
                Type.GetScriptName(GenericTypeMap),
                comment.Summary,
                comment.Remarks,
                false,
                false,
                Type.GetIsStatic(),
                Type.IsAbstract,
                Type.IsInterface
            );
        }

        /// <inheritdoc />
        public override int GetHashCode() => base.GetHashCode();

        /// <inheritdoc />
        public override IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns)
        {
            // The type's own members come first, with open generic parameters resolved through
            // GenericTypeMap. A null result is treated as no members.
            IList<IParsedType> members = Type.GetMembers(false, GenericTypeMap);
            if (members == null)
            {
                members = new List<IParsedType>();
            }
            List<INamedTypeProxy> results = new List<INamedTypeProxy>();
            foreach (IParsedType type in members)
            {
                // Null entries are dropped so every proxy wraps a real type.
                if (type is null)
                {
                    continue;
                }
                results.Add(new TypeProxy(type));
            }
            // Without a namespace no extension methods can be found, so only the type's own
            // members are returned.
            if (ns is null)
            {
                return results;
            }
            // Extension methods visible in the namespace are added after the type's own members.
            // Pairs missing either part are skipped.
            foreach (ExtensionMethodPair pair in ns.GetExtensionMethods(Type).Values)
            {
                if (pair?.ContainingType == null || pair.ExtensionMethod == null)
                {
                    continue;
                }
                // Extensions that cannot be closed over this type come back null and are left out
                // of the list.
                IParsedType item = ProcessExtensionMethod(pair.ContainingType, pair.ExtensionMethod, GenericTypeMap);
                if (item is null)
                {
                    continue;
                }
                results.Add(new TypeProxy(item));
            }
            return results;
        }

        /// <inheritdoc />
        public override IParsedType ResolveName(IDocumentNamespace ns, string name)
        {
            // A member of the type itself wins over an extension method with the same name.
            IParsedType val = Type.ResolveName(name, false, GenericTypeMap);
            if (val != null)
            {
                return val;
            }
            // Lookup falls back to extension methods only when a namespace is given and the
            // matched pair is complete.
            if (ns is null || !ns.GetExtensionMethods(Type).TryGetValue(name, out var mtd) || mtd.ExtensionMethod is null || mtd.ContainingType is null)
            {
                return null;
            }
            return ProcessExtensionMethod(mtd.ContainingType, mtd.ExtensionMethod, GenericTypeMap);
        }

        /// <inheritdoc />
        public override IParsedType ToInstance() => this;

        /// <inheritdoc />
        public bool TryGetTypeFromMap(Type type, out IParsedType genType)
        {
            // A direct hit means the type is itself a mapped generic parameter, such as T.
            if (GenericTypeMap.TryGetValue(type, out genType))
            {
                return true;
            }
            // A non-generic type that is not in the map cannot be resolved from it.
            if (!type.IsGenericType)
            {
                return false;
            }
            Type[] genTypes = type.GetGenericArguments();
            Dictionary<Type, IParsedType> maps = new Dictionary<Type, IParsedType>();
            foreach (Type genType1 in genTypes)
            {
                // Every generic argument must be in the map. One unmapped argument makes the whole
                // lookup fail, and no partial type is built.
                if (GenericTypeMap.TryGetValue(genType1, out IParsedType val))
                {
                    maps[genType1] = val;
                }
                else
                {
                    return false;
                }
            }
            // The sub-map holds only this type's own arguments. For example, for IEnumerable<T>
            // with T→int, it is {T→int}.
            genType = new ReflectedGenericMemberInfo(type, maps);
            return true;
        }

        internal static IParsedType ProcessExtensionMethod(Type myBaseTypeDefined, MethodInfo extMethod, IDictionary<Type, IParsedType> genMap = null)
        {
            // A method with no open generic parameters can be used as is.
            if (!extMethod.ContainsGenericParameters)
            {
                return new ReflectedExtensionMethod(extMethod);
            }
            // Without the containing type there is nothing to bind the method's type parameters
            // to.
            if (myBaseTypeDefined is null)
            {
                return null;
            }
            try
            {
                // The first parameter is the extended "this" argument. A method with no parameters
                // cannot be bound.
                Type baseType = extMethod.GetParameters().FirstOrDefault()?.ParameterType;
                if (baseType is null)
                {
                    return null;
                }
                Type[] orgGenTypes = baseType.GetGenericArguments();
                Type[] newGenTypes = extMethod.GetGenericArguments();
                Type[] baseGenTypes = myBaseTypeDefined.GetGenericArguments();
                // Open arguments of the "this" parameter are paired by position with the
                // containing type's arguments. Example: for Foo<T>(this List<T> x) on List<int>,
                // orgGenTypes is [T], baseGenTypes is [int], and the map is {T→int}. Zip stops at
                // the shorter array. A repeated argument, as in Dictionary<T,T>, makes
                // ToDictionary throw, and the catch below returns null.
                Dictionary<Type, Type> argumentMap = orgGenTypes
                    .Zip(baseGenTypes, (k, v) => new { k, v })
                    .ToDictionary(x => x?.k, x => x?.v);
                // Method type parameters missing from the map stay open. In the example, [T]
                // becomes [int].
                IEnumerable<Type> actualArguments = newGenTypes
                    .Select(t => argumentMap.TryGetValue(t, out Type v) ? v : t);
                // MakeGenericMethod throws if a substituted type breaks a constraint. The catch
                // below handles that.
                MethodInfo newValue = extMethod.MakeGenericMethod(actualArguments.ToArray());
                // If some parameters are still open after substitution, the instance's own map is
                // used to resolve them later. Otherwise the closed method stands alone.
                return newValue.ContainsGenericParameters && !(genMap is null)
                    ? new ReflectedGenericExtensionMethod(newValue, genMap)
                    : (IParsedType)new ReflectedExtensionMethod(newValue);
            }
            catch (Exception)
            {
                // Any failure to bind the method means the extension is left out rather than
                // reported.
                return null;
            }
        }
    }
}
