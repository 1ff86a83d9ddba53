/*
 * Exposes a second COM interface using the same dual interop pattern, with properties under
 * DispIds 1 to 5 and methods under 102 to 118; no member uses 101. AddEdge passes edge objects to
 * the native object one call at a time, and ClearSelLists is a separate call that takes no
 * arguments. Many members share names and signatures with IAnsFDetach, but they sit at different
 * DispIds and vtable positions. A late-bound or early-bound call written against one interface
 * therefore cannot be used on the other.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    #pragma warning disable CS1591
    
    #pragma warning disable CS0108 // Remove unnecessary hiding warnings
    /// <summary>
    /// This GUID differs from IAnsFDetach's, so an object that implements only one of the two
    /// interfaces fails a cast to the other.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("ef96651f-48b6-4a57-91dd-b1e467d2893f")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IAnsFEdgeDelete
    {
        
        #region Properties
        
        /// <summary>
        /// Name uses DispId 1 and BSTR marshaling, the same as on IAnsFDetach; it is the only
        /// member the two interfaces place at the same DispId with the same type.
        /// </summary>
        string Name
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        int NumEdges
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// HealSheet is a plain int with both accessors on DispId 3, unlike the enum-typed options
        /// on IAnsFDetach, so any integer written here reaches the server unconverted.
        /// </summary>
        int HealSheet
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        int NumChildren
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// State is at DispId 5 here but at 2 on IAnsFDetach.
        /// </summary>
        Melmedex.Common.Interop.agmTypes.ansFeatureState State
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        #endregion

        
        #region Methods
        
        /// <summary>
        /// UnmanagedType.Interface passes the pointer for IAnsEdge3d itself rather than IUnknown or
        /// IDispatch, so the argument must be a COM object that answers QueryInterface for that
        /// interface. A null argument is sent as a null pointer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(102)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddEdge([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsEdge3d pEdge);
        
        /// <summary>
        /// ClearSelLists returns nothing, so the only sign of failure is the exception raised from
        /// a failing HRESULT.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(103)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ClearSelLists();
        
        /// <summary>
        /// IsGenerated is at DispId 104 here, compared with 101 on IAnsFDetach, because AddEdge and
        /// ClearSelLists come first.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(104)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IsGenerated();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(105)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int FeatureType();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(106)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int isDeleteable();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(107)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int isSuppressible();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(108)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int isSuppressed();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(109)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int getChange();
        
        /// <summary>
        /// setChange takes DispId 110 here, against 108 on IAnsFDetach.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(110)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setChange([global::System.Runtime.InteropServices.InAttribute()] int change);

        [global::System.Runtime.InteropServices.DispIdAttribute(111)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IsActive();
        
        /// <summary>
        /// ModelState comes after IsActive here but before isDeleteable on IAnsFDetach, so both its
        /// DispId (112 here, 103 there) and its vtable slot differ between the two interfaces.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(112)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int ModelState();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(113)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int isEditable();

        /// <summary>
        /// propname uses in-only by-reference BSTR marshaling: the string is copied in, and a
        /// change made by the server does not reach the caller.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(114)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]        
        int isApplyCancel([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string propname);

        [global::System.Runtime.InteropServices.DispIdAttribute(115)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int isCheckable([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string propname);

        [global::System.Runtime.InteropServices.DispIdAttribute(116)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int probGeomPresent();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(117)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GetIcon();
        
        /// <summary>
        /// Child is at DispId 118 here, compared with 115 on IAnsFDetach; the result is marshaled
        /// as IDispatch and must be cast before use.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(118)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object Child([global::System.Runtime.InteropServices.InAttribute()] int index);
        #endregion
    }
    #pragma warning restore CS0108
    #pragma warning restore CS1591
}
