/*
 * Static helpers that link a script's parsed types to .NET reflection and IronPython's runtime
 * types. They map parsed types to CLR types, find what iterating or indexing a value yields, and
 * work out the common type of two parsed types. They also gather the members of a reflected type
 * into named groups, build display names, resolve member names, and convert operator and built-in
 * function objects. GetCommonBaseParsedType uses GetDotNetType first, then falls back to
 * CollectBaseClasses with GetCommonBaseClass for Python classes, or to GetCommonBaseType for CLR
 * types. FindIEnumerableType and GetIndexType share GetBuiltInEnumerableType for Python list, set,
 * dict and str instances. The only static state is the NumericTypes array, whose order drives
 * numeric widening.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using IronPython.Compiler;
using IronPython.Runtime;
using IronPython.Runtime.Operations;
using IronPython.Runtime.Types;
using IronPythonTypeDerivationEngine.Namespace;
using IronPythonTypeDerivationEngine.Types;
using Microsoft.Scripting;
using Microsoft.Scripting.Utils;
using PythonDerivationContracts.Types;
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using TypeDerivationContracts.HelperTypes;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.HelperTypes
{
    /// <summary>
    /// Most public members are extension methods on MemberInfo, Type, IParsedType, string,
    /// IImportProxy, PythonOperator or BuiltinFunction, so callers reach them with member-access
    /// syntax on those values.
    /// </summary>
    public static class TypeHelper
    {
        #region Public Static Properties and Fields

        /// <summary>
        /// The order of this array matters: GetCommonBaseType treats the later of two entries as
        /// their common type, and IsNumericType relies on membership only.
        /// </summary>
        public static Type[] NumericTypes { get; } =
        {
            typeof ( byte ), typeof ( sbyte ), typeof ( short ), typeof ( ushort ),
            typeof ( int ), typeof ( uint ), typeof ( long ), typeof ( ulong ),
            typeof ( float ), typeof ( double ), typeof ( decimal )
        };

        #endregion

        #region Non-Public Static Methods

        /// <summary>
        /// Appends the item to the list stored under its name, creating the list on first use.
        /// Items with the same name pile up in call order, which is how GetMembers puts overloads
        /// and like-named members from several types into one entry.
        /// </summary>
        private static void AddToDictionaryList<T>( string name, T item, Dictionary<string, IList<T>> items )
        {
            if ( !items.TryGetValue( name, out var list ) )
            {
                items[name] = list = new List<T>();
            }

            list.Add( item );
        }

        /// <summary>
        /// Adds every ancestor of cType, but not cType itself, to the set, depth first. The result
        /// of Add stops the recursion, so a class reached by two paths (a diamond) is expanded
        /// once. Example: C(A, B) with A(Base) and B(Base) leaves the set holding A, Base and B.
        /// </summary>
        private static void CollectBaseClasses( IPythonType cType, HashSet<IPythonType> bases )
        {
            foreach ( var bType in cType.BaseClasses )
            {
                if ( bases.Add( bType ) )
                {
                    CollectBaseClasses( bType, bases );
                }
            }
        }

        /// <summary>
        /// Gives the element type of a built-in Python container from its auxiliary type info. A
        /// list or set needs exactly one auxiliary type, and a dict needs at least one, whose first
        /// entry is used. A str yields str itself. Any other class, or a list with zero or two
        /// auxiliary types, gives null, meaning unknown.
        /// </summary>
        private static IParsedType GetBuiltInEnumerableType( IParsedType bType, IList<IParsedType> auxiliaryTypes )
        {
            if ( Equals( bType, ModuleManager.Instance.GetPythonListType() ) && auxiliaryTypes.Count == 1 )
            {
                return auxiliaryTypes[0];
            }

            if ( Equals( bType, ModuleManager.Instance.GetPythonSetType() ) && auxiliaryTypes.Count == 1 )
            {
                return auxiliaryTypes[0];
            }

            if ( Equals( bType, ModuleManager.Instance.GetPythonDictType() ) && auxiliaryTypes.Count >= 1 )
            {
                return auxiliaryTypes[0];
            }

            if ( Equals( bType, ModuleManager.Instance.GetPythonStringType() ) )
            {
                return ModuleManager.Instance.GetPythonStringType();
            }

            return null;
        }

        /// <summary>
        /// Walks up from cType and returns the first class that is in the set. It checks cType
        /// itself first, then all of cType's direct bases, and only then recurses into each base in
        /// turn. Nearer ancestors therefore win over deeper ones found along an earlier branch.
        /// Example: cType A(Base) against a set holding B and its ancestors {B, Base, object}
        /// returns Base. It returns null when no ancestor is in the set.
        /// </summary>
        private static IPythonType GetCommonBaseClass( IPythonType cType, HashSet<IPythonType> bases,
            HashSet<IPythonType> checkedClasses )
        {
            checkedClasses.Add( cType );

            if ( bases.Contains( cType ) )
            {
                return cType;
            }

            foreach ( var bType in cType.BaseClasses )
            {
                checkedClasses.Add( bType );

                if ( bases.Contains( bType ) )
                {
                    return bType;
                }
            }

            foreach ( var bType in cType.BaseClasses )
            {
                var commonClass = GetCommonBaseClass( bType, bases, checkedClasses );
                if ( commonClass != null )
                {
                    return commonClass;
                }
            }

            return null;
        }

        /// <summary>
        /// Finds the nearest shared CLR type. The steps are: identical types; then the wider of two
        /// numeric types; then the more general of two types where one is assignable from the
        /// other; otherwise the same test on both base types.
        /// </summary>
        private static Type GetCommonBaseType( Type t1, Type t2 )
        {
            if ( t1 == t2 )
            {
                return t1;
            }

            var indexT1 = Array.IndexOf( NumericTypes, t1 );
            var indexT2 = Array.IndexOf( NumericTypes, t2 );
            if ( indexT1 >= 0 && indexT2 >= 0 )
            {
                // NumericTypes is ordered from byte up to decimal, so this returns whichever of
                // the two is listed later. For example, int (index 4) and double (index 9) give
                // double, and byte and long give long.
                return indexT1 >= indexT2 ? t1 : t2;
            }

            // When one type is assignable from the other, the broader one is returned. Example:
            // object and string give object.
            if ( t1.IsAssignableFrom( t2 ) )
            {
                return t1;
            }

            if ( t2.IsAssignableFrom( t1 ) )
            {
                return t2;
            }

            // Both chains are climbed one level at a time together. Example: string and int are
            // neither numeric as a pair nor assignable, so the next step compares object with
            // ValueType, and object wins. An interface has a null BaseType, so a pair that fails
            // the checks above and involves an interface ends with null.
            return t1.BaseType == null || t2.BaseType == null ? null : GetCommonBaseType( t1.BaseType, t2.BaseType );
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Public generic-key form of the private helper. It creates the list for a new key and
        /// appends, so repeated keys collect all their values in order.
        /// </summary>
        public static void AddToDictionaryList<TKey, TListValue>( this Dictionary<TKey, IList<TListValue>> dictionaryList,
            TKey key, TListValue value )
        {
            if ( !dictionaryList.TryGetValue( key, out var values ) )
            {
                dictionaryList[key] = values = new List<TListValue>();
            }

            values.Add( value );
        }

        /// <summary>
        /// True only for methods and types that still have open generic parameters. Fields,
        /// properties, events and any other members always give false here, even when declared
        /// inside an open generic type.
        /// </summary>
        public static bool ContainsTypeParameters( this MemberInfo member )
        {
            switch ( member )
            {
                case MethodBase method:
                    return method.ContainsGenericParameters;
                case Type type:
                    return type.ContainsGenericParameters;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Works out the element type that iterating over the given parsed type produces, testing
        /// kinds in this order: generator objects, Python instances, reflected CLR instances,
        /// generator functions. Anything else, including null, gives null.
        /// </summary>
        public static IParsedType FindIEnumerableType( IParsedType type )
        {
            if ( type == null )
            {
                return null;
            }

            if ( type is PythonGeneratorType generatorType )
            {
                return generatorType.EnumType;
            }

            if ( type is IPythonInstance instance )
            {
                // Python instances are resolved only through the built-in container rules, so
                // instances of user classes come back null.
                return GetBuiltInEnumerableType( instance.PythonClass, instance.AuxiliaryTypeInfo );
            }

            if ( type is IReflectedInstanceType pythonType )
            {
                // GetInterfaces does not return the type itself when the type is an interface, so
                // an interface such as IEnumerable<int> is added by hand to be examined too.
                var iTypes = new List<Type>( pythonType.Type.GetInterfaces() );
                if ( pythonType.Type.IsInterface )
                {
                    iTypes.Add( pythonType.Type );
                }

                Type iFound = null;
                foreach ( var iType in iTypes )
                {
                    if ( iType == null || !iType.IsGenericType )
                    {
                        continue;
                    }

                    // Only IEnumerable<> and IEnumerator<> are considered, so non-generic
                    // IEnumerable alone yields no element type.
                    if ( iType.GetGenericTypeDefinition() != typeof ( IEnumerable<> ) &&
                         iType.GetGenericTypeDefinition() != typeof ( IEnumerator<> ) )
                    {
                        continue;
                    }

                    var generic = iType.GetGenericArguments()[0];
                    // With a generic instance that carries a type map, the interface argument is
                    // looked up in the map first, and a hit returns at once. Example: an open
                    // List<T> with T mapped to a script class yields an instance of that class.
                    if ( type is ReflectedGenericInstanceType map && map.TryGetTypeFromMap( generic, out var found ) )
                    {
                        return found.ToInstance();
                    }

                    // An open argument that the map could not resolve ends the whole search with
                    // null; other interfaces are not tried.
                    if ( generic.IsGenericParameter || generic.ContainsGenericParameters )
                    {
                        return null;
                    }

                    // Among several closed candidates the most derived one is kept: a later
                    // argument replaces the current one only if it is assignable to it. Example:
                    // IEnumerable<object> then IEnumerable<string> ends with string. In the
                    // reverse order, object is not assignable to string, so string also stays.
                    if ( iFound == null )
                    {
                        iFound = generic;
                        continue;
                    }

                    if ( iFound.IsAssignableFrom( generic ) )
                    {
                        iFound = generic;
                    }
                }

                if ( iFound != null )
                {
                    return new ReflectedInstanceType( iFound );
                }
            }

            // For a generator function, its ReturnType is returned unchanged.
            if ( type is IPythonFunction function && function.IsGenerator )
            {
                return function.ReturnType;
            }

            return null;
        }

        /// <summary>
        /// Returns the parsed type that both inputs can be treated as, or null when none is found.
        /// Casts are first replaced by their target types. Then come equality, CLR assignability,
        /// and finally a per-kind search for a shared ancestor.
        /// </summary>
        public static IParsedType GetCommonBaseParsedType( IParsedType t1, IParsedType t2 )
        {
            if ( t1 is TypeCast t1Cast )
            {
                t1 = t1Cast.CastedType;
            }

            if ( t2 is TypeCast t2Cast )
            {
                t2 = t2Cast.CastedType;
            }

            // A cast with a null CastedType, or a null argument, gives null.
            if ( t1 == null || t2 == null )
            {
                return null;
            }

            if ( t1.Equals( t2 ) )
            {
                return t1;
            }

            // When both sides map to CLR types, the broader original parsed type is returned
            // rather than a new wrapper, so any script-side details it carries are kept. Example:
            // if t1 maps to object and t2 to string, t1 is returned.
            var type1 = GetDotNetType( t1 );
            var type2 = GetDotNetType( t2 );
            if ( type1 != null && type2 != null )
            {
                if ( type1.IsAssignableFrom( type2 ) )
                {
                    return t1;
                }

                if ( type2.IsAssignableFrom( type1 ) )
                {
                    return t2;
                }
            }

            switch ( t1 )
            {
                // Two Python instances: the set holds the second class plus all its ancestors, and
                // the first class's own chain is searched against it. The result is the nearest
                // class from the first class's side, wrapped as a fresh instance type.
                case IPythonInstance instance when t2 is IPythonInstance instance2:
                    var set = new HashSet<IPythonType>();
                    CollectBaseClasses( instance2.PythonClass, set );
                    set.Add( instance2.PythonClass );
                    // The set holds the second class and its ancestors.
                    // Equal classes are already caught by the Equals check above.
                    var baseType = GetCommonBaseClass( instance.PythonClass, set, new HashSet<IPythonType>() );
                    return baseType == null ? null : new PythonInstanceType( baseType );
                // A Python instance and a reflected CLR instance are only compatible when the
                // Python class is a built-in backed by exactly that CLR type. The Python instance
                // is then returned. Otherwise no shared ancestor is searched for and the result is
                // null.
                case IPythonInstance instance when t2 is IReflectedInstanceType reflectedType:
                    return instance.PythonClass is PythonBuiltInType builtInType &&
                                        (Type) builtInType.ImportedType == reflectedType.Type
                        ? instance
                        : null;
                // Two reflected instances use the CLR common base type. That is null only when an
                // interface is involved, and then an interface implemented by both is used
                // instead. When several are shared, the one the intersected set enumerates first
                // is returned.
                case IReflectedInstanceType reflectedType when t2 is IReflectedInstanceType reflectedType2:
                    var normType = GetCommonBaseType( reflectedType.Type, reflectedType2.Type );
                    if ( normType == null )
                    {
                        var set1 = new HashSet<Type>( reflectedType.Type.GetInterfaces() );
                        var set2 = new HashSet<Type>( reflectedType2.Type.GetInterfaces() );
                        set1.IntersectWith( set2 );
                        var interfaceType = set1.FirstOrDefault();
                        return interfaceType == null ? null : new ReflectedInstanceType( interfaceType );
                    }

                    return new ReflectedInstanceType( normType );
                // Mirror of the Python-instance and reflected-instance case with the arguments
                // swapped; the Python instance is again what is returned.
                case IReflectedInstanceType reflectedType when t2 is IPythonInstance instance:
                    return instance.PythonClass is PythonBuiltInType builtInType2 &&
                                        (Type) builtInType2.ImportedType == reflectedType.Type
                        ? instance
                        : null;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Maps a parsed type to the CLR type behind it, or null when there is none. User types
        /// never map, and instance types are unwrapped to the type they are instances of. Reflected
        /// members count only when the member is itself a Type. Switch cases are tried in order, so
        /// IUserType wins over any later pattern the same object might also match. Any exception
        /// raised while reading these properties is swallowed, and null is returned.
        /// </summary>
        public static Type GetDotNetType( IParsedType type )
        {
            try
            {
                switch ( type )
                {
                    case IUserType _:
                        return null;
                    case IInstanceType instance:
                        return GetDotNetType( instance.InstanceType );
                    case ReflectedGenericMemberInfo reflectedGeneric:
                        return reflectedGeneric.MemberInfo as Type;
                    case IReflectedMemberInfo reflected:
                        return reflected.MemberInfo as Type;
                    case IReflectedEnumType reflectedEnum:
                        return reflectedEnum.EnumType;
                    case PythonImportedType imported:
                        return (Type) imported.ImportedType;
                    // Plain Python types map by name only: "float" becomes double and "int"
                    // becomes int, "str" and "string" both become string, and list, dict and set
                    // become the IronPython collection classes. Any other name falls out of the
                    // switch and gives null.
                    case IPythonType pythonType:
                        switch ( pythonType.Name )
                        {
                            case "object":
                                return typeof ( object );
                            case "list":
                                return typeof ( PythonList );
                            case "dict":
                                return typeof ( PythonDictionary );
                            case "str":
                            case "string":
                                return typeof ( string );
                            case "set":
                                return typeof ( SetCollection );
                            case "bool":
                                return typeof ( bool );
                            case "int":
                                return typeof ( int );
                            case "float":
                                return typeof ( double );
                            case "long":
                                return typeof ( long );
                        }

                        break;
                }
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Reads the two intellisense usage attributes, inherited ones included. The first item of
        /// the result is the usage filter and the second is the custom filter string, or null.
        /// </summary>
        public static Tuple<UsageFilter, string> GetFiltersFromAttribute( MemberInfo info, bool isLoaded = true )
        {
            var scriptUsageAttribute =
                info.GetCustomAttributes( typeof ( ScriptIntellisenseUsageAttribute ), true ).FirstOrDefault() as
                    ScriptIntellisenseUsageAttribute;
            var pythonUsageAttribute =
                info.GetCustomAttributes( typeof ( ScriptIntellisenseCustomUsageAttribute ), true ).FirstOrDefault() as
                    ScriptIntellisenseCustomUsageAttribute;

            // When a member has neither attribute, the attributes of its declaring type are used
            // instead, unless that type is static (abstract and sealed). The recursive call uses
            // the default isLoaded of true.
            if ( scriptUsageAttribute == null && pythonUsageAttribute == null )
            {
                var type = info.DeclaringType ?? info.ReflectedType;
                if ( type != null && !type.GetIsStatic() )
                {
                    return GetFiltersFromAttribute( type );
                }
            }

            // Without a usage attribute, the filter defaults to BuiltIn only for a Type passed
            // with isLoaded false; everything else gets None.
            return new Tuple<UsageFilter, string>(
                scriptUsageAttribute?.Filter ??
                ( info is Type && !isLoaded ? UsageFilter.BuiltIn : UsageFilter.None ),
                pythonUsageAttribute?.Filter );
        }

        /// <summary>
        /// Classifies a Python name by its leading underscores after trimming. Example: "__init__"
        /// gives BuiltIn, "_cache" gives Hide, and "value" gives None. The name must not be null,
        /// since Trim is called on it.
        /// </summary>
        public static UsageFilter GetFiltersPython( string name )
        {
            if ( name.Trim().StartsWith( "__" ) )
            {
                return UsageFilter.BuiltIn;
            }

            return name.Trim().StartsWith( "_" ) ? UsageFilter.Hide : UsageFilter.None;
        }

        /// <summary>
        /// For generic definitions these are the open parameters; for constructed types and methods
        /// they are the actual type arguments. Members that are neither a method nor a type get an
        /// empty list.
        /// </summary>
        public static ICollection<Type> GetGenericParameters( this MemberInfo member )
        {
            switch ( member )
            {
                case MethodBase method:
                    return method.GetGenericArguments();
                case Type type:
                    return type.GetGenericArguments();
                default:
                    return new List<Type>();
            }
        }

        /// <summary>
        /// Sorts a parsed type into Type, Instance, Namespace, Unknown or Unresolved. Cases are
        /// tried in order, so reflected groups and members are judged by their CLR member before
        /// the broader interfaces below can claim them, and casts are judged by their assumed type.
        /// A null value matches no type pattern and gives Unresolved.
        /// </summary>
        public static IdentifierType GetIdentifierType( this IParsedType type )
        {
            switch ( type )
            {
                case IReflectedMemberGroup reflectedMemberGroup:
                    return reflectedMemberGroup.First is Type ? IdentifierType.Type : IdentifierType.Unknown;
                case IReflectedMemberInfo reflectedMemberInfo:
                    return reflectedMemberInfo.MemberInfo is Type ? IdentifierType.Type : IdentifierType.Unknown;
                case ITypeCast cast:
                    return cast.AssumedType.GetIdentifierType();
                case IPythonMember _:
                case IPythonFunctionBase _:
                case IMemberGroup _:
                case IMethod _:
                    return IdentifierType.Unknown;
                case IInstanceType _:
                case IPythonParameter _:
                    return IdentifierType.Instance;
                case IReflectedNamespace _:
                case IPythonModule _:
                    return IdentifierType.Namespace;
                case IPythonType _:
                    return IdentifierType.Type;
                default:
                    return IdentifierType.Unresolved;
            }
        }

        /// <summary>
        /// Works out the type produced by indexing a value. Built-in Python containers reuse the
        /// iteration rule. For reflected types an indexer comes first, then the element type of an
        /// enumerable interface.
        /// </summary>
        public static IParsedType GetIndexType( IParsedType type )
        {
            if ( type is IPythonInstance instance && instance.PythonClass is PythonBuiltInType pBIT )
            {
                return GetBuiltInEnumerableType( pBIT, instance.AuxiliaryTypeInfo );
            }

            if ( type is IReflectedInstanceType reflectedType )
            {
                // "Item" is the metadata name C# gives indexers. A property by that name with
                // index parameters yields its value type as an instance. A plain property named
                // Item means the type has no indexer and gives null.
                if ( reflectedType.ResolveName( new DocumentNamespace( null, null ), "Item" ) is
                        IReflectedMemberInfo propertyOrMethod )
                {
                    if ( propertyOrMethod.MemberInfo is PropertyInfo property )
                    {
                        if ( property.GetIndexParameters().Length == 0 )
                        {
                            return null;
                        }

                        return propertyOrMethod.ToInstance();
                    }
                }

                // Without a usable indexer, only interface types that are non-generic IEnumerable
                // go on; classes and other types give null here.
                if ( !reflectedType.Type.IsInterface || !typeof ( System.Collections.IEnumerable ).IsAssignableFrom( reflectedType.Type ) )
                {
                    return null;
                }

                foreach ( var iType in reflectedType.Type.GetInterfaces() )
                {
                    if ( !iType.IsGenericType )
                    {
                        continue;
                    }

                    var genericDef = iType.GetGenericTypeDefinition();
                    if ( genericDef == null || genericDef != typeof ( IEnumerable<> ) )
                    {
                        continue;
                    }

                    // The loop returns on the first generic IEnumerable<> it meets. A mapped
                    // generic argument returns its mapped type, and an unmapped one is wrapped as
                    // a reflected type.
                    var genericType = iType.GetGenericArguments().FirstOrDefault();
                    if ( genericType != null && type is ReflectedGenericInstanceType map &&
                         map.GenericTypeMap.TryGetValue( genericType, out var found ) )
                    {
                        return found?.ToInstance();
                    }

                    return genericType == null
                        ? null
                        : new ReflectedMemberInfo( genericType, null, true ).ToInstance();
                }
            }

            return null;
        }

        /// <summary>
        /// Decides staticness per member kind. Cases run in order, so builder types and MethodInfo
        /// are matched before their more general base classes. A Type counts as static when it is
        /// abstract and sealed, which is how the CLR encodes a C# static class. Null gives false,
        /// and any other member kind gives true.
        /// </summary>
        public static bool GetIsStatic( this MemberInfo member )
        {
            switch ( member )
            {
                case null:
                    return false;
                case ComAwareEventInfo comAwareEventInfo:
                    return comAwareEventInfo.IsStatic();
                case EventInfo eventInfo:
                    return eventInfo.IsStatic();
                case DynamicMethod dynamicMethod:
                    return dynamicMethod.IsStatic;
                case FieldBuilder fieldBuilder:
                    return fieldBuilder.IsStatic;
                case MethodBuilder methodBuilder:
                    return methodBuilder.IsStatic;
                case PropertyBuilder propertyBuilder:
                    return propertyBuilder.IsStatic();
                case FieldInfo fieldInfo:
                    return fieldInfo.IsStatic;
                case MethodInfo methodInfo:
                    return methodInfo.IsStatic;
                case MethodBase methodBase:
                    return methodBase.IsStatic;
                case PropertyInfo propertyInfo:
                    return propertyInfo.IsStatic();
                case Type type:
                    return type.IsAbstract && type.IsSealed;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Collects the public members of a type for one mode, instance or static. Same-named
        /// members from the type, its interfaces and its base classes are merged into one parsed
        /// entry per name. A null type gives null.
        /// </summary>
        public static IList<IParsedType> GetMembers( this Type type, bool isStatic = false,
            IDictionary<Type, IParsedType> genericTypeMap = null )
        {
            if ( type == null )
            {
                return null;
            }

            // DeclaredOnly keeps each type's lookup to its own members, since the hierarchy is
            // walked by hand below and inherited members would otherwise be listed twice.
            var bindingFlags = BindingFlags.DeclaredOnly | BindingFlags.Public;
            if ( !isStatic )
            {
                bindingFlags |= BindingFlags.Instance;
            }
            else
            {
                bindingFlags |= BindingFlags.Static;
            }

            var types = new List<Type> { type };
            // IDynamicMetaObjectProvider is left out so its plumbing members do not appear as
            // script members.
            types.AddRange( from i in type.GetInterfaces()
                            where i != typeof ( IDynamicMetaObjectProvider )
                            select i );
            // If the type or any of its interfaces carries the ignore-other-members attribute,
            // only those marked types contribute, and base classes are not walked. A type whose
            // attributes throw while being read counts as unmarked.
            var ignoreTypeInfo = types.Where( t =>
                {
                    try
                    {
                        return t != null &&
                               t.GetCustomAttributes( typeof ( ScriptIntellisenseIgnoreOtherMembersAttribute ) )
                                   .Any();
                    }
                    catch
                    {
                        return false;
                    }
                } )
                .ToArray();
            if ( ignoreTypeInfo.Any() )
            {
                types = ignoreTypeInfo.ToList();
            }
            else
            {
                // The base walk stops on reaching Enum or DynamicObject, so neither they nor
                // anything above them is listed. For an ordinary class it runs all the way to
                // object.
                var baseType = type.BaseType;
                while ( baseType != null )
                {
                    if ( baseType == typeof ( Enum ) || baseType == typeof ( DynamicObject ) )
                    {
                        break;
                    }

                    types.Add( baseType );
                    if ( baseType.BaseType == baseType )
                    {
                        break;
                    }

                    baseType = baseType.BaseType;
                }
            }

            var items = new Dictionary<string, IList<MemberInfo>>();
            foreach ( var parsedType in types )
            {
                // Type.IsPublic is false for nested types, so IsNestedPublic is needed to keep
                // public nested classes. Non-public types contribute nothing.
                if ( parsedType == null || !parsedType.IsPublic && !parsedType.IsNestedPublic )
                {
                    continue;
                }

                // Nested types are only offered in static mode, where they behave like members of
                // the type.
                if ( isStatic )
                {
                    foreach ( var nestedType in parsedType.GetNestedTypes( BindingFlags.Public ) )
                    {
                        AddToDictionaryList( nestedType.Name, nestedType, items );
                    }
                }

                // Accessors of properties and events are recorded so that get_X, set_X, add_Y and
                // remove_Y are not listed again as methods. Missing accessors simply add null to
                // the set.
                var propertyMethods = new HashSet<MethodInfo>();
                foreach ( var property in parsedType.GetProperties( bindingFlags ) )
                {
                    propertyMethods.Add( property.GetMethod );
                    propertyMethods.Add( property.SetMethod );
                    AddToDictionaryList( property.Name, property, items );
                }

                foreach ( var eventInfor in parsedType.GetEvents( bindingFlags ) )
                {
                    propertyMethods.Add( eventInfor.AddMethod );
                    propertyMethods.Add( eventInfor.RemoveMethod );
                    propertyMethods.Add( eventInfor.RaiseMethod );
                    AddToDictionaryList( eventInfor.Name, eventInfor, items );
                }

                foreach ( var method in parsedType.GetMethods( bindingFlags ) )
                {
                    if ( propertyMethods.Contains( method ) )
                    {
                        continue;
                    }

                    // Operator overloads such as op_Addition are skipped, since scripts reach them
                    // through operators rather than by name.
                    if ( method.IsSpecialName && method.Name.StartsWith( "op_" ) )
                    {
                        continue;
                    }

                    AddToDictionaryList( method.Name, method, items );
                }

                foreach ( var field in parsedType.GetFields( bindingFlags ) )
                {
                    AddToDictionaryList( field.Name, field, items );
                }
            }

            var members = new List<IParsedType>();
            foreach ( var item in items )
            {
                if ( item.Key == null || item.Value == null )
                {
                    continue;
                }

                // Each name becomes one member built from every MemberInfo gathered under it.
                // Example: two overloads of Foo plus an inherited Foo form one entry with three
                // infos. Names for which Create returns null are dropped.
                var member = genericTypeMap == null
                    ? ReflectedMemberInfo.Create( item.Value.ToArray() )
                    : ReflectedGenericMemberInfo.Create( item.Value.ToArray(), genericTypeMap );
                if ( member != null )
                {
                    members.Add( member );
                }
            }

            return members;
        }

        /// <summary>
        /// Builds the origin key used by Join. Events, fields, methods and properties give
        /// "Namespace.DeclaringTypeName", and a Type gives its namespace alone. Example: the Length
        /// property of string gives "System.String", while typeof(string) gives "System". Other
        /// members, or those without a declaring type, give an empty string.
        /// </summary>
        public static string GetNamespace( this MemberInfo info )
        {
            var sb = new StringBuilder();
            switch ( info )
            {
                case EventInfo eventInfo:
                    if ( eventInfo.DeclaringType != null )
                    {
                        sb.Append( eventInfo.DeclaringType.Namespace );
                        sb.Append( "." );
                        sb.Append( eventInfo.DeclaringType.Name );
                    }

                    break;
                case FieldInfo fieldInfo:
                    if ( fieldInfo.DeclaringType != null )
                    {
                        sb.Append( fieldInfo.DeclaringType.Namespace );
                        sb.Append( "." );
                        sb.Append( fieldInfo.DeclaringType.Name );
                    }

                    break;
                case MethodBase methodBase:
                    if ( methodBase.DeclaringType != null )
                    {
                        sb.Append( methodBase.DeclaringType.Namespace );
                        sb.Append( "." );
                        sb.Append( methodBase.DeclaringType.Name );
                    }

                    break;
                case PropertyInfo propertyInfo:
                    if ( propertyInfo.DeclaringType != null )
                    {
                        sb.Append( propertyInfo.DeclaringType.Namespace );
                        sb.Append( "." );
                        sb.Append( propertyInfo.DeclaringType.Name );
                    }

                    break;
                case Type type:
                    sb.Append( type.Namespace );
                    break;
            }

            return sb.ToString();
        }

        /// <summary>
        /// Strips the generic arity suffix from a type name. Example: "List`1" becomes "List".
        /// Non-generic types keep their name, and null gives an empty string. The index &gt; 0
        /// check keeps a name that starts with the backtick unchanged.
        /// </summary>
        public static string GetNonGenericName( this Type type )
        {
            if ( type == null )
            {
                return string.Empty;
            }

            var name = type.Name;
            if ( !type.IsGenericType )
            {
                return name;
            }

            var index = name.IndexOf( '`' );
            if ( index > 0 )
            {
                name = name.Remove( index );
            }

            return name;
        }

        /// <summary>
        /// Types use the overload above; generic methods get the same suffix stripping, and all
        /// other members return their plain Name.
        /// </summary>
        public static string GetNonGenericName( this MemberInfo member )
        {
            switch ( member )
            {
                case Type type1:
                    return GetNonGenericName( type1 );
                case null:
                    return string.Empty;
                case MethodBase methodBase when methodBase.IsGenericMethod:
                    var methodName = methodBase.Name;
                    var methodIndex = methodName.IndexOf( '`' );
                    if ( methodIndex > 0 )
                    {
                        methodName = methodName.Remove( methodIndex );
                    }

                    return methodName;
                case MethodBase _:
                    return member.Name;
                default:
                    return member.Name;
            }
        }

        /// <summary>
        /// Returns the leading whitespace of the text. Example: "    return x" gives four spaces.
        /// The pattern also matches an empty run, so text with no indent gives an empty string, and
        /// null does too.
        /// </summary>
        public static string GetOffset( this string nodeText )
        {
            if ( nodeText == null )
            {
                return string.Empty;
            }

            var match = Regex.Match( nodeText, @"^\s*" );
            return match.Success ? match.Value : string.Empty;
        }

        /// <summary>
        /// Maps a member to its proxy kind. A field declared on an enum (one of its named values)
        /// is classed as Enum, like the enum type itself.
        /// </summary>
        public static ProxyType GetProxyType( MemberInfo info )
        {
            switch ( info )
            {
                case EventInfo _:
                    return ProxyType.Event;
                case FieldInfo fieldInfo:
                    return fieldInfo.DeclaringType?.IsEnum == true ? ProxyType.Enum : ProxyType.Field;
                case MethodBase _:
                    return ProxyType.Method;
                case PropertyInfo _:
                    return ProxyType.Property;
                case Type type1:
                    return type1.IsEnum ? ProxyType.Enum : ProxyType.Type;
                default:
                    return ProxyType.None;
            }
        }

        /// <summary>
        /// Builds the name a script sees, with generic arguments in square brackets. Example:
        /// Dictionary&lt;string, int&gt; becomes "Dictionary[String, Int32]". An open parameter
        /// found in the type map shows the mapped type's name instead.
        /// </summary>
        public static string GetScriptName( this MemberInfo info, IDictionary<Type, IParsedType> typeMap = null )
        {
            if ( info == null )
            {
                return string.Empty;
            }

            var name = info.Name;
            var type = info as Type;
            var method = info as MethodInfo;
            if ( type == null && method == null )
            {
                return name;
            }

            Type[] genericArguments = null;
            if ( type != null )
            {
                // A generic parameter with an entry in the map is replaced by the mapped type's
                // name and needs no brackets.
                if ( type.IsGenericParameter && typeMap != null &&
                     typeMap.TryGetValue( type, out var pType ) )
                {
                    return pType.Name;
                }

                if ( !type.IsGenericType )
                {
                    return name;
                }

                genericArguments = type.GetGenericArguments();
            }

            if ( method != null )
            {
                // A method gets brackets only while it still contains generic parameters. A
                // non-generic method declared on an open generic type passes this check but has no
                // generic arguments of its own, so it returns the plain name further down.
                if ( !method.ContainsGenericParameters )
                {
                    return name;
                }

                genericArguments = method.GetGenericArguments();
            }

            var index = name.IndexOf( '`' );
            if ( index > 0 )
            {
                name = name.Remove( index );
            }

            var types = genericArguments.Select( a =>
            {
                if ( a == null )
                {
                    return string.Empty;
                }

                // A mapped argument is resolved to its class type. Generic wrappers are then
                // printed with their own type map, so nested generic arguments show correctly. Any
                // other mapped type shows its Name.
                if ( typeMap != null && typeMap.TryGetValue( a, out var p ) )
                {
                    var classType = TypeHelpers.GetClassType( p );
                    switch ( classType )
                    {
                        case ReflectedGenericMemberInfo reflectedGeneric:
                            return GetScriptName( reflectedGeneric.MemberInfo, reflectedGeneric.GenericTypes );
                        case ReflectedGenericGroup reflectedGenericGroup:
                            return GetScriptName( reflectedGenericGroup.First, reflectedGenericGroup.GenericMap );
                        case IReflectedMemberGroup reflectedMemberGroup:
                            return GetScriptName( reflectedMemberGroup.First, typeMap );
                        case IReflectedMemberInfo reflectedMemberInfo:
                            return GetScriptName( reflectedMemberInfo.MemberInfo, typeMap );
                        default:
                            return p.Name;
                    }
                }

                return GetScriptName( a, typeMap );
            } ).ToArray();
            // Reached when there are no arguments to show. Example: Add on an open List<T> has no
            // method-level arguments, so it returns "Add".
            if ( !types.Any() )
            {
                return name;
            }

            return name + "[" + types.Aggregate( ( acc, n ) => acc + ", " + n ) + "]";
        }

        /// <summary>
        /// Unlike GetNonGenericName, this strips the backtick suffix from any type or method name,
        /// generic or not. All other members keep their Name.
        /// </summary>
        public static string GetSimpleName( this MemberInfo info )
        {
            if ( info == null )
            {
                return string.Empty;
            }

            var name = info.Name;
            if ( info as Type == null && info as MethodInfo == null )
            {
                return name;
            }

            var index = name.IndexOf( '`' );
            if ( index > 0 )
            {
                name = name.Remove( index );
            }

            return name;
        }

        /// <summary>
        /// Maps a C# keyword type name to its CLR type, ignoring case and surrounding whitespace.
        /// Example: " Int " gives int. Note that "float" gives single here, while GetDotNetType
        /// maps the Python name "float" to double. Unknown names give null, and the argument must
        /// not be null.
        /// </summary>
        public static Type GetSystemType( string simpleName )
        {
            simpleName = simpleName.Trim();
            if ( string.Equals( simpleName, "bool", StringComparison.InvariantCultureIgnoreCase ) )
            {
                return typeof ( bool );
            }

            if ( string.Equals( simpleName, "byte", StringComparison.InvariantCultureIgnoreCase ) )
            {
                return typeof ( byte );
            }

            if ( string.Equals( simpleName, "sbyte", StringComparison.InvariantCultureIgnoreCase ) )
            {
                return typeof ( sbyte );
            }

            if ( string.Equals( simpleName, "char", StringComparison.InvariantCultureIgnoreCase ) )
            {
                return typeof ( char );
            }

            if ( string.Equals( simpleName, "decimal", StringComparison.InvariantCultureIgnoreCase ) )
            {
                return typeof ( decimal );
            }

            if ( string.Equals( simpleName, "double", StringComparison.InvariantCultureIgnoreCase ) )
            {
                return typeof ( double );
            }

            if ( string.Equals( simpleName, "float", StringComparison.InvariantCultureIgnoreCase ) )
            {
                return typeof ( float );
            }

            if ( string.Equals( simpleName, "int", StringComparison.InvariantCultureIgnoreCase ) )
            {
                return typeof ( int );
            }

            if ( string.Equals( simpleName, "uint", StringComparison.InvariantCultureIgnoreCase ) )
            {
                return typeof ( uint );
            }

            if ( string.Equals( simpleName, "long", StringComparison.InvariantCultureIgnoreCase ) )
            {
                return typeof ( long );
            }

            if ( string.Equals( simpleName, "ulong", StringComparison.InvariantCultureIgnoreCase ) )
            {
                return typeof ( ulong );
            }

            if ( string.Equals( simpleName, "object", StringComparison.InvariantCultureIgnoreCase ) )
            {
                return typeof ( object );
            }

            if ( string.Equals( simpleName, "short", StringComparison.InvariantCultureIgnoreCase ) )
            {
                return typeof ( short );
            }

            if ( string.Equals( simpleName, "ushort", StringComparison.InvariantCultureIgnoreCase ) )
            {
                return typeof ( ushort );
            }

            return string.Equals( simpleName, "string", StringComparison.InvariantCultureIgnoreCase )
                ? typeof ( string )
                : null;
        }

        /// <summary>
        /// Returns the component types of a System.Tuple with one to eight type parameters, and
        /// null for any other type, including ValueTuple. For the eight-parameter form, the last
        /// entry is the nested rest tuple as it stands, not flattened. The type must not be null.
        /// </summary>
        public static IList<Type> GetTupleType( this Type type )
        {
            if ( type.IsGenericType )
            {
                var genericTypeDef = type.GetGenericTypeDefinition();
                if ( genericTypeDef == typeof ( Tuple<> ) || genericTypeDef == typeof ( Tuple<,> ) ||
                     genericTypeDef == typeof ( Tuple<,,> ) ||
                     genericTypeDef == typeof ( Tuple<,,,> ) ||
                     genericTypeDef == typeof ( Tuple<,,,,> ) || genericTypeDef == typeof ( Tuple<,,,,,> ) ||
                     genericTypeDef == typeof ( Tuple<,,,,,,> ) ||
                     genericTypeDef == typeof ( Tuple<,,,,,,,> ) ||
                     genericTypeDef == typeof ( Tuple<,,,,,,,> ) )
                {
                    return type.GetGenericArguments();
                }
            }

            return null;
        }

        /// <summary>
        /// Merges a reflected member into an existing parsed member when GetNamespace reports the
        /// same origin for both. A group is changed in place by adding to its MemberInfos, and the
        /// same group is returned. A single member is replaced by a new two-member group. A
        /// different origin, any other kind, or a null other returns parsedType unchanged.
        /// </summary>
        public static IParsedType Join( this IParsedType parsedType, IReflectedMemberInfo other )
        {
            if ( other == null )
            {
                return parsedType;
            }

            switch ( parsedType )
            {
                case IReflectedMemberGroup group:
                    if ( GetNamespace( group.First ) == GetNamespace( other.MemberInfo ) )
                    {
                        group.MemberInfos.Add( other.MemberInfo );
                    }

                    break;
                case ReflectedMemberInfo reflectedMemberInfo
                    when GetNamespace( reflectedMemberInfo.MemberInfo ) == GetNamespace( other.MemberInfo ):
                    return new ReflectedMemberGroup( new List<MemberInfo>
                        { reflectedMemberInfo.MemberInfo, other.MemberInfo } );
            }

            return parsedType;
        }

        /// <summary>
        /// Looks a name up on a CLR type. Direct members come first, then, in static mode, public
        /// statics on base classes. After that come public nested types and finally the type's
        /// interfaces.
        /// </summary>
        public static IParsedType ResolveName( this Type type, string name, bool isStatic )
        {
            if ( type == null )
            {
                return null;
            }

            // In instance mode GetMember uses its default flags, which cover public static as well
            // as instance members. Static mode limits the lookup to public statics.
            var members = isStatic
                ? type.GetMember( name, BindingFlags.Static | BindingFlags.Public )
                : type.GetMember( name );

            if ( members.Length != 0 )
            {
                return ReflectedMemberInfo.Create( members );
            }

            if ( isStatic )
            {
                // Reflection does not return inherited static members without FlattenHierarchy, so
                // static lookups climb the base classes by hand.
                for ( var baseType = type.BaseType; baseType != null; baseType = baseType.BaseType )
                {
                    members = baseType.GetMember( name, BindingFlags.Static | BindingFlags.Public );
                    if ( members.Length != 0 )
                    {
                        return ReflectedMemberInfo.Create( members );
                    }
                }
            }

            var nestedType = type.GetNestedType( name, BindingFlags.Public );
            if ( nestedType != null )
            {
                return new ReflectedMemberInfo( nestedType, null, true );
            }

            Type iFoundType = null;
            IParsedType iFound = null;
            // Interface members are not returned by GetMember on a derived interface, so each
            // inherited interface is searched recursively. A later match replaces the earlier one
            // only when its interface derives from the earlier one's, so more derived interfaces
            // win.
            foreach ( var iType in type.GetInterfaces() )
            {
                var resolved = ResolveName( iType, name, isStatic );
                if ( resolved == null )
                {
                    continue;
                }

                if ( iFoundType != null && !iFoundType.IsAssignableFrom( iType ) )
                {
                    continue;
                }

                iFoundType = iType;
                iFound = resolved;
            }

            return iFound;
        }

        /// <summary>
        /// Map-aware form of the lookup above. Matches are wrapped with the generic type map. It
        /// searches only the type's own members and public nested types: no base-class walk and no
        /// interface search.
        /// </summary>
        public static IParsedType ResolveName( this Type type, string name, bool isStatic,
            IDictionary<Type, IParsedType> genericTypeMap )
        {
            if ( type == null )
            {
                return null;
            }

            var members = isStatic
                ? type.GetMember( name, BindingFlags.Static | BindingFlags.Public )
                : type.GetMember( name );

            if ( members.Length != 0 )
            {
                return ReflectedGenericMemberInfo.Create( members, genericTypeMap );
            }

            var nestedType = type.GetNestedType( name, BindingFlags.Public );
            return nestedType != null ? new ReflectedGenericMemberInfo( nestedType, genericTypeMap ) : null;
        }

        /// <summary>
        /// True for any enumerable type except string and types string is assignable to. Example:
        /// List&lt;int&gt; is true, but IEnumerable and IEnumerable&lt;char&gt; are false because a
        /// string fits them.
        /// </summary>
        public static bool IsListType( Type type )
        {
            return type != null && !type.IsAssignableFrom( typeof ( string ) ) && typeof ( System.Collections.IEnumerable ).IsAssignableFrom( type );
        }

        /// <summary>
        /// Membership test only; char and bool are not in the array and count as non-numeric.
        /// </summary>
        public static bool IsNumericType( Type type )
        {
            return Array.IndexOf( NumericTypes, type ) >= 0;
        }

        #endregion

        #region Non-Public Methods

        /// <summary>
        /// Splits a dotted path into its parts. Example: "a.b.c" gives three parts. Null gives an
        /// empty array.
        /// </summary>
        internal static string[] GetDottedName( this string name )
        {
            return name?.Split( '.' ) ?? new string[0];
        }

        /// <summary>
        /// Joins the names along the parent chain with dots. Example: proxy "c" under "b" under "a"
        /// gives "a.b.c". A parent whose path is empty gives just the proxy's own name.
        /// </summary>
        internal static string GetFullPath( this IImportProxy proxy )
        {
            if ( proxy == null )
            {
                return string.Empty;
            }

            var path = proxy.Parent?.GetFullPath();
            return string.IsNullOrEmpty( path ) ? proxy.Name : path + "." + proxy.Name;
        }

        /// <summary>
        /// Converts operator values by matching names one to one. Any PythonOperator value not
        /// listed here throws ArgumentOutOfRangeException.
        /// </summary>
        internal static IronPythonOperator GetInternal( this PythonOperator op )
        {
            switch ( op )
            {
                case PythonOperator.None:
                    return IronPythonOperator.None;
                case PythonOperator.Not:
                    return IronPythonOperator.Not;
                case PythonOperator.Pos:
                    return IronPythonOperator.Pos;
                case PythonOperator.Invert:
                    return IronPythonOperator.Invert;
                case PythonOperator.Negate:
                    return IronPythonOperator.Negate;
                case PythonOperator.Add:
                    return IronPythonOperator.Add;
                case PythonOperator.Subtract:
                    return IronPythonOperator.Subtract;
                case PythonOperator.Multiply:
                    return IronPythonOperator.Multiply;
                case PythonOperator.TrueDivide:
                    return IronPythonOperator.TrueDivide;
                case PythonOperator.Mod:
                    return IronPythonOperator.Mod;
                case PythonOperator.BitwiseAnd:
                    return IronPythonOperator.BitwiseAnd;
                case PythonOperator.BitwiseOr:
                    return IronPythonOperator.BitwiseOr;
                case PythonOperator.Xor:
                    return IronPythonOperator.Xor;
                case PythonOperator.LeftShift:
                    return IronPythonOperator.LeftShift;
                case PythonOperator.RightShift:
                    return IronPythonOperator.RightShift;
                case PythonOperator.Power:
                    return IronPythonOperator.Power;
                case PythonOperator.FloorDivide:
                    return IronPythonOperator.FloorDivide;
                case PythonOperator.LessThan:
                    return IronPythonOperator.LessThan;
                case PythonOperator.LessThanOrEqual:
                    return IronPythonOperator.LessThanOrEqual;
                case PythonOperator.GreaterThan:
                    return IronPythonOperator.GreaterThan;
                case PythonOperator.GreaterThanOrEqual:
                    return IronPythonOperator.GreaterThanOrEqual;
                case PythonOperator.Equal:
                    return IronPythonOperator.Equal;
                case PythonOperator.NotEqual:
                    return IronPythonOperator.NotEqual;
                case PythonOperator.In:
                    return IronPythonOperator.In;
                case PythonOperator.NotIn:
                    return IronPythonOperator.NotIn;
                case PythonOperator.IsNot:
                    return IronPythonOperator.IsNot;
                case PythonOperator.Is:
                    return IronPythonOperator.Is;
                default:
                    throw new ArgumentOutOfRangeException( nameof ( op ), op, null );
            }
        }

        /// <summary>
        /// Wraps each target overload of a built-in function in its own function object, named by
        /// __name__ or else the target's method name. Targets whose wrapper throws are skipped. One
        /// survivor is returned alone, several are grouped under the given name, and none or null
        /// Targets give null.
        /// </summary>
        internal static IPythonFunctionBase GetParsedType( this BuiltinFunction builtinFunction, string name )
        {
            if ( builtinFunction.Targets == null )
            {
                return null;
            }

            var builtInFunctions = new List<IPythonFunction>();
            foreach ( var methodBase in builtinFunction.Targets )
            {
                try
                {
                    var marker = new PythonBuiltInFunction( builtinFunction.__name__ ?? methodBase.Name, methodBase,
                        builtinFunction.__doc__ );
                    builtInFunctions.Add( marker );
                }
                catch
                {
                    // ignored
                }
            }

            if ( builtInFunctions.Count == 1 )
            {
                return builtInFunctions.First();
            }

            return builtInFunctions.Count > 0 ? new PythonFunctionGroup( name, builtInFunctions ) : null;
        }
        #endregion

        #region Nested Types

        /// <summary>
        /// Operator set that GetInternal converts into. That conversion goes by name, so its
        /// members must keep names that match the PythonOperator values it handles.
        /// </summary>
        public enum IronPythonOperator
        {
            None,
            Not,
            Pos,
            Invert,
            Negate,
            Add,
            Subtract,
            Multiply,
            Divide,
            TrueDivide,
            Mod,
            BitwiseAnd,
            BitwiseOr,
            Xor,
            LeftShift,
            RightShift,
            Power,
            FloorDivide,
            LessThan,
            LessThanOrEqual,
            GreaterThan,
            GreaterThanOrEqual,
            Equal,
            NotEqual,
            In,
            NotIn,
            IsNot,
            Is
        }

        #endregion
    }
}
