/*
 * Declares a dual COM interface, imported under a fixed GUID, so .NET callers can reach a native
 * object's methods and properties by vtable slot or by DispId. No member has a managed body; the
 * runtime forwards each call to the native object. That object holds the loaded file or mesh, the
 * active ids and every option set here, so the interface keeps no state and does not enforce any
 * order of calls. Results come back through ref arguments, property getters or collection objects
 * the caller passes in, never as return values.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Security;

using Melmedex.Common.Interop;
using Ans = Melmedex.Common.Interop;

namespace Melmedex.Common.Interop.IcemGateway {

	/// <summary>
	/// With ComImport and InterfaceIsDual, the order of the members below fixes their vtable slots
	/// after the seven IUnknown and IDispatch entries, and each DispId serves late-bound callers.
	/// Reordering, inserting or removing a member shifts every later slot, which breaks calls into
	/// the native object even though the code still compiles.
	/// </summary>
	[ComImport]
	[Guid("fd853526-7c4a-48a8-82e5-4b18fba0eb3f") ]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IIGAssemblyMesh {
		#region "IIGAssemblyMesh"

		#endregion
		#region "IIGMeshCommon"
		/// <summary>
		/// Both strings travel as BSTRs, and iErrMerge is passed by reference so the native side
		/// can write a value back into the caller's variable. PreserveSig is not used, so a failing
		/// HRESULT from this or any other member surfaces as a COMException, not as a return code.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void LoadFile ([MarshalAs(UnmanagedType.BStr)] string bRootName, [MarshalAs(UnmanagedType.BStr)] string bFormat, int AssocCheckPierce, ref int iErrMerge);

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void UnloadFile ();

		/// <summary>
		/// The getter and setter share DispId 3, which matches one COM property with a get and a
		/// put accessor. The value crosses as an interface pointer, so caller and native side refer
		/// to the same COM object.
		/// </summary>
		[DispId(3)]
		Melmedex.Common.Interop.VelmeLia.IAssemblyMesh AssemblyMesh
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[DispId(3)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;

			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[DispId(3)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		/// <summary>
		/// This property has the same get and put pairing as AssemblyMesh, here for the
		/// part-manager interface under DispId 4.
		/// </summary>
		[DispId(4)]
		Melmedex.Common.Interop.DSPartMgr.IPmPartMgr PartManager
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;

			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[DispId(4)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Domain2AssemblyMesh ();

		/// <summary>
		/// This variant of the DispId 5 member takes a check_mesh3D input and writes back through
		/// error_info_set. It has its own slot and DispId, so both entries stay callable.
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Domain2AssemblyMesh2 (ref int error_info_set, int check_mesh3D);

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void AssemblyMesh2Domain ([MarshalAs(UnmanagedType.BStr)] string domainFile);

		/// <summary>
		/// A plain uint needs no MarshalAs attribute. The getter and setter take two consecutive
		/// vtable slots in the order shown.
		/// </summary>
		[DispId(8)]
		uint ActiveAssemblyId
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[DispId(8)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[DispId(8)]
			[param: In]
			set;
		}

		[DispId(9)]
		uint IcemElemTypesAllowed
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[DispId(9)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[DispId(9)]
			[param: In]
			set;
		}

		/// <summary>
		/// This member and the next both count elements: this one takes the type as a plain int,
		/// the next as eIcemElemTypes. In both, the count is written into the caller's number
		/// variable.
		/// </summary>
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void GetNumberElementByAMType (int type, ref int number);

		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void GetNumberElementByIcemType (eIcemElemTypes type, ref int number);

		/// <summary>
		/// Each list is declared as a single ref uint, so the callee receives an address, and the
		/// two size arguments are the only lengths it gets.
		/// </summary>
		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void AddPreferredAssocList (ref uint nodeList, int nodeListSize, ref uint edgeList, int edgeListSize);

		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetAssocTol (double min_tol, double max_tol);

		/// <summary>
		/// IUnknown marshaling accepts any COM object, so the compiler cannot check which interface
		/// the passed transform supports.
		/// </summary>
		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetTransform ([MarshalAs(UnmanagedType.IUnknown)] object piTransform);

		/// <summary>
		/// EditorBrowsable hides this member from IntelliSense. The two name arguments are raw
		/// IntPtr values passed unchanged, so the caller owns that memory and must keep it valid
		/// for the call. The topo lists follow the single ref uint plus count pattern.
		/// </summary>
		[DispId(15)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetInflationSurfs(ref uint srfTopos, int nsrfTopos, System.IntPtr srfFamNames,
			ref uint bodyTopos, int nbodyTopos, System.IntPtr bodyFamNames);

		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetLinearOnly (int linearOnly);

		/// <summary>
		/// Both the callback and its user data cross as untyped IUnknown pointers.
		/// </summary>
		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetFamilyChoiceCB ([MarshalAs(UnmanagedType.IUnknown)] object familyCB, [MarshalAs(UnmanagedType.IUnknown)] object userData);

		[DispId(18)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetGivenFamsOnly (int givenOnly);

		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetShapeChecking ( int shapeChecking );

		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetCreateBars (int createBars);

		/// <summary>
		/// This member is paired with IcemElemTypeToASO below. One maps an int type to
		/// eIcemElemTypes and the other maps it back, and each writes its answer through the ref
		/// argument.
		/// </summary>
		[DispId(21)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void ASOElemTypeToIcem (int asoType, ref eIcemElemTypes icemType);

		[DispId(22)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void IcemElemTypeToASO (eIcemElemTypes icemType, ref int asoType);

		/// <summary>
		/// The callee locates the coordinates only from nv and the single ref double xyz.
		/// iErrLevel, jbrat and asprat are ref, so results land in the caller's variables; the
		/// other int arguments are plain inputs.
		/// </summary>
		[DispId(23)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void CheckElementQuality (int eType, int nv, ref double xyz, ref int iErrLevel, int straightenMidnodes, int aggressive, ref double jbrat, ref double asprat, int debug);

		/// <summary>
		/// This property is exposed as a single byte under DispId 24 and is hidden from editor
		/// browsing.
		/// </summary>
		[DispId(24)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		byte fbcFilename
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[DispId(24)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[DispId(24)]
			[param: In]
			set;
		}

		/// <summary>
		/// With [In] on the ref parameters, values are copied in only. The callee gets the address
		/// of one BSTR and one uint, with nNamedSelections as the only count, and nothing is copied
		/// back.
		/// </summary>
		[DispId(25)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetNamedSelections ( [In] int nNamedSelections, [In] [MarshalAs(UnmanagedType.BStr)] ref string namedSelections, [In] ref uint namedSelectionTopos );

		[DispId(26)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void CFXNamedSelectionHack();

		[DispId(27)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetFilterDuplicateFaces(int filter_duplicate_faces);

		[DispId(28)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetAnsMeshControlList ([MarshalAs(UnmanagedType.IUnknown)] object piMeshControlList);

		/// <summary>
		/// This property has the same uint get and put shape as ActiveAssemblyId, under DispId 29.
		/// </summary>
		[DispId(29)]
		uint ActivePartId
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[DispId(29)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[DispId(29)]
			[param: In]
			set;
		}

		[DispId(30)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetAnsInformationCollection ([MarshalAs(UnmanagedType.IUnknown)] object piInformationCollection);

		/// <summary>
		/// Unlike LoadFile, this member takes only the two BSTR inputs and has no error output, so
		/// a failure can only show up as an exception raised from the HRESULT.
		/// </summary>
		[DispId(31)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void LoadMesh ([In] [MarshalAs(UnmanagedType.BStr)] string bRootName, [In] [MarshalAs(UnmanagedType.BStr)] string bFormat);

		[DispId(32)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void UnloadMesh ();

		[DispId(33)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Mesh2AssemblyMesh ();

		[DispId(34)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetActiveBodies ([MarshalAs(UnmanagedType.IUnknown)] object piActiveBodies);

		[DispId(35)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void MergeInputMesh (ref int val);

		[DispId(36)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void InputMesh2Domain ([MarshalAs(UnmanagedType.BStr)] string domainFile, int only_active_boundary);

		[DispId(37)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetKeepBadBodies (int keep_bad_bodies);

		/// <summary>
		/// All four arguments are plain inputs, so pwarning reaches the callee as a value and
		/// nothing comes back.
		/// </summary>
		[DispId(38)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetBadBodies (int partRefId, uint bodyRefId, uint bodyTopoId, uint pwarning);

		[DispId(39)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetMixedOrderFlag (int iMixedOrderMesh);

		[DispId(40)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void AddToMixedOrderDummyNodeSet (int iNodeId);

		[DispId(41)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void UpdateInputMesh ([MarshalAs(UnmanagedType.BStr)] string domainFile, int only_active_boundary);

		[DispId(42)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetAllElemOkFlag (int flag);

		[DispId(43)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetAssemblyMeshingMethod (int iAssemblyMeshingMethod);

		[DispId(44)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetStraightMidnodes (int straightMidnodes);

		[DispId(45)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetNumCPUs (int iNumCPUs);

		/// <summary>
		/// The Get members from here on return their value through a ref argument, which keeps a
		/// void signature like the matching Set members.
		/// </summary>
		[DispId(46)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void GetShapeCheckType(ref int ShapeCheckType);

		[DispId(47)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetDoTransformation(int iDoTransformation);

		[DispId(48)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetTargetQualVal(double tqual, double tqual1, int docheck);

		[DispId(49)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void GetTargetMeshingFlag(ref int flag);

		/// <summary>
		/// origRefIds and occRefIds are single ref ints, and nPairs is the only count passed with
		/// them.
		/// </summary>
		[DispId(50)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void AddToOriginalToOccurrenceRefIdMap(int nPairs, ref int origRefIds, ref int occRefIds);

		[DispId(51)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void ClearOriginalToOccurrenceRefIdMap();

		[DispId(52)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void MarkInputLinearNodes([MarshalAs(UnmanagedType.IUnknown)] object unstr_mesh_pointer);

		[DispId(53)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetBBBMixedOrderFlag(int bbb_mixed_flag);

		[DispId(54)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void GetBBBMixedOrderFlag(ref int bbb_mixed_flag);

		[DispId(55)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void DoStripAssemblyFamNames(int do_strip_flag);

		[DispId(56)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetElementTypeOption(int el_type_option);

		[DispId(57)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void GetElementTypeOption(ref int el_type_option);

		/// <summary>
		/// norm is marshaled as a C-style float array, and SizeConst declares three elements.
		/// </summary>
		[DispId(58)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetGasketNormal(int famId, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] float[] norm);

		/// <summary>
		/// This member has the same signature as SetGasketNormal but its own DispId, 59.
		/// </summary>
		[DispId(59)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void GetGasketNormal(int famId, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] float[] norm);

		[DispId(60)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetCartMeshType(int type);

		[DispId(61)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void GetCartMeshType(ref int type);

		[DispId(62)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetDoProcessNamedSelections(int doProcessNamedSelections);

		[DispId(63)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void GetOriginalInputMeshOrder(ref int orig_input_mesh_order);

		[DispId(64)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetSeparateGeomFacesByFamilyFlag(int separate_geomfaces_by_family);

		[DispId(65)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void GetSeparateGeomFacesByFamilyFlag(ref int separate_geomfaces_by_family);

		[DispId(66)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetCleanupBodyNamesAndNamedSelectionsFlag(int cleanup_bodynames_and_named_selections);

		[DispId(67)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void GetCleanupBodyNamesAndNamedSelectionsFlag(ref int cleanup_bodynames_and_named_selections);

		[DispId(68)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void DoCheckFixPartManagerRefIds(int do_fix_flag);

		[DispId(69)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetEdgeSeparationAngle(double edge_separation_angle);

		[DispId(70)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void GetEdgeSeparationAngle(ref double edge_separation_angle);

		[DispId(71)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetUsePersistentIdsFlag(int use_persistent_ids);

		[DispId(72)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void GetUsePersistentIdsFlag(ref int use_persistent_ids);

		[DispId(73)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void ClearMixedOrderDummyNodeSet();

		/// <summary>
		/// Ans:: qualifies the name through the namespace alias declared at the top of the file.
		/// The method returns void, so any node ids it reports can reach the caller only through
		/// the collection object passed in.
		/// </summary>
		[DispId(74)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void GetMixedOrderDummyNodes([MarshalAs(UnmanagedType.Interface)] Ans::AnsCoreObjects.IAnsUINTColl mixedOrderDummyNodes);
		#endregion
	}
}
