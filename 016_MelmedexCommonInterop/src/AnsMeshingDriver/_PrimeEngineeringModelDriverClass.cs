/*
 * Declares a managed wrapper class for a COM component. Creating it with new asks COM to make the
 * coclass named by the Guid. Each member is an extern stub, and the runtime forwards each call to
 * the matching member of IPrimeEngineeringModelDriver or IMelvirenMeshingDriver on that native
 * object. No state is kept on the managed side. Members typed object cross as a raw IUnknown, so
 * callers cast to the interface they expect.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsMeshingDriver
{
#pragma warning disable 108

    /// <summary>
    /// ComImport with a Guid makes new request that class id from COM instead of running managed
    /// code. ClassInterface 0 (None) means no class interface is generated, so only the two
    /// implemented interfaces are exposed. TypeLibType 2 is the creatable flag.
    /// </summary>
    [ComImport()]
    [TypeLibType((short) 2)]
    [Guid("83C43C6B-D4A7-477C-B4DB-755B4ECABC4A")]
    [ClassInterface((short) 0)]
    public class _PrimeEngineeringModelDriverClass : IPrimeEngineeringModelDriver, global::Melmedex.Common.Interop.MelvirenMeshingDriver.IMelvirenMeshingDriver
    {
        /// <summary>
        /// The DispId is the number late-bound callers use to reach this member. Changing any
        /// DispId in this class breaks those callers, even when the member name stays the same.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();

        /// <summary>
        /// Returns the native int as is. Failing HRESULTs from any stub here surface as exceptions
        /// through the runtime's default COM error mapping, not through this value.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int ReturnCode();

        /// <summary>
        /// The default argument is compiled into each caller. A call with no argument passes
        /// DirtyAndSuppressionState, and editing the default only affects callers rebuilt against
        /// it.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Refresh([In] UpdateStateType updateType = UpdateStateType.DirtyAndSuppressionState);

        /// <summary>
        /// The manager crosses as a bare IUnknown pointer, so any COM object compiles here. The
        /// unsigned 32-bit id travels beside it.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetWBConfigManager([In, MarshalAs(UnmanagedType.IUnknown)] object piConfigMgr, [In] uint iConfigId);

        /// <summary>
        /// The result arrives as object from an IUnknown. Casting it to an interface runs a
        /// QueryInterface, which throws InvalidCastException if the native object lacks that
        /// interface.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetWBConfigManager();

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPmPartManager([In, MarshalAs(UnmanagedType.IUnknown)] object piPartMgr, [In] uint iAsmId);

        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetPmPartManager();

        /// <summary>
        /// Marshaled as a specific interface rather than IUnknown. A managed object assigned here
        /// reaches the native side through a COM-callable wrapper.
        /// </summary>
        [DispId(8)]
        public virtual extern IMeshingProgress MeshingProgress
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Get and set share DispId 9. A dispatch caller tells them apart by the call kind,
        /// property get or property put, as with every property in this class.
        /// </summary>
        [DispId(9)]
        public virtual extern object AssemblyMesh
        {
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// _MeshingContext carries no MarshalAs, so the runtime's default marshaling for that type
        /// applies in both directions.
        /// </summary>
        [DispId(10)]
        public virtual extern _MeshingContext MeshingContext
        {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(11)]
        public virtual extern object MeshingControls
        {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        [DispId(12)]
        public virtual extern object MeshingState
        {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        [DispId(13)]
        public virtual extern object ReferenceManager
        {
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        [DispId(14)]
        public virtual extern object SystemVariables
        {
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// Strings cross as BSTR. A set passes a BSTR built from the managed string. On a get, the
        /// runtime turns the returned BSTR into a string and frees it.
        /// </summary>
        [DispId(15)]
        public virtual extern string ProjectDirectory
        {
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(16)]
        public virtual extern string ProjectName
        {
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// A plain int, so no range is enforced here. Any value goes straight to the native setter.
        /// </summary>
        [DispId(17)]
        public virtual extern int MeshingDriverMode
        {
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// isProjectSave defaults to false at each call site that omits it. dirName crosses as a
        /// BSTR.
        /// </summary>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WriteDriverInputFiles([In, MarshalAs(UnmanagedType.BStr)] string dirName, [In] bool isProjectSave = false);

        /// <summary>
        /// Same shape as WriteDriverInputFiles: a directory as BSTR, plus a flag that defaults to
        /// false when omitted.
        /// </summary>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReadDriverInputFiles([In, MarshalAs(UnmanagedType.BStr)] string dirName, [In] bool isProjectResume = false);

        /// <summary>
        /// The logging level and mode cross as their underlying enum values. Nothing on the managed
        /// side checks that they are defined members.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetLoggingOptions([In] _LogLevelOption iLoggingLevel, [In] _LogModeOption iLoggingMode, [In, MarshalAs(UnmanagedType.BStr)] string iLoggingDir);

        /// <summary>
        /// Typed with an interface from the MelvirenMeshingDriver namespace. It is part of that
        /// second interface's contract and is exposed as a specific interface pointer.
        /// </summary>
        [DispId(22)]
        public virtual extern global::Melmedex.Common.Interop.MelvirenMeshingDriver.IAssemblyDisplayMeshModProvider DisplayMeshModProvider
        {
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(23)]
        public virtual extern IMeshMessageTranslationService TranslationService
        {
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(24)]
        public virtual extern object HydraRegionMeshConfig
        {
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// unoId is a C# long, so a 64-bit value crosses the boundary, with the context string as a
        /// BSTR.
        /// </summary>
        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConfigureWBMaestroUno([In] long unoId, [In, MarshalAs(UnmanagedType.BStr)] string modelContext);

        [DispId(51)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetEngineeringObjectId([In] uint dsId);

        /// <summary>
        /// The id collection crosses as an interface pointer to the COM collection object.
        /// </summary>
        [DispId(52)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetExistingPmPartIds([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pmPartIds);

        [DispId(53)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetTransferBasedOnTopology([In] bool bUseTopology);

        /// <summary>
        /// SetActiveVolumeZones, SetActiveFaceZones and SetActiveEdgeZones share one shape: an
        /// unsigned part id plus a collection of unsigned zone ids for that part.
        /// </summary>
        [DispId(54)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetActiveVolumeZones([In] uint primePartId, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl primeVolumeZoneIds);

        [DispId(55)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetActiveFaceZones([In] uint primePartId, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl primeFaceZoneIds);

        [DispId(56)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetActiveEdgeZones([In] uint primePartId, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl primeEdgeZoneIds);

        /// <summary>
        /// These three bools carry no [In], but by-value parameters marshal inward anyway. Under
        /// COM defaults each bool crosses as a VARIANT_BOOL.
        /// </summary>
        [DispId(57)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetActiveZoneDimensions(bool bProcessVolumeZones, bool bProcessFaceZones, bool bProcessEdgeZones);

        /// <summary>
        /// Any double, including zero or a negative value, passes through unchecked.
        /// </summary>
        [DispId(58)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetScalingFactor(double dScaleFactor);

        /// <summary>
        /// DispIds jump from 58 to 71 and later to 80. Gaps are valid as long as each number
        /// matches its native member. The returned collection is a COM object reference.
        /// </summary>
        [DispId(71)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetNewPartManagerPartIds();

        /// <summary>
        /// Takes and returns nothing. Any failure can only surface as an exception from its
        /// HRESULT.
        /// </summary>
        [DispId(80)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TransferPrimeToWorkbench();

        /// <summary>
        /// Takes a part id as newPmPartId and returns a BSTR collection as an interface reference.
        /// </summary>
        [DispId(81)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl GetProcessedFaceZoneNames([In] uint newPmPartId);

        /// <summary>
        /// Takes the same kind of part id as GetProcessedFaceZoneNames, plus one face-zone name as
        /// a BSTR, and returns a collection of unsigned ids.
        /// </summary>
        [DispId(82)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetProcessedFaceZoneFaceIds([In] uint newPmPartId, [In, MarshalAs(UnmanagedType.BStr)] string faceZoneName);
    }
#pragma warning restore 108
}
