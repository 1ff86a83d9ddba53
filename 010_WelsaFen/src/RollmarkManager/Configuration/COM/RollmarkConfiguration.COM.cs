/*
 * Declares an IUnknown-based COM interface for a native rollmark object, where declaration order
 * sets the vtable slots and IsEqual must therefore stay first. Both counts are unsigned 32-bit.
 */
namespace WelsaFen.RollmarkManager.Configuration.COM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("928fdf15-3d9c-4e19-bab0-b4651fe6e3f8"), InterfaceType((short) 1)]
    public interface IAnsConfigurationRollmarkCOM
    {
        /// <summary>
        /// Equality is decided natively against another rollmark passed In, and the result comes
        /// back as a one-byte boolean.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqual([In, MarshalAs(UnmanagedType.Interface)] IAnsConfigurationRollmarkCOM rollmark);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetHandle(IntPtr DONOTUSE);
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint GetReferenceCount();
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint GetPersistentId();
    }
}
