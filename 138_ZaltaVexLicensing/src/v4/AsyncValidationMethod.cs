/*
 * Same shape as v3's delegate but returns v4's ValidationResult; the two delegate types are not
 * interchangeable.
 */
namespace ZaltaVex.Licensing.v4
{
    internal delegate ValidationResult AsyncValidationMethod(SecureLicenseContext context, bool reportError, object[] args);
}
