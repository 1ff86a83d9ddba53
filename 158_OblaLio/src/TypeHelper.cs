using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace OblaLio
{
    /// <summary>
    /// Type tests and the construction delegates the serializer caches per type.
    /// </summary>
    public static class TypeHelper
    {
        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// True if the type is T or derives from or implements it; false for null.
        /// </summary>
        public static bool IsType<T>(this Type type)
        {
            return type != null && typeof(T).IsAssignableFrom(type);
        }

        /// <summary>
        /// True if the object is a T; false for null.
        /// </summary>
        public static bool IsType<T>(this object obj)
        {
            return obj is T;
        }

        /// <summary>
        /// True if the type is baseType or derives from or implements it; false for null.
        /// </summary>
        public static bool IsType(Type type, Type baseType)
        {
            return type != null && baseType != null && baseType.IsAssignableFrom(type);
        }

        /// <summary>
        /// True if the object is of the type; false for null.
        /// </summary>
        public static bool IsType(this object obj, Type type)
        {
            return obj != null && IsType(obj.GetType(), type);
        }

        /// <summary>
        /// The public properties of the object's type.
        /// </summary>
        public static ICollection<PropertyInfo> GetProperties(object obj)
        {
            Argument.IsNotNull(nameof(obj), obj);
            return obj.GetType().GetProperties();
        }

        /// <summary>
        /// Reads the public, readable, non-indexed property of that name from the object; false when
        /// there is none or its getter throws.
        /// </summary>
        public static bool TryGetPropertyValue(object obj, string propertyName, out object value)
        {
            foreach (PropertyInfo property in GetProperties(obj))
            {
                if (property.Name != propertyName || !property.CanRead || property.GetIndexParameters().Length != 0)
                    continue;
                try
                {
                    value = property.GetValue(obj, null);
                    return true;
                }
                catch (TargetInvocationException)
                {
                    break;
                }
            }
            value = null;
            return false;
        }

        /// <summary>
        /// Reads the static, readable, non-indexed property of that name from the type, public or
        /// not; false when there is none or its getter throws.
        /// </summary>
        public static bool TryGetStaticPropertyValue(this Type type, string propertyName, out object value)
        {
            PropertyInfo property = type.GetProperty(propertyName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            if (property != null && property.CanRead && property.GetIndexParameters().Length == 0)
            {
                try
                {
                    value = property.GetValue(null, null);
                    return true;
                }
                catch (TargetInvocationException)
                {
                }
            }
            value = null;
            return false;
        }

        public static bool IsString(Type type)
        {
            return type == typeof(string);
        }

        /// <summary>
        /// The type's name without its namespace, generic arguments written out in angle brackets
        /// (List&lt;Int32&gt; rather than List`1).
        /// </summary>
        public static string GetSimpleName(this Type type)
        {
            if (!type.IsGenericType)
                return type.Name;
            string name = type.Name;
            int tick = name.IndexOf('`');
            if (tick >= 0)
                name = name.Substring(0, tick);
            Type[] arguments = type.GetGenericArguments();
            string[] argumentNames = new string[arguments.Length];
            for (int i = 0; i < arguments.Length; i++)
                argumentNames[i] = GetSimpleName(arguments[i]);
            return name + "<" + string.Join(", ", argumentNames) + ">";
        }

        /// <summary>
        /// The type's name as a script writes it: without its namespace, generic arguments written out
        /// in square brackets (List[Int32]).
        /// </summary>
        public static string GetSimpleNameScript(this Type type)
        {
            return type.GetSimpleName().Replace('<', '[').Replace('>', ']');
        }

        /// <summary>
        /// The name the feature track shows for a type (a block named after its return type, the type before a
        /// parameter's name): the simple name.
        /// </summary>
        public static string GetNameFeatureTrack(Type type)
        {
            return type.GetSimpleName();
        }

        /// <summary>
        /// True for a type that can have instances of its own: a class or struct that is not abstract
        /// and not an open generic.
        /// </summary>
        public static bool IsCreatableType(Type type)
        {
            return type != null && !type.IsAbstract && !type.IsInterface && !type.ContainsGenericParameters;
        }

        /// <summary>
        /// True if an instance of instanceType can be held by a member of memberType.
        /// </summary>
        public static bool DoesMemberMatchType(Type memberType, Type instanceType)
        {
            return IsType(instanceType, memberType);
        }

        [Conditional("DEBUG")]
        public static void AssertIsType<T>(Type type)
        {
            Debug.Assert(IsType<T>(type), "Type is not " + typeof(T).Name);
        }

        /// <summary>
        /// Creates an instance through the constructor, of any visibility, that takes the arguments.
        /// </summary>
        public static object CreateInstance(this Type type, params object[] args)
        {
            return Activator.CreateInstance(type, AnyInstance, null, args, null);
        }

        /// <summary>
        /// A delegate calling the type's constructor that takes (A1, A2), of any visibility; null if
        /// the type has none.
        /// </summary>
        public static TwoArgumentConstructor<A1, A2> DoGetTwoArgumentConstructor<A1, A2>(Type type)
        {
            ConstructorInfo constructor = type.GetConstructor(AnyInstance, null, new[] { typeof(A1), typeof(A2) }, null);
            if (constructor == null)
                return null;
            return (arg1, arg2) => constructor.Invoke(new object[] { arg1, arg2 });
        }

        /// <summary>
        /// A delegate creating a one-dimensional array of the element type with the given length.
        /// </summary>
        public static OneArgumentConstructor<int> DoGetOneDimensionalArrayConstructor(Type elementType)
        {
            return length => Array.CreateInstance(elementType, length);
        }

        /// <summary>
        /// A delegate calling the type's parameterless constructor, of any visibility, and then the
        /// instance methods marked with the attribute that take one TArg, with the argument given;
        /// null if the type has no parameterless constructor.
        /// </summary>
        public static OneArgumentConstructor<TArg> DoGetParameterlessConstructorWithCallbackAttributes<TArg>(Type type, Type attributeType)
        {
            ConstructorInfo constructor = type.GetConstructor(AnyInstance, null, Type.EmptyTypes, null);
            if (constructor == null)
                return null;

            var callbacks = new System.Collections.Generic.List<MethodInfo>();
            for (Type t = type; t != null; t = t.BaseType)
            {
                foreach (MethodInfo method in t.GetMethods(AnyInstance | BindingFlags.DeclaredOnly))
                {
                    ParameterInfo[] parameters = method.GetParameters();
                    if (method.IsDefined(attributeType, false) && parameters.Length == 1 && parameters[0].ParameterType == typeof(TArg))
                        callbacks.Insert(0, method);
                }
            }

            return arg =>
            {
                object instance = constructor.Invoke(null);
                foreach (MethodInfo callback in callbacks)
                    callback.Invoke(instance, new object[] { arg });
                return instance;
            };
        }

        /// <summary>
        /// A delegate that reads the named public property (or, without one, the public field) of
        /// obj as a T, as the settings read a value by its name. A name that obj's type does not have
        /// throws MissingMemberException.
        /// </summary>
        public static Func<T> GetMemberGetDelegate<T>(object obj, string name)
        {
            Type type = obj.GetType();
            PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            if (property != null && property.CanRead && property.GetIndexParameters().Length == 0)
                return () => (T)property.GetValue(obj, null);

            FieldInfo field = type.GetField(name, BindingFlags.Public | BindingFlags.Instance);
            if (field != null)
                return () => (T)field.GetValue(obj);

            throw new MissingMemberException(type.FullName, name);
        }

        /// <summary>
        /// The name a script imports the type by: without its namespace and without generic arguments (List for
        /// List`1).
        /// </summary>
        public static string GetSimpleNameNoGenScript(this Type type)
        {
            string name = type.Name;
            int tick = name.IndexOf('`');
            return tick >= 0 ? name.Substring(0, tick) : name;
        }

        /// <summary>
        /// The type a script gets back from the method.
        /// </summary>
        public static Type GetReturnTypeScript(this MethodInfo method)
        {
            return method.ReturnType;
        }
    }
}
