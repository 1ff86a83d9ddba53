/*
 * Declares COM interfaces through which managed code reaches native mesh objects: mesh nodes and
 * elements, boundary-condition maps keyed by ids, mesh connection settings, a connections parent,
 * single mesh controls and a mesh control group. No member has a managed body. The runtime turns
 * each call into a call through the native object's vtable, and it finds that vtable by the
 * interface's Guid. Slots are taken in declaration order after the three IUnknown slots. So
 * inserting, deleting or reordering a member shifts every later call onto the wrong native
 * function.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjects
{
	/// <summary>
	/// The Guid is the IID the runtime passes to QueryInterface when a COM object is cast to this
	/// interface; if the native object doesn't answer to it, the cast throws InvalidCastException.
	/// </summary>
	[Guid("3513656b-ce99-4ad4-a167-58ad47c3a249")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSMesh
	{
		/// <summary>
		/// PreserveSig is absent, so each native method returns an HRESULT. A failing HRESULT
		/// surfaces as a COMException, and results such as num come back only through the ref
		/// parameters.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getNumNodes(ref int num, int callerType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getNumElements(ref int num);

		/// <summary>
		/// coords is a raw address that the caller allocates and keeps alive for the call. The
		/// marshaler neither sizes, copies nor pins it, so the buffer must hold whatever the native
		/// side writes. The sbyte flags cross as single bytes with no bool conversion.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getNode(int index, IntPtr coords, sbyte bTransform, sbyte forPlot);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getNumOfTets(ref int numOfTets);

		/// <summary>
		/// forPlot is passed as a one-byte flag on the hex, wedge, tri and quad counts, but not on
		/// the tet and pyramid counts. Callers must therefore match each signature exactly, because
		/// a wrong argument list breaks the vtable call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getNumOfHexs(ref int numOfHexs, sbyte forPlot);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getNumOfPyramids(ref int numOfPyramids);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getNumOfWedges(ref int numOfWedges, sbyte forPlot);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getNumOfTris(ref int numOfTris, sbyte forPlot);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getNumOfQuads(ref int numOfQuads, sbyte forPlot);

		/// <summary>
		/// numNodes is passed by reference, so the native side can read it and update the caller's
		/// variable. nodeIndices is an unmanaged buffer that the caller must size and free.
		/// EditorBrowsable(Never) only hides these raw-pointer members from IntelliSense; they stay
		/// callable.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getTetElement(int index, ref int numNodes, IntPtr nodeIndices);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getHexElement(int index, ref int numNodes, IntPtr nodeIndicies, sbyte forPlot);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getPyrElement(int index, ref int numNodes, IntPtr nodeIndicies);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getWedElement(int index, ref int numNodes, IntPtr nodeIndicies, sbyte forPlot);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getTriElement(int index, ref int numNodes, IntPtr nodeIndicies);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getQuadElement(int index, ref int numNodes, IntPtr nodeIndicies);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getNumberOfCornerNodes(ref int numberOfCorners);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setPartId([In] int partId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		int getPartId();

		/// <summary>
		/// The out IntPtr is a bare interface pointer with no runtime wrapper around it. By COM
		/// convention a returned pointer carries a reference the receiver owns, so the caller
		/// releases it with Marshal.Release when finished.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void QueryInterface2([In] ref Guid iid, out IntPtr ppv);

		/// <summary>
		/// piAssembly marshals as an IDispatch pointer, so the object passed must expose IDispatch,
		/// either a COM-visible managed object or a wrapper around one.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AssignParentAssembly([In][MarshalAs(UnmanagedType.IDispatch)] object piAssembly);
	}
	[Guid("1a204662-8e8e-4ed1-b26a-72bcf46d3c89")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSMeshBCMap
	{
		/// <summary>
		/// Each ref int marshals as an int pointer. Passing the first element of an int array by
		/// ref hands the native side the array's start, with iNumNodes as the node count. For
		/// example, nodes = {4, 9, 12} goes in as ref nodes[0] with 3. The only count after piElems
		/// and piFaces is iNumElems.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void addLocalBC(uint dsId, uint lsType, ref int piNodes, int iNumNodes, ref int piElems, ref int piFaces, int iNumElems);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void delLocalBC(uint dsId);

		/// <summary>
		/// numLocalBC and numLocalBCOfType report counts through their ref argument. dsFilter
		/// narrows the count the same way ulClsid narrows the indexed lookups below.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void numLocalBC(ref int piNum);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void numLocalBCOfType(uint dsFilter, ref int piNum);

		/// <summary>
		/// The array outputs here are plain IntPtr rather than ref, so nothing is pinned or copied.
		/// Whatever they address is handled between the caller and native code, while the counts,
		/// id and class id come back through the ref parameters.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getLocalBC(int iIndex, IntPtr ppiNodes, ref int iNumNodes, IntPtr ppiElems, IntPtr ppiFaces, ref int iNumElems, ref uint pDSId, ref uint pulClsid);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getLocalBCOfType(int iIndex, uint ulClsid, ref uint pDSId, IntPtr ppiNodes, ref int iNumNodes, IntPtr ppiElems, IntPtr ppiFaces, ref int iNumElems);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getLocalBCById(uint dsId, ref uint pulClsid, IntPtr ppiNodes, ref int iNumNodes, IntPtr ppiElems, IntPtr ppiFaces, ref int iNumElems);

		/// <summary>
		/// lookupBCIndex maps a dsId onto the integer index that getLocalBC takes, and
		/// getLocalBCById reads the same data by id directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void lookupBCIndex(uint dsId, ref int piIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void addTopoID(uint dsId, uint dstopoid);

		/// <summary>
		/// topoList is passed as an interface pointer, not copied. Any change the native side makes
		/// to that list is visible to the caller after the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getTopoIdListFromLocalBC(uint dsId, [MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper topoList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getIDOfType(int iIndex, uint ulClsid, ref uint pDSId);
	}
	[Guid("2db50235-a2af-476e-8b0f-0c55772cf1e3")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSMeshConnection
	{
		/// <summary>
		/// An enum passed by ref marshals as a pointer to its underlying integer, so pDefineBy
		/// receives the native value even if it has no named member.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getGeometryDefineBy(ref DSGeometryDefineByType pDefineBy);

		/// <summary>
		/// selMgr marshals as a plain IUnknown pointer, so any COM-reachable object is accepted
		/// here without an IDispatch requirement.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void setGeometry([MarshalAs(UnmanagedType.IUnknown)] object selMgr, int iSubset);

		/// <summary>
		/// Flags on this interface cross as sbyte (setIsAutomatic, isAutomatic, isSuppressed) or as
		/// int (grouping and connection types). Each must keep its declared width to match the
		/// native slot.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void setIsAutomatic(sbyte bIsAutomatic);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void isAutomatic(ref sbyte bIsAutomatic);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void isSuppressed(ref sbyte pbIsSuppressed);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void clearContactPairs();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getRegion([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pSurfList1, [MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pSurfList2);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getContactGroupingType(ref int eVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setContactGroupingType(int eVal);

		/// <summary>
		/// DSContactToleranceType is passed by value as its underlying integer in the setter and by
		/// reference in the getter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getToleranceType(ref DSContactToleranceType pToleranceType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setToleranceType(DSContactToleranceType eToleranceType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getDetectionTolerance(ref int pDetectionTol);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setDetectionTolerance(int iDetectionTol);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getToleranceValue(ref double pToleranceValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setToleranceValue(double dToleranceValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getThicknessScaleFactor(ref double pThickScaleFactor);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setThicknessScaleFactor(double dThickScaleFactor);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void determinePairingGeometry();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void removeConnectionFromStateEngine();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getMeshConnectionType(ref int iVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setMeshConnectionType(int iVal);
	}
	[Guid("9a5fdc5c-d751-4216-b99f-7ebaeda21e31")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSMeshConnectionsParent
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UpdateAfterResume(int verNumber);

		/// <summary>
		/// piProgress is handed over as an interface pointer, so the native detection pass calls
		/// back into whatever object implements it, managed or native.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void autoConnectionsDetectionForSourceAssembly([MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsProgress piProgress);
	}
	[Guid("7f710609-563e-4462-a220-10903987cd42")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSMeshControl
	{
		/// <summary>
		/// A declared return value, such as this uint, maps onto the native method's final out
		/// parameter, while the HRESULT itself is consumed by the runtime.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		uint getType();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setType([In] uint ulType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		double getRelevance();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setRelevance([In] double relevance);

		[MethodImpl(MethodImplOptions.InternalCall)]
		int getRefinementSetting();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setRefinementSetting([In] int setting);

		[MethodImpl(MethodImplOptions.InternalCall)]
		uint getMethod();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setMethod([In] uint ulMethod);

		/// <summary>
		/// The native side returns a BSTR; the marshaler builds the managed string from it and
		/// frees the BSTR, so callers get a string with nothing to release.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string getName();

		[MethodImpl(MethodImplOptions.InternalCall)]
		DSMeshControlEnabledType getEnabledType();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setEnabledType([In] DSMeshControlEnabledType type);

		[MethodImpl(MethodImplOptions.InternalCall)]
		uint getMappedMeshingType();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setMappedMeshingType([In] uint ulMeshType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setIsIgnored([In] uint ignored);

		[MethodImpl(MethodImplOptions.InternalCall)]
		uint getIsIgnored();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getSubType(ref uint pulType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setSubType(uint ulType);

		/// <summary>
		/// Element size, division count and curvature/proximity value use set/get pairs in which
		/// each getter writes through a ref parameter rather than returning.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void setESize(double dSize);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getESize(ref double pdSize);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setNDiv(int lNDiv);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getNDiv(ref int plNDiv);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setCurvProx(double dSize);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getCurvProx(ref double pdSize);

		/// <summary>
		/// The IDispatch pointer returned is wrapped for managed use; its reference is dropped when
		/// that wrapper is released or collected.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object getAssembly();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void QueryInterface2([In] ref Guid iid, out IntPtr ppv);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void UpdateTopology();

		/// <summary>
		/// s is marshaled as a BSTR that the marshaler allocates for the call and frees afterwards,
		/// so native code must copy it to keep it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void setControlMessage([MarshalAs(UnmanagedType.BStr)] string s, int iFeedBackCode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getComponentSelection(ref uint ComponentSelectionID);

		/// <summary>
		/// The sphere settings split into an int center and separate X, Y and Z doubles plus inner
		/// and outer radii, each with its own setter and getter slot.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void setSphereCenter(int lCenter);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getSphereCenter(ref int plCenter);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setSphereCenterX(double dCenter);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getSphereCenterX(ref double pdCenter);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setSphereCenterY(double dCenter);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getSphereCenterY(ref double pdCenter);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setSphereCenterZ(double dCenter);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getSphereCenterZ(ref double pdCenter);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setSphereInnerRadius(double dRad);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getSphereInnerRadius(ref double pdRad);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setSphereOuterRadius(double dRad);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getSphereOuterRadius(ref double pdRad);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getDoProximity(ref int plProx);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setDoProximity(int lProx);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void updateControlBasedOnCoordinateSystem(int iPosition, int bViaDelete);

		/// <summary>
		/// The sector settings mirror the sphere layout, an int axis plus three double coordinates,
		/// and their vtable positions follow the sphere members.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void setSectorZAxis(int lCenter);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getSectorZAxis(ref int plCenter);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setSectorZCenterX(double dCenter);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getSectorZCenterX(ref double pdCenter);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setSectorZCenterY(double dCenter);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getSectorZCenterY(ref double pdCenter);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setSectorZCenterZ(double dCenter);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getSectorZCenterZ(ref double pdCenter);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getContactRegion(ref int plVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setContactRegion(int lVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getAbsoluteContactSize(ref double pdVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setAbsoluteContactSize(double dVal);

		/// <summary>
		/// _eUpdateCause is passed by value as its underlying integer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void updateControlBasedOnContactRegion(_eUpdateCause eCause);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void updateControlBasedOnCADSystem(int iOldSystem, int dwgUnit);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getContactEnabled(ref int pbVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getContactActingDisabled(ref int pbVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void isOnPart(uint ulPartId, ref int pbOnPart);

		[MethodImpl(MethodImplOptions.InternalCall)]
		int isourceortarg();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getcollectMethodMaxSize(ref double pdSize);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getcollectMethodMinSize(ref double pdSize);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void onEnabledGeometry(ref int pbVal);

		/// <summary>
		/// Weld ids cross as uint. getWeldWorksheetUniqueId takes an int index, and
		/// getWeldHAZlayerElements writes through the list wrapper passed in.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		uint getWeldUniqueId();

		[MethodImpl(MethodImplOptions.InternalCall)]
		uint getWeldWorksheetUniqueId([In] int index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getWeldHAZlayerElements(uint weldId, [MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pRefList);
	}
	[Guid("43ca575a-c7a4-4d7e-871e-e8161250bec7")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSMeshControlGroup
	{
		/// <summary>
		/// A bool return uses the COM interop default, VARIANT_BOOL, which differs in width from
		/// the sbyte and int flags used by the other interfaces here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool getHasMesh();

		/// <summary>
		/// Two outputs come back together: the object state enum and a uint error value, both
		/// written through ref.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getDefinedState(ref eObjectState pVal, ref uint error);

		[MethodImpl(MethodImplOptions.InternalCall)]
		double getElementSize();

		/// <summary>
		/// [In][Out] ref object sends the caller's current value as an IDispatch pointer and
		/// replaces the variable with whatever the native side writes back.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetAssemblyMesh([In][Out][MarshalAs(UnmanagedType.IDispatch)] ref object piAssemblyMesh);

		[MethodImpl(MethodImplOptions.InternalCall)]
		double GetMinSizeUserOrCalculated();

		[MethodImpl(MethodImplOptions.InternalCall)]
		double GetMaxSizeUserOrCalculated();

		[MethodImpl(MethodImplOptions.InternalCall)]
		double GetCalculatedMaxfaceSize();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void invalidateRigidBodiesMeshIfRequired();

		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsAssemblyMeshConnected();

		/// <summary>
		/// This is the same in/out pattern as GetAssemblyMesh, but typed as IAssemblyMesh, so the
		/// marshaler uses that interface's IID rather than IDispatch.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetIndependentMesh([In][Out][MarshalAs(UnmanagedType.Interface)] ref VelmeLia.IAssemblyMesh ppiIndependentMesh);

		[MethodImpl(MethodImplOptions.InternalCall)]
		double GetProximityMinSizeUserOrCalculated();

		[MethodImpl(MethodImplOptions.InternalCall)]
		double GetDefeatureToleranceUserOrCalculated();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void OffsetIndependentMesh();

		/// <summary>
		/// The model comes back as a bare IUnknown wrapped in an object. Casting it to a specific
		/// interface triggers a QueryInterface for that interface's Guid.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		object GetPrimeMeshModel();

		[MethodImpl(MethodImplOptions.InternalCall)]
		double GetConnectionSize();

		[MethodImpl(MethodImplOptions.InternalCall)]
		double GetScaffoldAbsoluteDistanceTol();

		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsAssemblyMeshExtruded();
	}
}
