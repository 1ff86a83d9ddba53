/*
 * Injection count option: 0 for single injection, 1 for multiple injections.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    public enum ansICNumberOfInjectionOpt
    {
        SINGLE_INJ = 0,
        MULTIPLE_INJ = 1,
    }
}
