/*
 * Wraps a single reflected member as a parsed type and answers what assigning it, calling it,
 * instancing it or looking up a name on it yields. The constructor unwraps members that carry
 * auxiliary type data and records that data; ToInstance later copies it onto any new type it
 * returns. The static Create factory turns the result of a member lookup into a single member, an
 * enum value or a ReflectedMemberGroup. AreParametersValid matches argument types against a method
 * signature. Call derives the return type and packs out parameters into a System.Tuple.
 * GetDocumentation builds documentation objects from the member's XML docs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using IronPythonTypeDerivationEngine.Documentation;
using IronPythonTypeDerivationEngine.HelperTypes;
using Microsoft.Scripting;
using Microsoft.Scripting.Utils;
using PythonDerivationContracts.Types;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.HelperTypes;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Types
{
	public class ReflectedMemberInfo : ParsedTypeBase, IReflectedMemberInfo, IEquatable<ReflectedMemberInfo>, IImportedType
	{
		/// <summary>
		/// Holds the namespace-qualified script name when the member is not loaded; otherwise it
		/// holds the script name, falling back to the reflection name.
		/// </summary>
		private readonly string _docName;

		public ReflectedMemberInfo(MemberInfo type, string name = null, bool isLoaded = true) : base(name ?? TypeHelper.GetNonGenericName(type))
		{
			// The base name was already taken from the wrapper before this unwrap, so only
			// MemberInfo and the auxiliary list see the inner member.
			var withAux = type as IMemberInfoWithAuxiliary;
			if (withAux != null)
			{
				type = withAux.InnerMemberInfo;
				AuxiliaryTypeInfo.Add(withAux.AuxiliaryType);
			}

			MemberInfo = type;

			if (!isLoaded)
				_docName = TypeHelper.GetNamespace(type) + "." + TypeHelper.GetScriptName(type);
			else
				_docName = TypeHelper.GetScriptName(MemberInfo) ?? MemberInfo.Name;
		}

		public MemberInfo MemberInfo { get; }
		public object ImportedObject => MemberInfo;
		
		public static bool operator ==(ReflectedMemberInfo left, IParsedType right)
		{
			return Equals(left, right);
		}

		public static bool operator !=(ReflectedMemberInfo left, IParsedType right)
		{
			return !Equals(left, right);
		}

		/// <summary>
		/// Null input, an empty array or a null first entry all yield null. Several entries that
		/// all share one declaring type and are not all the same object become a
		/// ReflectedMemberGroup.
		/// </summary>
		public static IParsedType Create(MemberInfo[] infos)
		{
			if (infos == null) return null;
			var firstItem = infos.FirstOrDefault();
			if (firstItem == null) return null;

			if (infos.Length > 1)
			{
				var type = infos.FirstOrDefault()?.DeclaringType;
				MemberInfo member = null;

				foreach (var info in infos)
				{
					// An entry is picked only when its declaring type derives from the first
					// entry's declaring type, and the last such entry wins. For example,
					// [Base.Foo, Derived.Foo] yields Derived.Foo.
					if (type == info?.DeclaringType || type == null) continue;
					if (type.IsAssignableFrom(info?.DeclaringType)) member = info;
				}

				if (member != null) return new ReflectedMemberInfo(member);

				if (infos.All(i => i == firstItem)) return new ReflectedMemberInfo(firstItem);

				return new ReflectedMemberGroup(infos);
			}

			if (firstItem is FieldInfo fi)
			{
				// A single field declared on an enum is treated as that enum's value rather than
				// as a plain field.
				if (fi.DeclaringType?.IsEnum == true) return new ReflectedEnumType(fi.DeclaringType, fi, fi.Name, true);
			}

			return new ReflectedMemberInfo(firstItem);
		}

        public bool AreParametersValid(IList<IParsedType> parameterTypes)
        {
            if (!(MemberInfo is MethodBase methodBase))
            {
                return false;
            }

            // Each slot holds a parameter type and whether it may be skipped. Out parameters take
            // no slot, and a params array contributes its element type marked skippable.
            var parameters = new List<Tuple<Type, bool>>();
            bool isParams = false;
            foreach (var parameter in GetParameters())
            {
                if (parameter == null || parameter.IsOut) continue;
                if (parameter.IsParamArray())
                {
                    if (parameter.ParameterType.IsArray)
                    {
                        parameters.Add(new Tuple<Type, bool>(parameter.ParameterType.GetElementType(), true));
                        isParams = true;
                    }
                    continue;
                }

                parameters.Add(new Tuple<Type, bool>(parameter.ParameterType, parameter.IsOptional));
            }

            // Extra arguments are allowed only when the signature ends in a params array.
            if (parameterTypes.Count > parameters.Count && isParams == false)
            {
                return false;
            }

            // Padding repeats the last slot, which is the params element type whenever padding
            // happens, so index j cannot run past the list for long argument lists.
            while (parameterTypes.Count > parameters.Count)
            {
                parameters.Add(parameters.Last());
            }
            if (isParams)
            {
                for (int i = 0; i < parameterTypes.Count; i++)
                {
                    parameters.Add(parameters.Last());
                }
            }
            // The index i walks the arguments and j walks the signature slots; they diverge when
            // optional slots are skipped. A null argument consumes a slot without being checked.
            int j = 0;
            for (int i = 0; i < parameterTypes.Count; i++)
            {
                var parameter = parameterTypes[i];
                if (parameter == null)
                {
                    j++;
                    continue;
                }
                // Python instances are reduced to their innermost .NET type; if none is known, the
                // call is rejected.
                if (parameter is IPythonInstance pi)
                {
                    var t = TypeHelper.GetDotNetType(TypeHelpers.GetInnerMost(pi));
                    if (t == null) return false;
                    parameter = new ReflectedInstanceType(t);
                }
                if (!(parameter is IReflectedInstanceType parameterInstance))
                {
                    return false;
                }

                if (j >= parameters.Count)
                {
                    return false;
                }
                var methodType = parameters[j]?.Item1;
                var methodOptional = parameters[j]?.Item2 ?? false;

                if (methodType == null)
                {
                    j++;
                    continue;
                }
                // List-to-list and numeric-to-numeric pairs are accepted without checking the
                // exact element or numeric type.
                if (TypeHelper.IsListType(parameterInstance.Type) && TypeHelper.IsListType(methodType))
                {
                    j++;
                    continue;
                }

                if (TypeHelper.IsNumericType(parameterInstance.Type) &&
                    TypeHelper.IsNumericType(methodType))
                {
                    j++;
                    continue;
                }

                // Assignability in either direction is accepted, so a base-class argument passes
                // for a derived-class parameter.
                if (!methodType.IsAssignableFrom(parameterInstance.Type) &&
                    !parameterInstance.Type.IsAssignableFrom(methodType))
                {
                    if (methodOptional)
                    {
                        // A mismatch on an optional slot retries the same argument against the
                        // next slot. For M(string s, int n = 0, params object[] r) called with
                        // (string, DateTime), the DateTime fails against int, skips it, and then
                        // matches object.
                        i--;
                        j++;
                        continue;
                    }
                    return false;
                }

                j++;
            }

            // Only the supplied arguments are walked, so signature slots left after the last
            // argument are not inspected.
            return true;
        }

        /// <summary>
        /// Properties and fields assign as their value types, and members declared on an enum
        /// assign as the enum type.
        /// </summary>
        public override IParsedType Assign()
		{
			if (MemberInfo is PropertyInfo property)
			{
				return new ReflectedInstanceType(property.PropertyType);
			}
			if (MemberInfo is FieldInfo field)
			{
				return new ReflectedInstanceType(field.FieldType);
			}
			if (MemberInfo.DeclaringType?.IsEnum == true)
			{
				return new ReflectedInstanceType(MemberInfo.DeclaringType);
			}
			return this;
		}
		public override IParsedType Call()
		{
			switch (MemberInfo)
			{
				case MethodInfo method:
					// Out parameters take precedence over the plain return type, even when the
					// method also returns a value.
					var outParams = GetParameters().Where(p => p != null && p.IsOut);
					if (outParams.Any()) return GenerateTuple(method, outParams);
					if (method.ReturnType == typeof(void)) return null;
					if (method.ReturnType.ContainsGenericParameters)
					{
						// Each open generic argument of the return type is bound to an instance of
						// object.
						return new ReflectedGenericInstanceType(method.ReturnType, method.ReturnType.GetGenericArguments().ToDictionary<Type, Type, IParsedType>(argType => argType, argType => new ReflectedInstanceType(typeof(object))));
					}
					return new ReflectedInstanceType(method.ReturnType);
				case ConstructorInfo func:
					// ReflectedType, the type the constructor was obtained through, is preferred,
					// with DeclaringType as the fallback.
					var constructedType = func.ReflectedType ?? func.DeclaringType;
					if (constructedType == null) return null;
					return new ReflectedInstanceType(constructedType);
				case Type type:
					return new ReflectedInstanceType(type);
			}
			return null;
		}
		public bool Equals(ReflectedMemberInfo other)
		{
			if (other == null) return false;
			return base.Equals(other) && MemberInfo.Equals(other.MemberInfo);
		}

		public override bool Equals(IParsedType other)
		{
			return base.Equals(other) && Equals((ReflectedMemberInfo) other);
		}
		public override bool Equals(object obj)
		{
			return base.Equals(obj) && Equals((ReflectedMemberInfo) obj);
		}
		public override IDocumentation GetDocumentation()
		{
			var name = _docName;

			var xmlDocs = DocumentationHelper.GetDocumentation(MemberInfo);

			switch (MemberInfo)
			{
				case EventInfo eventInfo:
					return new EventDocumentation(name, xmlDocs.Summary, TypeHelper.GetScriptName(eventInfo.EventHandlerType), xmlDocs.Remarks);
				case FieldInfo fieldInfo:
					return new FieldDocumentation(name, xmlDocs.Summary, TypeHelper.GetScriptName(fieldInfo), xmlDocs.Remarks, false, false);
				case MethodBase method:
					var overLoadParams = new List<ParameterDocumentation>();
					foreach (var parameter in GetParameters())
					{
						if (parameter == null || parameter.Name == null) continue;
						string val = null;
						// A missing parameter entry, or missing parameter docs, leave val null.
						xmlDocs.Parameters?.TryGetValue(parameter.Name, out val);
						var param = new ParameterDocumentation(parameter.Name, val, TypeHelper.GetScriptName(parameter.ParameterType), null,
							parameter.IsOut, parameter.ParameterType.IsByRef, null, false, parameter.IsOptional,
							parameter.IsParamArray());
						overLoadParams.Add(param);
					}

					switch (method)
					{
						case ConstructorInfo cons:
							// Constructors are documented under their type's non-generic name, not
							// under _docName.
							return new FunctionDocumentation(TypeHelper.GetNonGenericName(cons.ReflectedType ?? cons.DeclaringType),
								overLoadParams, xmlDocs.Summary, null, xmlDocs.Remarks, false);
						case MethodInfo methodInfo:
							return new FunctionDocumentation(name, overLoadParams, xmlDocs.Summary, TypeHelper.GetScriptName(methodInfo.ReturnType), xmlDocs.Remarks, false);
						default:
							// A MethodBase that is neither a constructor nor a method is
							// documented as a field.
							return new FieldDocumentation(name, xmlDocs.Summary, TypeHelper.GetScriptName(method), xmlDocs.Remarks, false, false);
					}
				case PropertyInfo propertyInfo:
					return new PropertyDocumentation(name, xmlDocs.Summary, TypeHelper.GetScriptName(propertyInfo.PropertyType),
						propertyInfo.GetGetMethod() != null,
						propertyInfo.GetSetMethod() != null, xmlDocs.Remarks, false);
				case Type type:
					return new ClassDocumentation(name, xmlDocs.Summary, xmlDocs.Remarks, type.IsEnum, false,
						TypeHelper.GetIsStatic(type), type.IsAbstract, type.IsInterface);
			}
			return null;
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		public override IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns)
		{
			if (MemberInfo is Type type)
			{
				var members = TypeHelper.GetMembers(type, true);
				// Only a Type has members here; null members are dropped and the rest are wrapped
				// in TypeProxy.
				return members?.Where(m => m != null).Select(m => (INamedTypeProxy) new TypeProxy(m)).ToList();
			}
			return null;
		}

		public IParsedType GetMethodInfo()
		{
			if (MemberInfo is Type type)
			{
				if (TypeHelper.GetIsStatic(type)) return null;
				// Static types have no constructor. A type whose public constructor list is empty,
				// such as a struct with no declared constructor, gets a ReflectedEmptyConstructor
				// because Create returns null on an empty array.
				return Create(type.GetConstructors().Cast<MemberInfo>().ToArray()) ?? new ReflectedEmptyConstructor(type);
			}
			return this;
		}

		public IParsedType GetParameterType(int index)
		{
			if (!(MemberInfo is MethodBase))
			{
				return null;
			}
			// Indices skip out parameters, matching the slot numbering in AreParametersValid. The
			// result wraps the parameter's Type itself, not an instance of it.
			var parms = GetParameters().Where(p => p != null && !p.IsOut).ToList();
			if (index >= parms.Count || parms[index]?.ParameterType == null)
			{
				return null;
			}
			return new ReflectedMemberInfo(parms[index].ParameterType);
		}

		public bool HasParameters()
		{
			// Out parameters are counted here, unlike in GetParameterType.
			return GetParameters().Count > 0;
		}

		public override IParsedType ResolveName(IDocumentNamespace ns, string name)
		{
			Type type = null;
			switch (MemberInfo)
			{
				case FieldInfo field:
					type = field.FieldType;
					break;
				case PropertyInfo property:
					type = property.PropertyType;
					break;
				case Type t:
					// A type is searched with the static flag set, while fields and properties are
					// searched on their value type without it. Any other member resolves to null.
					return TypeHelper.ResolveName(t, name, true);
			}
			if (type == null) return null;
			return TypeHelper.ResolveName(type, name, false);
		}

		public override IParsedType ToInstance()
		{
			IParsedType result;
			if (MemberInfo is Type type)
			{
				result = type.ContainsGenericParameters
					? (IParsedType) new ReflectedGenericInstanceType(type, new Dictionary<Type, IParsedType>())
					: new ReflectedInstanceType(type);
			} else if (MemberInfo is PropertyInfo property)
			{
				result = new ReflectedInstanceType(property.PropertyType);
			} else if (MemberInfo is FieldInfo field)
			{
				result = new ReflectedInstanceType(field.FieldType);
			} else if (MemberInfo.DeclaringType?.IsEnum == true)
			{
				result = new ReflectedInstanceType(MemberInfo.DeclaringType);
			}
			else
			{
				result = this;
			}
			// Auxiliary data goes only onto a newly created result; copying it onto this would
			// duplicate its own entries.
			if (result != this)
			{
				result.AuxiliaryTypeInfo.AddRange(AuxiliaryTypeInfo);
			}
			return result;
		}

        protected virtual IList<ParameterInfo> GetParameters()
        {
            // Non-methods report no parameters, so every caller treats them as parameterless.
            if (!(MemberInfo is MethodBase methodBase)) return new List<ParameterInfo>();
            return methodBase.GetParameters();
        }
        
        private static IParsedType GenerateTuple(MethodInfo method, IEnumerable<ParameterInfo> outParams)
        {
            // The return value comes first and the out parameters follow, each unwrapped from its
            // by-ref type. For bool TryParse(string s, out int v), the result is Tuple`2 of bool
            // and int.
            var types = new List<IParsedType>();
            if (method.ReturnType != typeof(void))
            {
                types.Add(new ReflectedInstanceType(method.ReturnType));
            }

            types.AddRange(
                outParams.Where(p => p != null)
                    .Select(p => p.ParameterType.GetElementType())
                    .Where(t => t != null)
                    .Select(t => new ReflectedInstanceType(t)));

            // A single collected type is returned directly instead of being wrapped in a
            // one-element tuple.
            if (types.Count == 1 && types[0] != null) return types[0];

            var tupleType = Type.GetType($@"System.Tuple`{types.Count}");
            // A count with no matching System.Tuple type, such as zero, yields null.
            if (tupleType == null) return null;

            var types2 = new Dictionary<Type, IParsedType>();
            var tupleParams = tupleType.GetGenericArguments();
            // Tuple generic parameters T1..Tn are bound in order to the collected types.
            for (var index = 0; index < tupleParams.Length; index++)
            {
                var tupleParam = tupleParams[index];
                var typeVal = types[index];
                types2[tupleParam] = typeVal;
            }

            return new ReflectedGenericInstanceType(tupleType, types2);
        }
    }
}
