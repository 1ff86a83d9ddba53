/*
 * Wraps a native collection of IAnsReference objects that reports its size, appends an item,
 * returns an item by uint index and produces another collection through Clone. Inheriting
 * IEnumerable lets C# code walk it with foreach. That walk runs through the native enumerator that
 * GetEnumerator returns.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    #pragma warning disable 1591 // CS1591: Missing XML comment for publicly visible type or member

    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>Inteface for IAnsReferenceColl.</summary>
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("60153c4c-0a0e-4d3a-b809-d29e7861e287")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAnsReferenceColl : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// Count is a uint, so it can never be negative, and it is read from the native object on
        /// every access.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        uint Count
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The item crosses as a COM interface pointer rather than a managed copy.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddReference([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsReference piReference);
        
        /// <summary>
        /// DispId 0 is the COM default member, so late-bound callers can index the collection
        /// without naming the property. The indexer is get-only, so an entry cannot be assigned in
        /// place through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        IAnsReference this[[System.Runtime.InteropServices.InAttribute()] uint lNum]
        {
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// DispId -4 marks the COM new-enum member. The custom marshaler turns the native
        /// IEnumVARIANT into a managed IEnumerator. The new keyword hides the inherited
        /// IEnumerable.GetEnumerator, so this declaration, not the base one, fills this interface's
        /// slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalCookie="", MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
            "50a3a")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Clone returns an IAnsReferenceColl interface pointer, so the result offers the same
        /// members as this collection.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        IAnsReferenceColl Clone();
    }

    #pragma warning restore 1591
}
