/*
 * Declares a creatable COM class whose members are each extern calls that the runtime forwards to
 * the underlying COM object, so no managed logic runs here and any behavior, validation or call
 * order is decided on the COM side. Members fall into read-only identity values, a tag list
 * reached through an indexed accessor pair, Add methods that return new child objects as
 * IDispatch, get/set configuration values, and parameterless actions. Each signature must match
 * the implemented interface and the COM definition in DispId, parameter types and marshaling, or
 * calls bind to the wrong member or corrupt arguments.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.DSObjectTypes;

    /// <summary>
    /// ComImport with this Guid makes `new` create the COM object through that class ID, and
    /// ClassInterfaceType.None stops a class interface from being generated, so clients reach these
    /// members only through the implemented interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("14cb180d-e436-4133-a704-382b4f7dde1a"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class _DSAMProcessSimulationAutoClass : IDSAMProcessSimulationAuto
    {
        /// <summary>
        /// The BStr marshaling on both accessors converts between a managed string and a COM BSTR
        /// in each direction.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] set; }

        [DispId(2)]
        public virtual extern int ID { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(3)]
        public virtual extern int Class { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Parent and Children come back as untyped IDispatch wrappers; callers must cast or
        /// late-bind to use them.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get; }

        [DispId(5)]
        public virtual extern object Children { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] get; }

        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }

        [DispId(12)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [param: In] set; }

        /// <summary>
        /// GeometrySelection has only a setter, so a value assigned here cannot be read back
        /// through this class.
        /// </summary>
        [DispId(13)]
        public virtual extern object GeometrySelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        /// <summary>
        /// The returned object is an IDispatch wrapper for the new support, and typeVal chooses
        /// which support kind is requested.
        /// </summary>
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddAMSupport([In] int activeObjectId, [In, MarshalAs(UnmanagedType.IDispatch)] object selMgr, [In] Melmedex.Common.Interop.DSObjectTypes.DSAMSupportType typeVal);
        /// <summary>
        /// get_Tag and set_Tag share DispId 0x2776, which marks them as the read and write halves
        /// of one indexed Tag property rather than two separate members.
        /// </summary>
        [DispId(0x2776), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);
        [DispId(0x2776), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(0x2773), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(0x2774), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        /// <summary>
        /// The name starts with get_ and the DispId differs from the other tag members, so
        /// late-bound clients see this as its own indexed read-only property keyed by the tag text.
        /// </summary>
        [DispId(0x2775), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        /// <summary>
        /// The index passed to get_Tag and set_Tag is unsigned; whether it starts at zero and how
        /// an index at or above TagCount is handled is up to the COM object.
        /// </summary>
        [DispId(0x2772)]
        public virtual extern uint TagCount { [DispId(0x2772), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Like GeometrySelection, BasePlateSelection is write-only here, while BasePlateDefineBy
        /// can be both read and written.
        /// </summary>
        [DispId(0x16)]
        public virtual extern object BasePlateSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(0x17)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType BasePlateDefineBy { [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x19)]
        public virtual extern double BaseTopZLocation { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        [DispId(0x1c)]
        public virtual extern object Comments { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] get; }

        [DispId(0x1d)]
        public virtual extern object Figures { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] get; }

        [DispId(30)]
        public virtual extern object Images { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        /// <summary>
        /// BuildComponentSelection and BaseComponentSelection are plain ints with no enum type, so
        /// their allowed values are not checked on the managed side.
        /// </summary>
        [DispId(0x20)]
        public virtual extern int BuildComponentSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)] [param: In] set; }

        [DispId(0x21)]
        public virtual extern int BaseComponentSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)] [param: In] set; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddCartesianMesh([In, MarshalAs(UnmanagedType.IDispatch)] object selMgr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)]
        public virtual extern void ConfigureDownstreamAnalyses();
        /// <summary>
        /// Marshaled as Interface rather than IDispatch, so the caller gets a typed
        /// IDSAMProcessSequence instead of an object to cast; the environment id is passed as an
        /// unsigned value.
        /// </summary>
        [DispId(0x24), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDSAMProcessSequence GetSequence([In] uint idEnvironment);
        [DispId(0x25), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResetSequence();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26)]
        public virtual extern void UpdateFEBodyNodeTopology();
        [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddProcessSettings();
        [DispId(40), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddAMSupportGroup([In, MarshalAs(UnmanagedType.IDispatch)] object pSelMgr);
        /// <summary>
        /// This and the other Migrate methods take no arguments and return nothing, so a caller
        /// learns of success or failure only through an exception raised from the COM call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)]
        public virtual extern void MigrateAMSupportsToGroups();
        [DispId(0x2a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void MigrateAMSequenceDataToAnalysisSettings();
        /// <summary>
        /// Unlike ConfigureDownstreamAnalyses above, this overload-like method takes one
        /// environment id, so it can target a single environment.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)]
        public virtual extern void ConfigureDownstreamAnalysis([In] uint envId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2c)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddContactRegion();
        [DispId(0x2d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveImportedBodyTemperatures([In] uint envId);
        /// <summary>
        /// The voxelization flag sits next to the Stl voxel size, wall thickness and subsample rate
        /// values; any link between them is enforced only by the COM object.
        /// </summary>
        [DispId(0x2e)]
        public virtual extern bool UseVoxelization { [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)] [param: In] set; }

        [DispId(0x2f)]
        public virtual extern double StlVoxelSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f)] [param: In] set; }

        [DispId(0x30)]
        public virtual extern double StlWallThickness { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x30)] get; [DispId(0x30), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x31)]
        public virtual extern int StlSubsampleRate { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x31)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x31)] [param: In] set; }

        /// <summary>
        /// LengthUnitSystem is an untyped int, so any value is passed through unchanged to the COM
        /// side.
        /// </summary>
        [DispId(50)]
        public virtual extern int LengthUnitSystem { [MethodImpl(MethodImplOptions.InternalCall), DispId(50)] get; [DispId(50), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x33)]
        public virtual extern bool NonLinearMaterialEffects { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)] get; [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Takes no arguments, so which objects are migrated is decided entirely by the COM object.
        /// </summary>
        [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void MigrateToNewVoxelizationWorkflow();
        /// <summary>
        /// LayerHeight has only a getter, like BaseTopZLocation, so it can be read but not set
        /// through this class.
        /// </summary>
        [DispId(0x35)]
        public virtual extern double LayerHeight { [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
