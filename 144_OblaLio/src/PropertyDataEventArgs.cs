using System;

namespace OblaLio
{
    /// <summary>
    /// A value set through a property of a <see cref="DynamicPropertyList"/>. A handler that takes
    /// the value over sets <see cref="SetterExecuted"/>, so the list does not call the setter itself.
    /// </summary>
    public class PropertyDataEventArgs : EventArgs
    {
        public PropertyDataEventArgs(PropertyData propertyData, object value)
        {
            PropertyData = propertyData;
            Value = value;
        }

        public PropertyData PropertyData { get; private set; }

        public object Value { get; private set; }

        public bool SetterExecuted { get; set; }
    }
}
