/*
 * Declares a runtime-callable wrapper for a COM coclass, so constructing it makes the runtime
 * create the native object named by the Guid and bind to it. Every member is extern with
 * InternalCall, so the runtime forwards each call to that native object; the class has no managed
 * bodies, state or argument checks of its own. The members fall into two groups. One group is
 * paired getters and setters that hand COM objects, strings and ints across. The other is
 * operations such as Refresh, reading and writing driver input files, logging setup and the
 * slicing calls. Nothing in these declarations enforces an order of calls, so any sequence the
 * native object needs must be kept by callers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.AnsMeshingDriver
{
	/// <summary>
	/// ComImport marks the type as implemented in COM, and FCanCreate marks it as creatable.
	/// ClassInterfaceType.None means no extra class interface is generated, so late-bound callers
	/// reach members through the two implemented interfaces. The Guid must equal the registered
	/// CLSID, or construction fails with a COMException because the class cannot be found.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[global::System.Runtime.InteropServices.ClassInterface(ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.Guid("38ad5f05-e745-4d53-986c-4bea32dce582")]
	public class _PrimeSlicingDriverClass : IPrimeSlicingDriver, global::Melmedex.Common.Interop.MelvirenMeshingDriver.IMelvirenMeshingDriver
	{
		/// <summary>
		/// Each DispId must match the dispatch id of the same member in the native interface, or a
		/// late-bound call reaches the wrong member. The ids are not contiguous: 20 is skipped, and
		/// after 24 they resume at 42.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void Clear();

		/// <summary>
		/// The int is passed back exactly as the native object returns it; no managed code
		/// interprets it.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern int ReturnCode();

		/// <summary>
		/// The default DirtyAndSuppressionState is a C# optional parameter, so the compiler writes
		/// it into each call site. Changing it here affects only callers that are recompiled
		/// against this class.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern bool Refresh([In] UpdateStateType updateType = UpdateStateType.DirtyAndSuppressionState);

		/// <summary>
		/// piConfigMgr is marshalled as a bare IUnknown pointer, so the managed side accepts any
		/// object with no type check.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern void SetWBConfigManager([In][MarshalAs(UnmanagedType.IUnknown)] object piConfigMgr, [In] uint iConfigId);

		/// <summary>
		/// The caller gets an untyped object wrapper and must cast it to a concrete interface, and
		/// that cast performs a QueryInterface on the native object.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object GetWBConfigManager();

		[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern void SetPmPartManager([In][MarshalAs(UnmanagedType.IUnknown)] object piPartMgr, [In] uint iAsmId);

		[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object GetPmPartManager();

		/// <summary>
		/// Both accessors reuse DispId 8, as a property get and put. Unlike the IUnknown-typed
		/// properties below, this one is marshalled as the typed IMeshingProgress interface.
		/// </summary>
		[DispId(8)]
		public virtual extern IMeshingProgress MeshingProgress
		{
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[DispId(9)]
		public virtual extern object AssemblyMesh
		{
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(9)]
			[return: MarshalAs(UnmanagedType.IUnknown)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(9)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IUnknown)]
			set;
		}

		/// <summary>
		/// No MarshalAs is given, so the default marshalling for _MeshingContext applies in both
		/// directions.
		/// </summary>
		[DispId(10)]
		public virtual extern _MeshingContext MeshingContext
		{
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10)]
			[param: In]
			set;
		}

		[DispId(11)]
		public virtual extern object MeshingControls
		{
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			[return: MarshalAs(UnmanagedType.IUnknown)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IUnknown)]
			set;
		}

		[DispId(12)]
		public virtual extern object MeshingState
		{
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(12)]
			[return: MarshalAs(UnmanagedType.IUnknown)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(12)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IUnknown)]
			set;
		}

		[DispId(13)]
		public virtual extern object ReferenceManager
		{
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			[return: MarshalAs(UnmanagedType.IUnknown)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IUnknown)]
			set;
		}

		[DispId(14)]
		public virtual extern object SystemVariables
		{
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(14)]
			[return: MarshalAs(UnmanagedType.IUnknown)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(14)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IUnknown)]
			set;
		}

		/// <summary>
		/// The path string is converted by the runtime to and from a BSTR on each get and set.
		/// </summary>
		[DispId(15)]
		public virtual extern string ProjectDirectory
		{
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(15)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(15)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(16)]
		public virtual extern string ProjectName
		{
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// A plain int crosses unchanged; its values are defined only by the native object.
		/// </summary>
		[DispId(17)]
		public virtual extern int MeshingDriverMode
		{
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(17)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(17)]
			[param: In]
			set;
		}

		/// <summary>
		/// When isProjectSave is omitted, the call site passes false. ReadDriverInputFiles below
		/// mirrors this call, with isProjectResume in the same role.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		public virtual extern void WriteDriverInputFiles([In][MarshalAs(UnmanagedType.BStr)] string dirName, [In] bool isProjectSave = false);

		[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		public virtual extern void ReadDriverInputFiles([In][MarshalAs(UnmanagedType.BStr)] string dirName, [In] bool isProjectResume = false);

		/// <summary>
		/// Both logging enums are passed as their underlying integer values, and iLoggingDir is
		/// passed as a BSTR.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		public virtual extern void SetLoggingOptions([In] _LogLevelOption iLoggingLevel, [In] _LogModeOption iLoggingMode, [In][MarshalAs(UnmanagedType.BStr)] string iLoggingDir);

		/// <summary>
		/// The type is an interface from the MelvirenMeshingDriver namespace, because that
		/// interface is implemented here alongside IPrimeSlicingDriver.
		/// </summary>
		[DispId(22)]
		public virtual extern global::Melmedex.Common.Interop.MelvirenMeshingDriver.IAssemblyDisplayMeshModProvider DisplayMeshModProvider
		{
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(22)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(22)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[DispId(23)]
		public virtual extern IMeshMessageTranslationService TranslationService
		{
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(23)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(23)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[DispId(24)]
		public virtual extern object HydraRegionMeshConfig
		{
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(24)]
			[return: MarshalAs(UnmanagedType.IUnknown)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(24)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IUnknown)]
			set;
		}

		/// <summary>
		/// This declaration does not tie the call to ExecuteSlicingOperation; nothing on the
		/// managed side checks whether inputs were set before execution.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(42)]
		public virtual extern void InitializeSlicingInputs([In] PrimeSlicerInput slicerInput);

		/// <summary>
		/// The result arrives as a typed IAnsUINTColl interface wrapper, and its contents come
		/// entirely from the native call.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(43)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ExecuteSlicingOperation();

		/// <summary>
		/// The two arguments are marshalled differently. piProgress goes as the typed IAnsProgress
		/// interface, while piTranslator goes as a bare IUnknown with no managed type check.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(44)]
		public virtual extern void SetProgress([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress, [In][MarshalAs(UnmanagedType.IUnknown)] object piTranslator);

		/// <summary>
		/// Like the other object-typed properties, this one crosses as IUnknown, so callers must
		/// cast what they read back.
		/// </summary>
		[DispId(45)]
		public virtual extern object SelectiveMeshingDriver
		{
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(45)]
			[return: MarshalAs(UnmanagedType.IUnknown)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(45)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IUnknown)]
			set;
		}

		/// <summary>
		/// DispId 46 must stay in step with the native interface, just as 42 to 45 do for the other
		/// slicing members.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(46)]
		public virtual extern void InitializeFaceSizingInput([In] SlicerFaceSizingInput faceSizingInputs);
	}
}
