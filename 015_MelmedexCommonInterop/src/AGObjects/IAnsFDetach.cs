/*
 * Declares a managed view of a COM interface, so .NET code can read and set properties on a native
 * object and call its methods through the runtime's COM interop. Because the interface is dual, a
 * call goes either through the vtable, where slot order follows the order the members are declared
 * here, or through IDispatch, where each member is found by its DispId. Properties use DispIds 1
 * to 9 and methods use 101 to 115. Child returns its objects as IDispatch references, which must
 * be cast to a concrete interface before use.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    #pragma warning disable CS1591
    
    #pragma warning disable CS0108 // Remove unnecessary hiding warnings
    /// <summary>
    /// The GUID is the interface ID the runtime passes to QueryInterface when a COM object is cast
    /// to this type; if the native object does not answer to this ID, the cast throws
    /// InvalidCastException.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("1e6d3457-0268-4c51-9540-b004b817ea0e")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IAnsFDetach
    {
        
        #region Properties
        
        /// <summary>
        /// Both accessors are marshaled as BSTR, so each read or write converts between the managed
        /// string and the native length-prefixed string.
        /// </summary>
        string Name
        {
            // InternalCall marks the accessor as having no managed body; the runtime routes the
            // call into the COM object.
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
        
        /// <summary>
        /// Only a getter is declared, so State can be read through this interface but assigning it
        /// does not compile.
        /// </summary>
        Melmedex.Common.Interop.agmTypes.ansFeatureState State
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        int NumChildren
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        int NumBodies
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Carried as the BodyFilterOption enum, which crosses the boundary as its underlying
        /// integer; the marshaler does not check that a value written here is one of the enum's
        /// defined members.
        /// </summary>
        Melmedex.Common.Interop.agmTypes.BodyFilterOption BodySelFilter
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The getter and setter share DispId 6. The value is carried as the global::Melmedex.Common.Interop.agmTypes.melvirenYN enum rather than
        /// a bool, so it crosses as an integer.
        /// </summary>
        Melmedex.Common.Interop.agmTypes.melvirenYN IsPreserveBodies
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The getter and setter share DispId 7, and the value is carried as the global::Melmedex.Common.Interop.agmTypes.melvirenYN enum,
        /// crossing as an integer.
        /// </summary>
        Melmedex.Common.Interop.agmTypes.melvirenYN ShareTopology
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// NumJoints and NumExpired expose only getters, so they are read-only through this
        /// interface.
        /// </summary>
        int NumJoints
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(8)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        int NumExpired
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(9)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        #endregion

        
        #region Methods
        
        /// <summary>
        /// Late-bound callers must use these exact DispIds, and the same method name sits at a
        /// different number on IAnsFEdgeDelete: for example, IsGenerated is 101 here but 104 there,
        /// so DispIds cannot be reused across the two interfaces.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IsGenerated();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(102)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int FeatureType();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(103)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int ModelState();
        
        /// <summary>
        /// isDeleteable, isSuppressible and isSuppressed return int rather than bool, so the caller
        /// receives the raw value from the server and must interpret it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(104)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int isDeleteable();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(105)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int isSuppressible();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(106)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int isSuppressed();
        
        /// <summary>
        /// getChange and setChange are two separate methods at DispIds 107 and 108 rather than a
        /// property, so late-bound callers must invoke them as methods and not as a property get
        /// and put.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(107)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int getChange();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(108)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setChange([global::System.Runtime.InteropServices.InAttribute()] int change);

        [global::System.Runtime.InteropServices.DispIdAttribute(109)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IsActive();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(110)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int isEditable();

        /// <summary>
        /// propname is passed by reference as a BSTR pointer, but only InAttribute is applied, so
        /// the string is copied in and a change made by the server is not copied back. Because of
        /// ref, the caller must still supply an assignable string variable.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(111)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int isApplyCancel([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string propname);

        /// <summary>
        /// Uses the same in-only by-reference BSTR marshaling as isApplyCancel.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(112)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int isCheckable([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string propname);

        [global::System.Runtime.InteropServices.DispIdAttribute(113)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int probGeomPresent();
        
        /// <summary>
        /// The marshaler converts the returned BSTR to a managed string and frees the native copy;
        /// a null BSTR arrives as null.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(114)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GetIcon();
        
        /// <summary>
        /// The result arrives as an IDispatch pointer wrapped in a runtime-callable wrapper typed
        /// as object, and casting it to a concrete interface triggers QueryInterface with that
        /// interface's GUID. Nothing on the managed side checks index before the call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(115)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object Child([global::System.Runtime.InteropServices.InAttribute()] int index);
        #endregion
    }
    #pragma warning restore CS0108
    #pragma warning restore CS1591
}
