/*
 * Declares the IUnknown-based COM interface that .NET code uses to query and set up result files
 * by path. It covers time stamps, unit system, time points and set info, component names,
 * coordinate systems, mesh identifiers and metadata. Most methods return void and hand back values
 * through ref or out parameters, so the caller supplies the variables, plus two sized double
 * arrays for getResultFileCSYS. Declaration order fixes each method's vtable slot, and because
 * PreserveSig is not set, a failing HRESULT becomes a managed exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.AnsSharedArrays;
using Melmedex.Common.Interop.ResultFileMetadata;
using Melmedex.Common.Interop.WBResultReaderPlugIn;
using Melmedex.Common.Interop.WBResultReaderPlugInMgr;
using Melmedex.Common.Interop.DSObjectTypes;
#pragma warning disable CS1591

namespace Melmedex.Common.Interop.ResultFileOperations
{
	[ComImport,
	Guid("4bd7ec05-2ccd-45a7-acc2-24f70e378c0f"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IResultFileOperations
	{
		/// <summary>
		/// hms and ymd are passed by reference: the caller's values go in, and the ints the callee
		/// writes replace them after the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getResultFileTimeStamps([MarshalAs(UnmanagedType.BStr)] string filePath, ref int hms, ref int ymd);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void closeAllResultFiles();

		/// <summary>
		/// Has the same signature as getResultUnitSystemRaw below. The two differ only by vtable
		/// slot and by name.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getResultUnitSystem([MarshalAs(UnmanagedType.BStr)] string filePath, ref int information);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getResultUnitSystemRaw([MarshalAs(UnmanagedType.BStr)] string filePath, ref int information);

		/// <summary>
		/// The enum argument selects which piece of file information is written back through the
		/// ref int.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getResultFileInfo([MarshalAs(UnmanagedType.BStr)] string filePath, WBResultReaderInfoType resultReaderInfoType, ref int information);

		/// <summary>
		/// With out, the caller's previous reference is not passed in. The callee supplies the
		/// array, which arrives wrapped as a runtime callable wrapper.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getResultFileTimePoints([MarshalAs(UnmanagedType.BStr)] string filePath, [MarshalAs(UnmanagedType.Interface)] out ISharedDoubleArray ppTimes);

		/// <summary>
		/// Four separate out arrays are filled in one call. Each arrives as its own runtime
		/// callable wrapper.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getResultFileSetInfo(
			[MarshalAs(UnmanagedType.BStr)] string filePath,
			[MarshalAs(UnmanagedType.Interface)] out ISharedDoubleArray ppTimes,
			[MarshalAs(UnmanagedType.Interface)] out ISharedIntArray ppLoadSteps,
			[MarshalAs(UnmanagedType.Interface)] out ISharedIntArray ppSubSteps,
			[MarshalAs(UnmanagedType.Interface)] out ISharedIntArray ppCumIters);

		/// <summary>
		/// compName is a ref BSTR: the caller's string is sent in, and whatever string the callee
		/// writes back replaces it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getResultComponentName([MarshalAs(UnmanagedType.BStr)] string filePath, [MarshalAs(UnmanagedType.BStr)] string resultName, int iNum, [MarshalAs(UnmanagedType.BStr)] ref string compName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getIsResultOnFile([MarshalAs(UnmanagedType.BStr)] string filePath, WBResult resultType, ref bool onFile);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getNumberOfResultSets([MarshalAs(UnmanagedType.BStr)] string filePath, ref int numSets);

		/// <summary>
		/// The set number goes in by value; no value comes back.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void putResultSet([MarshalAs(UnmanagedType.BStr)] string filePath, int iSet);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getResultFileMaximumDOF([MarshalAs(UnmanagedType.BStr)] string filePath, DSResultType dsResType, ref double dofMax);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setResultFileName([MarshalAs(UnmanagedType.BStr)] string filePath);

		/// <summary>
		/// Pairs with getResultFileManagerInfo below: one selector enum, with the int passed in by
		/// value here and returned by reference there.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void putResultFileManagerInfo(WBReaderPlugInMgrInfoType resultFileManagerInfoType, int information);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getResultFileManagerInfo(WBReaderPlugInMgrInfoType resultFileManagerInfoType, ref int information);

		/// <summary>
		/// Double arrays are blittable, so they are pinned and the callee writes directly into the
		/// caller's memory. SizeConst is not checked on calls from managed code, so the caller must
		/// allocate at least new double[9] for matrix and new double[3] for center. kSing and kType
		/// are written back through ref.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getResultFileCSYS(
			[MarshalAs(UnmanagedType.BStr)] string filePath,
			int csysId,
			[MarshalAs(UnmanagedType.LPArray, SizeConst = 9)] double[] matrix,
			[MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] center,
			ref int kSing,
			ref int kType);

		/// <summary>
		/// Unlike the out arrays above, ref also sends the caller's current reference, which may be
		/// null, into the call before the callee can replace it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getResultFileMeshIdentifiers([MarshalAs(UnmanagedType.BStr)] string filePath, [MarshalAs(UnmanagedType.Interface)] ref ISharedIntArray ppMeshIdentifiers);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getResultFileAMsteps([MarshalAs(UnmanagedType.BStr)] string filePath, [MarshalAs(UnmanagedType.Interface)] ref ISharedIntArray AMsteps);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void canOpenResultFile([MarshalAs(UnmanagedType.BStr)] string filePath, ref bool canOpenFile);

		/// <summary>
		/// This is the only method that returns its result directly instead of through a parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IResultFileMetadata getResultFileMetadata([MarshalAs(UnmanagedType.BStr)] string filePath);

		/// <summary>
		/// Uses the same selector-and-ref-int pattern as getResultFileInfo, taking a
		/// WBResultSetInfoType instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getResultSetInfo([MarshalAs(UnmanagedType.BStr)] string filePath, WBResultSetInfoType resultSetInfoType, ref int information);
	}

} // end of namespace Melmedex.Common.Interop.ResultFileOperations
