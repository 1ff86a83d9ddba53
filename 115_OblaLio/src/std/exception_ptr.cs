/*
 * Fixed 16-byte native layout for an exception pointer; Assign and Destroy pass raw pointers to
 * native routines that copy or destroy the stored value.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct exception_ptr
    {
        private long storage;

        [SpecialName]
        public static unsafe void Assign(exception_ptr* target, exception_ptr* source)
        {
            Module1.__ExceptionPtrCopy((void*)target, (void*)source);
        }

        [SpecialName]
        public static unsafe void Destroy(exception_ptr* target)
        {
            Module1.__ExceptionPtrDestroy((void*)target);
        }
    }
}
