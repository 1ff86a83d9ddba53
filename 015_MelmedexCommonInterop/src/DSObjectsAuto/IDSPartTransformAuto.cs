/*
 * Declares the managed view of a native COM object that exposes a part transform: identity and
 * tree links, translate and rotate values, coordinate system selections, a tag list and
 * collections of comments, figures and images. Managed callers hold a runtime callable wrapper
 * cast to this interface, and each call goes through the vtable slot that the member's declaration
 * order fixes. Late-bound clients reach the same members by their DispId numbers. Strings cross as
 * BSTRs, untyped objects as IDispatch pointers, and typed results as interface pointers.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport marks this as an existing COM interface: casting a wrapper to it makes the runtime
    /// call QueryInterface with the GUID below as the IID, and a mismatch makes the cast throw
    /// InvalidCastException. Because the interface is dual, its first seven vtable slots belong to
    /// IUnknown and IDispatch and the members follow in declared order, so moving, inserting or
    /// removing a member shifts every later slot and sends calls to the wrong native function.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("03b07e08-3889-4295-beb6-091f8d01a28c")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSPartTransformAuto
    {
        /// <summary>
        /// Name takes the first vtable entries after IDispatch, with the getter before the setter,
        /// and both accessors carry DispId 1 so a late-bound get or put on that id reaches them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name
        {
            // The returned BSTR is allocated on the native side; the marshaller copies it into a
            // managed string and frees it.
            [System.Runtime.InteropServices.DispIdAttribute(1), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // In marshals the value toward the native object only; the managed string is converted
            // to a new BSTR for the duration of the call.
            [System.Runtime.InteropServices.DispIdAttribute(1), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// ID declares only a getter, so it takes a single vtable slot and cannot be assigned
        /// through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int ID
        {
            // None of the members here use PreserveSig, so a failing HRESULT from this or any
            // other call is turned into a managed exception instead of being returned.
            [System.Runtime.InteropServices.DispIdAttribute(2), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Class is read-only like ID and marshals as a 4-byte signed integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int Class
        {
            [System.Runtime.InteropServices.DispIdAttribute(3), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Parent comes back untyped: the IDispatch pointer is wrapped in a runtime callable
        /// wrapper, and callers must cast it to a specific interface or use dynamic dispatch to
        /// reach its members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        object Parent
        {
            [System.Runtime.InteropServices.DispIdAttribute(4), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Children is returned the same way as Parent, as an IDispatch-wrapped object with no
        /// static type in this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        object Children
        {
            [System.Runtime.InteropServices.DispIdAttribute(5), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// State has DispId 7 while Children has 5, so DispIds here are not contiguous and do not
        /// follow declaration order; only the declaration order fixes the vtable slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            // The enum crosses as its underlying integer, so a native value with no named member
            // still arrives, as that number.
            [System.Runtime.InteropServices.DispIdAttribute(7), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Suppressed carries DispId 27 but is declared right after State, so its vtable slots come
        /// next whatever its number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        bool Suppressed
        {
            // In a COM interface, bool marshals by default as VARIANT_BOOL, where true is -1 and
            // false is 0, rather than as a 1-byte or 4-byte value.
            [System.Runtime.InteropServices.DispIdAttribute(27), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(27), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// DefineBy reads and writes a DSPartTransformDefineByType value, marshalled as its
        /// underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        Melmedex.Common.Interop.DSObjectTypes.DSPartTransformDefineByType DefineBy
        {
            [System.Runtime.InteropServices.DispIdAttribute(11), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(11), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// The three translate values use DispIds 12 to 14, and each is a double passed by value,
        /// so each assignment is one COM call carrying one number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        double TranslateX
        {
            [System.Runtime.InteropServices.DispIdAttribute(12), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(12), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(13)]
        double TranslateY
        {
            [System.Runtime.InteropServices.DispIdAttribute(13), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(13), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(14)]
        double TranslateZ
        {
            [System.Runtime.InteropServices.DispIdAttribute(14), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(14), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// RotateX, RotateY and RotateZ follow the translate values both in vtable order and in
        /// DispId, at 15, 16 and 17.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        double RotateX
        {
            [System.Runtime.InteropServices.DispIdAttribute(15), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(15), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(16)]
        double RotateY
        {
            [System.Runtime.InteropServices.DispIdAttribute(16), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(16), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(17)]
        double RotateZ
        {
            [System.Runtime.InteropServices.DispIdAttribute(17), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(17), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// The source and target selections and CoordinateSystemSelection are plain ints;
        /// CoordinateSystemSelection is declared third although its DispId, 30, is far higher,
        /// which again shows that the vtable follows declaration order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        int SourceCoordinateSystemSelection
        {
            // For every read-write property in this interface the getter occupies the slot before
            // the setter.
            [System.Runtime.InteropServices.DispIdAttribute(18), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(18), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(19)]
        int TargetCoordinateSystemSelection
        {
            [System.Runtime.InteropServices.DispIdAttribute(19), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(19), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(30)]
        int CoordinateSystemSelection
        {
            [System.Runtime.InteropServices.DispIdAttribute(30), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(30), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// C# cannot declare a named property with parameters, so this parameterized getter is an
        /// ordinary method; it takes one int by value and returns an int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_UnitTypeByDispid([System.Runtime.InteropServices.In()] int dispid);

        /// <summary>
        /// Same shape as the method above, except that the result is a BSTR, which the marshaller
        /// frees after copying it into a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_UnitStringByDispid([System.Runtime.InteropServices.In()] int dispid);

        /// <summary>
        /// A third lookup with the same int argument, also returning a marshalled string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_ParamNameByDispid([System.Runtime.InteropServices.In()] int dispid);

        /// <summary>
        /// ScopedObjectIds can be read and replaced; the setter hands the caller's object to the
        /// native side as an IDispatch pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        object ScopedObjectIds
        {
            [System.Runtime.InteropServices.DispIdAttribute(23), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(23), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// get_CanAddId carries no DispId attribute, unlike the members around it, yet it still
        /// holds the vtable slot after the ScopedObjectIds setter, so early-bound calls through
        /// this interface reach it; its result is a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_CanAddId([System.Runtime.InteropServices.In()] int lDSId);

        /// <summary>
        /// TransformGeometry takes no arguments and returns nothing, so a failure shows up only as
        /// the exception produced from its HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void TransformGeometry();

        /// <summary>
        /// UnmanagedType.Interface asks the marshaller for a pointer of the declared interface
        /// type, so the result is already usable as IAnsTransform without a cast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsTransform Transform
        {
            [System.Runtime.InteropServices.DispIdAttribute(28), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Translation is a second read-only IAnsTransform with DispId 31, declared between
        /// Transform (28) and TransformState (29).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsTransform Translation
        {
            [System.Runtime.InteropServices.DispIdAttribute(31), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// TransformState declares no getter, so the value cannot be read back through this
        /// interface; State above is a separate member with its own DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState TransformState
        {
            [System.Runtime.InteropServices.DispIdAttribute(29), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// ScopedParts is read-only, unlike ScopedObjectIds, and comes back as an IDispatch-wrapped
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        object ScopedParts
        {
            [System.Runtime.InteropServices.DispIdAttribute(32), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Comments is declared before AddComment but has the higher DispId, 36 against 33.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        object Comments
        {
            [System.Runtime.InteropServices.DispIdAttribute(36), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// AddComment, AddFigure and AddImage each take no arguments and return a late-bound
        /// IDispatch object; Comments, Figures and Images are the collection properties beside
        /// them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddComment();

        [System.Runtime.InteropServices.DispIdAttribute(34)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddFigure();

        /// <summary>
        /// Figures sits between AddFigure and GeometrySelection in vtable order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        object Figures
        {
            [System.Runtime.InteropServices.DispIdAttribute(35), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// GeometrySelection is set-only; the object passed in is marshalled as an IDispatch
        /// pointer and cannot be read back through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        object GeometrySelection
        {
            [System.Runtime.InteropServices.DispIdAttribute(37), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// ComponentSelection is an int with both accessors, like the coordinate system selections
        /// above.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        int ComponentSelection
        {
            [System.Runtime.InteropServices.DispIdAttribute(38), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(38), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// GeometryDefineBy uses a different enum from DefineBy, DSGeometryDefineByType, and both
        /// are marshalled as integers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            [System.Runtime.InteropServices.DispIdAttribute(39), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(39), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// CoordSys returns one coordinate system interface; get_SourceTargetCoordSys below returns
        /// two at once through its ref parameters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsCoordinateSystem CoordSys
        {
            [System.Runtime.InteropServices.DispIdAttribute(40), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Both coordinate systems come back through ref parameters that are marked In and Out. The
        /// interface objects the caller passes in are therefore marshalled to the host, and
        /// whatever the host assigns is returned in the same variables.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void get_SourceTargetCoordSys([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsCoreObjects.IAnsCoordinateSystem source, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsCoreObjects.IAnsCoordinateSystem target);

        /// <summary>
        /// ShowWarningMessage is a read-only flag that arrives as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        bool ShowWarningMessage
        {
            [System.Runtime.InteropServices.DispIdAttribute(42), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// AddImage is declared after ShowWarningMessage, apart from AddComment and AddFigure, so
        /// its vtable slot follows ShowWarningMessage and not the other add methods.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddImage();

        /// <summary>
        /// Images is read-only and returned as an IDispatch-wrapped object, declared last before
        /// the tag members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        object Images
        {
            [System.Runtime.InteropServices.DispIdAttribute(44), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 because, under IDispatch, they are the get and
        /// put halves of one indexed property, so a late-bound client sees a single Tag member
        /// taking a uint index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_Tag([System.Runtime.InteropServices.In()] uint index);

        /// <summary>
        /// set_Tag passes the index and the new string toward the native side only; because the
        /// index is unsigned, a negative int cannot be passed without an explicit cast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_Tag([System.Runtime.InteropServices.In()] uint index, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// AddTag, RemoveTag and get_IsTagInUse each take a single BSTR argument, and the tag
        /// members use DispIds from 10002 upward, apart from the 1 to 44 range used above.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10003)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddTag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        [System.Runtime.InteropServices.DispIdAttribute(10004)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveTag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// get_IsTagInUse returns a VARIANT_BOOL for the given string, converted to a managed bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10005)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// When looping over get_Tag with TagCount, compare index &lt; TagCount rather than index
        /// &lt;= TagCount - 1, because with a TagCount of 0 the expression 0u - 1 wraps to
        /// 4294967295 in unchecked code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10002)]
        uint TagCount
        {
            [System.Runtime.InteropServices.DispIdAttribute(10002), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
