/*
 * Declares a COM dual interface for an add-in entry that exposes read-only properties: name,
 * description, type, location, load state, and the add-in object itself.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexWB
{
    /// <summary>
    /// The Guid must equal the native interface IID, or the cast from a COM object to this
    /// interface fails.
    /// </summary>
    [ComImport()]
    [Guid("3f5d7038-c978-4ebf-af57-2473c171f405")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAddin
    {
        /// <summary>
        /// In a dual interface the vtable slots follow declaration order, so reordering these
        /// properties breaks early-bound calls even though the DispIds stay the same.
        /// </summary>
        [DispId(1)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; }
        
        [DispId(2)]
        string Description { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; }
        
        [DispId(3)]
        string Type { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; }
        
        /// <summary>
        /// Returned as a COM interface pointer wrapped in an IWBAddin runtime callable wrapper.
        /// </summary>
        [DispId(4)]
        IWBAddin Addin { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get; }
        
        [DispId(5)]
        bool Loaded { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] get; }
        
        [DispId(6)]
        bool LoadOnStartUp { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] get; }
        
        [DispId(7)]
        string Location { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] get; }
    }
}
