/*
 * Gives .NET code a COM-created, named collection of IAnsReference objects. Every member is extern
 * with InternalCall, so each call goes straight to the COM object named by the Guid, and the class
 * itself keeps no managed state. Because it implements IAnsNamedReferenceColl, IAnsReferenceColl
 * and IEnumerable, callers can use it through any of these. References go in through AddReference.
 * They come back through Count and the unsigned indexer, or through foreach via GetEnumerator.
 * Name and Source hold labels for the collection, and InitFromAnsReferenceColl can supply all of
 * it in one call.
 */
#pragma warning disable CS1591

namespace Melmedex.Common.Interop.VelmeLia
{
    using System.Collections;
    
    
    /// <summary>
    /// The coclass _AnsNamedReferenceCollClass.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("D03C163D-359F-45A5-AC04-1C9B0EF6699C")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    public class _AnsNamedReferenceCollClass : IAnsNamedReferenceColl, Melmedex.Common.Interop.AnsCoreObjects.IAnsReferenceColl, System.Collections.IEnumerable
    {
        
        /// <summary>
        /// Returns the item count of type IAnsReference
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern uint Count
        {
            // Count is unsigned and is read from the COM object on each access, so a loop that
            // compares it with a signed int index needs a cast.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Add an IAnsReference object to the collection
        /// </summary>
        /// <param name="piReference">reference to add</param>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddReference([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsReference piReference);
        
        /// <summary>
        /// Return an element from the collection by an index.
        /// </summary>
        /// <param name="lNum">Index of element being retrieved</param>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsReference this[[System.Runtime.InteropServices.InAttribute()] uint lNum]
        {
            // DispId 0 is the COM default-member id, which lets late-bound callers index the
            // object directly. The index is a uint, so a negative int cannot be passed without an
            // explicit cast.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// DispId -4 is the standard COM new-enumerator id. The custom marshaler wraps the returned
        /// IEnumVARIANT in a .NET IEnumerator, which is what makes foreach over IEnumerable work
        /// for this collection.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Clone this collection
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsReferenceColl Clone();
        
        /// <summary>
        /// Returns name of collection
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern string Name
        {
            // The getter marshals the name back from a BSTR into a .NET string.
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter's string goes in only, marshaled as a BSTR, so nothing is written back
            // into the caller's value.
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Get/pub set source pub enum
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern Melmedex.Common.Interop.VelmeLia._eNamedReferenceCollSource Source
        {
            // The getter returns the _eNamedReferenceCollSource value held by the COM object.
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter passes the enum value in only; the managed side does no range check on
            // it.
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// In one call this takes a reference collection, a BSTR name and a source value, of the
        /// same types that Clone, Name and Source use. All three parameters are in-only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void InitFromAnsReferenceColl([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsReferenceColl piRefColl, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.VelmeLia._eNamedReferenceCollSource val);
    }
}
