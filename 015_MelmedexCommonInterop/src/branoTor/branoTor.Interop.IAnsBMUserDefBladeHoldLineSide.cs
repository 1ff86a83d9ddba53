/*
 * Declares the COM dual interface, identified by the IID in its Guid attribute, that managed code
 * uses on an object with a read-write Name, int and bool queries, an object-returning query and a
 * child list. Child navigation works as a pair: NumChildren gives a count, and Child(index)
 * returns an IDispatch-wrapped object for one index. Every member is an InternalCall forwarder
 * through a runtime callable wrapper, so ranges and errors are decided by the COM object.
 * Declaration order must stay as it is, because it fixes the vtable slots.
 */
#pragma warning disable CS1591

namespace Melmedex.Common.Interop.branoTor
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// Interface IAnsBMUserDefBladeHoldLineSide
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("6d86a0d3-930e-4848-9346-ca43a89b8ee5")]
    public interface IAnsBMUserDefBladeHoldLineSide
    {
        
        /// <summary>
        /// A read-write property whose get and set share DispId 1, the usual layout for a dual
        /// interface's propget and propput pair.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name
        {
            // The returned BSTR is converted to a managed string.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The value has no MarshalAs, but strings on COM interfaces marshal as BSTR by
            // default, so get and set use the same format.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The VARIANT_BOOL result is mapped to a managed bool: 0 becomes false and any other value
        /// becomes true.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        bool IsHiSide();
        
        /// <summary>
        /// Returns an IDispatch-wrapped object, or null for a null pointer. This interface offers
        /// no matching setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetHoldLineDef();
        
        /// <summary>
        /// A raw int with no enum attached, so its values pass through unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetHoldLineType();
        
        /// <summary>
        /// A get-only property of the agmTypes ansFeatureState type. No MarshalAs is given, so
        /// default marshaling for that type applies.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(201)]
        Melmedex.Common.Interop.agmTypes.ansFeatureState State
        {
            [System.Runtime.InteropServices.DispIdAttribute(201)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returns an int, unlike IsHiSide, which returns a marshaled bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(202)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IsActive();
        
        /// <summary>
        /// Returns a BSTR as a managed string. Its content is not specified in this declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(203)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetIcon();
        
        /// <summary>
        /// A get-only count that bounds the index passed to Child.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(204)]
        int NumChildren
        {
            [System.Runtime.InteropServices.DispIdAttribute(204)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The index goes in as a plain int. An out-of-range value reaches the server unchanged,
        /// and a failing HRESULT comes back as a thrown exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(205)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object Child([System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// Returns a raw int with no enum attached.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(206)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int FeatureType();
        
        /// <summary>
        /// Uses DispId 207 here, unlike 201 on IAnsBMUserDefBladeHoldLine and 101 on the
        /// property-detail interfaces.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(207)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LocalizePropertyName([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string propName);
    }
}

#pragma warning restore CS1591
