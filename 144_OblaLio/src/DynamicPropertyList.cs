using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// A list of properties, built at run time, that a property grid shows as the properties of one
    /// object. A value set in the grid is first offered to <see cref="SetValue"/>; when no handler
    /// takes it over, the property's setter is called here.
    /// </summary>
    public class DynamicPropertyList : ICustomTypeDescriptor
    {
        readonly List<PropertyData> properties = new List<PropertyData>();

        public IList<PropertyData> Properties
        {
            get { return properties; }
        }

        /// <summary>
        /// Prefix of the journal names of this list's properties ("List/Prop"); empty for none.
        /// </summary>
        public virtual string JournalIdentifier
        {
            get { return string.Empty; }
        }

        public event PropertyDataEventHandler SetValue;

        public virtual bool ShowCategoryCollapsed(string categoryLabel)
        {
            return false;
        }

        protected virtual void OnSetValue(PropertyData propertyData, object value)
        {
            var e = new PropertyDataEventArgs(propertyData, value);
            if (SetValue != null)
                SetValue(this, e);
            if (!e.SetterExecuted && propertyData.SetterDelegate != null)
                propertyData.SetterDelegate(value);
        }

        #region ICustomTypeDescriptor

        AttributeCollection ICustomTypeDescriptor.GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }

        string ICustomTypeDescriptor.GetClassName() { return TypeDescriptor.GetClassName(this, true); }

        string ICustomTypeDescriptor.GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }

        TypeConverter ICustomTypeDescriptor.GetConverter() { return TypeDescriptor.GetConverter(this, true); }

        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }

        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() { return null; }

        object ICustomTypeDescriptor.GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents() { return TypeDescriptor.GetEvents(this, true); }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(System.Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties() { return ((ICustomTypeDescriptor)this).GetProperties(null); }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(System.Attribute[] attributes)
        {
            return new PropertyDescriptorCollection(properties.Select(p => (PropertyDescriptor)new DataDescriptor(this, p)).ToArray());
        }

        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) { return this; }

        #endregion

        class DataDescriptor : PropertyDescriptor
        {
            readonly DynamicPropertyList owner;
            readonly PropertyData data;

            public DataDescriptor(DynamicPropertyList owner, PropertyData data)
                : base(data.Name ?? string.Empty, string.IsNullOrEmpty(data.CategoryAttribute) ? null : new System.Attribute[] { new CategoryAttribute(data.CategoryAttribute) })
            {
                this.owner = owner;
                this.data = data;
            }

            public override Type ComponentType { get { return typeof(DynamicPropertyList); } }

            public override bool IsReadOnly { get { return data.SetterDelegate == null; } }

            public override Type PropertyType
            {
                get { return (data.TypeName == null ? null : Type.GetType(data.TypeName)) ?? typeof(object); }
            }

            public override bool CanResetValue(object component) { return false; }

            public override object GetValue(object component) { return data.GetterDelegate == null ? null : data.GetterDelegate(); }

            public override void ResetValue(object component) { }

            public override void SetValue(object component, object value)
            {
                owner.OnSetValue(data, value);
                OnValueChanged(component, EventArgs.Empty);
            }

            public override bool ShouldSerializeValue(object component) { return false; }
        }
    }
}
