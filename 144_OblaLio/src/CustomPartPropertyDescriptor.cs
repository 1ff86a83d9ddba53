using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// A row of the properties grid for one custom user property of the selected parts: the user
    /// attributes of that name, one on each part. It shows their value when they agree (nothing
    /// when they differ) and sets the value on all of them.
    /// </summary>
    public class CustomPartPropertyDescriptor : PropertyDescriptor
    {
        private readonly ICollection<ICustomUserAttribute> userAttributes;

        public CustomPartPropertyDescriptor(string name, ICollection<ICustomUserAttribute> userAttributes, Attribute[] attributes)
            : base(name, attributes)
        {
            this.userAttributes = userAttributes;
        }

        /// <summary>The user attributes of the parts that this row stands for.</summary>
        public ICollection<ICustomUserAttribute> UserAttributes
        {
            get { return userAttributes; }
        }

        public override Type ComponentType
        {
            get { return typeof(IPart); }
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override Type PropertyType
        {
            get
            {
                ICustomUserAttribute first = userAttributes.FirstOrDefault();
                return first == null || first.Value == null ? typeof(string) : first.Value.GetType();
            }
        }

        public override object GetValue(object component)
        {
            object[] values = userAttributes.Select(a => a.Value).Distinct().ToArray();
            return values.Length == 1 ? values[0] : null;
        }

        public override void SetValue(object component, object value)
        {
            foreach (ICustomUserAttribute attribute in userAttributes)
                CustomUserAttributeHelper.ExecuteTryChangeValue(attribute, value);
            OnValueChanged(component, EventArgs.Empty);
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override void ResetValue(object component)
        {
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
    }
}
