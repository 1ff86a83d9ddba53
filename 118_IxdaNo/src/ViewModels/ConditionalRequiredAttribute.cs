/*
 * Makes a property required only while every listed boolean property on the same object holds its
 * expected value; otherwise validation passes. A SecureString must be non-empty, and other values
 * fall back to the standard required check.
 */
using IxdaNo.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Security;

namespace IxdaNo.ViewModels
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public sealed class ConditionalRequiredAttribute : RequiredAttribute
    {
        /// <summary>
        /// Maps a property name to the boolean it must hold for the requirement to apply; adding a
        /// duplicate name throws.
        /// </summary>
        public readonly Dictionary<string, bool> Properties = new Dictionary<string, bool>();

        public ConditionalRequiredAttribute(string property, bool value)
        {
            Properties.Add(property, value);
        }

        public ConditionalRequiredAttribute(string[] properties, bool[] values)
        {
            // Names and values are paired by index, so both arrays must have the same length.
            if (properties.Length != values.Length)
            {
                throw new ArgumentException();
            }

            for (var i = 0; i < properties.Length; i++)
            {
                Properties.Add(properties[i], values[i]);
            }
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {

            // Ensures all properties are disabled/enabled as expected.
            bool propertyCheck = true;
            foreach (var property in Properties)
            {
                // Each named property is read by reflection and cast to bool; with {IsEnabled:
                // true} and IsEnabled false, propertyCheck becomes false and the requirement is
                // skipped.
                propertyCheck &= property.Value == (bool)validationContext.ObjectType.GetProperty(property.Key).GetValue(validationContext.ObjectInstance, null);
            }

            if (!propertyCheck)
            {
                return ValidationResult.Success;
            }

            // A SecureString is not a string, so its length is checked here; a length of zero
            // fails.
            if (value is System.Security.SecureString)
            {
                SecureString ss = (SecureString)value;
                if (ss != null && ss.Length > 0)
                {
                    return ValidationResult.Success;
                }

                return new ValidationResult(this.ErrorMessage);
            }

            return base.IsValid(value, validationContext);

        }
    }
}
