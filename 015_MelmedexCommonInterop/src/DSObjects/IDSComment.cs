/*
 * Declares a COM interface for a comment object with an owner string and a text string, each read
 * into a ref BSTR and written by value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport]
    [Guid("34d4301d-a7ec-441c-b32a-fd8e233994b1")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSComment
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCommentOwner([MarshalAs(UnmanagedType.BStr)] ref string owner);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setCommentOwner([MarshalAs(UnmanagedType.BStr)] string owner);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCommentText([MarshalAs(UnmanagedType.BStr)] ref string text);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setCommentText([MarshalAs(UnmanagedType.BStr)] string text);

        /// <summary>
        /// EditorBrowsable Never hides these two parameterless members from code completion. They
        /// still occupy vtable slots in declaration order, so they must stay declared in place for
        /// the interface to line up with the native object.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCommentTextColor();

        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setCommentTextColor();
    }
}
