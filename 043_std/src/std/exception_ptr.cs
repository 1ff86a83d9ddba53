/*
 * Mirrors a 16-byte native exception holder as an opaque struct. Its copy and destroy operations
 * pass the struct pointers to Module1 helpers, which do the work.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
  [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16)]
  internal struct exception_ptr
  {
    private long storage;

    // Methods
    [SpecialName]
    public static unsafe void CopyFrom(exception_ptr* target, exception_ptr* source)
    {
      Module1.__ExceptionPtrCopy(target, source);
    }

    [SpecialName]
    public static unsafe void Destroy(exception_ptr* target)
    {
      Module1.__ExceptionPtrDestroy(target);
    }
  }

}
