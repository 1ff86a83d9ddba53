/*
 * Declares a COM persistence interface whose Load and Save pass a
 * ComDefinedInterfacesLib.IAnsStream across as an interface pointer. Methods bind by slot order,
 * so InitNew, declared last, must stay in the fifth position.
 */
namespace Melmedex.Common.Interop.AnsStorage {
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("55825ba0-9bf1-4dac-a2b8-71b42d5b32dd")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBPersistStreamInit {
        
        /// <summary>
        /// The void return means a success code is dropped; only a failing HRESULT reaches the
        /// caller, as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void IsDirty();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Load(
                    [In()] [MarshalAs(UnmanagedType.Interface)] ComDefinedInterfacesLib.IAnsStream pStm);
        
        /// <summary>
        /// pStm is passed in only and is not marshalled back; fClearDirty travels as a 32-bit int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Save(
                    [In()] [MarshalAs(UnmanagedType.Interface)] ComDefinedInterfacesLib.IAnsStream pStm, 
                    [In()] int fClearDirty);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetSizeMax();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void InitNew();
    }
}
