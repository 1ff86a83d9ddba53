using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace Melmedex.Toolkit.Wpf.Styles.ResourceKeys
{
    /// <summary>
    /// Provides access to <see cref="ComponentResourceKey"/>s defined by the current assembly that have associated <see cref="Type"/>s.
    /// </summary>
    public static class AssociatedTypes
    {
        /// <summary>
        /// Built once by the static constructor; a failure there makes the type unusable for the
        /// rest of the process.
        /// </summary>
        static readonly IDictionary<Type, IDictionary<Type, IList<ComponentResourceKey>>> _associations;

        static AssociatedTypes()
        {
            _associations = GetAssociations();
        }

        /// <summary>
        /// Gets the associated <see cref="Type"/>s and their associated <see cref="ComponentResourceKey"/> instances defined by the current assembly.
        /// </summary>
        /// <remarks>
        /// The resulting <see cref="IDictionary{TKey, TValue}"/> contains <see cref="Type"/> keys representing the types of the WPF controls.
        /// Its values are <see cref="Dictionary{TKey, TValue}"/> instances containing <see cref="ComponentResourceKey"/> keys with
        /// <see cref="List{T}"/> values containing the <see cref="ComponentResourceKey"/> instances defined for that control.
        /// </remarks>
        public static IDictionary<Type, IDictionary<Type, IList<ComponentResourceKey>>> Associations
        {
            get { return _associations; }
        }

        static IDictionary<Type, IDictionary<Type, IList<ComponentResourceKey>>> GetAssociations()
        {
            var associatedValueType = typeof(AssociatedValueAttribute);

            // Only types in this attribute's own namespace are scanned, so key classes placed
            // elsewhere are ignored.
            var associatedValueTypes =
                associatedValueType.Assembly.GetTypes()
                                    .Where(t => t.Namespace == associatedValueType.Namespace)
                                    .Where(t => t.IsDefined(typeof(AssociatedValueAttribute), false));

            var result = new Dictionary<Type, IDictionary<Type, IList<ComponentResourceKey>>>();

            foreach (var keyType in associatedValueTypes)
            {
                var attribute = keyType.GetCustomAttribute<AssociatedValueAttribute>();
                var valueType = attribute.ValueType;

                // Only public static fields of type ComponentResourceKey that also carry
                // AssociatedControls are mapped.
                var associatedKeys =
                    keyType.GetFields(BindingFlags.Public | BindingFlags.Static)
                            .Where(f => f.FieldType == typeof(ComponentResourceKey) && f.IsDefined(typeof(AssociatedControlsAttribute)));

                foreach (var associatedKey in associatedKeys)
                {
                    var controlTypes = associatedKey.GetCustomAttribute<AssociatedControlsAttribute>().ControlTypes;

                    GetAssociations((ComponentResourceKey)associatedKey.GetValue(null), valueType, controlTypes, ref result);
                }
            }

            return result;
        }

        /// <summary>
        /// The map is control type, then value type, then a list of keys; a key listed twice on one
        /// field is added twice.
        /// </summary>
        static void GetAssociations(ComponentResourceKey key, Type keyType, IEnumerable<Type> controlTypes, ref Dictionary<Type, IDictionary<Type, IList<ComponentResourceKey>>> result)
        {
            foreach (var controlType in controlTypes)
            {
                if (!result.ContainsKey(controlType))
                {
                    result[controlType] = new Dictionary<Type, IList<ComponentResourceKey>>();
                }

                var keyTypes = result[controlType];

                if (!keyTypes.ContainsKey(keyType))
                {
                    keyTypes[keyType] = new List<ComponentResourceKey>();
                }

                keyTypes[keyType].Add(key);
            }
        }
    }
}
