/*
 * Passes only for a SecureString holding at least one character; null, empty or any other type of
 * value fails.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Security;

namespace IxdaNo.ViewModels
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public sealed class PasswordRequiredAttribute : ValidationAttribute
    {
        public override bool IsValid(object value)
        {
            SecureString secureString = value as SecureString;
            return secureString != null && secureString.Length > 0;
        }
    }

}
