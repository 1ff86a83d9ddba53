/*
 * Declares a dual COM interface through which managed code drives a native display built from
 * numbered nodes, a chart and a grid. Callers add nodes by id, fill them with numeric arrays,
 * labels, units, markers, curves and extra columns, adjust chart and grid settings, and read data
 * back. Every call goes through a runtime wrapper around the native object, so all shared state
 * lives on the native side and none is kept here. Arrays are passed as a pointer to their first
 * element with separate count arguments, and bulk reads hand the callee caller-owned memory as
 * IntPtr. A handler interface can be registered for callbacks, and the WBTest_ members let a
 * caller list and run chart and grid commands.
 */
namespace Melmedex.Common.Interop.WBGfxUtility
{
    /// <summary>
    /// With ComImport the runtime supplies no implementation of its own. It wraps a native object
    /// and uses this Guid as the interface id when it queries for the interface. Because the
    /// interface is dual, members are reached either through vtable slots in the declaration order
    /// below or through IDispatch by each DispId. Inserting, removing or reordering members, or
    /// changing a DispId, therefore sends calls to the wrong native entry.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("bc45c776-ab1f-45df-99fe-8f431092b3e5")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IWBCompositeDisplay
    {
	/// <summary>
	/// The handler is passed as a COM interface pointer. When a managed object implements it, the
	/// runtime gives the native side a COM callable wrapper, and the native side calls back into
	/// managed code through that wrapper.
	/// </summary>
	[System.Runtime.InteropServices.DispId(1)]
	void SetCompositeDataHandler([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IWBCompositeDataHandler pDataHandlerCallback);
	[System.Runtime.InteropServices.DispId(2)]
	void CleanupAndUnadvise();
	/// <summary>
	/// Before the call the marshaler allocates a BSTR from the name and frees it afterwards, and a
	/// null string arrives as a null BSTR. The bool is marshaled as a VARIANT_BOOL, the COM default
	/// for interface methods, so true arrives as -1 rather than 1.
	/// </summary>
	[System.Runtime.InteropServices.DispId(3)]
	void AddNode([System.Runtime.InteropServices.In] WBCDDataTypeInfo_ dataType, [System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsNodeName, [System.Runtime.InteropServices.In] bool bIsGroup);
	[System.Runtime.InteropServices.DispId(4)]
	void ClearNodes();
	[System.Runtime.InteropServices.DispId(5)]
	void DeleteNode([System.Runtime.InteropServices.In] uint nodeId);
	/// <summary>
	/// ref double passes the address of a single double, so a caller hands over an array by passing
	/// ref to its first element. That pointer carries no length, which is why sizedata, length and
	/// dimension travel beside it to describe the buffer.
	/// </summary>
	[System.Runtime.InteropServices.DispId(6)]
	void SetNodeData([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] int sizedata, [System.Runtime.InteropServices.In] ref double data, [System.Runtime.InteropServices.In] int length, [System.Runtime.InteropServices.In] int dimension);
	/// <summary>
	/// EditorBrowsable hides this member from IntelliSense. pData and pAttData are addresses passed
	/// by value: the callee can fill the memory they point to, but the addresses themselves come
	/// back unchanged. The ref ints go both ways, so C# requires the caller to initialize them, and
	/// the callee's values replace them on return.
	/// </summary>
	[System.Runtime.InteropServices.DispId(7)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	void GetNodeData(uint nodeId, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] ref int sizedata, [System.Runtime.InteropServices.Out] System.IntPtr pData, [System.Runtime.InteropServices.Out] System.IntPtr pAttData, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] ref int length, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] ref int dimension);
	/// <summary>
	/// dataLong follows the same pointer-to-first-element pattern, with sizedata giving the count
	/// of ints.
	/// </summary>
	[System.Runtime.InteropServices.DispId(8)]
	void SetNodeUnits(uint nodeId, [System.Runtime.InteropServices.In] int sizedata, [System.Runtime.InteropServices.In] ref int dataLong);
	[System.Runtime.InteropServices.DispId(9)]
	void SetNodeSnapPoints([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] int sizedata, [System.Runtime.InteropServices.In] ref double pData);
	[System.Runtime.InteropServices.DispId(10)]
	void AddNodeEnumColumns([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] int colNumber, [System.Runtime.InteropServices.In] int row, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string label);
	[System.Runtime.InteropServices.DispId(11)]
	void SetNodeLabels([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsLabel, [System.Runtime.InteropServices.In] int iPos);
	/// <summary>
	/// Both accessors share DispId 12, because IDispatch tells a property get from a put by its
	/// invoke flags, not by id.
	/// </summary>
	[System.Runtime.InteropServices.DispId(12)]
	uint CurrentNode { [System.Runtime.InteropServices.DispId(12)] get; [System.Runtime.InteropServices.DispId(12)] [param: System.Runtime.InteropServices.In] set; }
	/// <summary>
	/// Works like GetNodeData but fills only one caller-owned buffer, pData. The address goes in by
	/// value, while sizedata, length and dimension are updated in place.
	/// </summary>
	[System.Runtime.InteropServices.DispId(13)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	void GetSelectedNodeData([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] ref int sizedata, [System.Runtime.InteropServices.Out] System.IntPtr pData, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] ref int length, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] ref int dimension);
	[System.Runtime.InteropServices.DispId(14)]
	double CursorLocation { [System.Runtime.InteropServices.DispId(14)] get; [System.Runtime.InteropServices.DispId(14)] [param: System.Runtime.InteropServices.In] set; }
	/// <summary>
	/// Because the getter is marshaled as IUnknown, it returns a wrapper typed only as object.
	/// Casting it to a specific interface triggers a QueryInterface, and the cast throws
	/// InvalidCastException if the native object does not support that interface.
	/// </summary>
	[System.Runtime.InteropServices.DispId(15)]
	object Diagram { [System.Runtime.InteropServices.DispId(15)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] get; [System.Runtime.InteropServices.DispId(15)] [param: System.Runtime.InteropServices.In] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] set; }
	[System.Runtime.InteropServices.DispId(16)]
	object Chart { [System.Runtime.InteropServices.DispId(16)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] get; [System.Runtime.InteropServices.DispId(16)] [param: System.Runtime.InteropServices.In] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] set; }
	[System.Runtime.InteropServices.DispId(17)]
	object Grid { [System.Runtime.InteropServices.DispId(17)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] get; [System.Runtime.InteropServices.DispId(17)] [param: System.Runtime.InteropServices.In] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] set; }
	/// <summary>
	/// The container argument is passed as a raw IUnknown pointer, so any COM object, or a managed
	/// object through its callable wrapper, can be supplied.
	/// </summary>
	[System.Runtime.InteropServices.DispId(18)]
	void InitContextMenus([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pICommandContainer);
	/// <summary>
	/// The returned interface pointer comes back wrapped and already typed as
	/// IWBCompositeDisplayContextMenu, so no cast is needed.
	/// </summary>
	[System.Runtime.InteropServices.DispId(19)]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	IWBCompositeDisplayContextMenu GetGridContextMenu();
	[System.Runtime.InteropServices.DispId(20)]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	IWBCompositeDisplayContextMenu GetChartContextMenu();
	[System.Runtime.InteropServices.DispId(21)]
	void SetChartCursorEdit([System.Runtime.InteropServices.In] bool bEdit);
	[System.Runtime.InteropServices.DispId(22)]
	void SetChartIsContinuous([System.Runtime.InteropServices.In] bool bContinuous);
	[System.Runtime.InteropServices.DispId(23)]
	void SetChartExtents([System.Runtime.InteropServices.In] double min, [System.Runtime.InteropServices.In] double max);
	[System.Runtime.InteropServices.DispId(24)]
	void ClearChartRangeSelection();
	/// <summary>
	/// min and max are both in/out by reference. The caller must assign them before the call, and
	/// the values the callee writes replace them afterwards.
	/// </summary>
	[System.Runtime.InteropServices.DispId(25)]
	void GetChartRangeSelection([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] ref double min, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] ref double max);
	[System.Runtime.InteropServices.DispId(26)]
	void SetEditorType([System.Runtime.InteropServices.In] WBeditorTypeGfx eType);
	[System.Runtime.InteropServices.DispId(27)]
	void EnableUserInput([System.Runtime.InteropServices.In] bool bEnable);
	[System.Runtime.InteropServices.DispId(28)]
	void SetIsEditable([System.Runtime.InteropServices.In] bool bEdit);
	[System.Runtime.InteropServices.DispId(29)]
	void SetFlagSetGraphLimits([System.Runtime.InteropServices.In] bool bFlag);
	[System.Runtime.InteropServices.DispId(30)]
	int GetCurrentEventType();
	[System.Runtime.InteropServices.DispId(31)]
	bool IsSingleWholeRowSelected();
	[System.Runtime.InteropServices.DispId(32)]
	void Update();
	/// <summary>
	/// pLoadVariations and pColl are interface references passed by ref but marked only [In], so a
	/// reference the callee stores through them is not copied back to the caller's variable. Each
	/// ref double, ref int and ref struct parameter is a pointer to a first element and carries no
	/// length of its own; sizeTimeSteps, sizeLoadSteps and sizeResultCurves are passed beside them.
	/// pBSTRDispColection and pResBstr go by value as IDispatch pointers.
	/// </summary>
	[System.Runtime.InteropServices.DispId(33)]
	void SetNodeVariationData([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] int sizedata, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] ref object pLoadVariations, [System.Runtime.InteropServices.In] ref int pLoadVariationsType, [System.Runtime.InteropServices.In] ref WBCDTreeElemID pLoadsIds, [System.Runtime.InteropServices.In] int iunitSys, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pBSTRDispColection, [System.Runtime.InteropServices.In] int sizeTimeSteps, [System.Runtime.InteropServices.In] ref double pDblTimeSteps, [System.Runtime.InteropServices.In] int sizeLoadSteps, [System.Runtime.InteropServices.In] ref bool pActiveSteps, [System.Runtime.InteropServices.In] bool bNodeChanged, [System.Runtime.InteropServices.In] bool vbTimelineOnly, [System.Runtime.InteropServices.In] int sizeResultCurves, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl pColl, [System.Runtime.InteropServices.In] ref int pUnitsRes, [System.Runtime.InteropServices.In] ref int pAttributesRes, [System.Runtime.InteropServices.In] ref WBCDTreeElemID pResIds, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pResBstr, [System.Runtime.InteropServices.In] int idxXAxis, [System.Runtime.InteropServices.In] ref int pUnitsResIndep, [System.Runtime.InteropServices.In] ref WBCDNodeDataStringStep_ pNodeDataStringsSteps);
	[System.Runtime.InteropServices.DispId(34)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	void GetDataChangeInfoArr([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] ref uint nodeId, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] ref WBCDDataChangeInfoType evType, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] ref int sizedata, [System.Runtime.InteropServices.Out] System.IntPtr pData);
	[System.Runtime.InteropServices.DispId(35)]
	void GetNodeSystemType(uint nodeId, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] ref int sysType);
	/// <summary>
	/// sCode is a plain C# out, so the caller need not set it. sValues is marshaled as a C array of
	/// doubles declared four long. An array passed by value is copied in only by default, and the
	/// [Out] is what copies the callee's writes back into the caller's array.
	/// </summary>
	[System.Runtime.InteropServices.DispId(36)]
	void GetSelectedStepInfo(out int sCode, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 4)] double[] sValues);
	[System.Runtime.InteropServices.DispId(37)]
	int GetStepFromTime([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] double timeVal);
	/// <summary>
	/// Only a getter is declared, so this DispId supports a property get and no put.
	/// </summary>
	[System.Runtime.InteropServices.DispId(38)]
	WBCDDataTypeInfo_ CurrentNodeDataType { [System.Runtime.InteropServices.DispId(38)] get; }
	[System.Runtime.InteropServices.DispId(39)]
	void SetNodeLabelsSize([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] int sz);
	[System.Runtime.InteropServices.DispId(40)]
	void SetNodeTimeSteps(uint nodeId, [System.Runtime.InteropServices.In] int sizeTimeSteps, [System.Runtime.InteropServices.In] ref double pDblTimeSteps);
	/// <summary>
	/// pCurve points to the first of the curve's doubles, with nPoints passed separately. lInfo is
	/// a struct passed by value, so the callee works on a copy and the caller's struct is never
	/// changed.
	/// </summary>
	[System.Runtime.InteropServices.DispId(41)]
	void AddTimelineOnlyCurve([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] int nPoints, [System.Runtime.InteropServices.In] ref double pCurve, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string curveName, [System.Runtime.InteropServices.In] WBCDLineAttInfo_ lInfo, [System.Runtime.InteropServices.In] int iUnitCategoryType);
	[System.Runtime.InteropServices.DispId(42)]
	void ClearTimelineOnlyCurves([System.Runtime.InteropServices.In] uint nodeId);
	[System.Runtime.InteropServices.DispId(43)]
	void ClearMarkers([System.Runtime.InteropServices.In] uint nodeId);
	/// <summary>
	/// pMarkers is a pointer to the first WBCDMarkersInfo_ struct, and sizedata carries the count.
	/// </summary>
	[System.Runtime.InteropServices.DispId(44)]
	void AddMarkers([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] int sizedata, [System.Runtime.InteropServices.In] ref WBCDMarkersInfo_ pMarkers);
	[System.Runtime.InteropServices.DispId(45)]
	int GetCurrentMarkerEventType();
	[System.Runtime.InteropServices.DispId(46)]
	void Parameters([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] double startTime, [System.Runtime.InteropServices.In] double minTime, [System.Runtime.InteropServices.In] double maxTime);
	[System.Runtime.InteropServices.DispId(47)]
	void UseAutoTimeStepping([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] int valATST);
	[System.Runtime.InteropServices.DispId(49)]
	bool IsEnlargedView();
	[System.Runtime.InteropServices.DispId(50)]
	bool ShowLegend { [System.Runtime.InteropServices.DispId(50)] get; [System.Runtime.InteropServices.DispId(50)] [param: System.Runtime.InteropServices.In] set; }
	/// <summary>
	/// Like the other hidden readers, this one fills memory at the caller-supplied pData. sizedata
	/// is exchanged in both directions.
	/// </summary>
	[System.Runtime.InteropServices.DispId(51)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	void GetLoadVariationTypeArr([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] ref int sizedata, [System.Runtime.InteropServices.Out] System.IntPtr pData);
	[System.Runtime.InteropServices.DispId(52)]
	void WBTest_AddStep([System.Runtime.InteropServices.In] double stepTime);
	[System.Runtime.InteropServices.DispId(53)]
	void WBTest_ChangeStepEndTime([System.Runtime.InteropServices.In] int idxStep, [System.Runtime.InteropServices.In] double stepTime);
	[System.Runtime.InteropServices.DispId(54)]
	void WBTest_RemoveStepAtTime([System.Runtime.InteropServices.In] double stepTime);
	/// <summary>
	/// evCode is in/out, so the caller must initialize it, and the callee's value replaces it on
	/// return.
	/// </summary>
	[System.Runtime.InteropServices.DispId(55)]
	void GetLastEditCode([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] ref int evCode);
	/// <summary>
	/// C# has no named indexed properties, so this parameterized property is written as a set_/get_
	/// method pair that shares DispId 56. Declared in this order, the setter takes the earlier
	/// vtable slot. Swapping the two would send each call to the other's native entry.
	/// </summary>
	[System.Runtime.InteropServices.DispId(56)] void set_AllowActivatePerComponent([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] bool vb); [System.Runtime.InteropServices.DispId(56)] bool get_AllowActivatePerComponent([System.Runtime.InteropServices.In] uint nodeId);
	/// <summary>
	/// Another indexed property written as a method pair. On the getter, the marshaler turns the
	/// returned BSTR into a string and frees the BSTR.
	/// </summary>
	[System.Runtime.InteropServices.DispId(57)] void set_NodeAxisLabels([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] int axisIdx, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsAxisName); [System.Runtime.InteropServices.DispId(57)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string get_NodeAxisLabels([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] int axisIdx);
	[System.Runtime.InteropServices.DispId(58)]
	bool ShowMarkers { [System.Runtime.InteropServices.DispId(58)] get; [System.Runtime.InteropServices.DispId(58)] [param: System.Runtime.InteropServices.In] set; }
	/// <summary>
	/// The IntPtr arguments here are marked both [In] and [Out], but as by-value addresses they
	/// still only give the callee memory to fill. sizedata is the only value the caller gets back
	/// directly, and pLoadVariation goes in as an IDispatch pointer.
	/// </summary>
	[System.Runtime.InteropServices.DispId(59)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	void GetBoltData([System.Runtime.InteropServices.In] int unitSys, [System.Runtime.InteropServices.In] uint numLoadSteps, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pLoadVariation, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] ref int sizedata, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] System.IntPtr data1, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] System.IntPtr data2, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] System.IntPtr data3, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] System.IntPtr data4, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] System.IntPtr data5, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] System.IntPtr units);
	/// <summary>
	/// An indexed int property split into set_/get_ methods on one DispId. infoIdx picks which of
	/// the node's values is read or written.
	/// </summary>
	[System.Runtime.InteropServices.DispId(60)] void set_NodeInfoLong([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] WBCDNodeInfoIndex infoIdx, [System.Runtime.InteropServices.In] int nodeInfo); [System.Runtime.InteropServices.DispId(60)] int get_NodeInfoLong([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] WBCDNodeInfoIndex infoIdx);
	/// <summary>
	/// Because the value is marshaled as IDispatch, the returned object supports late binding, for
	/// example through C# dynamic, without a cast to a specific interface.
	/// </summary>
	[System.Runtime.InteropServices.DispId(61)]
	object ChartDisp { [System.Runtime.InteropServices.DispId(61)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; [System.Runtime.InteropServices.DispId(61)] [param: System.Runtime.InteropServices.In] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] set; }
	[System.Runtime.InteropServices.DispId(62)]
	object GridDisp { [System.Runtime.InteropServices.DispId(62)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; [System.Runtime.InteropServices.DispId(62)] [param: System.Runtime.InteropServices.In] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] set; }
	[System.Runtime.InteropServices.DispId(63)]
	void NotifyStartReport();
	[System.Runtime.InteropServices.DispId(64)]
	void NotifyStopReport();
	[System.Runtime.InteropServices.DispId(65)]
	bool IsDuringReport();
	/// <summary>
	/// pNodeIdsIds is a pointer to the first WBCDTreeElemID, with sizeids passed as the count.
	/// </summary>
	[System.Runtime.InteropServices.DispId(66)]
	void SetNodeIds([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] int sizeids, [System.Runtime.InteropServices.In] ref WBCDTreeElemID pNodeIdsIds);
	/// <summary>
	/// This read fills caller-owned memory at pData and updates sizedata in place.
	/// </summary>
	[System.Runtime.InteropServices.DispId(67)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	void GetNodeSnapPoints([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] ref int sizedata, [System.Runtime.InteropServices.Out] System.IntPtr pData);
	[System.Runtime.InteropServices.DispId(68)]
	void UpdateSpecific(WBCDUpdateSpecificType lUpdateId);
	/// <summary>
	/// These three members and WBTest_ExecGridCommand work together: one returns a count, two fetch
	/// a name and an id by index, and the execute method takes an int command value rather than an
	/// index.
	/// </summary>
	[System.Runtime.InteropServices.DispId(69)]
	int WBTest_GetGridAvailCommandsNmb();
	[System.Runtime.InteropServices.DispId(70)]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string WBTest_GetGridAvailCommandsNameByIndex([System.Runtime.InteropServices.In] int idx);
	[System.Runtime.InteropServices.DispId(71)]
	int WBTest_GetGridAvailCommandsIdByIndex([System.Runtime.InteropServices.In] int idx);
	[System.Runtime.InteropServices.DispId(72)]
	void WBTest_ExecGridCommand([System.Runtime.InteropServices.In] int idCommand);
	/// <summary>
	/// Although this is a setter, sValues is marked [In] and [Out] like the getter. Any values the
	/// callee writes into the four-double array are therefore copied back into the caller's array.
	/// </summary>
	[System.Runtime.InteropServices.DispId(73)]
	void SetSelectedStepInfo([System.Runtime.InteropServices.In] int sCode, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 4)] double[] sValues);
	/// <summary>
	/// Takes the same curve arguments as AddTimelineOnlyCurve, plus an IDispatch pLoadVariation
	/// passed by value.
	/// </summary>
	[System.Runtime.InteropServices.DispId(74)]
	void AddMiscCurveDirect([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pLoadVariation, [System.Runtime.InteropServices.In] int nPoints, [System.Runtime.InteropServices.In] ref double pCurve, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string curveName, [System.Runtime.InteropServices.In] WBCDLineAttInfo_ lInfo, [System.Runtime.InteropServices.In] int iUnitCategoryType);
	[System.Runtime.InteropServices.DispId(75)]
	void ClearMiscCurvesDirect([System.Runtime.InteropServices.In] uint nodeId);
	[System.Runtime.InteropServices.DispId(76)]
	void SetNodeGapInfo([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] int cntFlags, [System.Runtime.InteropServices.In] ref int pGapFlags);
	/// <summary>
	/// pColl is an interface reference passed by ref and marked only [In], so the callee cannot
	/// replace the caller's reference.
	/// </summary>
	[System.Runtime.InteropServices.DispId(77)]
	void SetCurvesGapInfo([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] int sizeResultCurvesGaps, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pColl);
	[System.Runtime.InteropServices.DispId(78)]
	uint CurrentNodeAfterUpdate { [System.Runtime.InteropServices.DispId(78)] get; [System.Runtime.InteropServices.DispId(78)] [param: System.Runtime.InteropServices.In] set; }
	[System.Runtime.InteropServices.DispId(79)]
	void SetPermutationInfo([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] int cntPerm, [System.Runtime.InteropServices.In] ref int pPerms);
	/// <summary>
	/// The vbClear default is compiled into each caller's call site, so callers that leave it out
	/// pass true. pMiscCols points to the first double, and the row and column counts travel
	/// separately.
	/// </summary>
	[System.Runtime.InteropServices.DispId(80)]
	void AddMiscColumns([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] int sizeRows, [System.Runtime.InteropServices.In] int sizeColumns, [System.Runtime.InteropServices.In] ref double pMiscCols, [System.Runtime.InteropServices.In] bool vbClear = true);
	[System.Runtime.InteropServices.DispId(81)]
	int GetMiscColumnsCount([System.Runtime.InteropServices.In] uint nodeId);
	[System.Runtime.InteropServices.DispId(82)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	void GetNodeDataMisc(uint nodeId, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] ref int sizedata, [System.Runtime.InteropServices.Out] System.IntPtr pData, [System.Runtime.InteropServices.Out] System.IntPtr pAttData, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] ref int length, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] ref int dimension);
	[System.Runtime.InteropServices.DispId(83)]
	void set_InfoLong([System.Runtime.InteropServices.In] WBCDInfoIndex infoIdx, [System.Runtime.InteropServices.In] int info);
	[System.Runtime.InteropServices.DispId(84)]
	void SetCompositeNodeColumnDisplay([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] WBCompositeNodeColumnDisplay eColumnDisplay);
	[System.Runtime.InteropServices.DispId(85)]
	void SetChartGridOptions([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] ref WBCDChartGridOptions_ pOptions);
	[System.Runtime.InteropServices.DispId(86)]
	void GetChartGridOptions([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] ref WBCDChartGridOptions_ pOptions);
	[System.Runtime.InteropServices.DispId(87)]
	void SetGraphicsDisplayFilter([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] int iDisplayFilter);
	[System.Runtime.InteropServices.DispId(88)]
	void GetGraphicsDisplayFilter([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] ref int iDisplayFilter);
	[System.Runtime.InteropServices.DispId(89)]
	void ClearPersistVis([System.Runtime.InteropServices.In] uint nodeId);
	[System.Runtime.InteropServices.DispId(90)]
	void RemoveMiscColumns([System.Runtime.InteropServices.In] uint nodeId);
	[System.Runtime.InteropServices.DispId(91)]
	int GetColumnsStringsStepsCount([System.Runtime.InteropServices.In] uint nodeId);
	/// <summary>
	/// The double-valued counterpart of the NodeInfoLong pair, again split into set_/get_ methods
	/// on one DispId. infoIdx selects the value.
	/// </summary>
	[System.Runtime.InteropServices.DispId(92)] void set_NodeInfoDouble([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] WBCDNodeInfoDoubleIndex infoIdx, [System.Runtime.InteropServices.In] double nodeInfoDouble); [System.Runtime.InteropServices.DispId(92)] double get_NodeInfoDouble([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] WBCDNodeInfoDoubleIndex infoIdx);
	/// <summary>
	/// customData is passed by value as an interface pointer, so the callee gets access to the same
	/// collection object, not a copy of its strings.
	/// </summary>
	[System.Runtime.InteropServices.DispId(93)]
	void SetCustomColumnData([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] int colIdx, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl customData);
	/// <summary>
	/// The chart counterpart of the grid command members. It returns a count, and the next two
	/// members fetch a name and an id by index for WBTest_ExecChartCommand.
	/// </summary>
	[System.Runtime.InteropServices.DispId(94)]
	int WBTest_GetChartAvailCommandsNmb();
	[System.Runtime.InteropServices.DispId(95)]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string WBTest_GetChartAvailCommandsNameByIndex([System.Runtime.InteropServices.In] int idx);
	[System.Runtime.InteropServices.DispId(96)]
	int WBTest_GetChartAvailCommandsIdByIndex([System.Runtime.InteropServices.In] int idx);
	[System.Runtime.InteropServices.DispId(97)]
	void WBTest_ExecChartCommand([System.Runtime.InteropServices.In] int idCommand);
	/// <summary>
	/// ref string is marshaled as a pointer to a single BSTR built from the string, and the counts
	/// travel separately. Because it is marked only [In], the caller's string is not replaced after
	/// the call. vbClear defaults to true at call sites that omit it.
	/// </summary>
	[System.Runtime.InteropServices.DispId(98)]
	void AddStringColumns([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] int sizeRows, [System.Runtime.InteropServices.In] int sizeColumns, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pStringCols, [System.Runtime.InteropServices.In] bool vbClear = true);
	/// <summary>
	/// pNodeStringSteps points to the first WBCDNodeDataStringStep_, and sizeStringSteps gives the
	/// count.
	/// </summary>
	[System.Runtime.InteropServices.DispId(99)]
	void SetNodeTimelineSteps(uint nodeId, [System.Runtime.InteropServices.In] int sizeStringSteps, [System.Runtime.InteropServices.In] ref WBCDNodeDataStringStep_ pNodeStringSteps);
	/// <summary>
	/// The table is passed as an interface pointer, so the native side works on the caller's live
	/// table object.
	/// </summary>
	[System.Runtime.InteropServices.DispId(100)]
	void SetNodeDataTable([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.DSUtils.IDSUtilsTable pTable);
	/// <summary>
	/// The out interface is wrapped on return and typed as ISharedIntArray. A null pointer from the
	/// callee arrives as null, so callers should check before using it.
	/// </summary>
	[System.Runtime.InteropServices.DispId(101)]
	void getSelectedNodeIndex([System.Runtime.InteropServices.In] uint nodeId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray ppSelectedIndices);
    }
}
