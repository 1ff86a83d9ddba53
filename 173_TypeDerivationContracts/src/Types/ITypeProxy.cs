/*
 * A proxy stands for a parsed type: Resolve yields it, ProxyType gives its kind, and its filter
 * name and usage filter can be changed.
 */
using ScriptFoundation.Source;
using System;

namespace TypeDerivationContracts.Types
{
    /// <summary>
    /// Values count up from zero for Variable in declaration order, so reordering members changes
    /// their numbers.
    /// </summary>
    public enum ProxyType
    {
        Variable,
        Function,
        Class,
        Enum,
        Event,
        Property,
        Field,
        Module,
        Namespace,
        Unknown,
        None,
        Instance,
        Value,
        Method,
        Type,
        TypeReference,
        Concrete,
        Keyword,
        Package,
        Static,
        Snippet
    }

    public interface ITypeProxy
    {
        string CustomFilterName { get; set; }
        UsageFilter FilterType { get; set; }
        ProxyType ProxyType { get; }
        IParsedType Resolve();
    }
}
