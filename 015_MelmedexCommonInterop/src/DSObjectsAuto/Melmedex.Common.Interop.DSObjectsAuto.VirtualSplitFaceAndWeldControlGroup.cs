#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Runtime;

    using DSOC = Melmedex.Common.Interop.DSObjectTypes;
    using PROXIM = Melmedex.Common.Interop.ProximityDetection;


    [Guid("b8a3ac4c-10d7-4bc0-8e4b-abef453dd996")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport()]
    public partial interface IDSVirtualSplitFaceAuto
    {
        /// <summary>
        /// On a ComImport dual interface the runtime assigns vtable slots in declaration order, so
        /// inserting, removing or reordering any member here shifts every later slot and sends
        /// calls to the wrong native method even when the DispIds stay the same.
        /// </summary>
        [DispId(1)]
        string Name
        {
            // InternalCall marks the accessor as having no managed body; the runtime supplies the
            // call into the COM object. The BStr return marshaling turns the native BSTR into a
            // managed string and releases the native buffer.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            get;
            // The setter has no MarshalAs, but strings in COM interop interfaces marshal as BSTR
            // by default, which matches the getter.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            set;
        }

        /// <summary>
        /// ID and Class declare only a getter, so assigning them from managed code does not
        /// compile.
        /// </summary>
        [DispId(2)]
        int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        [DispId(4)]
        object Parent
        {
            // Parent, Children and Parameters come back as IDispatch pointers wrapped in a runtime
            // callable wrapper typed only as object, so callers cast the result to a known interop
            // interface or call it late-bound.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(4)]
            get;
        }

        [DispId(5)]
        object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(5)]
            get;
        }

        [DispId(6)]
        object Parameters
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(6)]
            get;
        }

        /// <summary>
        /// The enum crosses as its underlying integer; a value outside the declared enum members
        /// still arrives without error, just with no name.
        /// </summary>
        [DispId(7)]
        DSOC.eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        [DispId(20)]
        object VirtualSplitFaceVertices
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(20)]
            get;
            // The setter marshals the assigned object as an IDispatch pointer, so the value handed
            // over must be usable as a COM object.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// A bool in a COM interop interface marshals as VARIANT_BOOL by default, the two-byte form
        /// in which true is -1; changing the type or adding another MarshalAs would break that
        /// contract.
        /// </summary>
        [DispId(21)]
        bool Suppressed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            set;
        }

        [DispId(22)]
        int GeometryNum
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            get;
        }

        /// <summary>
        /// GeometrySelection declares only a setter, so a selection can be passed to the COM object
        /// but not read back through this interface.
        /// </summary>
        [DispId(23)]
        object GeometrySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// AddComment, AddFigure and AddImage return their result as an IDispatch object produced
        /// by the COM server, not by managed code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(30)]
        object AddComment();

        [DispId(31)]
        object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(31)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(32)]
        object AddFigure();

        [DispId(33)]
        object Figures
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(33)]
            get;
        }

        [DispId(34)]
        bool IsDisabled
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            get;
        }

        [DispId(35)]
        bool HasDependents
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            get;
        }

        /// <summary>
        /// isSuppressed and DeleteVirtualSplitFace carry no DispId attribute, unlike the other
        /// members of this interface, so only their position in the declaration ties them to the
        /// native vtable; isSuppressed returns a raw signed byte rather than a marshaled bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        sbyte isSuppressed();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteVirtualSplitFace();

        [DispId(36)]
        object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(36)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(37)]
        object AddImage();

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 because they are the get and put halves of one
        /// indexed dispatch property; C# cannot declare a named indexed property, so they appear as
        /// two methods with the index passed first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(10006)]
        string get_Tag([In] uint index);

        /// <summary>
        /// The index is unsigned, so a negative number only reaches the COM side through a cast,
        /// where (uint)-1 becomes 4294967295.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// get_IsTagInUse is another indexed property getter, keyed by a string instead of a
        /// number, and appears as a method for the same reason as get_Tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// TagCount is read-only and unsigned, the same type as the index taken by get_Tag and
        /// set_Tag.
        /// </summary>
        [DispId(10002)]
        uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }

    }
    [Guid("27651f08-61cb-4a1d-9aef-771bed380a7a")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport()]
    public partial interface IDSWeldControlGroupAuto
    {
        /// <summary>
        /// These common members repeat the split face interface's DispIds, but this is a separate
        /// interface with its own Guid, so an object obtained through one can be cast to the other
        /// only if the COM object answers QueryInterface for both.
        /// </summary>
        [DispId(1)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            set;
        }

        [DispId(2)]
        int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        [DispId(4)]
        object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(4)]
            get;
        }

        [DispId(5)]
        object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(5)]
            get;
        }

        /// <summary>
        /// State is declared before Parameters although its DispId is higher; vtable slots follow
        /// the declaration order while late-bound calls use the DispIds, so neither order can be
        /// sorted without checking the COM type.
        /// </summary>
        [DispId(7)]
        DSOC.eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        [DispId(6)]
        object Parameters
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(6)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(10006)]
        string get_Tag([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        [DispId(10002)]
        uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }

        /// <summary>
        /// Suppressed uses DispId 10 here but 21 in the split face interface; DispIds belong to
        /// each interface, so a member copied from one to the other must take its id from the
        /// target COM type.
        /// </summary>
        [DispId(10)]
        bool Suppressed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            set;
        }

        /// <summary>
        /// Enum-typed settings such as GeometryDefineBy, ToleranceType, DetectCylindricalFacesType
        /// and SearchingType cross as their underlying integer, and the setter does not check that
        /// the value is a defined member.
        /// </summary>
        [DispId(12)]
        DSOC.DSGeometryDefineByType GeometryDefineBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            set;
        }

        /// <summary>
        /// Like the split face interface, GeometrySelection here is write-only and takes an
        /// IDispatch pointer.
        /// </summary>
        [DispId(13)]
        object GeometrySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// ComponentSelection and UseRange are plain ints whose allowed values this interface does
        /// not express.
        /// </summary>
        [DispId(14)]
        int ComponentSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            set;
        }

        [DispId(16)]
        DSOC.DSContactToleranceType ToleranceType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            set;
        }

        [DispId(17)]
        int ToleranceSlider
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            set;
        }

        [DispId(18)]
        double ToleranceValue
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            set;
        }

        [DispId(19)]
        int UseRange
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            set;
        }

        [DispId(20)]
        int MinDistanceSlider
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            set;
        }

        [DispId(21)]
        double MinDistanceValue
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            set;
        }

        [DispId(22)]
        double ThicknessScaleFactor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            set;
        }

        [DispId(24)]
        PROXIM.ProxyCylinderScopeEnum DetectCylindricalFacesType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            set;
        }

        [DispId(26)]
        double EdgeOverlapTolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            set;
        }

        [DispId(28)]
        PROXIM.ProxySearchScopeEnum SearchingType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            set;
        }

        [DispId(31)]
        bool IncludeDoubleEdges
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(31)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(31)]
            set;
        }

        [DispId(33)]
        bool IncludeBeams
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            set;
        }

        /// <summary>
        /// Comments, with DispId 36, is declared before AddComment, with DispId 35, another place
        /// where the declaration order and the DispId order differ and both must stay as they are.
        /// </summary>
        [DispId(36)]
        object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(36)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(35)]
        object AddComment();

        [DispId(38)]
        object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(38)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(39)]
        object AddImage();

        /// <summary>
        /// AutoGenerateWelds takes no arguments and returns nothing. As with every member without
        /// PreserveSig, a failing HRESULT from the COM call is raised as a COMException or a mapped
        /// .NET exception, so failure shows up only as a thrown exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        void AutoGenerateWelds();


    }
}

#pragma warning restore 1591
