/*
 * Gives managed callers a collection of doubles held by native COM code, with a count, indexed
 * reads, enumeration, adding, clearing and a search returning a uint. It is dual, so early-bound
 * calls use vtable slots in declaration order after IDispatch's, while late-bound callers use the
 * DispIds.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("03E8543E-ED17-4057-8A1A-4B815B894016")]
    public interface IAnsDoubleColl : System.Collections.IEnumerable
    {
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        uint Count { [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }
        
        /// <summary>
        /// DispId 0 makes this the default member for late-bound callers; the index is a uint, so
        /// negative values cannot be passed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        double this[[System.Runtime.InteropServices.InAttribute()] uint lNum] { [System.Runtime.InteropServices.DispIdAttribute(0)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }
        
        /// <summary>
        /// DispId -4 marks the enumerator member, and the custom marshaler turns the native
        /// enumerator into a managed IEnumerator, so foreach over a variable of this type binds
        /// here through the hiding new member. The marshaler is named by an assembly-qualified
        /// string that must load at run time, or the call throws.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
                ", CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([System.Runtime.InteropServices.InAttribute()] double dNewVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clear();
        
        /// <summary>
        /// Declared as a method despite the get_ prefix, so callers write get_FindItem(x); it takes
        /// a double and returns a uint.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        uint get_FindItem([System.Runtime.InteropServices.InAttribute()] double bszItem);
    }
}
