/*
 * Wraps one reflected member (a type, method, constructor, property, field or event) together with
 * a map from generic parameters to parsed types. It answers what calling, assigning, instancing or
 * looking up a name on that member yields, whether given argument types fit, and how the member is
 * documented. ResolveGenericType is the shared step: it turns each CLR type met along the way into
 * a parsed type, first substituting from the map and then choosing an instance or type-reference
 * wrapper. Create chooses between a single wrapper and a ReflectedGenericGroup when reflection
 * returns several members. GetParameters feeds every parameter-based method.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using IronPythonTypeDerivationEngine.Documentation;
using IronPythonTypeDerivationEngine.HelperTypes;
using Microsoft.Scripting.Utils;
using PythonDerivationContracts.Types;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Types
{
    public class ReflectedGenericMemberInfo : ParsedTypeBase, IReflectedMemberInfo, IMethod, IEquatable<ReflectedGenericMemberInfo>, IImportedType
    {
        public ReflectedGenericMemberInfo(MemberInfo memberInfo, IDictionary<Type, IParsedType> genericTypeMap) : base(TypeHelper.GetNonGenericName(memberInfo))
        {
            GenericTypes = genericTypeMap;
            MemberInfo = memberInfo;
        }


        public IDictionary<Type, IParsedType> GenericTypes { get; }

        public object ImportedObject => MemberInfo;

        public MemberInfo MemberInfo { get; }

        public static bool operator ==(ReflectedGenericMemberInfo left, IParsedType right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(ReflectedGenericMemberInfo left, IParsedType right)
        {
            return !Equals(left, right);
        }

        public static IParsedType Create(MemberInfo[] infos, IDictionary<Type, IParsedType> genTypes)
        {
            // Null or empty input, or a null first entry, yields null; GetMethodInfo substitutes a
            // ReflectedEmptyGenericConstructor in that case.
            if (infos == null)
                return null;

            var firstOrDefault = infos.FirstOrDefault();

            if (firstOrDefault == null)
                return null;

            if (infos.Length > 1)
            {
                // We have multiple members.  See if we can find one declared on a
                //  derived type and use that.
                var decType = (infos.FirstOrDefault()?.DeclaringType);

                MemberInfo retInfo = null;
                // get most derived type
                foreach (var inf in infos)
                {
                    // Looks for a member declared on a type derived from the first member's
                    // declaring type, and the last such match wins. Example: with members declared
                    // on Base, Derived, Base in that order, decType is Base and the Derived member
                    // is returned. If the first member is itself declared on the most derived
                    // type, nothing qualifies and a group results.
                    if (!(decType == (inf?.DeclaringType)))
                    {
                        if (decType?.IsAssignableFrom(inf?.DeclaringType) == true)
                        {
                            retInfo = inf;
                        }
                    }
                }

                if (retInfo != null)
                    return new ReflectedGenericMemberInfo(retInfo, genTypes);
                // No member could be preferred, so all of them, nulls included, become one group.
                return new ReflectedGenericGroup(infos, genTypes);
            }
            return new ReflectedGenericMemberInfo(firstOrDefault, genTypes);
        }


        public static IParsedType ResolveGenericType(Type type, bool isInstance, IDictionary<Type, IParsedType> genericTypes)
        {
            // A mapped generic parameter takes priority over the reflected type itself.
            if (genericTypes.TryGetValue(type, out var value))
            {
                if (!isInstance)
                {
                    return value;
                }


                // For an instance, the mapped value is turned into its instance form. The
                // ReflectedGenericMemberInfo case comes first so that it keeps its own generic
                // map, while other reflected members wrapping a type get the caller's map. A
                // mapped value that matches no case falls through to the unmapped handling below.
                switch (value)
                {
                    case IPythonType n:
                        return new PythonInstanceType(n);

                    case ReflectedGenericMemberInfo _ when ((ReflectedGenericMemberInfo)value).MemberInfo is Type l:
                        return new ReflectedGenericInstanceType(l, ((ReflectedGenericMemberInfo)value).GenericTypes);

                    case IReflectedMemberInfo inf when ((IReflectedMemberInfo)value).MemberInfo is Type t:
                        return new ReflectedGenericInstanceType(t, genericTypes);
                }
            }

            if (isInstance)
            {
                // Open generic types keep the map so their parameters can still be resolved later,
                // while closed types need no map.
                if (type.ContainsGenericParameters)
                    return new ReflectedGenericInstanceType(type, genericTypes);
                return new ReflectedInstanceType(type);
            }

            // Outside instances, open generic types stay generic type references and closed types
            // become plain reflected type references.
            if (type.ContainsGenericParameters)
                return new ReflectedGenericMemberInfo(type, genericTypes);

            return new ReflectedMemberInfo(type, null, true);
        }

        private static IParsedType GenerateGenericTuple(MethodInfo method, IEnumerable<ParameterInfo> outParams, IDictionary<Type, IParsedType> genMap)
        {
            var parsedTypes = new List<IParsedType>();
            // The return value, when there is one, leads the list, followed by out parameters in
            // declaration order.
            if (method.ReturnType != typeof(void))
            {
                // Should always be first
                parsedTypes.Add(ResolveGenericType(method.ReturnType, false, genMap));
            }

            // Out parameters are by-ref, so GetElementType gives the underlying type (int for out
            // int), and entries with no element type are dropped.
            parsedTypes.AddRange(outParams.Where(p => p != null).Select(p => p.ParameterType.GetElementType())
                .Where(t => t != null)
                .Select(t => ResolveGenericType(t, false, genMap)));

            // A single result, such as a void method with one out parameter, is returned directly
            // rather than wrapped in a one-element tuple.
            if (parsedTypes.Count == 1 && parsedTypes[0] != null)
                return parsedTypes[0];

            // Create a tuple.
            // We will use reflection to create the type.
            var typeName = typeof(Tuple<>).Namespace + ".Tuple`" + parsedTypes.Count;

            var tupleType = Type.GetType(typeName);

            if (tupleType == null)
                return null;

            // Map each generic argument of the tuple to its parsed type
            var genMapping = new Dictionary<Type, IParsedType>();
            var generics = tupleType.GetGenericArguments();

            // Tuple parameters pair with parsedTypes by index; the lengths agree because the tuple
            // type was picked by that count.
            for (var index = 0; index < generics.Length; index++)
            {
                var generic = generics[index];

                var entry = parsedTypes[index];

                genMapping[generic] = entry;
            }

            return new ReflectedGenericInstanceType(tupleType, genMapping);
        }

        public bool AreParametersValid(IList<IParsedType> parameterTypes)
        {
            // i must be a method
            if (!(MemberInfo is MethodBase))
                return false;
            // Out parameters are produced by the call rather than passed to it, so they are
            // excluded before positions are compared.
            var parameters = GetParameters().Where(p => p != null && !p.IsOut).ToList();

            // Fewer arguments than parameters are accepted, and missing trailing parameters are
            // not checked.
            if (parameterTypes.Count > parameters.Count)
            {
                return false;
            }

            for (var i = 0; i < parameterTypes.Count; i++)
            {
                var parsed = parameterTypes[i];
                // An argument whose type is unknown matches any parameter.
                if (parsed == null)
                    continue;

                var mine = parameters[i];
                var mineParsed = ResolveGenericType(mine.ParameterType, false, GenericTypes);

                // Assignability in either direction is accepted, so a base-typed parameter accepts
                // a derived argument and the reverse.
                if (!mineParsed.IsAssignableFrom(parsed) && !parsed.IsAssignableFrom(mineParsed))
                    return false;
            }
            return true;
        }

        public override IParsedType Assign()
        {
            switch(MemberInfo)
            {
                case PropertyInfo pi:
                    // This is an assignment to a property
                    return ResolveGenericType(pi.PropertyType, true, GenericTypes);
            }

            return this;
        }

        public override IParsedType Call()
        {
            switch (MemberInfo)
            {
                case MethodInfo m:

                    // Methods with out parameters yield a tuple of the return value and the out
                    // values rather than the return type alone.
                    var outParams = GetParameters().Where(p => p != null && p.IsOut);
                    if (outParams.Any())
                    {
                        return GenerateGenericTuple(m, outParams, GenericTypes);
                    }
                    // returns a value
                    if (m.ReturnType == typeof(void))
                        return null;
                    return ResolveGenericType(m.ReturnType, true, GenericTypes);
                case ConstructorInfo c:
                    // A constructor call yields an instance of its type, carrying the same generic
                    // map.
                    var retType = c.ReflectedType ?? c.DeclaringType;
                    if (retType == null)
                        return null;
                    return new ReflectedGenericInstanceType(retType, GenericTypes);
                case Type t:
                    // Calling a type reference constructs it, so the result is its instance form.
                    return new ReflectedGenericInstanceType(t, GenericTypes);
            }

            return null;
        }

        public bool Equals(ReflectedGenericMemberInfo other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // GenericTypes are compared entry by entry in enumeration order, so both maps must
            // hold the same pairs in the same order.
            return base.Equals(other) &&
                   GenericTypes.SequenceEqual(other.GenericTypes) && MemberInfo.Equals(other.MemberInfo);
        }

        public override bool Equals(IParsedType other)
        {
            return base.Equals(other) && Equals((ReflectedGenericMemberInfo) other);
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj) && Equals((ReflectedGenericMemberInfo) obj);
        }

        public override IDocumentation GetDocumentation()
        {
            var name = TypeHelper.GetScriptName(MemberInfo, GenericTypes);

            var commentInfo = DocumentationHelper.GetDocumentation(MemberInfo);
            switch (MemberInfo)
            {
                case EventInfo e:
                    return new EventDocumentation(name, commentInfo.Summary,
                       TypeHelper.GetScriptName(e.EventHandlerType, GenericTypes),  commentInfo.Remarks);

                case FieldInfo f:
                    return new FieldDocumentation(name, commentInfo.Summary,
                        TypeHelper.GetScriptName(f, GenericTypes), commentInfo.Remarks, false, false);

                case MethodBase m:
                    var ps = new List<ParameterDocumentation>();
                    foreach (var parameter in GetParameters())
                    {
                        // Parameters without names are skipped, since parameter comments are
                        // looked up by name.
                        if (parameter != null && parameter.Name != null)
                        {
                            string parameterComment = null;
                            // When no parameter comments exist, the null-conditional skips the
                            // lookup and parameterComment stays null.
                            commentInfo.Parameters?.TryGetValue(parameter.Name, out parameterComment);

                            var paramDoc = new ParameterDocumentation(parameter.Name,
                                parameterComment,
                                TypeHelper.GetScriptName(parameter.ParameterType, GenericTypes), null, parameter.IsOut,
                                parameter.ParameterType.IsByRef,
                                null,
                                false, parameter.IsOptional, parameter.IsParamArray());

                            ps.Add(paramDoc);
                        }
                    }

                    switch (m)
                    {
                        case ConstructorInfo ctor:
                            // Constructors are documented under their type's script name, with no
                            // return type.
                            return new FunctionDocumentation(TypeHelper.GetScriptName(ctor.ReflectedType ?? ctor.DeclaringType, GenericTypes), ps,
                                commentInfo.Summary,
                                null, commentInfo.Remarks, false);
                        case MethodInfo info:
                            return new FunctionDocumentation(name, ps,
                                commentInfo.Summary,
                                TypeHelper.GetScriptName(info.ReturnType, GenericTypes), commentInfo.Remarks, false);
                    }

                    // Any other MethodBase is documented as a field named by its script name.
                    return new FieldDocumentation(name, commentInfo.Summary,
                        TypeHelper.GetScriptName(m, GenericTypes), commentInfo.Remarks, false, false);

                case PropertyInfo p:
                    return new PropertyDocumentation(name, commentInfo.Summary,
                        TypeHelper.GetScriptName(p.PropertyType, GenericTypes), p.GetGetMethod() != null,
                        p.GetSetMethod() != null, commentInfo.Remarks, false);

                case Type ty:
                    return new ClassDocumentation(name, commentInfo.Summary, commentInfo.Remarks, ty.IsEnum,
                        false, TypeHelper.GetIsStatic(ty), ty.IsAbstract, ty.IsInterface);

                default:
                    // Members of any other kind get a field entry named Unknown with no summary,
                    // type or remarks.
                    return new FieldDocumentation("Unknown", null, null, null, false, false);
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns)
        {
            var mi = MemberInfo as Type;
            // Only a type reference has members; TypeHelper's results are wrapped in proxies after
            // dropping nulls, and any other member gives null.
            if (mi != null)
                return TypeHelper.GetMembers(mi, true, GenericTypes)?.Where(m => m != null).Select(m => new TypeProxy(m)).ToList<INamedTypeProxy>();

            return null;
        }

        public IParsedType GetMethodInfo()
        {
            if (MemberInfo is Type t)
            {
                // A type TypeHelper reports as static has nothing to construct, so it gives null.
                if (TypeHelper.GetIsStatic(t))
                    return null;
                var ctors = t.GetConstructors().Cast<MemberInfo>().ToArray();
                // A type with no public constructors, such as a struct without declared
                // constructors, still gets a ReflectedEmptyGenericConstructor to call.
                var result = Create(ctors, GenericTypes) ?? new ReflectedEmptyGenericConstructor(t, GenericTypes);

                return result;
            }

            return this;
        }

        public IParsedType GetParameterType(int index)
        {
            // i must be a method
            if (!(MemberInfo is MethodBase))
                return null;
            // Indexes count only non-out parameters, matching AreParametersValid, and an index
            // past the end yields null.
            var parameters = GetParameters().Where(p => p != null && !p.IsOut).ToList();

            if (index >= parameters.Count)
                return null;

            var mine = parameters[index];
            return mine != null ? ResolveGenericType(mine.ParameterType, false, GenericTypes) : null;
        }

        public bool HasParameters()
        {
            // Counts all parameters, out parameters included, unlike AreParametersValid and
            // GetParameterType.
            return GetParameters().Count > 0;
        }

        public override IParsedType ResolveName(IDocumentNamespace ns, string name)
        {
            Type mType = null;
            // A field resolves names on its field type, and a property on the instance form of its
            // type, or null if that is not a reflected instance type. A type reference resolves
            // names on itself, passing true where the field path passes false.
            switch (MemberInfo)
                {
                    case FieldInfo fi:
                        mType = fi.FieldType;
                        break;

                    case PropertyInfo pi:
                        return ResolveGenericType(pi.PropertyType, true, GenericTypes) is IReflectedInstanceType tpi ?
                             tpi.ResolveName(ns, name) : null;

                    case Type t:
                        return TypeHelper.ResolveName(t, name, true, GenericTypes);
                }

            if (mType == null)
                return null;
            return TypeHelper.ResolveName(mType, name,false, GenericTypes);
        }

        public override IParsedType ToInstance()
        {
            switch (MemberInfo)
            {
                case Type t:
                    // This is a type reference, get its instance type
                    return new ReflectedGenericInstanceType(t, GenericTypes);

                // Instancing a property yields the instance form of its type, the same result
                // Assign gives.
                case PropertyInfo pi:
                    // This is an assignment to a property
                    return ResolveGenericType(pi.PropertyType, true, GenericTypes);
            }

            return this;
        }

        protected virtual IList<ParameterInfo> GetParameters()
        {
            // Members that are not methods or constructors have no parameters; the method is
            // virtual so derived classes can supply their own list.
            if (!(MemberInfo is MethodBase m))
                return new List<ParameterInfo>();

            return m.GetParameters();
        }
    }
}
