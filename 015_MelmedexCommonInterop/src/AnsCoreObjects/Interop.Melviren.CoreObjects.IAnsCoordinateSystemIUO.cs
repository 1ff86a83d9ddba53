/*
 * Describes, for managed callers, a native COM interface that holds a coordinate system's
 * transform and how its origin and axes are defined. It derives only from IUnknown, so each member
 * binds to a vtable slot in declaration order after the three IUnknown slots, and InternalCall
 * leaves every body to the runtime's COM stub. The transform travels as 16 doubles, origin and
 * directions as 3 doubles each, and origin and axis definitions as an alignment type, an IAnsXYZ
 * and an IAnsReferenceColl. No member uses PreserveSig, so a failing HRESULT arrives as an
 * exception.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    /// <summary>
    /// Casting a wrapper to this interface makes the runtime QueryInterface for the IID in the Guid
    /// attribute, so that value must match the native definition or the cast throws
    /// InvalidCastException. Inserting, removing or reordering members shifts every later vtable
    /// slot and calls the wrong native method.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("FCF75DA8-68FB-4B20-A88C-DD42CEDFC2D1")]
    public interface IAnsCoordinateSystemIUO
    {
        /// <summary>
        /// A double array is blittable, so the marshaler pins the caller's array and passes its
        /// address instead of creating one; allocate a double[16] before the call and read the
        /// results from that same array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetTransform([System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=16)] double[] pdCSys);
        
        /// <summary>
        /// Takes the same 16-element double array size that GetTransform fills; pass exactly 16
        /// elements.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PutTransform([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=16)] double[] pdCSys);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PutOrigin([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] double[] pdOrigin);
        
        /// <summary>
        /// Unlike GetTransform, the array is marked both In and Out, so the caller's current
        /// contents go in and the three results come back in the same array, which the caller must
        /// allocate as a double[3].
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetOrigin([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] double[] pdOrigin);
        
        /// <summary>
        /// Each direction setter takes exactly three doubles, like PutOrigin, and no getter for a
        /// single direction is declared on this interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PutXDirection([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] double[] pdXDirection);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PutYDirection([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] double[] pdYDirection);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PutZDirection([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] double[] pdZDirection);
        
        /// <summary>
        /// The collection arrives as a runtime-callable wrapper, or null if the native side returns
        /// a null pointer; use Marshal.ReleaseComObject when the native reference must be released
        /// before garbage collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetOriginReferences([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsReferenceColl piRefs);
        
        /// <summary>
        /// Returns two values in one call, the eAnsCSysData item for the first axis and its
        /// reference collection; GetLastAxialReferences has the same shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetFirstAxialReferences(out eAnsCSysData eAxis, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsReferenceColl piRefs);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetLastAxialReferences(out eAnsCSysData eAxis, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsReferenceColl piRefs);
        
        /// <summary>
        /// pVector and piRefs cross as interface pointers, so each must supply the matching COM
        /// interface; the enum is passed as its underlying integer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetOriginData([System.Runtime.InteropServices.InAttribute()] eAnsCSysAlignType alignType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsXYZ pVector, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsReferenceColl piRefs);
        
        /// <summary>
        /// Mirrors SetOriginData, returning the same three values as out parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetOriginData(out eAnsCSysAlignType alignType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsXYZ pVector, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsReferenceColl piRefs);
        
        /// <summary>
        /// Exchanges one eAnsCSysData value, marshaled as its underlying integer; SetLastAxis and
        /// GetLastAxis do the same for the last axis.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetFirstAxis([System.Runtime.InteropServices.InAttribute()] eAnsCSysData dataItem);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetFirstAxis(out eAnsCSysData dataItem);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetLastAxis([System.Runtime.InteropServices.InAttribute()] eAnsCSysData dataItem);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetLastAxis(out eAnsCSysData dataItem);
        
        /// <summary>
        /// Same three-part shape as SetOriginData, applied to the first axis; GetFirstAxisData
        /// returns it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetFirstAxisData([System.Runtime.InteropServices.InAttribute()] eAnsCSysAlignType alignType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsXYZ pVector, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsReferenceColl piRefs);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetFirstAxisData(out eAnsCSysAlignType alignType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsXYZ pVector, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsReferenceColl piRefs);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetLastAxisData([System.Runtime.InteropServices.InAttribute()] eAnsCSysAlignType alignType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsXYZ pVector, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsReferenceColl piRefs);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetLastAxisData(out eAnsCSysAlignType alignType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsXYZ pVector, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsReferenceColl piRefs);
        
        /// <summary>
        /// The bool is the native method's retval, and bool in a COM interface signature marshals
        /// as VARIANT_BOOL by default.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool GetAxesCollinear();
        
        /// <summary>
        /// A property takes one vtable slot per accessor, getter then setter, so both accessors
        /// count when slots are matched against the native layout.
        /// </summary>
        bool FlipFirstAxis { 
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; 
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.InAttribute()]
        set; }
        
        /// <summary>
        /// Same accessor layout as FlipFirstAxis; these two accessors are the last vtable slots of
        /// the interface.
        /// </summary>
        bool FlipLastAxis { 
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; 
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.InAttribute()]
        set; }
    }
}
