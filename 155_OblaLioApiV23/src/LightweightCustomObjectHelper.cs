using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Collections;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Moves a wrapper's fields to and from the stored custom object through reflection.
    /// Collections are stored as arrays and rebuilt when read back.
    /// </summary>
    internal static class LightweightCustomObjectHelper
    {
        public static void GetFields(this LightweightCustomObject custom, string valueName, object data, ICollection<FieldInfo> fields)
        {
            // Keeps objects alive while the stored values are read and applied.
            using (new AutoKeepAliveBlock())
            {
                var savedFields = LightweightCustomObjectStatic.Instance.GetFields(custom, valueName);
                // With nothing stored, the fields keep their current values.
                if (savedFields.Count == 0)
                    return;

                foreach (var info in fields)
                {
                    object value;
                    // Only fields with a stored entry are written. The others keep their current
                    // values.
                    if (savedFields.TryGetValue(info.Name, out value))
                        SetFieldValue(data, info, value);
                }
            }
        }

        public static void SetFields(this LightweightCustomObject custom, string valueName, object data, ICollection<FieldInfo> fields)
        {
            // ToDictionary throws on duplicate field names, so the field list must have unique
            // names.
            var savedFields = fields.ToDictionary(info => info.Name, info =>  GetFieldValue(data, info));
            LightweightCustomObjectStatic.Instance.SetFields(custom, valueName, savedFields);
        }

        private static object GetFieldValue(object data, FieldInfo info)
        {
            var value = info.GetValue(data);
            if (value == null)
                return null;
            var type = info.FieldType;
            // Arrays are stored as they are.
            if (type.IsArray)
                return value;

            var collectionType = GetCollectionInterface(type);
            if (collectionType != null)
            {
                // Generic ICollection<T> members are called by reflection because T is not known
                // at compile time. For a List<int> holding 3 items this gives an int[3].
                var count = (int)collectionType.GetProperty("Count").GetValue(value, null);
                var arrayValue = Array.CreateInstance(collectionType.GetGenericArguments()[0], count);
                collectionType.GetMethod("CopyTo").Invoke(value, new object[] {arrayValue, 0});
                return arrayValue;
            }

            return value;
        }

        private static void SetFieldValue(object data, FieldInfo info, object value)
        {
            if (value != null)
            {
                var valueType = value.GetType();
                if (valueType.IsArray)
                {
                    var valueArray = (Array) value;
                    var fieldType = info.FieldType;
                    if (fieldType.IsArray)
                    {
                        // Only object[] values are retyped. A stored array whose element type is
                        // anything else is assigned as it is.
                        if (valueType.GetElementType() == typeof (object))
                        {
                            var elementType = fieldType.GetElementType();
                            var newValue = Array.CreateInstance(elementType, valueArray.Length);
                            // Jagged arrays are retyped one level deep. Deeper nesting is not
                            // converted.
                            if (elementType.IsArray)
                            {
                                for (var i = 0; i < valueArray.Length; i++)
                                {
                                    var itemArray = (Array) valueArray.GetValue(i);
                                    var newItem = Array.CreateInstance(elementType.GetElementType(), itemArray.Length);
                                    Array.Copy(itemArray, newItem, itemArray.Length);
                                    newValue.SetValue(newItem, i);
                                }
                            }
                            else
                                Array.Copy(valueArray, newValue, valueArray.Length);
                            value = newValue;
                        }
                    }
                    else
                    {
                        // Refills the existing collection in place so that other references to it
                        // keep seeing it.
                        var collectionType = GetCollectionInterface(fieldType);
                        if (collectionType != null)
                        {
                            var collection = info.GetValue(data);
                            if (collection == null)
                            {
                                var constructor = fieldType.GetConstructor(EmptyArray<Type>.Default);
                                // Without a parameterless constructor the field stays null and the
                                // stored values are dropped.
                                if (constructor == null)
                                    return;
                                collection = constructor.Invoke(EmptyArray<object>.Default);
                                info.SetValue(data, collection);
                            }
                            else
                                collectionType.GetMethod("Clear").Invoke(collection, EmptyArray<object>.Default);
                            var addMethod = collectionType.GetMethod("Add");
                            var genericArgType = collectionType.GetGenericArguments()[0];
                            // For dictionary-like collections each stored item is rebuilt as a
                            // KeyValuePair of the right generic type.
                            var keyValueConstructor = genericArgType.IsGenericType && genericArgType.GetGenericTypeDefinition() == typeof(KeyValuePair<,>)?genericArgType.GetConstructor(genericArgType.GetGenericArguments()):null;
                            foreach (var item in valueArray)
                            {
                                object correctItem;
                                if (keyValueConstructor != null)
                                {
                                    // This unboxing cast only succeeds if the stored item is a
                                    // boxed KeyValuePair<object, object>.
                                    var pair = (KeyValuePair<object, object>) item;
                                    // Entries with a null key are skipped.
                                    if (pair.Key == null)
                                        continue;
                                    correctItem = keyValueConstructor.Invoke(new[] { pair.Key, pair.Value});
                                }
                                else
                                    correctItem =item;
                                addMethod.Invoke(collection, new[] {correctItem});                                
                            }
                            // The collection has been filled in place and the field already
                            // refers to it, so the field is not reassigned here.
                            return;
                        }
                    }
                }
            }
            info.SetValue(data, value);
        }

        private static Type GetCollectionInterface(Type fieldType)
        {
            // Only the generic ICollection<T> counts. A type that implements only the non-generic
            // ICollection gives null.
            return fieldType.GetInterfaces().FirstOrDefault(interfaceType => interfaceType.IsGenericType && interfaceType.GetGenericTypeDefinition() == typeof(ICollection<>));
        }
    }
}
