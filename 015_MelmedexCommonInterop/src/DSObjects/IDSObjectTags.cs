/*
 * Declares a COM interface over an object's BSTR tags. Tags are read and overwritten by unsigned
 * index and counted with getTagCount. They are removed or renamed by their text. addTag takes no
 * index, so the native side picks where the tag goes.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport()]
    [Guid("d4055d54-3537-4be2-833e-e7216c502fa3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSObjectTags
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setTag(uint index, [MarshalAs(UnmanagedType.BStr)] string s);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getTag(uint index, [MarshalAs(UnmanagedType.BStr)] ref string ps);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void removeTag([MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// Both strings are input-only: oldTag names the tag to replace, and newVal is its new
        /// text.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void renameTag([In()][MarshalAs(UnmanagedType.BStr)] string oldTag, [In()][MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getTagCount(ref uint pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void addTag([MarshalAs(UnmanagedType.BStr)] string newVal);
    }
}
