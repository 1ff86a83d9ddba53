/*
 * Gets and sets a BSTR input string and a suppressed flag on a native object, and reads a file
 * path, through an IUnknown-based COM interface whose slots bind in declaration order.
 */
namespace Melmedex.Common.Interop.DSObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("cc023b8e-310b-47a4-bae5-61649e6f2efe"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSAdvancedPostProcessing
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getInput([MarshalAs(UnmanagedType.BStr)] ref string bsInput);
        /// <summary>
        /// The path comes back through a ref string, not as a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getRSTFilePath([MarshalAs(UnmanagedType.BStr)] ref string pBSFilePath);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setInput([MarshalAs(UnmanagedType.BStr)] string bsInput);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSuppressedState(sbyte bIsSuppressed);
    }
}
