using System;

namespace OblaLio
{
    /// <summary>
    /// Base definition of custom user attribute which holds a user value.
    /// </summary>
    /// <typeparam name="TValueType">Type of the value.</typeparam>
    [Serializable]
    public abstract class CustomUserAttributeDef<TValueType> : Definition, ICustomUserAttributeDef
    {
        /// <summary>
        /// Renaming goes through Name, which rejects blank names and names already used by a
        /// sibling attribute under the same parent.
        /// </summary>
        private string name;
        private TValueType value;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">Definition owning this attribute definition.</param>
        /// <param name="name">The name of the attribute</param>
        /// <param name="value">The value stored in this attribute</param>
        public CustomUserAttributeDef(IDefinition parent, string name, TValueType value)
            : base(parent)
        {
            this.name = name;
            this.value = value;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other">Object to copy.</param>
        protected CustomUserAttributeDef(CustomUserAttributeDef<TValueType> other)
            : base(other)
        {
            name = other.name;
            value = other.value;
        }

        /// <summary>
        /// Returns the evaluation for the appropriate context.
        /// </summary>
        /// <param name="context">Evaluation context being used.</param>
        public new ICustomUserAttribute GetEvaluation(IEvalContext context)
        {
            return (ICustomUserAttribute)base.GetEvaluation(context);
        }

        #region serialization

        //Serialization proxy constructor.
        internal protected CustomUserAttributeDef(OblaLio.Serialization.IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        /// <summary>
        /// Add info to serialization proxy.
        /// </summary>
        /// <param name="info">Deserialization.</param>
        /// <param name="context">Streaming context</param>
        public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The base data is written first, then name and value. The type is then redirected to
            // CustomUserAttributeDef_v1 so that loading goes through that proxy rather than this
            // class.
            base.GetObjectData(info, context);
            info.AddValue("name", name);
            info.AddValue("value", value);
            Serialization.DeserializationProxy.SetType(info, typeof(Serialization.CustomUserAttributeDef_v1<TValueType>));
        }

        /// <summary>
        /// Called by the proxy after loading. It assigns the fields directly, bypassing the
        /// property setters, so no Backup or sibling-name check runs during restore.
        /// </summary>
        internal void SetObjectData(Serialization.CustomUserAttributeDef_v1<TValueType> data)
        {
            value = data.value;
            name = data.name;
        }

        #endregion // serialization

        #region Public Methods and Properties

        /// <summary>
        /// User-specified name for attribute.
        /// </summary>
        /// <remarks>
        ///Changes to this value both fire the Definition's changed event, and call update on any occurrences.
        /// </remarks>
        public string Name
        {
            get { return name; }
            set
            {
                // Null, empty or whitespace-only names are ignored, as is setting the current name
                // again. The setter returns silently rather than throwing.
                if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(value.Trim()) || this.name == value)
                    return;

                // A duplicate sibling name is silently rejected, which keeps names unique among
                // attributes of one parent.
                if (ExistsInParent(value))
                    return;

                // Backup is taken before the field changes, so the prior state is what gets
                // recorded.
                Backup();
                name = value;
            }
        }

        object ICustomUserAttributeDef.Value
        {
            get { return Value; }
            // The cast throws InvalidCastException if the boxed value is not a TValueType. A null
            // also throws when TValueType is a value type such as bool or double.
            set { Value = (TValueType)value; }
        }

        /// <summary>
        /// Reference types are compared first by identity and then guarded against null, so that
        /// Equals is never called on a null. Value types go straight to Equals.
        /// </summary>
        static bool CheckEqual<T>(T a, T b)
        {
            if (!typeof(T).IsValueType)
            {
                if (ReferenceEquals(a, b))
                    return true;
                if (a == null || b == null)
                    return false;
            }
            return a.Equals(b);
        }

        /// <summary>
        /// User-specified value for attribute.
        /// </summary>
        /// <remarks>
        ///Changes to this value both fire the Definition's changed event, and call update on any occurrences.
        /// </remarks>
        public TValueType Value
        {
            get { return value; }
            set
            {
                // Assigning an equal value does nothing, so no Backup is taken for a no-op change.
                if (CheckEqual(value, this.value))
                    return;

                Backup();
                this.value = value;
            }
        }

        /// <summary>
        /// Get the .Net type of the Value property.  These are the standard .Net types not the
        /// language specific types
        ///     e.g.     System.Double instead of double
        /// </summary>
        public Type Type => typeof(TValueType);

        /// <summary>
        /// Determines if a custom user attribute with the specified name exists as a sibling
        /// </summary>
        public bool ExistsInParent(string name)
        {
            // The scan includes this attribute itself. For example, with siblings "Mass" and
            // "Cost", ExistsInParent("Cost") is true.
            IDefinition parent = GetParent<IDefinition>();
            foreach (ICustomUserAttributeDef customAttrDef in parent.GetChildren<ICustomUserAttributeDef>())
            {
                if (customAttrDef.Name == name)
                    return true;
            }
            return false;
        }

        #endregion // Public Methods and Properties
    }
}
