/*
 * Validates that a SecureString property equals another SecureString property named in the
 * constructor. Both values are copied into unmanaged BSTRs and compared byte by byte, and the
 * copies are zeroed and freed afterwards. Null and empty values count as equal to each other.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using System.Security;

namespace IxdaNo.ViewModels
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true, Inherited = true)]
    public sealed class ComparePasswordAttribute : CompareAttribute
    {
        public ComparePasswordAttribute(string other) : base(other) { }

        private bool IsEmpty(SecureString value)
        {
            return value == null || value.Length == 0;
        }

        private bool AreEqual(SecureString first, SecureString second)
        {
            // The same instance, or two null or empty values, counts as a match; after that, one
            // empty value and one non-empty value cannot match.
            if (ReferenceEquals(first, second) || (IsEmpty(first) && IsEmpty(second)))
            {
                return true;
            }

            if (IsEmpty(first) || IsEmpty(second))
            {
                return false;
            }

            // Equal character counts also mean equal BSTR byte counts, so the byte loop below
            // stays inside the second buffer.
            if (first.Length != second.Length)
            {
                return false;
            }

            IntPtr valuePtr1 = IntPtr.Zero;
            IntPtr valuePtr2 = IntPtr.Zero;
            try
            {
                valuePtr1 = Marshal.SecureStringToBSTR(first);
                valuePtr2 = Marshal.SecureStringToBSTR(second);

                // The BSTR prefix four bytes before the pointer holds the byte count, so a
                // 3-character password gives 6 and every UTF-16 byte is compared.
                var length = Marshal.ReadInt32(valuePtr1, -4);
                for (int x = 0; x < length; x++)
                {
                    if (Marshal.ReadByte(valuePtr1, x) != Marshal.ReadByte(valuePtr2, x))
                    {
                        return false;
                    }
                }

                return true;
            }
            finally
            {
                // zero/free the memory
                if (valuePtr1 != IntPtr.Zero)
                {
                    Marshal.ZeroFreeBSTR(valuePtr1);
                }

                if (valuePtr2 != IntPtr.Zero)
                {
                    Marshal.ZeroFreeBSTR(valuePtr2);
                }
            }
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            SecureString origP = value as SecureString;
            // OtherProperty names a property on the validated object's type; its value is read by
            // reflection, and a non-SecureString value becomes null.
            System.Reflection.PropertyInfo otherProp = validationContext.ObjectType.GetProperty(OtherProperty);
            SecureString confirmP = otherProp.GetValue(validationContext.ObjectInstance, null) as SecureString;

            if (AreEqual(origP, confirmP))
            {
                return ValidationResult.Success;
            }
            else
            {
                return new ValidationResult(this.ErrorMessage);
            }
        }
    }
}
