/*
 * Gets and sets a BSTR input string and a suppressed flag on a native object through an
 * IUnknown-based COM interface whose slots bind in declaration order.
 */
namespace Melmedex.Common.Interop.DSObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("8d296fd1-4d02-4a45-bf62-0e8f8fa64337"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSAdvancedOptions
    {
        /// <summary>
        /// Writes the string into the caller's variable instead of returning it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getInput([MarshalAs(UnmanagedType.BStr)] ref string bsInput);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setInput([MarshalAs(UnmanagedType.BStr)] string bsInput);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSuppressedState(sbyte bIsSuppressed);
    }
}
