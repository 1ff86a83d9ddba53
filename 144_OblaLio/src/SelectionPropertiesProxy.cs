using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected objects as the properties panel shows them, read only, under
    /// the proxy's category: numbers as numbers, the others as their text; a value that differs between
    /// the selected objects is shown empty. The proxies PropertiesHelper builds add their rows here.
    /// </summary>
    public abstract class SelectionPropertiesProxy<T> : DynamicPropertyList
    {
        readonly T[] items;

        protected SelectionPropertiesProxy(IEnumerable<T> items)
        {
            this.items = items.Where(i => i != null).ToArray();
        }

        protected abstract string Category { get; }

        protected void Add(string name, string journalName, Type type, Func<T, object> get)
        {
            Properties.Add(new PropertyData
            {
                Name = name,
                CategoryAttribute = Category,
                TypeName = type.AssemblyQualifiedName,
                JournalName = journalName,
                GetterDelegate = () =>
                {
                    var values = items.Select(get).Distinct().ToArray();
                    object value = values.Length == 1 ? values[0] : null;
                    return value != null && type == typeof(string) ? value.ToString() : value;
                }
            });
        }
    }
}
