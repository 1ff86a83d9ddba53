/*
 * Declares a one-method COM callback interface: ObjectModified sends a class id and a one-byte
 * modified flag to the native side, both input-only.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport()]
    [Guid("b26318d4-76e3-4af2-a904-367dc0723392")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSNotifyParameters
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ObjectModified([In] uint clsId, [In] sbyte bModified);
    }
}
