/*
 * Gives .NET code a COM-created collection whose items are themselves IAnsNamedReferenceColl
 * collections, the same pattern one level up. Each member is extern with InternalCall, so calls go
 * to the COM object and the class holds no managed state. Items are added with
 * AddNamedReferenceColl, read through Count and the unsigned indexer, walked with foreach through
 * IEnumerable, and removed all at once by Clear.
 */
#pragma warning disable CS1591

namespace Melmedex.Common.Interop.VelmeLia
{
    using System.Collections;
    
    
    /// <summary>
    /// The coclass _AnsNamedReferenceCollCollClass.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("8A1A41EB-E496-42E8-8322-E6A249054B82")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    public class _AnsNamedReferenceCollCollClass : IAnsNamedReferenceCollColl, System.Collections.IEnumerable
    {
        
        /// <summary>
        /// Returns the item count of type IAnsNamedReferenceColl
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern uint Count
        {
            // Count is unsigned and is fetched from the COM object on every read, so it reflects
            // items added or cleared since the last read.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Add an IAnsNamedReferenceColl object to the collection
        /// </summary>
        /// <param name="piReferenceColl">reference to add</param>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddNamedReferenceColl([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.IAnsNamedReferenceColl piReferenceColl);
        
        /// <summary>
        /// Returns one element from the collection by index
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IAnsNamedReferenceColl this[[System.Runtime.InteropServices.InAttribute()] uint lNum]
        {
            // DispId 0 makes this indexer the COM default member. The index is a uint, and each
            // item comes back marshaled as an IAnsNamedReferenceColl interface pointer.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// DispId -4 is the COM new-enumerator id, and the EnumeratorToEnumVariantMarshaler turns
        /// the native IEnumVARIANT into a .NET IEnumerator, so foreach yields the collection's
        /// items.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Clear        this collection
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
    }
}
