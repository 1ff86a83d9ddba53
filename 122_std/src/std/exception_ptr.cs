/*
 * Sixteen-byte native layout, larger than its one declared field; copy assignment and destruction
 * cast the pointers to void* and call Module1.__ExceptionPtrCopy or __ExceptionPtrDestroy.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct exception_ptr
	{
		private long ptr;

		[SpecialName]
		public static unsafe void __copy_assign(exception_ptr* target, exception_ptr* source)
		{
			Module1.__ExceptionPtrCopy((void*)target, (void*)source);
		}

		[SpecialName]
		public static unsafe void __dtor(exception_ptr* target)
		{
			Module1.__ExceptionPtrDestroy((void*)target);
		}
	}
}
