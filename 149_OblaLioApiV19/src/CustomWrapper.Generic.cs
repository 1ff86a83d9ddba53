using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using OblaLio.Collections;
using OblaLio.Drawing;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// TWrapper must be the concrete subclass itself, so each wrapper type gets its own static
    /// field lists and its own subject-to-wrapper cache.
    /// </summary>
    public abstract class CustomWrapper<TWrapper> : CustomWrapper, ICustomWrapperInternal
        where TWrapper : CustomWrapper<TWrapper>
    {
        private static CustomWrapperStatic factory;

        /// <summary>
        /// Created lazily on first use; the check is not locked.
        /// </summary>
        private static CustomWrapperStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<CustomWrapperStatic>()); }
        }

        /// <summary>
        /// Maps each custom object to its single wrapper instance. Weak entries let wrappers go
        /// once their subjects are collected.
        /// </summary>
        private static readonly WeakDictionary<CustomObject, TWrapper> subjectToWrapper =
            new WeakDictionary<CustomObject, TWrapper>(default(CompactionPolicy), 50);

        // The use of static initializers is to ensure that these are set before the constructor is called,
        // at which point we may need to use reflection to determine the serializable fields if 
        // we are called from unmanaged code.         
        public static readonly String Type = typeof(TWrapper).FullName;
        static readonly FieldInfo[] serializableFields;
        static readonly PropertyInfo[] validationProperties;
        static readonly IDictionary<String, MethodInfo> validateMethods;

        /// <summary>
        /// Walks from TWrapper up to this class, so fields declared on CustomWrapper and on this
        /// class are never serialized. Fields marked NonSerialized and DerivedValue fields are
        /// skipped.
        /// </summary>
        static CustomWrapper()
        {
            var serializableLazy = new LazyList<FieldInfo>();
            var validationLazy = new LazyList<PropertyInfo>();
            validateMethods = new Dictionary<string, MethodInfo>();
            Type typeOfNonSerialized = typeof(NonSerializedAttribute);
            Type typeOfDerivedValue = typeof(DerivedValue<,>);
            for (Type type = typeof(TWrapper); type != typeof(CustomWrapper<TWrapper>); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
                {
                    if(Attribute.IsDefined(field, typeOfNonSerialized))
                        continue;
                    Type fieldType = field.FieldType;
                    if (fieldType.IsGenericType && fieldType.GetGenericTypeDefinition() == typeOfDerivedValue)
                        continue;
                    serializableLazy.Add(field);
                } 
                // A property takes part in validation only if a public "Validate" + name method
                // exists on the same type, returns bool and takes one parameter that fits the
                // property type. A second type in the chain declaring the same property name makes
                // Dictionary.Add throw.
                foreach (PropertyInfo property in type.GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
                {
                    Type propertyType = property.PropertyType;
                    if (propertyType.IsGenericType && propertyType.GetGenericTypeDefinition() == typeOfDerivedValue)
                        continue;
                    String methodName = "Validate" + property.Name;
                    MethodInfo methodInfo = type.GetMethod(methodName);
                    if(methodInfo == null)
                        continue;
                    if (!TypeHelper.IsType<Boolean>(methodInfo.ReturnType))
                        continue;
                    ParameterInfo[] parameters = methodInfo.GetParameters();
                    if (parameters.Length != 1 || !TypeHelper.IsType(parameters[0].ParameterType, propertyType))
                        continue;
                    validationLazy.Add(property);
                    validateMethods.Add(property.Name, methodInfo);
                }
            }
            serializableFields = serializableLazy.ToArray();
            validationProperties = validationLazy.ToArray();
        }

        protected sealed override ICollection<FieldInfo> SerializableFields
        {
            get { return serializableFields; }
        }

        protected sealed override ICollection<PropertyInfo> ValidationProperties
        {
            get { return validationProperties; }
        }

        protected sealed override IDictionary<string, MethodInfo> ValidateMethods
        {
            get { return validateMethods; }
        }

        /// <summary>
        /// Constructs a wrapper around an existing, unattached <see cref="CustomObject"/>. This is used when responding to UI call 
        /// back methods and from <see cref="Part.ApplyRecipe"/>.
        /// </summary>
        protected CustomWrapper(CustomObject subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Constructs a custom object.
        /// </summary>
        /// <param name="parent"></param>
        protected CustomWrapper(ICustomObjectParentMaster parent)
            : this(CustomObjectStatic.Instance.Create(parent, Type, true))
        {
        }

        /// <summary>
        /// When persist is false, that flag is passed to Create in place of true.
        /// </summary>
        protected CustomWrapper(ICustomObjectParentMaster parent, bool persist)
            : this(CustomObjectStatic.Instance.Create(parent, Type, persist))
        {
        }

        /// <summary>
        /// Subclass constructors that create a new subject should call this so that GetWrapper
        /// returns this same instance, and so the initial field values are written to the subject.
        /// </summary>
        protected void Initialize()
        {
            subjectToWrapper.Add(Subject, (TWrapper)this);
            SetData();
        }

        /// <summary>
        /// Gets the wrapper for a custom object of this type.
        /// </summary>
        /// <param name="subject"></param>
        /// <returns>The wrapper, or null if the custom object is null or of another type.</returns>
        public static TWrapper GetWrapper(CustomObject subject)
        {
            if (subject == null)
                return default(TWrapper);
            // The type name is compared with this class's own Type, so asking a different wrapper
            // class for a subject returns null rather than a wrapper built for the wrong type.
            if (subject.Type != Type)
                return default(TWrapper);
            return DemandWrapper(subject);
        }

        internal static TWrapper DemandWrapper(CustomObject subject)
        {
            // Locking keeps lookup and creation atomic, so two threads cannot build two wrappers
            // for one subject.
            lock(subjectToWrapper)
            {
                TWrapper wrapper = subjectToWrapper.DemandValue(subject, CreateWrapper);
                wrapper.GetData();
                return wrapper;
            }
        }

        private static TWrapper CreateWrapper(CustomObject subject)
        {
            // Looks for a constructor taking a CustomObject with any visibility, so subclasses
            // must declare one, as the protected base constructor does.
            ConstructorInfo constructorInfo = typeof(TWrapper).GetConstructor(BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(CustomObject) }, null);
            try
            {
                return (TWrapper)constructorInfo.Invoke(new object[] { subject });
            }
            catch (TargetInvocationException exception)
            {
                // A cancellation from inside the constructor is rethrown without its wrapper so
                // callers can catch OperationCanceledException directly. Other failures keep the
                // TargetInvocationException.
                if (exception.InnerException is OperationCanceledException)
                    throw exception.InnerException;
                throw;
            }
        }

        /// <summary>
        /// Refreshes only wrappers that already exist; it never creates one.
        /// </summary>
        internal static void UpdateWrapperData(CustomObject subject)
        {
            TWrapper wrapper;
            if (subjectToWrapper.TryGetValue(subject, out wrapper))
                wrapper.GetData();
        }

        #region GetChildren

        public static ICollection<TWrapper> GetChildren(ICustomObjectParentMaster parent)
        {
            Argument.ObjectIsNotNull("parent", parent);
            return Static.GetChildren(Type, parent).Select(DemandWrapper).ToList();
        }
        #endregion

        #region Object Members

        /// <summary>
        /// Two wrappers are equal when they wrap the same subject, even if they are different
        /// instances.
        /// </summary>
        public static bool operator ==(CustomWrapper<TWrapper> a, CustomWrapper<TWrapper> b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                return false;
            return a.Subject == b.Subject;
        }

        public static bool operator !=(CustomWrapper<TWrapper> a, CustomWrapper<TWrapper> b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return this == other as CustomWrapper<TWrapper>;
        }

        /// <summary>
        /// Hashes on the subject so it agrees with the equality defined above.
        /// </summary>
        public override int GetHashCode()
        {
            return Subject.GetHashCode();
        }
        #endregion

        /// <summary>
        /// This is an optimization to allow an object instance to Copy with out serializing.  If this function returns a 
        /// non-nullable instance, it will be called instead of serializing and deserializing.  If multiple instances of custom objects are dragged around
        /// the UI you may see this called repeatedly.  The subject of the new instance MUST NOT be set within this function.
        /// </summary>
        /// <returns></returns>
        public virtual TWrapper Copy()
        {
            return null;
        }

        CustomWrapper ICustomWrapperInternal.Copy()
        {
            return Copy();
        }
        
    }
}
