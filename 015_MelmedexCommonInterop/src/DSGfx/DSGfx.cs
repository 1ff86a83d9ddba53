/*
 * Declares COM interop contracts that let managed code drive native graphics components: an
 * animation controller, an edit-gizmo manager, a composite data provider that hands out tables, a
 * label manager, and creatable classes for legend colours, geometry data and saved model views.
 * Each interface carries ComImport and a fixed GUID, so the runtime binds it by IID to an
 * interface the native side already implements instead of defining a new one. The classes with
 * ClassInterface None are coclasses, and the runtime dispatches their extern members to the native
 * object. MarshalAs attributes fix each argument's native type so that argument sizes match the
 * native signatures, and member order in each interface fixes its vtable slots.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSGfx
{
	using System.Runtime.InteropServices;


	/// <summary>
	/// Dual interface, so it can be called through its vtable or late-bound through IDispatch.
	/// </summary>
	[ComImport]
	[System.Runtime.InteropServices.Guid("55df6d60-4213-447c-9a7a-f859ab4a9e83")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnimationController
	{
		/// <summary>
		/// The window handle is an IntPtr, so it stays pointer-sized in both 32-bit and 64-bit
		/// processes.
		/// </summary>
		void SetGfxStream(
				[MarshalAs(UnmanagedType.IUnknown)] object gfxStream,
				System.IntPtr hwn);

		void SetResult(
				[MarshalAs(UnmanagedType.IDispatch)] object pPostAssyResult);

		void SetPostData(
				[MarshalAs(UnmanagedType.IUnknown)] object pIPostData);

		/// <summary>
		/// On these properties the param target applies the marshalling only to the setter's value
		/// argument, while the getter uses default marshalling.
		/// </summary>
		int NumberOfFrames { get; [param: In, MarshalAs(UnmanagedType.I4)] set; }

		double PlayLength { get; [param: In, MarshalAs(UnmanagedType.R8)] set; }

		int ForwardBackwardMode { get; [param: In, MarshalAs(UnmanagedType.I4)] set; }

		/// <summary>
		/// Marshalled as a 16-bit I2, so only values from -32768 to 32767 can be passed.
		/// </summary>
		short AnimationStyle { get; [param: In, MarshalAs(UnmanagedType.I2)] set; }

		/// <summary>
		/// Write-only, because there is no getter, so managed code cannot read back what it set.
		/// </summary>
		int DrawDuringCreation { [param: In, MarshalAs(UnmanagedType.I4)] set; }

		void resetNumberOfFrames();

		/// <summary>
		/// A bool on a COM interface marshals by default as a VARIANT_BOOL, unlike Animating and
		/// Paused below, which come back as raw ints.
		/// </summary>
		bool AcceleratedAnimationWillBeUsed { get; }

		void Play();

		void Pause();

		void Stop();

		void NextFrame();

		void PreviousFrame();

		int FrameNumber { get; [param: In, MarshalAs(UnmanagedType.I4)] set; }

		/// <summary>
		/// Plain int rather than bool, so callers test against zero themselves.
		/// </summary>
		int Animating { get; }

		int Paused { get; }

		/// <summary>
		/// The file name crosses as a BSTR, and the format is an unchecked integer code that the
		/// native side interprets.
		/// </summary>
		void SaveToFile(
				[MarshalAs(UnmanagedType.BStr)] string filename,
				[In, MarshalAs(UnmanagedType.I4)] int format);

		int KeepTemporaryAnimationFrameImages { [param: In, MarshalAs(UnmanagedType.I4)] set; }

		void SetExportStreamWidthHeight(
				[In, MarshalAs(UnmanagedType.I4)] int width,
				[In, MarshalAs(UnmanagedType.I4)] int height);

		/// <summary>
		/// Read-only count with no setter, unlike NumberOfFrames, which can be both read and
		/// written.
		/// </summary>
		int NumberOfBMPFrames { get; }

		void SetTempAnimBMPFilesPath(
				[In, MarshalAs(UnmanagedType.BStr)] string path);

		void SetFrameExportType(
				[In, MarshalAs(UnmanagedType.I4)] int newVal);

		void OnTerm();
	}

	[ComImport]
	[System.Runtime.InteropServices.Guid("7e60dae1-9d80-4718-934e-02b7f416799b")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IGizmoManager
	{
		/// <summary>
		/// Marshalled as an unsigned 32-bit value, so a DISPID that is negative as an int must be
		/// passed as its bit pattern cast to uint.
		/// </summary>
		void BeginEdit(
				[In, MarshalAs(UnmanagedType.U4)] uint ulDispid);

		void Apply();

		void Cancel();
	}

	/// <summary>
	/// IUnknown-only, so it has no IDispatch and can be reached only through its vtable, not by
	/// late binding.
	/// </summary>
	[ComImport]
	[System.Runtime.InteropServices.Guid("e910aae0-bf82-4ebf-a04a-b2689436ea7e")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSCompositeDataProvider
	{
		/// <summary>
		/// Declared as a method named like a property accessor, so C# callers invoke get_Table
		/// directly and get the table back as an interface reference.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Melmedex.Common.Interop.DSUtils.IDSUtilsTable get_Table(
				[In] uint uId);
	}

	/// <summary>
	/// Labels are addressed by the int handles that CreateLabel and CreateProbeLabel return, and
	/// every other member takes such a handle or an object id.
	/// </summary>
	[ComImport]
	[System.Runtime.InteropServices.Guid("69af19de-4aed-4074-9082-e3fe0704abce")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSGfxLabelManager
	{
		int CreateLabel(
				[In, MarshalAs(UnmanagedType.I4)] int attachedObjectId);

		int CreateProbeLabel(
				[In, MarshalAs(UnmanagedType.I4)] int attachedObjectId);

		/// <summary>
		/// Several handles are removed in one call by passing them in a shared int array.
		/// </summary>
		void DeleteLabels(
				[In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray pLabelHandles);

		bool DoesLabelExist(
				[In, MarshalAs(UnmanagedType.I4)] int labelHandle);

		bool IsProbeLabelSupportedForObject(
				[In, MarshalAs(UnmanagedType.I4)] int objectId);

		/// <summary>
		/// Returns three arrays through out interface pointers that the callee sets, and the caller
		/// receives them as managed references.
		/// </summary>
		void GetLabels(
				[MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray ppLabelHandles,
				[MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray ppLabelTypes,
				[MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray ppLabelAssociatedObjectIds);

		void GetLabelsForObject(
				[In, MarshalAs(UnmanagedType.I4)] int attachedObjectId,
				[MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray ppLabelHandles,
				[MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray ppLabelTypes);

		int GetLabelAssociatedObject(
				[In, MarshalAs(UnmanagedType.I4)] int labelHandle);

		int GetLabelColor(
				[In, MarshalAs(UnmanagedType.I4)] int labelHandle);

		/// <summary>
		/// The colour is one packed 32-bit int, the same form that GetLabelColor returns.
		/// </summary>
		void SetLabelColor(
				[In, MarshalAs(UnmanagedType.I4)] int labelHandle,
				[In, MarshalAs(UnmanagedType.I4)] int colorABGR);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetLabelNote(
				[In, MarshalAs(UnmanagedType.I4)] int labelHandle);

		void SetLabelNote(
				[In, MarshalAs(UnmanagedType.I4)] int labelHandle,
				[In, MarshalAs(UnmanagedType.BStr)] string note);

		/// <summary>
		/// Doubles are blittable, so these out parameters need no MarshalAs.
		/// </summary>
		void GetLabelPosition(
				[In, MarshalAs(UnmanagedType.I4)] int labelHandle,
				out double pX,
				out double pY,
				out double pZ);

		/// <summary>
		/// The bool here uses default COM bool marshalling, because no MarshalAs is given.
		/// </summary>
		void GetLabelDeformedPosition(
				[In, MarshalAs(UnmanagedType.I4)] int labelHandle,
				[In] bool vbApplyDeformationScaleFactor,
				out double pX,
				out double pY,
				out double pZ);

		bool GetLabelShowAlways(
				[In, MarshalAs(UnmanagedType.I4)] int labelHandle);

		void SetLabelShowAlways(
				[In, MarshalAs(UnmanagedType.I4)] int labelHandle,
				[In] bool vbShowAlways);

		/// <summary>
		/// The value comes with its unit system and unit category, so callers can interpret or
		/// convert it.
		/// </summary>
		void GetLabelValue(
				[In, MarshalAs(UnmanagedType.I4)] int labelHandle,
				out double pValue,
				out Melmedex.Common.Interop.WBUnitTypes.WBUnitSystemType pUnitSystem,
				out Melmedex.Common.Interop.WBUnitTypes.WBUnitCategoryType pUnitCategory);

		/// <summary>
		/// These four setters each place a label in a different kind of location, and
		/// GetLabelLocationType reports which kind a label currently has.
		/// </summary>
		void SetLabelToUndefinedLocation(
				[In, MarshalAs(UnmanagedType.I4)] int labelHandle);

		void SetLabelToMeshElementLocation(
				[In, MarshalAs(UnmanagedType.I4)] int labelHandle,
				[In, MarshalAs(UnmanagedType.I4)] int meshElementId);

		void SetLabelToMeshNodeLocation(
				[In, MarshalAs(UnmanagedType.I4)] int labelHandle,
				[In, MarshalAs(UnmanagedType.I4)] int meshNodeId);

		void SetLabelToXYZLocation(
				[In, MarshalAs(UnmanagedType.I4)] int labelHandle,
				[In, MarshalAs(UnmanagedType.R8)] double x,
				[In, MarshalAs(UnmanagedType.R8)] double y,
				[In, MarshalAs(UnmanagedType.R8)] double z);

		Melmedex.Common.Interop.DSGfx.DSGfxLabel_LocationType GetLabelLocationType(
				[In, MarshalAs(UnmanagedType.I4)] int labelHandle);

		/// <summary>
		/// These readers return the location for one kind each, matching the setters above.
		/// </summary>
		int GetLabelMeshElementLocation(
				[In, MarshalAs(UnmanagedType.I4)] int labelHandle);

		int GetLabelMeshNodeLocation(
				[In, MarshalAs(UnmanagedType.I4)] int labelHandle);

		void GetLabelXYZLocation(
				[In, MarshalAs(UnmanagedType.I4)] int labelHandle,
				out double pX,
				out double pY,
				out double pZ);
	}

	/// <summary>
	/// TypeLibType(2) is the FCanCreate flag, so this coclass can be created with new, and the
	/// runtime then activates the native class by this CLSID.
	/// </summary>
	[System.Runtime.InteropServices.Guid("a80b50e1-057b-40ab-82e0-d9aee640658f")]
	[System.Runtime.InteropServices.TypeLibType(2)]
	[System.Runtime.InteropServices.ClassInterface(ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComImport]
	public class _CLegendWrapperClass : Melmedex.Common.Interop.Gfx.ILegendWrapper
	{
		/// <summary>
		/// Returns one unsigned 32-bit colour for band index out of numBands, with the grayscale
		/// and reversed flags changing the result.
		/// </summary>
		public virtual extern new uint getLegendColorValue(
				[In, MarshalAs(UnmanagedType.I4)] int index,
				[In, MarshalAs(UnmanagedType.I4)] int numBands,
				[In] bool isGrayScale,
				[In] bool isReversed);
	}

	/// <summary>
	/// Creatable coclass for the IDSCompositeDataProvider interface declared above.
	/// </summary>
	[System.Runtime.InteropServices.Guid("effe666d-10bb-4f43-85b0-41b13713e435")]
	[System.Runtime.InteropServices.TypeLibType(2)]
	[System.Runtime.InteropServices.ClassInterface(ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComImport]
	public class _DSCompositeDataProviderClass : IDSCompositeDataProvider
	{
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern new Melmedex.Common.Interop.DSUtils.IDSUtilsTable get_Table(
				[In] uint uId);
	}

	/// <summary>
	/// Holds mesh arrays per body: each get_/set_ pair reads or replaces one float or int array for
	/// the body chosen by bodyIdx.
	/// </summary>
	[System.Runtime.InteropServices.Guid("4eba9032-a7dc-4ebe-93b3-12660048a473")]
	[System.Runtime.InteropServices.TypeLibType(2)]
	[System.Runtime.InteropServices.ClassInterface(ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComImport]
	public class _DSGeometryDataClass : Melmedex.Common.Interop.GfxObjects.IDSGeometryData
	{
		public virtual extern new int NumBodies { get; }

		public virtual extern new void SetNumBodies(
				[In, MarshalAs(UnmanagedType.I4)] int numBodies);

		/// <summary>
		/// Vertices and normals travel as shared float arrays, and triangle and line indices travel
		/// as shared int arrays.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern new Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray get_Vertices(
				[In, MarshalAs(UnmanagedType.I4)] int bodyIdx);

		public virtual extern new void set_Vertices(
				[In, MarshalAs(UnmanagedType.I4)] int bodyIdx,
				[In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray pVertices);

		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern new Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray get_Normals(
				[In, MarshalAs(UnmanagedType.I4)] int bodyIdx);

		public virtual extern new void set_Normals(
				[In, MarshalAs(UnmanagedType.I4)] int bodyIdx,
				[In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray pNormals);

		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern new Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray get_TriIndices(
				[In, MarshalAs(UnmanagedType.I4)] int bodyIdx);

		public virtual extern new void set_TriIndices(
				[In, MarshalAs(UnmanagedType.I4)] int bodyIdx,
				[In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray pTriIndices);

		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern new Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray get_LineIndices(
				[In, MarshalAs(UnmanagedType.I4)] int bodyIdx);

		public virtual extern new void set_LineIndices(
				[In, MarshalAs(UnmanagedType.I4)] int bodyIdx,
				[In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray pLineIndices);
	}

	/// <summary>
	/// Each member has a fixed DispId from 1 to 10, so late-bound IDispatch calls reach the same
	/// native members as vtable calls.
	/// </summary>
	[System.Runtime.InteropServices.Guid("13fdcef3-6fe3-4c9e-921b-4e411528a460")]
	[System.Runtime.InteropServices.TypeLibType(2)]
	[System.Runtime.InteropServices.ClassInterface(ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComImport]
	public class _DSGfxModelViewClass : Melmedex.Common.Interop.Gfx.IModelView
	{
		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern new void AddCurModelView();

		/// <summary>
		/// Model views are addressed by int index.
		/// </summary>
		[System.Runtime.InteropServices.DispId(2)]
		public virtual extern new void ApplyModelView(
				[In, MarshalAs(UnmanagedType.I4)] int index);

		[System.Runtime.InteropServices.DispId(3)]
		public virtual extern new void DeleteModelView(
				[In, MarshalAs(UnmanagedType.I4)] int index);

		[System.Runtime.InteropServices.DispId(4)]
		public virtual extern new void SetModelViewName(
				[In, MarshalAs(UnmanagedType.I4)] int index,
				[In, MarshalAs(UnmanagedType.BStr)] string bstr);

		[System.Runtime.InteropServices.DispId(5)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern new string GetModelViewName(
				[In, MarshalAs(UnmanagedType.I4)] int index);

		/// <summary>
		/// Returns an int whose meaning the native side defines.
		/// </summary>
		[System.Runtime.InteropServices.DispId(6)]
		public virtual extern new int RefreshModelViews();

		/// <summary>
		/// Import and export each take a single BSTR argument.
		/// </summary>
		[System.Runtime.InteropServices.DispId(7)]
		public virtual extern new void ImportModelViews(
				[In, MarshalAs(UnmanagedType.BStr)] string bstr);

		[System.Runtime.InteropServices.DispId(8)]
		public virtual extern new void ExportModelViews(
				[In, MarshalAs(UnmanagedType.BStr)] string bstr);

		[System.Runtime.InteropServices.DispId(9)]
		public virtual extern new void UpdateViewToEntry(
				[In, MarshalAs(UnmanagedType.I4)] int index);

		[System.Runtime.InteropServices.DispId(10)]
		public virtual extern new void CopyData(
				[In, MarshalAs(UnmanagedType.I4)] int index);
	}
}
