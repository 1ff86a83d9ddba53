/*
 * Declares a COM stream-persistence interface with four methods, each reached by its vtable slot
 * in declaration order. Only Save takes an argument, and Load, Save and GetSizeMax are hidden from
 * IntelliSense.
 */
namespace Melmedex.Common.Interop.AnsStorage {
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("b8513b44-d1d0-4f41-9602-ea248f328581")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBPersistStream {
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void IsDirty();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void Load();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void Save([In()] int fClearDirty);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetSizeMax();
    }
}
