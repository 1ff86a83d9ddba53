/*
 * A generic base lets each wrapper class TWrapper scan its own class chain by reflection, once per
 * closed generic type, to find the instance fields to serialize and the properties that have a
 * matching Validate method, and exposes both through sealed overrides. Each wrapper is tied to one
 * CustomObject subject in a static dictionary. DemandWrapper reuses or builds the wrapper for a
 * subject and calls GetData on it. Derived constructors call Initialize to register the wrapper
 * and call SetData. Two wrappers are equal when they share the same subject instance.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Reflection;
using OblaLio.Collections;
using System.Linq;
using System.Diagnostics;

namespace OblaLio.Api.V23
{
    public abstract class CustomWrapper<TWrapper> : CustomWrapper, ICustomWrapperInternal where TWrapper : CustomWrapper<TWrapper>
    {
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
        /// Created through SingleCall.Create on first access and then kept in factory.
        /// </summary>
        private static CustomWrapperStatic Static {
            get
            {
                return factory ?? (factory = SingleCall.Create<CustomWrapperStatic>());
            }
        }

        /// <summary>
        /// Walks from TWrapper up through its base types and stops before
        /// CustomWrapper&lt;TWrapper&gt;, so each level adds only the members it declares. Fields
        /// marked NonSerialized or typed DerivedValue&lt;,&gt; are skipped. A property is kept only
        /// when a public method named "Validate" plus the property name passes the IsType check for
        /// bool and takes one parameter matching the property type. For example, property Age needs
        /// ValidateAge(int). A property name kept at two levels makes Dictionary.Add throw, which
        /// fails the type's initialization.
        /// </summary>
        static CustomWrapper()
        {
            LazyList<FieldInfo> fields = new LazyList<FieldInfo>();
            LazyList<PropertyInfo> properties = new LazyList<PropertyInfo>();
            validateMethods = new Dictionary<string, MethodInfo>();

            Type typeNotSerialized = typeof(NonSerializedAttribute);
            Type typeDerivedValue = typeof(DerivedValue<,>);
            for (Type type = typeof(TWrapper); type != typeof(CustomWrapper<TWrapper>); type = type.BaseType)
            {
                FieldInfo[] newFields = type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                foreach (FieldInfo field in newFields)
                    if (!Attribute.IsDefined(field, typeNotSerialized))
                    {
                        Type fieldType = field.FieldType;
                        if (!fieldType.IsGenericType || fieldType.GetGenericTypeDefinition() != typeDerivedValue)
                            fields.Add(field);
                    }

                PropertyInfo[] newProperties = type.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                foreach (PropertyInfo property in newProperties)
                {
                    Type propertyType = property.PropertyType;
                    if (!propertyType.IsGenericType || propertyType.GetGenericTypeDefinition() != typeDerivedValue)
                    {
                        string name = "Validate" + property.Name;
                        MethodInfo validate = type.GetMethod(name);
                        if (validate != null && validate.ReturnType.IsType<bool>())
                        {
                            ParameterInfo[] parameters = validate.GetParameters();
                            if (parameters.Length == 1 && parameters[0].ParameterType.IsType(propertyType))
                            {
                                properties.Add(property);
                                validateMethods.Add(property.Name, validate);
                            }
                        }
                    }
                }
            }

            serializableFields = fields.ToArray();
            validationProperties = properties.ToArray();
        }

        protected CustomWrapper(CustomObject subject)
            : base(subject)
        { }

        /// <summary>
        /// Registers this instance as the wrapper for its subject so later lookups return it, then
        /// calls SetData.
        /// </summary>
        protected void Initialize()
        {
            subjectToWrapper.Add(Subject, (TWrapper)this);
            SetData();
        }

        /// <summary>
        /// Creates a new subject of this wrapper's Type under parent. This overload always passes
        /// true for persist.
        /// </summary>
        protected CustomWrapper(ICustomObjectParentMaster parent)
            : this(CustomObjectStatic.Instance.Create(parent, Type, true))
        { }

        protected CustomWrapper(ICustomObjectParentMaster parent, bool persist)
            : this(CustomObjectStatic.Instance.Create(parent, Type, persist))
        { }

        /// <summary>
        /// Throws ArgumentException when the subject's definition does not implement
        /// IOverrideDefinitionSerialization.
        /// </summary>
        public bool DoesPersist
        {
            get
            {
                IOverrideDefinitionSerialization definition = CustomObject.Unwrap("obj", Subject).Definition as IOverrideDefinitionSerialization;
                if (definition == null)
                    throw new ArgumentException();
                return definition.IsSerialized;
            }
        }

        /// <summary>
        /// Returns null for a null subject or one whose Type string differs from TWrapper's full
        /// name, so any CustomObject can be probed.
        /// </summary>
        public static TWrapper GetWrapper(CustomObject subject)
        {
            if (subject == null)
                return null;
            if (subject.Type != Type)
                return null;
            return DemandWrapper(subject);
        }

        /// <summary>
        /// The lock covers both the lookup-or-create step and GetData. GetData runs on every call,
        /// so a cached wrapper is refreshed before it is returned.
        /// </summary>
        internal static TWrapper DemandWrapper(CustomObject subject)
        {
            lock (subjectToWrapper)
            {
                TWrapper wrapper = subjectToWrapper.DemandValue(subject, CreateWrapper);
                wrapper.GetData();
                return wrapper;
            }
        }

        /// <summary>
        /// Looks for a constructor, public or not, taking a single CustomObject. Invoke wraps
        /// errors in TargetInvocationException. An OperationCanceledException is rethrown unwrapped
        /// so callers see the cancellation directly; other errors stay wrapped.
        /// </summary>
        private static TWrapper CreateWrapper(CustomObject subject)
        {
            ConstructorInfo info = typeof(TWrapper).GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { typeof(CustomObject) }, null);
            try
            {
                return (TWrapper)info.Invoke(new object[] { subject });
            }
            catch (TargetInvocationException e)
            {
                if (e.InnerException is System.OperationCanceledException)
                    throw e.InnerException;
                throw;
            }
        }

        /// <summary>
        /// Refreshes only a wrapper that is already cached; it never creates one.
        /// </summary>
        internal static void UpdateWrapperData(CustomObject subject)
        {
            TWrapper wrapper;
            if (subjectToWrapper.TryGetValue(subject, out wrapper))
                wrapper.GetData();
        }

        public static ICollection<TWrapper> GetChildren(ICustomObjectParentMaster parent)
        {
            Argument.ObjectIsNotNull("parent", parent);
            // Each child subject of this type is mapped through DemandWrapper, so cached wrappers
            // are reused and refreshed.
            return Static.GetChildren(Type, parent).Select(DemandWrapper).ToList();
        }

        /// <summary>
        /// Compares subjects by reference. GetHashCode uses Subject's hash, so equal wrappers hash
        /// alike.
        /// </summary>
        public static bool operator ==(CustomWrapper<TWrapper> a, CustomWrapper<TWrapper> b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                return false;
            return ReferenceEquals(a.Subject, b.Subject);
        }

        public static bool operator !=(CustomWrapper<TWrapper> a, CustomWrapper<TWrapper> b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return this == (other as CustomWrapper<TWrapper>);
        }

        public override int GetHashCode()
        {
            return Subject.GetHashCode();
        }

        /// <summary>
        /// Returns null unless a derived class overrides it; the explicit interface member forwards
        /// here.
        /// </summary>
        public virtual TWrapper Copy()
        {
            return null;
        }

        CustomWrapper ICustomWrapperInternal.Copy()
        {
            return Copy();
        }

        private static CustomWrapperStatic factory;
        /// <summary>
        /// Shared by every wrapper of this closed type; DemandWrapper locks on it.
        /// </summary>
        private static readonly WeakDictionary<CustomObject, TWrapper> subjectToWrapper = new WeakDictionary<CustomObject, TWrapper>(CompactionPolicy.Conditional, 50);
        private static readonly FieldInfo[] serializableFields;
        private static readonly PropertyInfo[] validationProperties;
        private static readonly IDictionary<string, MethodInfo> validateMethods;

        /// <summary>
        /// TWrapper's full name is the type key passed when creating subjects and matched in
        /// GetWrapper and GetChildren.
        /// </summary>
        public static readonly string Type = typeof(TWrapper).FullName;
    }
}
