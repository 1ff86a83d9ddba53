#pragma warning disable 1591

namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// ComImport tells the runtime that the class is defined in COM, so extern members are legal
    /// without bodies. ClassInterfaceType.None means no class interface is generated, so COM
    /// clients reach the object only through the interfaces it implements. The Guid is the CLSID
    /// used at creation; changing it makes new create a different COM class, or fail if none is
    /// registered.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(2)]
    [global::System.Runtime.InteropServices.Guid("5FC2052E-D6A2-464D-AAC0-2A3DCC3FC015")]
    public class _AQWAAttachPointClass : global::Melmedex.Common.Interop.AQWAObjects.IAQWAAttachPoint, IAQWAObjectCommonHelper
    {
        /// <summary>
        /// Read-only uint with DispId 11. The explicit IAQWAObjectCommonHelper.ID in the region
        /// below carries the same DispId 11, so a change to one declaration should be mirrored in
        /// the other.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(11)]
        public virtual extern uint ID
        {
            // Each accessor and method in the class carries InternalCall. That attribute is what
            // routes the call to the COM object instead of looking for IL, so removing it from any
            // accessor breaks loading of that member.
            [global::System.Runtime.InteropServices.DispId(11)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only, DispId 12. Enum values cross as their underlying integer, so a number
        /// returned by the COM side that has no named KAQWAClassID member still arrives, cast to
        /// the enum, instead of failing.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(12)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAClassID Class
        {
            [global::System.Runtime.InteropServices.DispId(12)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-write string, DispId 1, marshaled as a BSTR in both directions. The explicit
        /// IAQWAObjectCommonHelper.Name uses the same DispId and the same marshaling.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern string Name
        {
            // The return value is converted from a BSTR into a managed string on each read.
            [global::System.Runtime.InteropServices.DispId(1)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // [In] limits marshaling to the caller-to-COM direction, and the MarshalAs hands the
            // value over as a BSTR.
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Read-only bool, DispId 24. No setter is declared, so the value can only be changed from
        /// the COM side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(24)]
        public virtual extern bool IsPropagated
        {
            [global::System.Runtime.InteropServices.DispId(24)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only bool, DispId 25. It sits next to LinkedItemName (DispId 23), which is also
        /// read-only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(25)]
        public virtual extern bool IsLinked
        {
            [global::System.Runtime.InteropServices.DispId(25)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only string, DispId 23, returned as a BSTR. No setter exists, so the name can only
        /// be read here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(23)]
        public virtual extern string LinkedItemName
        {
            [global::System.Runtime.InteropServices.DispId(23)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-write string, DispId 5, using the same BSTR marshaling on get and set as Name.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        public virtual extern string NameSuffix
        {
            [global::System.Runtime.InteropServices.DispId(5)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(5)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Read-write string, DispId 6. The value is handed through as a BSTR in both directions;
        /// this class computes nothing from it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(6)]
        public virtual extern string Hash
        {
            [global::System.Runtime.InteropServices.DispId(6)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(6)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Read-write string, DispId 13. The explicit IAQWAObjectCommonHelper.Image declares only a
        /// getter, so a caller holding that interface cannot set it; setting needs this class or
        /// another interface that exposes the setter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(13)]
        public virtual extern string Image
        {
            [global::System.Runtime.InteropServices.DispId(13)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter exists only on this public declaration, not on the
            // IAQWAObjectCommonHelper one further down.
            [global::System.Runtime.InteropServices.DispId(13)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Read-only string, DispId 14, declared getter-only here and in the helper region alike.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(14)]
        public virtual extern string SelectedImage
        {
            [global::System.Runtime.InteropServices.DispId(14)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only int, DispId 15. It pairs with get_Children below, and this class does no
        /// bounds checking of its own, so the index range callers may use is whatever the COM
        /// object accepts.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(15)]
        public virtual extern int ChildrenCount
        {
            [global::System.Runtime.InteropServices.DispId(15)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-write string, DispId 2. Its getter carries a BSTR return directive, and the
        /// helper-region Visibility has the same accessor shape.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern string Visibility
        {
            [global::System.Runtime.InteropServices.DispId(2)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// DispId 19. dispid is a plain int passed in, and pDisp is marshaled as an IDispatch
        /// pointer, so the argument must be an object that COM can expose through IDispatch. The
        /// method returns nothing, so its effect can only be observed through later reads.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(19)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ButtonPress([global::System.Runtime.InteropServices.In] int dispid, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);
        /// <summary>
        /// Read-write enum, DispId 4. As with Class, integer values outside the named
        /// KAQWAUpdateType members pass through unchanged in either direction.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType UpdateType
        {
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Read-write bool, DispId 7. Both get and set exist here and in the helper region.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(7)]
        public virtual extern bool ShowIfBetaOnly
        {
            [global::System.Runtime.InteropServices.DispId(7)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(7)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Read-only enum of type KAQWAIconState, DispId 20. The helper-region copy is the member
        /// written with unqualified Melmedex names.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(20)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAIconState UptoDateState
        {
            [global::System.Runtime.InteropServices.DispId(20)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only bool, DispId 21. No setter is declared here or in the helper region.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(21)]
        public virtual extern bool IsAnalysisSpecific
        {
            [global::System.Runtime.InteropServices.DispId(21)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only bool, DispId 22. Like IsAnalysisSpecific, it can only be read from managed
        /// code.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(22)]
        public virtual extern bool IsHiddenFromTree
        {
            [global::System.Runtime.InteropServices.DispId(22)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// DispId 8. It takes an int argument named dispid and returns a string converted from a
        /// BSTR. Its content is decided entirely on the COM side, because this class only forwards
        /// the call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(8)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_ParamNameByDispid([global::System.Runtime.InteropServices.In] int dispid);
        /// <summary>
        /// DispId 9. It takes an int argument named dispid and returns a KAQWAType enum value. Any
        /// integer the COM side returns is cast to the enum even if no member has that value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(9)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAType get_UnitType([global::System.Runtime.InteropServices.In] int dispid);
        /// <summary>
        /// DispId 17. UnmanagedType.Struct on an object return means the result arrives as a
        /// VARIANT. The managed type of the result therefore follows the VARIANT's contents: a COM
        /// object comes back as a runtime-callable wrapper and a number comes back boxed, so
        /// callers must check or cast the result. The index i is taken from ChildrenCount's range.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(17)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object get_Children([global::System.Runtime.InteropServices.In] int i);
        /// <summary>
        /// Read-write double, DispId 101. Doubles cross by value with no marshaling directive.
        /// DispIds 101–103 go to X, Y and Z, and 104–106 are used by AttachPtType, AttachPtDef and
        /// Vertex.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(101)]
        public virtual extern double X
        {
            [global::System.Runtime.InteropServices.DispId(101)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Setting X writes straight to the COM object; there is no managed-side validation or
            // range check on the value.
            [global::System.Runtime.InteropServices.DispId(101)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Read-write double, DispId 102, declared the same way as X.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(102)]
        public virtual extern double Y
        {
            [global::System.Runtime.InteropServices.DispId(102)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(102)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Read-write double, DispId 103. It completes the X, Y, Z set that uses DispIds 101–103.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(103)]
        public virtual extern double Z
        {
            [global::System.Runtime.InteropServices.DispId(103)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(103)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Read-write double, DispId 107. DX, DY and DZ take DispIds 107–109, which follow Vertex
        /// at 106.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(107)]
        public virtual extern double DX
        {
            [global::System.Runtime.InteropServices.DispId(107)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(107)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Read-write double, DispId 108, in the same pattern as DX.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(108)]
        public virtual extern double DY
        {
            [global::System.Runtime.InteropServices.DispId(108)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(108)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Read-write double, DispId 109. It closes the DX, DY, DZ set.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(109)]
        public virtual extern double DZ
        {
            [global::System.Runtime.InteropServices.DispId(109)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(109)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Read-write double, DispId 110. VX, VY and VZ use DispIds 110–112, which makes 101–112 a
        /// contiguous block together with the three members at 104–106.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(110)]
        public virtual extern double VX
        {
            [global::System.Runtime.InteropServices.DispId(110)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(110)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Read-write double, DispId 111, declared like VX.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(111)]
        public virtual extern double VY
        {
            [global::System.Runtime.InteropServices.DispId(111)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(111)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Read-write double, DispId 112. It is the last member of the unprefixed coordinate block,
        /// before Structure at 113.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(112)]
        public virtual extern double VZ
        {
            [global::System.Runtime.InteropServices.DispId(112)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(112)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Read-only string, DispId 106, returned as a BSTR. It cannot be set from managed code
        /// through this class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(106)]
        public virtual extern string Vertex
        {
            [global::System.Runtime.InteropServices.DispId(106)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only enum, DispId 104. Unlike AttachPtDef (DispId 105), it has no setter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(104)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAAttachPtType AttachPtType
        {
            [global::System.Runtime.InteropServices.DispId(104)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only uint, DispId 113. It is the only uint besides ID and ParentID, and no setter
        /// is declared.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(113)]
        public virtual extern uint Structure
        {
            [global::System.Runtime.InteropServices.DispId(113)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-write enum, DispId 105. Any integer cast to KAQWAAttachPtDef is passed to the COM
        /// side as is, with no check here that it names a defined member.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(105)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAAttachPtDef AttachPtDef
        {
            [global::System.Runtime.InteropServices.DispId(105)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(105)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Read-write double, DispId 114. The nine SI_ properties use DispIds 114–122 and repeat
        /// the name order of X through VZ: SI_X, SI_Y, SI_Z, then SI_DX through SI_DZ, then SI_VX
        /// through SI_VZ.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(114)]
        public virtual extern double SI_X
        {
            [global::System.Runtime.InteropServices.DispId(114)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(114)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Read-write double, DispId 115, following SI_X.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(115)]
        public virtual extern double SI_Y
        {
            [global::System.Runtime.InteropServices.DispId(115)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(115)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Read-write double, DispId 116. It ends the SI_X, SI_Y, SI_Z group.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(116)]
        public virtual extern double SI_Z
        {
            [global::System.Runtime.InteropServices.DispId(116)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(116)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Read-write double, DispId 117. The SI_DX, SI_DY, SI_DZ group takes DispIds 117–119.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(117)]
        public virtual extern double SI_DX
        {
            [global::System.Runtime.InteropServices.DispId(117)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(117)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Read-write double, DispId 118, declared like SI_DX.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(118)]
        public virtual extern double SI_DY
        {
            [global::System.Runtime.InteropServices.DispId(118)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(118)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Read-write double, DispId 119. It ends the SI_D group.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(119)]
        public virtual extern double SI_DZ
        {
            [global::System.Runtime.InteropServices.DispId(119)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(119)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Read-write double, DispId 120. The SI_VX, SI_VY, SI_VZ group takes DispIds 120–122.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(120)]
        public virtual extern double SI_VX
        {
            [global::System.Runtime.InteropServices.DispId(120)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(120)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Read-write double, DispId 121, declared like SI_VX.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(121)]
        public virtual extern double SI_VY
        {
            [global::System.Runtime.InteropServices.DispId(121)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(121)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Read-write double, DispId 122. It is the last SI_ property, just before StateCheck at
        /// 123.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(122)]
        public virtual extern double SI_VZ
        {
            [global::System.Runtime.InteropServices.DispId(122)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(122)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// DispId 123, with no arguments and no result. PreserveSig is not set, so a failing
        /// HRESULT from the COM side reaches the caller as an exception rather than a return code.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(123)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void StateCheck();
        /// <summary>
        /// Read-write bool, DispId 124. It is the highest DispId declared in the class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(124)]
        public virtual extern bool UseForResults
        {
            [global::System.Runtime.InteropServices.DispId(124)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(124)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        #region IAQWAObjectCommonHelper Members

        /// <summary>
        /// Explicit implementations are reachable only through an IAQWAObjectCommonHelper reference
        /// and cannot be marked virtual, so subclasses cannot override them. Each one repeats the
        /// DispId of the public member with the same name.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(11)]
        extern uint global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ID
        {
            [global::System.Runtime.InteropServices.DispId(11)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Explicit Class, read-only, using the same DispId 12 as the public property.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(12)]
        extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAClassID global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Class
        {
            [global::System.Runtime.InteropServices.DispId(12)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Explicit Name. It is read-write with BSTR marshaling, matching the public declaration
        /// accessor for accessor.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Name
        {
            [global::System.Runtime.InteropServices.DispId(1)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Explicit IsPropagated, read-only, DispId 24.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(24)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsPropagated
        {
            [global::System.Runtime.InteropServices.DispId(24)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Explicit IsLinked, read-only, DispId 25.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(25)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsLinked
        {
            [global::System.Runtime.InteropServices.DispId(25)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Explicit LinkedItemName, read-only, returned as a BSTR with DispId 23.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(23)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.LinkedItemName
        {
            [global::System.Runtime.InteropServices.DispId(23)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Explicit NameSuffix. It is read-write like the public one, with BSTR on both the getter
        /// and the setter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.NameSuffix
        {
            [global::System.Runtime.InteropServices.DispId(5)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(5)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Explicit Hash, read-write, DispId 6, with the same accessor attributes as the public
        /// property.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(6)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Hash
        {
            [global::System.Runtime.InteropServices.DispId(6)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(6)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Explicit Image, getter only. This is the one helper member whose accessor set is smaller
        /// than its public counterpart, which also has a setter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(13)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Image
        {
            [global::System.Runtime.InteropServices.DispId(13)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Explicit SelectedImage, read-only, DispId 14, the same as the public one.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(14)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.SelectedImage
        {
            [global::System.Runtime.InteropServices.DispId(14)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Explicit ChildrenCount, read-only int, DispId 15. The helper region declares no
        /// get_Children, so indexing the children needs the class itself or another interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(15)]
        extern int global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ChildrenCount
        {
            [global::System.Runtime.InteropServices.DispId(15)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Explicit Visibility, read-write, DispId 2, with the same accessor attributes as the
        /// public declaration.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Visibility
        {
            [global::System.Runtime.InteropServices.DispId(2)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Explicit ButtonPress, DispId 19. Its arguments carry the same In and IDispatch
        /// directives as the public method.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(19)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ButtonPress([global::System.Runtime.InteropServices.In] int dispid, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Explicit UpdateType, read-write enum, DispId 4.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UpdateType
        {
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Explicit ShowIfBetaOnly, read-write bool, DispId 7.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(7)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ShowIfBetaOnly
        {
            [global::System.Runtime.InteropServices.DispId(7)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(7)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// This member is written with unqualified Melmedex names, unlike the global:: form used
        /// elsewhere. It resolves the same way as long as no nearer symbol named Melmedex is in
        /// scope.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(20)]
        extern Melmedex.Common.Interop.AQWAObjects.KAQWAIconState Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UptoDateState
        {
            // The getter keeps the same DispId 20 and InternalCall as the public UptoDateState
            // getter.
            [global::System.Runtime.InteropServices.DispId(20)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Explicit IsAnalysisSpecific, read-only, DispId 21.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(21)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsAnalysisSpecific
        {
            [global::System.Runtime.InteropServices.DispId(21)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Explicit IsHiddenFromTree, read-only, DispId 22. It is the last member of the helper
        /// region.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(22)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsHiddenFromTree
        {
            [global::System.Runtime.InteropServices.DispId(22)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        #endregion

        /// <summary>
        /// Read-only uint that sits outside the IAQWAObjectCommonHelper region. It is the only
        /// member in the class without a DispId attribute, so no dispatch identifier is pinned for
        /// it here, although its getter still uses InternalCall like every other accessor.
        /// </summary>
        public virtual extern uint ParentID
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
#pragma warning restore 1591
