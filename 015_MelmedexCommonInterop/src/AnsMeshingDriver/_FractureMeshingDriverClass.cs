/*
 * Declares a COM-imported class that binds to a native driver object. Every method and accessor is
 * an extern InternalCall stub, so the runtime forwards each call through its COM wrapper and no
 * managed body runs. The class implements two interfaces, and each member carries a DispId used by
 * late-bound IDispatch callers. Most configuration objects travel as plain object marshaled as
 * IUnknown, so callers cast the returned value to the interface they need. Logging options take
 * the level and mode enums declared alongside.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.VelmeLia;

namespace Melmedex.Common.Interop.AnsMeshingDriver
{
	/// <summary>
	/// COM coclass exposing both IFractureMeshingDriver and global::Melmedex.Common.Interop.MelvirenMeshingDriver.IMelvirenMeshingDriver; member order and
	/// DispIds must match the native type library.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("1256A274-CA7D-4B14-AF13-95AA837DE7FA")]
	public class _FractureMeshingDriverClass :
		IFractureMeshingDriver,
		global::Melmedex.Common.Interop.MelvirenMeshingDriver.IMelvirenMeshingDriver
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void Clear();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern int ReturnCode();
		/// <summary>
		/// Callers that omit updateType pass DirtyAndSuppressionState. That default is compiled
		/// into each call site, and the bool result comes straight from the native call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
        public virtual extern bool Refresh([In] UpdateStateType updateType = UpdateStateType.DirtyAndSuppressionState);
        /// <summary>
        /// The manager crosses as IUnknown, so any COM object is accepted, and the id travels with
        /// it as an unsigned 32-bit value. GetWBConfigManager returns an uncast object over
        /// IUnknown that the caller must cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void SetWBConfigManager([In, MarshalAs(UnmanagedType.IUnknown)] object piConfigMgr, [In] uint iConfigId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetWBConfigManager();

        /// <summary>
        /// Follows the same pattern as the config manager pair: the part manager passes as IUnknown
        /// together with an assembly id, and GetPmPartManager hands back an uncast object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void SetPmPartManager([In, MarshalAs(UnmanagedType.IUnknown)] object piPartMgr, [In] uint iAsmId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetPmPartManager();
        [DispId(8)]
        public virtual extern IMeshingProgress MeshingProgress { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
		/// <summary>
		/// AssemblyMesh, MeshingControls, MeshingState, ReferenceManager, SystemVariables and
		/// HydraRegionMeshConfig all use object over IUnknown in both directions, so assigning a
		/// managed object hands the native side a COM interface pointer for it.
		/// </summary>
		[DispId(9)]
        public virtual extern object AssemblyMesh { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IUnknown)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
		/// <summary>
		/// Unlike its neighbours, this property has no MarshalAs, so the value crosses with the
		/// default marshaling for _MeshingContext.
		/// </summary>
		[DispId(10)]
		public virtual extern _MeshingContext MeshingContext { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		[DispId(11)]
        public virtual extern object MeshingControls { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IUnknown)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
		[DispId(12)]
        public virtual extern object MeshingState { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IUnknown)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
		[DispId(13)]
        public virtual extern object ReferenceManager { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IUnknown)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
		[DispId(14)]
        public virtual extern object SystemVariables { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IUnknown)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
		[DispId(15)]
		public virtual extern string ProjectDirectory { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
		[DispId(16)]
		public virtual extern string ProjectName { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
		[DispId(17)]
		public virtual extern int MeshingDriverMode { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		/// <summary>
		/// isProjectSave defaults to false at the call site, and ReadDriverInputFiles below does
		/// the same with isProjectResume.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		public virtual extern void WriteDriverInputFiles([In, MarshalAs(UnmanagedType.BStr)] string dirName, [In] Boolean isProjectSave = false);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		public virtual extern void ReadDriverInputFiles([In, MarshalAs(UnmanagedType.BStr)] string dirName, [In] Boolean isProjectResume = false);
        /// <summary>
        /// Both enums marshal as their integer values, so the uninitialized members pass as -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
		public virtual extern void SetLoggingOptions([In] _LogLevelOption iLoggingLevel, [In] _LogModeOption iLoggingMode, [In, MarshalAs(UnmanagedType.BStr)] string iLoggingDir);
        [DispId(22)]
		public virtual extern global::Melmedex.Common.Interop.MelvirenMeshingDriver.IAssemblyDisplayMeshModProvider DisplayMeshModProvider { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(23)]
        public virtual extern IMeshMessageTranslationService TranslationService { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(24)]
        public virtual extern object HydraRegionMeshConfig { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IUnknown)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        public virtual extern void ExecuteFractureMeshing();
        /// <summary>
        /// partIds is passed by ref with interface marshaling, so the native call can replace the
        /// caller's variable. Read it after the call instead of keeping an earlier reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(43)]
        public virtual extern void GetPartsNeedingRemeshed([MarshalAs(UnmanagedType.Interface)] ref ILongs partIds);
        /// <summary>
        /// The assembly mesh and control collection must be reachable through IDispatch, unlike the
        /// IUnknown properties above. Results come back through the same ref ILongs pattern as
        /// GetPartsNeedingRemeshed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(44)]
        public virtual extern void GetPartsWithoutBaseMesh([MarshalAs(UnmanagedType.IDispatch)] object pAssemblyMesh, [MarshalAs(UnmanagedType.IDispatch)] object pMeshControlColl, [MarshalAs(UnmanagedType.Interface)] ref ILongs partIds);
        /// <summary>
        /// The native call fills in four out doubles, including a single center value, and the
        /// caller sees them only after it returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(45)]
        public virtual extern void GetCrackCoordinateSystem([In] uint controlId, out double center, out double vectorX, out double vectorY, out double vectorZ);
    }
}
