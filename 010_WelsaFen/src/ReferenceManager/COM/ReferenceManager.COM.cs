/*
 * Declares two imported COM coclasses whose members are all extern InternalCall stubs, so the
 * runtime forwards each call to the native object registered under the class's Guid and no managed
 * body runs. The first class keeps values that are reference maps, each stored under a reference
 * key, and offers lookup, insertion, an iterator and a count. The second builds references from
 * numeric ids, from an existing reference plus an id, or from a family type and id. Both set
 * TypeLibType 2, which marks the coclass as creatable, and generate no class interface, so callers
 * use the interfaces they implement.
 */
namespace WelsaFen.ReferenceManager.COM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM coclass for a map keyed by a reference, whose values are themselves reference maps.
    /// ClassInterface 0 means no class interface is generated, so callers go through
    /// IMelvirenModelerReferenceMapMapCOM.
    /// </summary>
    [ClassInterface((short) 0), ComImport, Guid("d73f17a6-f438-4068-96a6-40f779727d6c"), TypeLibType((short) 2)]
    public class _AnsModelerReferenceMapMapCOMClass : IMelvirenModelerReferenceMapMapCOM
    {
        /// <summary>
        /// The pointer goes to native code as a plain IntPtr with no marshalling or checks on the
        /// managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetHandle(IntPtr DONOTUSE);
        /// <summary>
        /// Returns the stored map as an interface pointer, and the native object decides what an
        /// unknown key yields.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMelvirenModelerReferenceMapCOM Value([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM key);
        /// <summary>
        /// Both arguments are In-only interface pointers, and how a key that is already present is
        /// handled is left to the native implementation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM key, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceMapCOM _value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMelvirenModelerReferenceMapMapIteratorCOM GetIterator();
        /// <summary>
        /// Being a uint, the count can never be negative; only a getter is declared, and it also
        /// forwards to native code.
        /// </summary>
        public virtual extern uint Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// Follows the same import pattern as the map class, but its own Guid selects a different
    /// native coclass.
    /// </summary>
    [ClassInterface((short) 0), ComImport, Guid("6d05e299-1645-4e3e-b8df-15d345da83fd"), TypeLibType((short) 2)]
    public class _AnsReferenceManagerCOMClass : IMelvirenReferenceManagerCOM
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetHandle(IntPtr DONOTUSE);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMelvirenModelerReferenceCOM GetTopologyReference([In] ulong refId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMelvirenModelerReferenceCOM GetPartReference([In] ulong partId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMelvirenModelerReferenceCOM GetAssemblyReference([In] ulong assemblyId);
        /// <summary>
        /// Attribute and plane lookups take a reference obtained earlier together with an id, so
        /// one of the other calls has to run first to supply it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMelvirenModelerReferenceCOM GetAttributeReference([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM componentReference, [In] ulong attrId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMelvirenModelerReferenceCOM GetPlaneReference([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM componentReference, [In] ulong planeId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMelvirenModelerReferenceCOM GetReference([In] melvirenFamilyType familyType, [In] uint familyId);
    }
}
