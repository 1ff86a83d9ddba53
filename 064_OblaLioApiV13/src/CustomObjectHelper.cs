using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace OblaLio.Api.V13
{
    internal static class CustomObjectHelper
    {
        public static void GetFields(this CustomObject custom, string valueName, object data,
                                     ICollection<FieldInfo> fields)
        {
            // Stored values are read inside an AutoKeepAliveBlock.
            using (new AutoKeepAliveBlock())
            {
                IDictionary<string, object> values = CustomObjectStatic.Instance.GetFields(custom, valueName);

                // With nothing stored, data is left exactly as it came in.
                if (values.Count == 0)
                    return;

                foreach (FieldInfo info in fields)
                {
                    object value;
                    // Fields with no stored entry keep their current values.
                    if (values.TryGetValue(info.Name, out value))
                        SetFieldValue(data, info, value);
                }
            }
        }

        public static void SetFields(this CustomObject custom, string valueName, object data,
                                     ICollection<FieldInfo> fields)
        {
            // Field names become the keys, so each entry is stored under its field's name.
            var values = fields.ToDictionary(info => info.Name, info => GetFieldValue(data, info));
            CustomObjectStatic.Instance.SetFields(custom, valueName, values);
        }

        private static object GetFieldValue(object data, FieldInfo info)
        {
            object value = info.GetValue(data);

            if (value == null)
                return null;

            Type type = info.FieldType;
            // Arrays are stored as they are.
            if (type.IsArray)
                return value;

            // Other collections are stored as arrays of their element type. For example, a
            // List<int> holding 1 and 2 is stored as an int[] of length 2.
            Type interfaceType = GetCollectionInterface(type);
            if (interfaceType != null)
            {
                int count = (int)interfaceType.GetProperty("Count").GetValue(value, null);
                Array array = Array.CreateInstance(interfaceType.GetGenericArguments()[0], count);
                interfaceType.GetMethod("CopyTo").Invoke(value, new object[] { array, 0 });
                return array;
            }

            return value;
        }

        private static void SetFieldValue(object data, FieldInfo info, object value)
        {
            if (value != null)
            {
                Type valueType = value.GetType();

                if (valueType.IsArray)
                {
                    var array = (Array) value;

                    Type fieldType = info.FieldType;
                    if (fieldType.IsArray)
                    {
                        // Stored arrays can come back as object[]. They are rebuilt with the
                        // field's element type so that SetValue accepts them.
                        if (valueType.GetElementType() == typeof (object))
                        {
                            Type elementType = fieldType.GetElementType();
                            Array typedArray = Array.CreateInstance(elementType, array.Length);

                            // For an array of arrays, each inner array is retyped. Only one level
                            // of nesting is handled.
                            if (elementType.IsArray)
                            {
                                for (int index = 0; index < array.Length; index++)
                                {
                                    var existing = (Array) array.GetValue(index);
                                    if (existing == null)
                                        continue;
                                    var copy = Array.CreateInstance(elementType.GetElementType(), existing.Length);
                                    Array.Copy(existing, copy, existing.Length);
                                    typedArray.SetValue(copy, index);
                                }
                            }
                            else
                            {
                                Array.Copy(array, typedArray, array.Length);
                            }
                            value = typedArray;
                        }
                    }
                    else
                    {
                        Type interfaceType = GetCollectionInterface(fieldType);
                        if (interfaceType != null)
                        {
                            // An existing collection is cleared and refilled, so other references
                            // to it see the new contents.
                            object field = info.GetValue(data);
                            if (field == null)
                            {
                                ConstructorInfo constructor = fieldType.GetConstructor(Collections.EmptyArray<Type>.Default);
                                // A collection type with no parameterless constructor cannot be
                                // created, so the field is left unchanged.
                                if (constructor == null)
                                    return;

                                field = constructor.Invoke(Collections.EmptyArray<object>.Default);
                                info.SetValue(data, field);
                            }
                            else
                            {
                                interfaceType.GetMethod("Clear").Invoke(field, Collections.EmptyArray<object>.Default);
                            }

                            MethodInfo add = interfaceType.GetMethod("Add");
                            Type type = interfaceType.GetGenericArguments()[0];
                            // Dictionary-like collections take KeyValuePair elements. These are
                            // rebuilt from the stored pairs using the element's own key and value
                            // types.
                            ConstructorInfo pairConstructor = type.IsGenericType &&
                                                              type.GetGenericTypeDefinition() ==
                                                              typeof (KeyValuePair<,>)
                                                                  ? type.GetConstructor(type.GetGenericArguments())
                                                                  : null;

                            foreach (object item in array)
                            {
                                object wrapper;
                                if (pairConstructor == null)
                                {
                                    wrapper = item;
                                }
                                else
                                {
                                    // Each stored item is expected to be a KeyValuePair<object,
                                    // object>. Pairs with a null key are dropped.
                                    var pair = (KeyValuePair<object, object>) item;
                                    if (pair.Key == null)
                                        continue;

                                    wrapper = pairConstructor.Invoke(new[] {pair.Key, pair.Value});
                                }
                                add.Invoke(field, new[] {wrapper});
                            }

                            return;
                        }
                    }
                }
            }

            // Nulls, non-array values, and arrays going into fields that are neither arrays nor
            // collections are all assigned directly.
            info.SetValue(data, value);
        }

        private static Type GetCollectionInterface(Type fieldType)
        {
            // Returns the first generic ICollection<> among the type's interfaces, or null when
            // the type implements none.
            return fieldType.GetInterfaces().FirstOrDefault(interfaceType => interfaceType.IsGenericType && interfaceType.GetGenericTypeDefinition() == typeof(ICollection<>));
        }
    }
}
