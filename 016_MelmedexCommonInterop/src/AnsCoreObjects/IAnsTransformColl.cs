/*
 * Wraps a native list of IAnsTransform objects with a count, an append, uint-indexed reads,
 * removal by index and a clear. IAnsTransformableCoordinateSystem exposes one of these through
 * Transforms. Inheriting IEnumerable lets C# code run foreach over it, backed by the native
 * enumerator from GetEnumerator.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    #pragma warning disable 1591 // CS1591: Missing XML comment for publicly visible type or member

    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>Inteface for IAnsTransformColl.</summary>
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("5b23f53f-c17a-4f38-80a3-732c70936c4a")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAnsTransformColl : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// Count is a uint read from the native object on each access, so a loop that removes items
        /// sees the new size on its next read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        uint Count
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The parameter is named piReference but takes an IAnsTransform, which crosses as an
        /// interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddTransform([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsTransform piReference);
        
        /// <summary>
        /// DispId 0 makes the indexer the COM default member. It has no setter, so an entry cannot
        /// be assigned in place through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        IAnsTransform this[[System.Runtime.InteropServices.InAttribute()] uint lNum]
        {
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// DispId -4 is the COM new-enum member. The custom marshaler wraps the native IEnumVARIANT
        /// as an IEnumerator, and new keeps this declaration in this interface's own slot sequence.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalCookie="", MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
            "50a3a")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Clear and RemoveAt carry DispIds 10 and 7, but early-bound calls use their declaration
        /// slots after GetEnumerator. Their order here must therefore stay as it is.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clear();
        
        /// <summary>
        /// The index is a uint, so a negative value cannot be passed. Any other value goes to the
        /// native side unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveAt([System.Runtime.InteropServices.InAttribute()] uint ulItemIdx);
    }

    #pragma warning restore 1591
}
