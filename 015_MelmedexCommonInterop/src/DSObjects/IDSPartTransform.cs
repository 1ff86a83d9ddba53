/*
 * Declares a single-method COM interface that reports a part transform's suppression flag as a
 * one-byte value.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport()]
    [Guid("138f4587-8ffa-4598-ae4c-3af75d02874d")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSPartTransform
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);
    }
}
