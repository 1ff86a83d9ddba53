/*
 * Lets .NET code work with a native mesh connection object through COM. It can read and set the
 * object's name, its master and slave geometry, its tolerance and snap settings, and its tags. It
 * can also reach the comment, figure and image collections and start generation of the connection.
 * The runtime implements every member: each call goes through the runtime callable wrapper to the
 * native object, which converts strings to and from BSTR and objects to IDispatch pointers or
 * VARIANTs, and turns a failing HRESULT into an exception. No value is cached on the managed side,
 * so every property read is a fresh call into the native object.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.DSObjectTypes;

    /// <summary>
    /// ComImport with this Guid makes the runtime fetch the interface by QueryInterface on the
    /// native object, so a cast from the wrapper succeeds only if the object answers this IID.
    /// Because the interface is dual, member order fixes the early-bound vtable slots while each
    /// DispId fixes the late-bound identity. The DispIds are not ascending: 13 and 14 follow 16,
    /// 0x1a to 0x1c follow 0x1f, and 0x29 follows 0x3b. Sorting the members by DispId would
    /// therefore shift the slots, and early-bound calls would land on the wrong native method.
    /// </summary>
    [ComImport, Guid("E1EFCD55-72DA-4f58-9300-B91714880D00"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSMeshConnectionAuto
    {
        /// <summary>
        /// The setter passes the managed string as a BSTR for the duration of the call, and the
        /// getter converts the returned BSTR into a new managed string.
        /// </summary>
        [DispId(1)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// ID and Class declare only getters, so assigning either from C# does not compile.
        /// </summary>
        [DispId(2)]
        int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
            get;
        }
        [DispId(3)]
        int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
            get;
        }
        /// <summary>
        /// Parent and Children arrive as IDispatch pointers wrapped as plain object, so a caller
        /// must cast to a concrete interface or bind late to reach their members.
        /// </summary>
        [DispId(4)]
        object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(5)]
        object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// The enum travels as its underlying integer, so a native value with no named member still
        /// arrives, just as an unnamed eObjectState value.
        /// </summary>
        [DispId(7)]
        eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
            get;
        }
        [DispId(10)]
        DSGeometryDefineByType GeometryDefineBy
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
            [param: In]
            set;
        }
        /// <summary>
        /// MasterComponentSelection and SlaveComponentSelection are raw ints; no range is enforced
        /// on this side, so whatever is assigned goes to the native object unchanged.
        /// </summary>
        [DispId(11)]
        int MasterComponentSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
            [param: In]
            set;
        }
        [DispId(12)]
        int SlaveComponentSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
            [param: In]
            set;
        }
        [DispId(15)]
        string MasterName
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(16)]
        string SlaveName
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(16)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// MasterGeometry and SlaveGeometry are write-only: the setter hands over an IDispatch
        /// pointer, and no getter exists. On the read side the interface offers MasterName,
        /// MasterGeometryType, MasterGeometryScopeType and NumMaster, plus their slave
        /// counterparts.
        /// </summary>
        [DispId(13)]
        object MasterGeometry
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)]
            [param: In, MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(14)]
        object SlaveGeometry
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)]
            [param: In, MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(17)]
        DSAutoOrMan Mode
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(17)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(17)]
            [param: In]
            set;
        }
        [DispId(19)]
        double ToleranceValue
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(19)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(19)]
            [param: In]
            set;
        }
        /// <summary>
        /// Suppressed can be written, while SuppressedForSolve further down is a separate read-only
        /// flag; in COM interface marshalling both bools cross as VARIANT_BOOL.
        /// </summary>
        [DispId(18)]
        bool Suppressed
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(18)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(18)]
            [param: In]
            set;
        }
        /// <summary>
        /// The method has no PreserveSig, so a failing HRESULT surfaces as an exception rather than
        /// a return code. CanFlipMasterSlaveGeometries is a separate call, and nothing here makes
        /// this flip depend on calling it first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)]
        void FlipMasterSlaveGeometries();
        [DispId(21)]
        DSScopingType MasterGeometryType
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(21)]
            get;
        }
        [DispId(22)]
        DSScopingType SlaveGeometryType
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(22)]
            get;
        }
        /// <summary>
        /// UnmanagedType.Struct marshals the result as a VARIANT and converts it to a managed
        /// object; a VARIANT holding a SAFEARRAY, for example, arrives as a managed array.
        /// </summary>
        [DispId(23)]
        object Prototypes
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(23)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        [DispId(24)]
        int NumMaster
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(24)]
            get;
        }
        [DispId(25)]
        int NumSlave
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(25)]
            get;
        }
        /// <summary>
        /// Unlike MasterGeometryType, which is typed as DSScopingType, this scope type arrives as a
        /// bare unsigned integer with no enum attached.
        /// </summary>
        [DispId(0x1d)]
        uint MasterGeometryScopeType
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1d)]
            get;
        }
        [DispId(30)]
        uint SlaveGeometryScopeType
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(30)]
            get;
        }
        [DispId(0x1f)]
        bool SuppressedForSolve
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1f)]
            get;
        }
        /// <summary>
        /// ToleranceType picks a DSContactToleranceType, whereas ToleranceValue above is a double
        /// and DetectionTolerance below is an int, so the three cannot be assigned to one another
        /// without conversion.
        /// </summary>
        [DispId(0x1a)]
        DSContactToleranceType ToleranceType
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a)]
            [param: In]
            set;
        }
        [DispId(0x1b)]
        int DetectionTolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b)]
            [param: In]
            set;
        }
        [DispId(0x1c)]
        double ThicknessScaleFactor
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1c)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1c)]
            [param: In]
            set;
        }
        /// <summary>
        /// Comments, Figures and Images return their collections as IDispatch. The AddComment,
        /// AddFigure and AddImage methods below return the newly created item the same way, again
        /// as untyped object.
        /// </summary>
        [DispId(50)]
        object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(50)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(0x33)]
        object Figures
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x33)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(0x34)]
        object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x34)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x35)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x36)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x37)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        /// <summary>
        /// The index is passed as a signed int with no managed-side check; if the native call fails
        /// for an index, the caller sees an exception instead of a null string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x38)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUnsuppressedPartFaceTopoPair([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x39)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUnsuppressedPartEdgeTopoPair([In] int index);
        /// <summary>
        /// partID and topoID travel by value as unsigned 32-bit integers; AddToSlaveGeometry below
        /// has the same shape for the other side.
        /// </summary>
        [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddToMasterGeometry([In] uint partID, [In] uint topoID);
        [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddToSlaveGeometry([In] uint partID, [In] uint topoID);
        /// <summary>
        /// MeshConnectionsShareMaster and ObjectsShareGeometriesList come back as VARIANTs
        /// converted to object; SearchMeshConnectionsWithCommonMaster takes and returns nothing.
        /// </summary>
        [DispId(0x29)]
        object MeshConnectionsShareMaster
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x29)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        [DispId(60), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SearchMeshConnectionsWithCommonMaster();
        [DispId(0x3d)]
        object ObjectsShareGeometriesList
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3d)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        /// <summary>
        /// SnapBoundary and SnapDefinedBy are ints, and SnapTolerance and SnapESizeFactor are
        /// doubles; all four are read and written straight through to the native object.
        /// </summary>
        [DispId(0x3e)]
        int SnapBoundary
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3e)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3e)]
            [param: In]
            set;
        }
        [DispId(0x3f)]
        int SnapDefinedBy
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f)]
            [param: In]
            set;
        }
        [DispId(0x40)]
        double SnapTolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x40)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x40)]
            [param: In]
            set;
        }
        [DispId(0x41)]
        double SnapESizeFactor
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x41)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x41)]
            [param: In]
            set;
        }
        /// <summary>
        /// get_Tag and set_Tag share one DispId, forming a get and put pair for an indexed
        /// property. C# cannot declare a named indexed property, so they appear here as two methods
        /// that early-bound callers invoke as get_Tag(i) and set_Tag(i, value).
        /// </summary>
        [DispId(0x2716), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);
        [DispId(0x2716), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// AddTag and RemoveTag each pass a single string as a BSTR; get_IsTagInUse returns its
        /// answer as a VARIANT_BOOL mapped to bool.
        /// </summary>
        [DispId(0x2713), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(0x2714), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveTag([MarshalAs(UnmanagedType.BStr), In] string tagToRemove);
        [DispId(0x2715), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_IsTagInUse([MarshalAs(UnmanagedType.BStr), In] string tagToCheck);
        /// <summary>
        /// TagCount is unsigned, like the index taken by get_Tag and set_Tag, so a loop can run a
        /// uint from zero to below TagCount without casts.
        /// </summary>
        [DispId(0x2712)]
        uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2712)]
            get;
        }
        /// <summary>
        /// The subset value goes in as an int, and the result comes back as a VARIANT converted to
        /// object, as Prototypes does.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x42)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_PrototypesForSubset([In] int subset);
        /// <summary>
        /// UnmanagedType.Interface passes the IAnsProgress vtable pointer itself rather than an
        /// IDispatch. A managed implementation is therefore exposed to the native side through a
        /// COM callable wrapper for this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x43)]
        void GenerateMeshConnection([MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);
        [DispId(0x44)]
        int MeshConnectionType
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x44)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x44)]
            [param: In]
            set;
        }
        /// <summary>
        /// ConnectionMessageProperty is read-only; DisplayMeshConnectionControlMessages takes no
        /// arguments and returns nothing.
        /// </summary>
        [DispId(0x45)]
        bool ConnectionMessageProperty
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x45)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(70)]
        void DisplayMeshConnectionControlMessages();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x47)]
        bool CanFlipMasterSlaveGeometries();
        /// <summary>
        /// ContactRegion is a plain int with get and set, passed straight through with no managed
        /// validation.
        /// </summary>
        [DispId(0x48)]
        int ContactRegion
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x48)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x48)]
            [param: In]
            set;
        }
    }
}
