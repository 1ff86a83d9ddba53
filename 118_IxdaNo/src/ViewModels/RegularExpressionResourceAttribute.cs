/*
 * Checks a string property against a regular expression pattern that is looked up by resource name
 * through the object being validated.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;
using IxdaNo.Resources;

namespace IxdaNo.ViewModels
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public sealed class RegularExpressionResourceAttribute : ValidationAttribute
    {
        private readonly string ResourceName;

        public RegularExpressionResourceAttribute(string resourceName)
        {
            this.ResourceName = resourceName;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // The validated object itself must implement IResourceMapper, and the pattern is
            // resolved at every validation.
            IResourceMapper resourceMapper = validationContext.ObjectInstance as IResourceMapper;
            var pattern = resourceMapper.MapResource<string>(ResourceName);

            var input = value as string;
            // An empty pattern, an empty input, or a non-string value (which becomes null) passes.
            // The pattern may match anywhere in the input unless it is anchored.
            if (string.IsNullOrEmpty(pattern) || string.IsNullOrEmpty(input) || Regex.IsMatch(input, pattern))
            {
                return ValidationResult.Success;
            }
            return new ValidationResult(this.ErrorMessage);
        }
    }
}
