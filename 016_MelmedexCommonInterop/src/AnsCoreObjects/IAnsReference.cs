/*
 * Declares the managed view of a native COM object that carries a part id, a geometry reference id
 * and type, a secondary id and a read-only version, and that takes an IAnsMultiplatformStream in
 * SaveData and LoadData. The interface holds no state of its own, so every get and set is a call
 * on the native object. Clone hands back another IAnsReference. IAnsReferenceColl stores and
 * returns values of this type.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    #pragma warning disable 1591 // CS1591: Missing XML comment for publicly visible type or member

    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Because the interface is ComImport and dual, early-bound calls use vtable slots in
    /// declaration order, placed after the seven IUnknown and IDispatch slots. Late-bound callers
    /// use the DispId values instead. Reordering or inserting members shifts every later slot and
    /// sends calls to the wrong native method, even if the DispIds stay the same.
    /// </summary>
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("e627d6f1-322b-4996-9133-099a10c83eb2")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAnsReference
    {
        
        /// <summary>
        /// Each accessor takes its own slot, getter before setter, and both share DispId 1 as the
        /// COM get/put pair. Counting from zero, the PartId getter is slot 7 and its setter slot 8,
        /// so SaveData below lands at slot 14.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        uint PartId
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        uint GeomReferenceId
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        uint GeomReferenceType
        {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Version is get-only, so it fills a single slot (13), and callers cannot assign it
        /// through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        uint Version
        {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The DispIds here run 7, 8, 6 rather than in declaration order. Early binding ignores
        /// them, so SaveData, LoadData and Clone keep slots 14, 15 and 16 whatever their DispIds
        /// say. The stream is an [in] interface pointer, so by COM rules the caller keeps its own
        /// reference to it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveData([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsMultiplatformStream pMPStream);
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoadData([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsMultiplatformStream pMPStream);
        
        /// <summary>
        /// The result comes back as an interface pointer wrapped for managed use and typed
        /// IAnsReference, so callers need no cast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        IAnsReference Clone();
        
        /// <summary>
        /// SecondaryId sits after Clone, so its getter and setter take slots 17 and 18. New members
        /// must go after it to leave these slots unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        uint SecondaryId
        {
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
    }

    #pragma warning restore 1591
}
