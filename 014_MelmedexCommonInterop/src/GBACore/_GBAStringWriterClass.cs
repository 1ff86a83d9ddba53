/*
 * This COM wrapper takes strings through Write and WriteLine as BSTRs with a per-call withIndent
 * flag, and AsString hands back a BSTR converted to a .NET string. Unlike the other GBACore
 * classes here, it implements only IGBAStringWriter, so it has no Clsid, SaveTo or ResumeFrom.
 */
namespace Melmedex.Common.Interop.GBACore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType((short)2), ClassInterface((short)0), Guid("E3D7C768-1C5B-4335-9189-338CECC9B1AB")]
    public class _GBAStringWriterClass : IGBAStringWriter
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IncrementIndent();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DecrementIndent();
        /// <summary>
        /// Because of [In], the string is marshaled as a BSTR into the call only, and the indent
        /// choice is made afresh on every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Write([In, MarshalAs(UnmanagedType.BStr)] string bsVal, [In] bool withIndent);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WriteLine([In, MarshalAs(UnmanagedType.BStr)] string bsVal, [In] bool withIndent);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string AsString();
    }
}
