/*
 * Declares a COM persistence interface whose members are called through vtable slots in
 * declaration order. For that reason the parameterless InitNew, Load and SaveCompleted must keep
 * their positions even though they pass no data. EditorBrowsable Never only hides members from
 * IntelliSense; they can still be called.
 */
namespace Melmedex.Common.Interop.AnsStorage {
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("5a4c16cd-e812-41d0-897b-ce46a3a8b1d2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBPersistStorage {
        
        /// <summary>
        /// Returns void, so only a failure is visible, as an exception; any success code from the
        /// callee is discarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void IsDirty();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void InitNew();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void Load();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void Save([In()] int fSameAsLoad);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void SaveCompleted();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void HandsOffStorage();
    }
}
