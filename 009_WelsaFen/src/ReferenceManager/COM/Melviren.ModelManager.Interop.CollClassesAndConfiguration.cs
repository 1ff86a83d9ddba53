/*
 * Declares COM interop types for topology reference collections and configuration objects, with no
 * managed bodies. The two ComImport classes are creatable coclasses whose extern InternalCall
 * members the runtime forwards to the underlying COM object. The collections are filled with Add
 * and read back by unsigned index alongside Count. The configuration interfaces derive only from
 * IUnknown, so calls bind through the vtable rather than IDispatch.
 */
namespace WelsaFen.ReferenceManager.COM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so members are reached
    /// through IMelvirenTopologyReferenceCOMCollOfColl.
    /// </summary>
    [ComImport, Guid("1427F266-7189-4760-A389-C316526D6329"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _MelvirenTopologyReferenceCOMCollOfCollClass : IMelvirenTopologyReferenceCOMCollOfColl
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] IMelvirenTopologyReferenceCOMColl topoRefColl);
        /// <summary>
        /// The returned interface pointer is wrapped by the runtime in a callable wrapper for the
        /// inner collection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IMelvirenTopologyReferenceCOMColl get_Item([In] uint index);

        /// <summary>
        /// Count is unsigned, matching the uint index taken by get_Item.
        /// </summary>
        public virtual extern uint Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetHandle(IntPtr DONOTUSE);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddConcrete(IntPtr DONOTUSE);
    }

    [ComImport, Guid("0B6AAA4B-F997-466F-BCF1-8FC392CBE64E"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _MelvirenTopologyReferencePairCOMCollClass : IMelvirenTopologyReferencePairCOMColl
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetHandle(IntPtr DONOTUSE);
        /// <summary>
        /// A key and its value are added together in one call, and get_Key and get_Value each take
        /// an index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] IMelvirenTopologyReferenceCOM keyRef, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenTopologyReferenceCOM valRef);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IMelvirenTopologyReferenceCOM get_Key([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMelvirenTopologyReferenceCOM get_Value([In] uint index);

        public virtual extern uint Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddConcrete(IntPtr DONOTUSE1, IntPtr DONOTUSE2);
    }
}

namespace WelsaFen.RollmarkManager.Configuration.COM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Exposes only GetHandle, which takes a raw pointer.
    /// </summary>
    [ComImport, Guid("EF6A6597-89CB-4D48-9FF6-DACC50728798"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMelvirenConfigurationChangeSummaryCOM
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetHandle(IntPtr DONOTUSE);
    }

    [ComImport, Guid("928FDF15-3D9C-4E19-BAB0-B4651FE6E3F8"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMelvirenConfigurationRollmarkCOM
    {
        /// <summary>
        /// MarshalAs I1 makes the result cross as one byte instead of the four-byte BOOL default;
        /// changing it would misread the returned value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqual([In, MarshalAs(UnmanagedType.Interface)] IMelvirenConfigurationRollmarkCOM rollmark);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetHandle(IntPtr DONOTUSE);
    }
}
