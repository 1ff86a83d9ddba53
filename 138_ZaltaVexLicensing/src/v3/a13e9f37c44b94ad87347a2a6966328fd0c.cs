/*
 * Asynchronous validation delegate. It returns v3's ValidationResult, because enclosing-namespace
 * names win over the using of v4.
 */
using ZaltaVex.Licensing.v4;
namespace ZaltaVex.Licensing.v3
{
    internal delegate ValidationResult AsyncValidationMethod(SecureLicenseContext context, bool reportError, object[] args);
}
