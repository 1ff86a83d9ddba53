/*
 * Declares a managed view of a COM automation interface, so .NET code can read and set an object's
 * settings, reach its related objects and call its creation and detection operations through
 * runtime interop. No member has a body: each call goes to the native object, and its arguments
 * and results are converted by the marshaling attributes, such as BSTR strings, IDispatch objects
 * and enums passed as integers. Created items and related objects come back as untyped IDispatch
 * objects that callers must cast or bind dynamically. The GUID, the member order and the DispIds
 * must all match the native type library, or calls reach the wrong slot or fail.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dual means callers can bind early through the vtable or late through IDispatch by DispId.
    /// Vtable slots follow the declaration order below, not the DispIds. ComImport with this Guid
    /// makes the runtime treat the type as an existing COM interface, so inserting, removing or
    /// reordering members shifts every later slot.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("2aff017b-beff-4d7f-a0bf-3fef3048182e")]
    [ComImport]
    public interface IDSContactGroupAuto
    {
        /// <summary>
        /// Name is read-write and crosses as a BSTR in both directions. The getter and setter share
        /// DispId 1 because they are the get and put halves of one dispatch member.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

        [DispId(3)]
        int Class { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Parent and Children return raw IDispatch pointers typed as object. The runtime wraps
        /// each one in a runtime callable wrapper, and callers need a cast to a known interface or
        /// dynamic binding to use it.
        /// </summary>
        [DispId(4)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(5)]
        object Children { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Enum-typed properties cross as their underlying integer values. The marshaler does not
        /// check that a value is defined in the native enumeration.
        /// </summary>
        [DispId(10)]
        Melmedex.Common.Interop.DSObjectTypes.DSAutoOrMan DetectionMode { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(27)]
        Melmedex.Common.Interop.DSObjectTypes.DSContactToleranceType ToleranceType { [MethodImpl(MethodImplOptions.InternalCall), DispId(27)] get; [DispId(27), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(11)]
        int DetectionTolerance { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// 0x1c is DispId 28, one after ToleranceType's 27. DispIds here mix hex and decimal, so
        /// convert them before comparing or choosing an id for a new member, or an id may be
        /// reused.
        /// </summary>
        [DispId(0x1c)]
        double ToleranceValue { [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] [param: In] set; }

        /// <summary>
        /// No member uses PreserveSig, so a failing HRESULT from this or any other call surfaces as
        /// an exception instead of a return value.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        void AutoContact(Melmedex.Common.Interop.DSObjectTypes.DSAutoDetectionType eAutoDetectType);
        /// <summary>
        /// The selection argument is marshaled as IDispatch, so it must be a COM object or a
        /// COM-visible managed object. The new region comes back as an untyped IDispatch object.
        /// </summary>
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddContactRegion([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] Melmedex.Common.Interop.DSObjectTypes.DSContactType cType);
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
        object AddComment();

        /// <summary>
        /// Each read of a property like this one makes a new call across the interop boundary,
        /// because nothing on the managed side caches the returned dispatch object. Read it once
        /// before a loop rather than on every pass.
        /// </summary>
        [DispId(12)]
        object Comments { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(13)]
        object ContactRegions { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(14)]
        object Figures { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(6)]
        object Parameters { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// State is read-only; with no setter declared, assigning it does not compile.
        /// </summary>
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x14)]
        void CreateNamedSelections();

        [DispId(0x15)]
        bool UseFaceFace { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] [param: In] set; }

        [DispId(0x16)]
        Melmedex.Common.Interop.DSObjectTypes.DSContactFaceEdgeOption UseFaceEdge { [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x17)]
        Melmedex.Common.Interop.DSObjectTypes.DSContactEdgeEdgeOption UseEdgeEdge { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] get; [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x18)]
        bool TransparencyEnabled { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] get; [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x1a)]
        Melmedex.Common.Interop.DSObjectTypes.DSContactFaceEdgePriority FaceEdgePriority { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)] get; [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x1d)]
        object UnsuppressedContactRegions { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        object AddContactTool([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        /// <summary>
        /// Unlike the IDispatch arguments elsewhere, the progress argument is passed as an
        /// IAnsProgress interface pointer, so the object supplied must implement that interface.
        /// </summary>
        [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall)]
        void DetermineContactInitialStatus([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);
        [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshOutputText();

        [DispId(0x19)]
        string Text { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall)]
        object AddContactInfoTool();

        /// <summary>
        /// bool members in a COM interface use the runtime's default bool marshaling, a
        /// VARIANT_BOOL, which is mapped to true or false on each crossing.
        /// </summary>
        [DispId(0x22)]
        bool DeterminingInitialContact { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)] get; }

        [DispId(0x23)]
        bool MergeMelteMexnSameBody { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)] get; [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(8)]
        object ParameterSet { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x24)]
        object Joints { [DispId(0x24), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Arguments are passed by position in a vtable call, so the selection manager, joint type
        /// and scoping type must stay in this order to match the native signature.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)]
        object AddJoint([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] Melmedex.Common.Interop.DSObjectTypes.DSJointType cType, [In] Melmedex.Common.Interop.DSObjectTypes.DSJointScopingType scopeType);
        [DispId(0x26)]
        bool IsSolving { [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// This selection argument has no In attribute, but by-value reference arguments are
        /// marshaled in only by default, so it behaves like the other selection arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)]
        void AutoJointDetection([MarshalAs(UnmanagedType.IDispatch)] object selectionMgr);

        [DispId(0x29)]
        object Springs { [DispId(0x29), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddSpring([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, Melmedex.Common.Interop.DSObjectTypes.DSSpringScopingType scopingType);
        [DispId(0x2b), MethodImpl(MethodImplOptions.InternalCall)]
        void AutoSpringDetection([MarshalAs(UnmanagedType.IDispatch)] object selectionMgr);
        /// <summary>
        /// Decimal 50 equals 0x32, which numerically follows FixedJoints' 0x31 although it is
        /// declared earlier. Only declaration order fixes vtable slots, so the DispId need not
        /// match position.
        /// </summary>
        [DispId(50), MethodImpl(MethodImplOptions.InternalCall)]
        void AutoSpringRefresh();

        [DispId(0x2c)]
        object Images { [DispId(0x2c), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0x2d), MethodImpl(MethodImplOptions.InternalCall)]
        object AddImage();

        [DispId(0x2e)]
        string SolverFilesDirectory { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x2f), MethodImpl(MethodImplOptions.InternalCall)]
        void RegenerateConnectionMesh();

        [DispId(0x30)]
        bool RevoluteJoints { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x30)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x30)] [param: In] set; }

        [DispId(0x31)]
        bool FixedJoints { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x31)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x31)] [param: In] set; }

        [DispId(60), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddBodyInteraction([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddMeshConnection([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);

        [DispId(0x33)]
        bool SearchWithinMultibodyParts { [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)] [param: In] set; }

        [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddBeamConnection([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, Melmedex.Common.Interop.DSObjectTypes.DSSpringScopingType scopingType);

        [DispId(0x35)]
        Melmedex.Common.Interop.DSObjectTypes.DSContactGroupingType GroupingType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)] [param: In] set; }

        [DispId(0x36)]
        Melmedex.Common.Interop.DSObjectTypes.DSContactSearchingType ContactSearchingType { [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// DispId 70 equals 0x46. The directory crosses as a BSTR both ways, and a null managed
        /// string is passed as a null BSTR.
        /// </summary>
        [DispId(70)]
        string ScratchSolverFilesDirectory { [MethodImpl(MethodImplOptions.InternalCall), DispId(70)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(70), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x48)]
        double ThicknessScaleFactor { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x48)] get; [DispId(0x48), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x49)]
        object MeshConnections { [DispId(0x49), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4a)]
        void SearchMeshConnectionsWithCommonMaster();

        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0x3e), MethodImpl(MethodImplOptions.InternalCall)]
        object AddConnectionGroup([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        /// <summary>
        /// The two exclusion flags are both bool, so swapping them in a call still compiles but
        /// reverses their meaning. They are passed before the progress interface, matching the
        /// native parameter order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4b)]
        void AutoConnectionsDetection([In] bool vbExcludeIntraAssembly, [In] bool vbExcludeImported, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);

        [DispId(0x3f), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddBeamEndRelease([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        [DispId(0x4c), MethodImpl(MethodImplOptions.InternalCall)]
        void SearchConnectionsForDuplicatePairs();

        [DispId(80)]
        object Bearings { [DispId(80), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0x51), MethodImpl(MethodImplOptions.InternalCall)]
        object AddBearing([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, Melmedex.Common.Interop.DSObjectTypes.DSConnectionScopingType eScopingType);
        /// <summary>
        /// get_Tag and set_Tag share DispId 0x2716 and together form an indexed Tag property. C#
        /// cannot declare a named indexed property, so the two accessors appear as explicit methods
        /// and must stay in this order to match the vtable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// AddTag, RemoveTag, the IsTagInUse check and TagCount use DispIds 0x2712 through 0x2715.
        /// Together with Tag's 0x2716 they form a block of ids well above the rest of the
        /// interface's.
        /// </summary>
        [DispId(0x2713), MethodImpl(MethodImplOptions.InternalCall)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(0x2714), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveTag([MarshalAs(UnmanagedType.BStr), In] string tagToRemove);
        /// <summary>
        /// The get_ prefix and the DispId mark this as the getter of an indexed IsTagInUse property
        /// keyed by tag text, declared as a method for the same reason as get_Tag.
        /// </summary>
        [DispId(0x2715), MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// TagCount is unsigned, matching the uint index taken by get_Tag and set_Tag.
        /// </summary>
        [DispId(0x2712)]
        uint TagCount { [DispId(0x2712), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Both ids are unsigned values passed by value. The bool result is the native method's own
        /// return value, separate from the HRESULT that raises an exception on failure.
        /// </summary>
        [DispId(0x4d), MethodImpl(MethodImplOptions.InternalCall)]
        bool UpdateConnectionGroupName([In] uint idConnectionGroup, [In] uint uiConnectionType);
        [DispId(0x52)]
        object BeamConnections { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x52)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x53)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddContactToolWithWorksheetScoping();

        [DispId(0x4e)]
        object ConnectionGroups { [DispId(0x4e), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// The text comes back as one BSTR, and any parsing of it is left to the caller.
        /// </summary>
        [DispId(0x54), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetJSON();

        [DispId(0x55)]
        bool LargeDeflectionForContactTool { [DispId(0x55), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x55), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x56), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddSpotWeldGroup();
        /// <summary>
        /// Neither this method nor ReadScoreDataFromFile takes arguments or returns a value, so any
        /// effect they have stays on the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x57)]
        void GetTessellationData();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x58)]
        void ReadScoreDataFromFile();

        [DispId(90)]
        object AMBondConnections { [DispId(90), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// This is the last vtable slot. New members belong after it, because appending leaves
        /// earlier slots unchanged while inserting shifts them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5b)]
        object AddAMBondConnection([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
    }
}
