/*
 * Wraps an already parsed type as a named proxy and classifies it once, in the constructor, into a
 * ProxyType kind and a usage filter. Python-side types take their filter from their name through
 * TypeHelper.GetFiltersPython. Reflected .NET types read their filter and custom filter name from
 * attributes on their reflection info and default to Source. Resolve returns the wrapped type
 * unchanged.
 */
using IronPythonTypeDerivationEngine.HelperTypes;

using JetBrains.Annotations;

using PythonDerivationContracts.Types;

using ScriptFoundation.Source;

using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Types
{
    /// <summary>
    ///     A type proxy which targets a type that is bound to a node.
    /// </summary>
    [PublicAPI]
    public class TypeProxy : INamedTypeProxy
    {
        /// <summary>
        /// The wrapped type, returned as it is by Resolve; its Name is copied once into Name at
        /// construction.
        /// </summary>
        private readonly IParsedType _type;

        /// <summary>
        ///     Initializes a new instance of the <see cref="TypeProxy" /> class.
        /// </summary>
        /// <param name="type">
        ///     The type.
        /// </param>
        public TypeProxy([NotNull] IParsedType type)
        {
            _type = type;
            Name = _type.Name;

            // The first matching case wins, so a type implementing several of these interfaces is
            // classified by the earliest one; for example, an IPythonType that is also an
            // IPythonMember becomes Class.
            switch (type)
            {
                case IPythonType _:
                    ProxyType = ProxyType.Class;
                    FilterType = TypeHelper.GetFiltersPython(_type.Name);
                    return;
                case IPythonFunction _:
                case IPythonFunctionGroup _:
                    ProxyType = ProxyType.Function;
                    FilterType = TypeHelper.GetFiltersPython(_type.Name);
                    return;
                case IImportProxy _:
                case IPythonModule _:
                    ProxyType = ProxyType.Module;
                    FilterType = TypeHelper.GetFiltersPython(_type.Name);
                    return;
                case IPythonMember _:
                    ProxyType = ProxyType.Variable;
                    FilterType = TypeHelper.GetFiltersPython(_type.Name);
                    return;
                // The attribute lookup yields a filter and a custom name as a pair; when it
                // returns null, the filter falls back to Source and no custom name is set.
                case IReflectedEnumType enumType:
                {
                    ProxyType = ProxyType.Enum;
                    var filters = TypeHelper.GetFiltersFromAttribute(enumType.FieldInfo);
                    CustomFilterName = filters?.Item2;
                    FilterType = filters?.Item1 ?? UsageFilter.Source;
                    return;
                }

                // Assembly imports and reflected namespaces are fixed to the Source filter and
                // read neither attributes nor names.
                case ReflectedAssemblyImport _:
                case IReflectedNamespace _:
                    ProxyType = ProxyType.Namespace;
                    FilterType = UsageFilter.Source;
                    return;
                case IReflectedMemberInfo ri:
                {
                    var filters = TypeHelper.GetFiltersFromAttribute(ri.MemberInfo);
                    CustomFilterName = filters?.Item2;
                    FilterType = filters?.Item1 ?? UsageFilter.Source;
                    // Here the proxy kind is derived from the MemberInfo by TypeHelper rather than
                    // being fixed in this switch.
                    ProxyType = TypeHelper.GetProxyType(ri.MemberInfo);
                    return;
                }

                case IReflectedMemberGroup group:
                {
                    // The group's kind follows its first member only: a Type gives Class, a
                    // PropertyInfo gives Property, and anything else gives Function.
                    if (group.First is System.Type)
                    {
                        ProxyType = ProxyType.Class;
                    }
                    else if (group.First is System.Reflection.PropertyInfo)
                    {
                        ProxyType = ProxyType.Property;
                    }
                    else
                    {
                        ProxyType = ProxyType.Function;
                    }

                    FilterType = UsageFilter.Source;

                    // Filters are merged across the members: the first non-empty custom name is
                    // kept, each non-null filter replaces the previous one, and the loop stops as
                    // soon as the current filter is Hidden. For example, members giving Source and
                    // then Hidden end as Hidden, and any later members are not inspected.
                    foreach (var info in group.MemberInfos)
                    {
                        var filters = TypeHelper.GetFiltersFromAttribute(info);
                        if (string.IsNullOrEmpty(CustomFilterName))
                        {
                            CustomFilterName = filters?.Item2;
                        }

                        FilterType = filters?.Item1 ?? FilterType;
                        if (FilterType == UsageFilter.Hidden)
                        {
                            return;
                        }
                    }

                    return;
                }

                // Unrecognized types are classed as Unknown but still get a name-based Python
                // filter.
                default:
                    FilterType = TypeHelper.GetFiltersPython(_type.Name);
                    ProxyType = ProxyType.Unknown;
                    return;
            }
        }

        /// <inheritdoc />
        public string CustomFilterName { get; set; }

        /// <inheritdoc />
        public UsageFilter FilterType { get; set; }

        /// <inheritdoc />
        public string Name { get; }

        /// <inheritdoc />
        public ProxyType ProxyType { get; }

        /// <inheritdoc />
        public IParsedType Resolve() => _type;
    }
}
