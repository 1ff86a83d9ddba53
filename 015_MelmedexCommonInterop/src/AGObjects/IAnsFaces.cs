/*
 * Declares a COM-imported dual collection interface that .NET code can walk with foreach.
 * GetEnumerator is bound to DISPID_NEWENUM (-4), and EnumeratorToEnumVariantMarshaler wraps the
 * server's IEnumVARIANT as an IEnumerator. The indexer sits on DISPID_VALUE (0), the default
 * member, and returns each element as a VARIANT converted to object.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Collections;
    
    
    /// <summary>
    /// IAnsFaces Interface
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("1dbe2d78-0f41-4975-9f74-534a06ed9287")]
    [ComImport()]
    public interface IAnsFaces : IEnumerable
    {
        
        /// <summary>
        /// get__NewEnum Method.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IEnumerator GetEnumerator();
        
        /// <summary>
        /// Item Property.
        /// </summary>
        [DispId(0)]
        object this[
                [In()] 
                uint Index] 
        {
            // The element arrives as object, so callers cast to the interface they expect, and a
            // wrong cast fails at run time. The uint index cannot be negative.
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Count Property.
        /// </summary>
        [DispId(1)]
        uint Count
        {
            // Each read is a COM call, so caching Count before a loop saves one round trip per
            // iteration. Comparing it to an int counter needs a cast.
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// restrict Method.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Restrict(
                [In()] 
                Melmedex.Common.Interop.agmTypes.ansRestrictType v, 
                [In()] 
                [MarshalAs(UnmanagedType.BStr)] 
                string param);
    }
}
