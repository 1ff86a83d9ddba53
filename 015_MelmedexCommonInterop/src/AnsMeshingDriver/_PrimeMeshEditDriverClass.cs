/*
 * Exposes a native COM class to managed code as a creatable class with no managed bodies: each
 * method call and property access is an extern stub that the runtime's COM interop layer forwards
 * to the native object. The class implements both IPrimeMeshEditDriver and IMelvirenMeshingDriver.
 * A getter and setter that share a DispId form one dispatch property. Configuration goes in
 * through setters and Set methods and comes back through getters and Get methods, with all state
 * held by the native object, since the managed class declares no fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    /// <summary>
    /// ComImport together with the Guid makes new _PrimeMeshEditDriverClass() ask COM to create the
    /// object registered under that CLSID, and creation throws a COMException if that class is not
    /// registered. ClassInterfaceType.None means no class interface is generated, so callers reach
    /// the members through the two implemented interfaces.
    /// </summary>
    [ComImport]
    [Guid("a185fc22-e4b1-4c80-8b3c-f8171b41b62c")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _PrimeMeshEditDriverClass : IPrimeMeshEditDriver, global::Melmedex.Common.Interop.MelvirenMeshingDriver.IMelvirenMeshingDriver
    {
        /// <summary>
        /// Clear takes no input and returns nothing, so whatever it resets lives entirely in the
        /// native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void Clear();

        /// <summary>
        /// Returns an int supplied by the native object. Failing HRESULTs from these stubs surface
        /// as exceptions, so this value is a separate channel from that error path.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern int ReturnCode();

        /// <summary>
        /// The default argument is compiled into each call site, so callers that omit updateType
        /// send DirtyAndSuppressionState. Changing the default here affects only callers that are
        /// recompiled.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern bool Refresh([In] UpdateStateType updateType = UpdateStateType.DirtyAndSuppressionState);

        /// <summary>
        /// piConfigMgr is marshaled as a bare IUnknown pointer, so any COM object compiles here and
        /// only the native side decides whether it supports what it needs. iConfigId travels
        /// alongside it as an unsigned 32-bit value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void SetWBConfigManager([In] [MarshalAs(UnmanagedType.IUnknown)] object piConfigMgr, [In] uint iConfigId);

        /// <summary>
        /// The returned IUnknown arrives as an untyped runtime callable wrapper. Casting it to a
        /// COM interface performs a QueryInterface, which throws InvalidCastException if the object
        /// lacks that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetWBConfigManager();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void SetPmPartManager([In] [MarshalAs(UnmanagedType.IUnknown)] object piPartMgr, [In] uint iAsmId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetPmPartManager();

        /// <summary>
        /// The value crosses as the IMeshingProgress COM interface in both directions rather than
        /// as an untyped IUnknown.
        /// </summary>
        [DispId(8)]
        public virtual extern IMeshingProgress MeshingProgress
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// This and the other object-typed properties marshaled as IUnknown accept and return any
        /// COM object, with no type check on the managed side.
        /// </summary>
        [DispId(9)]
        public virtual extern object AssemblyMesh
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// No MarshalAs is given, so _MeshingContext crosses with the default interop marshaling
        /// for its declared type.
        /// </summary>
        [DispId(10)]
        public virtual extern _MeshingContext MeshingContext
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In]
            set;
        }

        [DispId(11)]
        public virtual extern object MeshingControls
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        [DispId(12)]
        public virtual extern object MeshingState
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        [DispId(13)]
        public virtual extern object ReferenceManager
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        [DispId(14)]
        public virtual extern object SystemVariables
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// Strings cross as BSTRs both ways, with the interop layer allocating and freeing them, so
        /// callers pass and receive ordinary .NET strings.
        /// </summary>
        [DispId(15)]
        public virtual extern string ProjectDirectory
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(16)]
        public virtual extern string ProjectName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// A plain int with no managed validation: any value is passed through and interpreted by
        /// the native object.
        /// </summary>
        [DispId(17)]
        public virtual extern int MeshingDriverMode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [param: In]
            set;
        }

        /// <summary>
        /// isProjectSave becomes false at call sites that omit it. In COM interop, bool parameters
        /// are marshaled as VARIANT_BOOL by default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern void WriteDriverInputFiles([In] [MarshalAs(UnmanagedType.BStr)] string dirName, [In] bool isProjectSave = false);

        /// <summary>
        /// Has the same directory-plus-flag shape as WriteDriverInputFiles. Nothing on the managed
        /// side ties a read to an earlier write to the same directory.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern void ReadDriverInputFiles([In] [MarshalAs(UnmanagedType.BStr)] string dirName, [In] bool isProjectResume = false);

        /// <summary>
        /// Both enum arguments pass as their underlying integer values, so any value cast to those
        /// enum types reaches the native object unchecked.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        public virtual extern void SetLoggingOptions([In] _LogLevelOption iLoggingLevel, [In] _LogModeOption iLoggingMode, [In] [MarshalAs(UnmanagedType.BStr)] string iLoggingDir);

        [DispId(22)]
        public virtual extern global::Melmedex.Common.Interop.MelvirenMeshingDriver.IAssemblyDisplayMeshModProvider DisplayMeshModProvider
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(23)]
        public virtual extern IMeshMessageTranslationService TranslationService
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(24)]
        public virtual extern object HydraRegionMeshConfig
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// piProgress is marshaled as the IAnsProgress interface, while piTranslator is an untyped
        /// IUnknown.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        public virtual extern void SetProgress([In] [MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress, [In] [MarshalAs(UnmanagedType.IUnknown)] object piTranslator);

        /// <summary>
        /// These stubs enforce no order between InitializePostMeshEdits and ExecutePostMeshEdits,
        /// or between InitializeNodeMorph and ExecuteNodeMorph. Any requirement that the Initialize
        /// call come first rests with the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(49)]
        public virtual extern void InitializePostMeshEdits([In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl iActiveRefIdList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsUINTColl ExecutePostMeshEdits();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        public virtual extern void InitializeNodeMorph([In] PrimeNodeMorphInput nodeMorphInput);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        public virtual extern PrimeNodeMorphOutput ExecuteNodeMorph();

        /// <summary>
        /// This method and the four lookups after it all take a uint pullFeatureId. Their
        /// collection results come back as IAnsUINTColl interface wrappers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        public virtual extern uint GetPartManagerPartId([In] uint pullFeatureId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(54)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsUINTColl GetPullFeatureLowFaces([In] uint pullFeatureId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(55)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsUINTColl GetPullFeatureHighFaces([In] uint pullFeatureId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(56)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsUINTColl GetPartManagerBodyIds([In] uint pullFeatureId);

        /// <summary>
        /// Unlike the other pull-feature lookups, this one takes a second unsigned id alongside
        /// pullFeatureId and returns a single uint rather than a collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        public virtual extern uint GetPullFeatureProfileBodyId([In] uint pullFeatureId, [In] uint pullPmPullBodyId);
    }
}
