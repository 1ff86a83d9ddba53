/*
 * Passes only when the property value compares equal, through IComparable, to the constant given
 * to the attribute.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace IxdaNo.ViewModels
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class ValueRequiredAttribute : ValidationAttribute
    {
        private readonly object Value;
        private readonly Type ValueType;

        public ValueRequiredAttribute(object value)
        {
            this.Value = value;
            this.ValueType = value.GetType();
        }

        public override bool IsValid(object value)
        {
            // Both values must implement IComparable and have types CompareTo accepts; for
            // example, true against true gives 0 and passes.
            IComparable left = (IComparable)value;
            IComparable right = (IComparable)this.Value;

            return left.CompareTo(right) == 0;
        }
    }
}
