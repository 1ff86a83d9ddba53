/*
 * Wraps a native list of uint values with a count, indexed read and write, an append, a lookup, a
 * clear and enumeration. Unlike the reference and transform collections, its items are plain
 * numbers, so no wrapper objects are made for them. Inheriting IEnumerable allows foreach, and
 * each item comes from the native enumerator as an object that callers cast.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    #pragma warning disable 1591 // CS1591: Missing XML comment for publicly visible type or member

    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>Inteface for IAnsUINTColl.</summary>
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("1b8500b3-0ec8-42ac-8929-677f933568b2")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAnsUINTColl : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// Count is read from the native object on each access rather than kept in managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        uint Count
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// DispId 0 makes this indexer the COM default member. Unlike the other collections it has
        /// a setter, so coll[i] = v overwrites an existing entry in place, while Add puts a new
        /// value in.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        uint this[[System.Runtime.InteropServices.InAttribute()] uint lNum]
        {
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// DispId -4 is the COM new-enum member. The custom marshaler exposes the native
        /// IEnumVARIANT as an IEnumerator whose Current is an object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalCookie="", MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
            "50a3a")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Add takes the value itself, not an interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([System.Runtime.InteropServices.InAttribute()] uint iNewVal);
        
        /// <summary>
        /// FindItem is a COM parameterized property, exposed as the method get_FindItem. Its uint
        /// argument is named bszItem but is a plain number, and it returns a uint.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        uint get_FindItem([System.Runtime.InteropServices.InAttribute()] uint bszItem);
        
        /// <summary>
        /// Clear follows get_FindItem in slot order, so it must stay last to match the native
        /// vtable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clear();
    }

    #pragma warning restore 1591
}
