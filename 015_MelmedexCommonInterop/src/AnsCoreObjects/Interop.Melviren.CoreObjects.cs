/*
 * Declares a native COM collection of coordinate systems for managed callers: it reports Count, Id
 * and Label, hands out items by index or by name, and removes them by object, by index or by ID.
 * Being dual, its vtable slots follow IDispatch's in declaration order and late-bound callers
 * reach members by DispId, so neither the order nor the numbers can change without breaking one
 * group of callers. No GetEnumerator is declared, so foreach does not compile against it; walk it
 * with Count and get_Item.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    /// <summary>
    /// Casting a wrapper to this interface triggers a QueryInterface for the IID in the Guid
    /// attribute, so it must match the native definition or the cast throws InvalidCastException.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("C2AD18F1-7E9D-451E-9962-BF9F13DCD6EE")]
    public interface IAnsCoordinateSystemColl
    {
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        uint Count { [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }
        
        /// <summary>
        /// An ordinary method with DispId 2 rather than an indexer at DispId 0, so C# code calls
        /// get_Item(i) and late-bound callers get no default member; the result is a wrapper, or
        /// null for a null pointer.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        IAnsCoordinateSystem get_Item([System.Runtime.InteropServices.InAttribute()] uint lIdx);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        uint Id { [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }
        
        /// <summary>
        /// The BSTR from the native getter is copied into a managed string and freed by the
        /// marshaler.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        string Label { [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get; }
        
        /// <summary>
        /// Add and Remove take an interface pointer, so the argument must supply
        /// IAnsCoordinateSystem through COM.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsCoordinateSystem piCSys);
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clear();
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Remove([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsCoordinateSystem piCSys);
        
        /// <summary>
        /// Items can be removed by object with Remove, by position with RemoveAt or by ID with
        /// RemoveByID; position and ID are both uint, so passing one in place of the other still
        /// compiles.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveAt([System.Runtime.InteropServices.InAttribute()] uint ulItemIdx);
        
        /// <summary>
        /// The name goes across as a BSTR built for the call and freed afterwards; the result is a
        /// wrapper, or null if the native side returns a null pointer.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        IAnsCoordinateSystem GetCoordinateSystemByName([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFrameName);
        
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveByID([System.Runtime.InteropServices.InAttribute()] uint ulFrameID);
    }
}
