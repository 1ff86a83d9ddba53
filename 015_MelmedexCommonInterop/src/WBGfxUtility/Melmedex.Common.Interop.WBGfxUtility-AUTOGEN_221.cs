/*
 * Wraps a COM coclass, identified by its Guid, as a managed class. Creating it with new makes the
 * runtime create that COM object, and each member is an extern InternalCall stub that the runtime
 * forwards to the object's IWBCompositeDisplay implementation. The class keeps no managed state,
 * so nodes, chart, grid and selection live only in the COM object, and each read is a fresh call.
 * Many calls take a uint nodeId, the same kind of id AddNode takes. Set/Add calls pass counts next
 * to references to first elements, and Get calls fill buffers or ref arguments the caller
 * supplies. No member uses PreserveSig, so a failing HRESULT is thrown as a .NET exception.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace Melmedex.Common.Interop.WBGfxUtility {
    // _WBCompositeDisplayGfxClass
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("f1dfa958-2bac-4ab8-a013-b18b4d2dd93a")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _WBCompositeDisplayGfxClass : IWBCompositeDisplay {
        /// <summary>
        /// The handler goes out as an interface pointer. If a managed object is passed, the runtime
        /// wraps it in a COM-callable wrapper so that the COM object can call back into managed
        /// code through it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public extern virtual void SetCompositeDataHandler([In] [MarshalAs(UnmanagedType.Interface)] IWBCompositeDataHandler pDataHandlerCallback);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public extern virtual void CleanupAndUnadvise();
        
        /// <summary>
        /// The node name is copied into a BSTR for the call, and the marshaller frees it afterward.
        /// nodeId is supplied by the caller, and the per-node calls below take the same uint id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public extern virtual void AddNode([In] WBCDDataTypeInfo_ dataType, [In] uint nodeId, [In] [MarshalAs(UnmanagedType.BStr)] string bsNodeName, [In] bool bIsGroup);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public extern virtual void ClearNodes();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public extern virtual void DeleteNode([In] uint nodeId);
        
        /// <summary>
        /// ref double passes the address of a single double. To hand over a block, pass a reference
        /// to its first element, for example ref values[0]. A pointer carries no length, so
        /// sizedata, length and dimension are the only size information the COM object receives.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public extern virtual void SetNodeData([In] uint nodeId, [In] int sizedata, [In] ref double data, [In] int length, [In] int dimension);
        
        /// <summary>
        /// Each IntPtr is passed by value, so the callee can only write through it into memory that
        /// the caller allocated (for example with Marshal.AllocCoTaskMem) and still owns and must
        /// free. [Out] on a by-value IntPtr changes nothing. The ref ints go in and are copied
        /// back, so sizedata, length and dimension can carry sizes in both directions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public extern virtual void GetNodeData([In] uint nodeId, [MarshalAs(UnmanagedType.I4), In, Out] ref int sizedata, [Out] System.IntPtr pData, [Out] System.IntPtr pAttData, [MarshalAs(UnmanagedType.I4), In, Out] ref int length, [MarshalAs(UnmanagedType.I4), In, Out] ref int dimension);
        
        /// <summary>
        /// Uses the same first-element pattern as SetNodeData, but with int values whose count is
        /// given by sizedata.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public extern virtual void SetNodeUnits([In] uint nodeId, [In] int sizedata, [In] ref int dataLong);
        
        /// <summary>
        /// Uses the same first-element pattern for doubles, with sizedata as the count the callee
        /// receives.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public extern virtual void SetNodeSnapPoints([In] uint nodeId, [In] int sizedata, [In] ref double pData);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public extern virtual void AddNodeEnumColumns([In] uint nodeId, [In] int colNumber, [In] int row, [In] [MarshalAs(UnmanagedType.BStr)] string label);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public extern virtual void SetNodeLabels([In] uint nodeId, [In] [MarshalAs(UnmanagedType.BStr)] string bsLabel, [In] int iPos);
        
        /// <summary>
        /// The getter and setter both dispatch through DispId 12. Nothing is cached on the managed
        /// side, so every read asks the COM object again.
        /// </summary>
        [DispId(12)]
        public extern virtual uint CurrentNode { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(12)] [param:In] set; }
        
        /// <summary>
        /// Uses the same buffer pattern as GetNodeData, but with a single data pointer and no
        /// attribute buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public extern virtual void GetSelectedNodeData([In] uint nodeId, [MarshalAs(UnmanagedType.I4), In, Out] ref int sizedata, [Out] System.IntPtr pData, [MarshalAs(UnmanagedType.I4), In, Out] ref int length, [MarshalAs(UnmanagedType.I4), In, Out] ref int dimension);
        
        [DispId(14)]
        public extern virtual double CursorLocation { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] [param:In] set; }
        
        /// <summary>
        /// The value is exchanged as a raw IUnknown. A returned pointer is wrapped in a
        /// runtime-callable wrapper typed as object, and casting it to a COM interface makes the
        /// runtime call QueryInterface.
        /// </summary>
        [DispId(15)]
        public extern virtual object Diagram { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)] [return:MarshalAs(UnmanagedType.IUnknown)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)] [param:MarshalAs(UnmanagedType.IUnknown)] [param:In] set; }
        
        /// <summary>
        /// Uses the same IUnknown exchange as Diagram. ChartDisp, further down, uses IDispatch
        /// marshalling instead.
        /// </summary>
        [DispId(16)]
        public extern virtual object Chart { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(16)] [return:MarshalAs(UnmanagedType.IUnknown)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(16)] [param:MarshalAs(UnmanagedType.IUnknown)] [param:In] set; }
        
        [DispId(17)]
        public extern virtual object Grid { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(17)] [return:MarshalAs(UnmanagedType.IUnknown)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(17)] [param:MarshalAs(UnmanagedType.IUnknown)] [param:In] set; }
        
        /// <summary>
        /// The command container goes out as IUnknown. A managed object passed here reaches the COM
        /// object through a COM-callable wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        public extern virtual void InitContextMenus([In] [MarshalAs(UnmanagedType.IUnknown)] object pICommandContainer);
        
        /// <summary>
        /// Natively, the interface comes back through a trailing out pointer rather than the return
        /// value, which carries the HRESULT. The runtime wraps that pointer in a runtime-callable
        /// wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        [return:MarshalAs(UnmanagedType.Interface)]
        public extern virtual IWBCompositeDisplayContextMenu GetGridContextMenu();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        [return:MarshalAs(UnmanagedType.Interface)]
        public extern virtual IWBCompositeDisplayContextMenu GetChartContextMenu();
        
        /// <summary>
        /// A bool without MarshalAs uses the COM interop default, VARIANT_BOOL. The same applies to
        /// every bool setter and bool return in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        public extern virtual void SetChartCursorEdit([In] bool bEdit);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        public extern virtual void SetChartIsContinuous([In] bool bContinuous);
        
        /// <summary>
        /// Both bounds pass by value. The managed side checks no order between min and max.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        public extern virtual void SetChartExtents([In] double min, [In] double max);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        public extern virtual void ClearChartRangeSelection();
        
        /// <summary>
        /// C# requires both arguments to be assigned before the call. Whatever the COM object
        /// writes replaces them afterward.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        public extern virtual void GetChartRangeSelection([MarshalAs(UnmanagedType.R8), In, Out] ref double min, [MarshalAs(UnmanagedType.R8), In, Out] ref double max);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        public extern virtual void SetEditorType([In] WBeditorTypeGfx eType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        public extern virtual void EnableUserInput([In] bool bEnable);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        public extern virtual void SetIsEditable([In] bool bEdit);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        public extern virtual void SetFlagSetGraphLimits([In] bool bFlag);
        
        /// <summary>
        /// The int comes back through the native retval pointer, not through the HRESULT.
        /// GetCurrentMarkerEventType works the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        public extern virtual int GetCurrentEventType();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        public extern virtual bool IsSingleWholeRowSelected();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        public extern virtual void Update();
        
        /// <summary>
        /// This call takes many parallel blocks, each passed as a reference to a first element with
        /// a separate count: sizedata, sizeTimeSteps, sizeLoadSteps and sizeResultCurves. The
        /// callee gets no other lengths. pLoadVariations goes out as a pointer to an IDispatch
        /// pointer, pColl as a pointer to an interface pointer, and the two unreferenced object
        /// arguments as plain IDispatch pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        public extern virtual void SetNodeVariationData([In] uint nodeId, [In] int sizedata, [In] [MarshalAs(UnmanagedType.IDispatch)] ref object pLoadVariations, [In] ref int pLoadVariationsType, [In] ref WBCDTreeElemID pLoadsIds, [In] int iunitSys, [MarshalAs(UnmanagedType.IDispatch)] object pBSTRDispColection, [In] int sizeTimeSteps, [In] ref double pDblTimeSteps, [In] int sizeLoadSteps, [In] ref bool pActiveSteps, [In] bool bNodeChanged, [In] bool vbTimelineOnly, [In] int sizeResultCurves, [In] [MarshalAs(UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl pColl, [In] ref int pUnitsRes, [In] ref int pAttributesRes, [In] ref WBCDTreeElemID pResIds, [MarshalAs(UnmanagedType.IDispatch)] object pResBstr, [In] int idxXAxis, [In] ref int pUnitsResIndep, [In] ref WBCDNodeDataStringStep_ pNodeDataStringsSteps);
        
        /// <summary>
        /// nodeId and evType are in/out, so their values after the call come from the COM object.
        /// pData follows the caller-allocated buffer pattern of GetNodeData.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public extern virtual void GetDataChangeInfoArr([In, Out] ref uint nodeId, [In, Out] ref WBCDDataChangeInfoType evType, [MarshalAs(UnmanagedType.I4), In, Out] ref int sizedata, [Out] System.IntPtr pData);
        
        /// <summary>
        /// sysType is in/out. Its value after the call is whatever the COM object wrote.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        public extern virtual void GetNodeSystemType([In] uint nodeId, [MarshalAs(UnmanagedType.I4), In, Out] ref int sysType);
        
        /// <summary>
        /// sCode is out only, so it needs no prior value. sValues goes out as a pointer to its
        /// elements, with SizeConst giving four, and In/Out makes the callee's writes visible in
        /// the array after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        public extern virtual void GetSelectedStepInfo(out int sCode, [MarshalAs(UnmanagedType.LPArray, SizeConst = 4), In, Out] double[] sValues);
        
        /// <summary>
        /// The step index comes back through the native retval. The managed side places no range on
        /// timeVal.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        public extern virtual int GetStepFromTime([In] uint nodeId, [In] double timeVal);
        
        /// <summary>
        /// This property has only a getter, so managed code can read it but not assign it. The enum
        /// comes back as its underlying integer through the retval.
        /// </summary>
        [DispId(38)]
        public extern virtual WBCDDataTypeInfo_ CurrentNodeDataType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(38)] get; }
        
        /// <summary>
        /// The size is passed by value next to nodeId. Nothing managed links it to SetNodeLabels.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        public extern virtual void SetNodeLabelsSize([In] uint nodeId, [In] int sz);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        public extern virtual void SetNodeTimeSteps([In] uint nodeId, [In] int sizeTimeSteps, [In] ref double pDblTimeSteps);
        
        /// <summary>
        /// nPoints is the only count given for the doubles behind ref pCurve. lInfo is a struct
        /// passed by value, so the callee works on its own copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        public extern virtual void AddTimelineOnlyCurve([In] uint nodeId, [In] int nPoints, [In] ref double pCurve, [In] [MarshalAs(UnmanagedType.BStr)] string curveName, [In] WBCDLineAttInfo_ lInfo, [In] int iUnitCategoryType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        public extern virtual void ClearTimelineOnlyCurves([In] uint nodeId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(43)]
        public extern virtual void ClearMarkers([In] uint nodeId);
        
        /// <summary>
        /// One WBCDMarkersInfo_ passes by reference. sizedata is the count that the COM object
        /// receives alongside it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(44)]
        public extern virtual void AddMarkers([In] uint nodeId, [In] int sizedata, [In] ref WBCDMarkersInfo_ pMarkers);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(45)]
        public extern virtual int GetCurrentMarkerEventType();
        
        /// <summary>
        /// Passes three times for the node by value. No ordering among startTime, minTime and
        /// maxTime is enforced on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        public extern virtual void Parameters([In] uint nodeId, [In] double startTime, [In] double minTime, [In] double maxTime);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(47)]
        public extern virtual void UseAutoTimeStepping([In] uint nodeId, [In] int valATST);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(49)]
        public extern virtual bool IsEnlargedView();
        
        /// <summary>
        /// Like the other properties, it is a pair of extern accessors with no managed field behind
        /// them.
        /// </summary>
        [DispId(50)]
        public extern virtual bool ShowLegend { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(50)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(50)] [param:In] set; }
        
        /// <summary>
        /// Uses the buffer pattern of GetNodeData: pData is caller-allocated and passed by value,
        /// and sizedata goes in and comes back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public extern virtual void GetLoadVariationTypeArr([In] uint nodeId, [MarshalAs(UnmanagedType.I4), In, Out] ref int sizedata, [Out] System.IntPtr pData);
        
        /// <summary>
        /// The WBTest step calls address a step by time for adding and removing, while
        /// WBTest_ChangeStepEndTime addresses it by index instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        public extern virtual void WBTest_AddStep([In] double stepTime);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        public extern virtual void WBTest_ChangeStepEndTime([In] int idxStep, [In] double stepTime);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(54)]
        public extern virtual void WBTest_RemoveStepAtTime([In] double stepTime);
        
        /// <summary>
        /// evCode is in/out, so its value after the call comes from the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(55)]
        public extern virtual void GetLastEditCode([In, Out] ref int evCode);
        
        /// <summary>
        /// set_ and get_AllowActivatePerComponent share DispId 56. Together they are the put and
        /// get halves of one COM property indexed by nodeId, declared as methods because C#
        /// properties cannot take a named index argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(56)]
        public extern virtual void set_AllowActivatePerComponent([In] uint nodeId, [In] bool vb);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(56)]
        public extern virtual bool get_AllowActivatePerComponent([In] uint nodeId);
        
        /// <summary>
        /// Pairs with get_NodeAxisLabels under DispId 57. The property is indexed by both nodeId
        /// and axisIdx, and the name goes in as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        public extern virtual void set_NodeAxisLabels([In] uint nodeId, [In] int axisIdx, [In] [MarshalAs(UnmanagedType.BStr)] string bsAxisName);
        
        /// <summary>
        /// The returned BSTR is converted to a managed string, and the marshaller frees the native
        /// copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        [return:MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_NodeAxisLabels([In] uint nodeId, [In] int axisIdx);
        
        [DispId(58)]
        public extern virtual bool ShowMarkers { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(58)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(58)] [param:In] set; }
        
        /// <summary>
        /// Five data buffers and a units buffer are all caller-allocated pointers passed by value.
        /// [In, Out] on them adds nothing beyond [In]. sizedata goes in and is copied back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(59)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public extern virtual void GetBoltData([In] int unitSys, [In] uint numLoadSteps, [In] [MarshalAs(UnmanagedType.IDispatch)] object pLoadVariation, [MarshalAs(UnmanagedType.I4), In, Out] ref int sizedata, [In, Out] System.IntPtr data1, [In, Out] System.IntPtr data2, [In, Out] System.IntPtr data3, [In, Out] System.IntPtr data4, [In, Out] System.IntPtr data5, [In, Out] System.IntPtr units);
        
        /// <summary>
        /// set_ and get_NodeInfoLong form one COM property under DispId 60, indexed by node and by
        /// WBCDNodeInfoIndex.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(60)]
        public extern virtual void set_NodeInfoLong([In] uint nodeId, [In] WBCDNodeInfoIndex infoIdx, [In] int nodeInfo);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(60)]
        public extern virtual int get_NodeInfoLong([In] uint nodeId, [In] WBCDNodeInfoIndex infoIdx);
        
        /// <summary>
        /// The getter hands back an IDispatch-based object that late-bound callers such as dynamic
        /// can use. A value assigned is converted to an IDispatch pointer by the marshaller.
        /// </summary>
        [DispId(61)]
        public extern virtual object ChartDisp { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(61)] [return:MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(61)] [param:MarshalAs(UnmanagedType.IDispatch)] [param:In] set; }
        
        /// <summary>
        /// Uses the same IDispatch exchange as ChartDisp.
        /// </summary>
        [DispId(62)]
        public extern virtual object GridDisp { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(62)] [return:MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(62)] [param:MarshalAs(UnmanagedType.IDispatch)] [param:In] set; }
        
        /// <summary>
        /// NotifyStartReport and NotifyStopReport carry no data, and no managed flag tracks them.
        /// IsDuringReport asks the COM object on each call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(63)]
        public extern virtual void NotifyStartReport();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(64)]
        public extern virtual void NotifyStopReport();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(65)]
        public extern virtual bool IsDuringReport();
        
        /// <summary>
        /// A single WBCDTreeElemID passes by reference, with sizeids as the count that the callee
        /// receives.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(66)]
        public extern virtual void SetNodeIds([In] uint nodeId, [In] int sizeids, [In] ref WBCDTreeElemID pNodeIdsIds);
        
        /// <summary>
        /// Uses the caller-buffer pattern: pData is passed by value, and sizedata is in/out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(67)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public extern virtual void GetNodeSnapPoints([In] uint nodeId, [MarshalAs(UnmanagedType.I4), In, Out] ref int sizedata, [Out] System.IntPtr pData);
        
        /// <summary>
        /// The enum passes by value as its underlying integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(68)]
        public extern virtual void UpdateSpecific(WBCDUpdateSpecificType lUpdateId);
        
        /// <summary>
        /// Returns a count through the retval. The name and id lookups below take an int index, and
        /// the id they return has the int type that WBTest_ExecGridCommand accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(69)]
        public extern virtual int WBTest_GetGridAvailCommandsNmb();
        
        /// <summary>
        /// The BSTR result is converted to a string, and the native copy is freed by the
        /// marshaller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(70)]
        [return:MarshalAs(UnmanagedType.BStr)]
        public extern virtual string WBTest_GetGridAvailCommandsNameByIndex([In] int idx);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(71)]
        public extern virtual int WBTest_GetGridAvailCommandsIdByIndex([In] int idx);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(72)]
        public extern virtual void WBTest_ExecGridCommand([In] int idCommand);
        
        /// <summary>
        /// Uses the same four-double array layout as GetSelectedStepInfo, but sCode passes by value
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(73)]
        public extern virtual void SetSelectedStepInfo([In] int sCode, [MarshalAs(UnmanagedType.LPArray, SizeConst = 4), In, Out] double[] sValues);
        
        /// <summary>
        /// Works like AddTimelineOnlyCurve, with an added load-variation object marshalled as
        /// IDispatch. nPoints counts the doubles behind ref pCurve.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(74)]
        public extern virtual void AddMiscCurveDirect([In] uint nodeId, [In] [MarshalAs(UnmanagedType.IDispatch)] object pLoadVariation, [In] int nPoints, [In] ref double pCurve, [In] [MarshalAs(UnmanagedType.BStr)] string curveName, [In] WBCDLineAttInfo_ lInfo, [In] int iUnitCategoryType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(75)]
        public extern virtual void ClearMiscCurvesDirect([In] uint nodeId);
        
        /// <summary>
        /// cntFlags is the only count given for the ints behind ref pGapFlags.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(76)]
        public extern virtual void SetNodeGapInfo([In] uint nodeId, [In] int cntFlags, [In] ref int pGapFlags);
        
        /// <summary>
        /// The collection goes out as a pointer to an interface pointer. sizeResultCurvesGaps
        /// passes separately by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(77)]
        public extern virtual void SetCurvesGapInfo([In] uint nodeId, [In] int sizeResultCurvesGaps, [In] [MarshalAs(UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pColl);
        
        /// <summary>
        /// A separate property from CurrentNode, with its own DispId 78. Each access is a live
        /// call.
        /// </summary>
        [DispId(78)]
        public extern virtual uint CurrentNodeAfterUpdate { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(78)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(78)] [param:In] set; }
        
        /// <summary>
        /// cntPerm is the only count given for the ints behind ref pPerms.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(79)]
        public extern virtual void SetPermutationInfo([In] uint nodeId, [In] int cntPerm, [In] ref int pPerms);
        
        /// <summary>
        /// sizeRows and sizeColumns are the only dimensions the callee receives for the doubles
        /// behind ref pMiscCols. vbClear defaults to true, and that default is compiled into each
        /// call site that leaves it out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(80)]
        public extern virtual void AddMiscColumns([In] uint nodeId, [In] int sizeRows, [In] int sizeColumns, [In] ref double pMiscCols, [In] bool vbClear = true);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(81)]
        public extern virtual int GetMiscColumnsCount([In] uint nodeId);
        
        /// <summary>
        /// Has the same shape and buffer rules as GetNodeData: two caller-allocated pointers and
        /// three in/out sizes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(82)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public extern virtual void GetNodeDataMisc([In] uint nodeId, [MarshalAs(UnmanagedType.I4), In, Out] ref int sizedata, [Out] System.IntPtr pData, [Out] System.IntPtr pAttData, [MarshalAs(UnmanagedType.I4), In, Out] ref int length, [MarshalAs(UnmanagedType.I4), In, Out] ref int dimension);
        
        /// <summary>
        /// Unlike NodeInfoLong, this setter is indexed only by WBCDInfoIndex, not by node.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(83)]
        public extern virtual void set_InfoLong([In] WBCDInfoIndex infoIdx, [In] int info);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(84)]
        public extern virtual void SetCompositeNodeColumnDisplay([In] uint nodeId, [In] WBCompositeNodeColumnDisplay eColumnDisplay);
        
        /// <summary>
        /// The options struct passes by reference and is marked In only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(85)]
        public extern virtual void SetChartGridOptions([In] uint nodeId, [In] ref WBCDChartGridOptions_ pOptions);
        
        /// <summary>
        /// The struct is marked In/Out, so the caller's values go in and the callee's writes are
        /// copied back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(86)]
        public extern virtual void GetChartGridOptions([In] uint nodeId, [In, Out] ref WBCDChartGridOptions_ pOptions);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(87)]
        public extern virtual void SetGraphicsDisplayFilter([In] uint nodeId, [In] int iDisplayFilter);
        
        /// <summary>
        /// iDisplayFilter is in/out. After the call it holds the value that the COM object wrote.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(88)]
        public extern virtual void GetGraphicsDisplayFilter([In] uint nodeId, [MarshalAs(UnmanagedType.I4), In, Out] ref int iDisplayFilter);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(89)]
        public extern virtual void ClearPersistVis([In] uint nodeId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(90)]
        public extern virtual void RemoveMiscColumns([In] uint nodeId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(91)]
        public extern virtual int GetColumnsStringsStepsCount([In] uint nodeId);
        
        /// <summary>
        /// set_ and get_NodeInfoDouble form one COM property under DispId 92, indexed by node and
        /// by WBCDNodeInfoDoubleIndex.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(92)]
        public extern virtual void set_NodeInfoDouble([In] uint nodeId, [In] WBCDNodeInfoDoubleIndex infoIdx, [In] double nodeInfoDouble);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(92)]
        public extern virtual double get_NodeInfoDouble([In] uint nodeId, [In] WBCDNodeInfoDoubleIndex infoIdx);
        
        /// <summary>
        /// The string collection passes by value as an interface pointer. colIdx selects the
        /// column.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(93)]
        public extern virtual void SetCustomColumnData([In] uint nodeId, [In] int colIdx, [In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl customData);
        
        /// <summary>
        /// Works like the grid command calls above, but for the chart: a count, then name and id by
        /// index, then execution by id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(94)]
        public extern virtual int WBTest_GetChartAvailCommandsNmb();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(95)]
        [return:MarshalAs(UnmanagedType.BStr)]
        public extern virtual string WBTest_GetChartAvailCommandsNameByIndex([In] int idx);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(96)]
        public extern virtual int WBTest_GetChartAvailCommandsIdByIndex([In] int idx);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(97)]
        public extern virtual void WBTest_ExecChartCommand([In] int idCommand);
        
        /// <summary>
        /// The ref string is marshalled as a pointer to a BSTR built from it. vbClear defaults to
        /// true, just as in AddMiscColumns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(98)]
        public extern virtual void AddStringColumns([In] uint nodeId, [In] int sizeRows, [In] int sizeColumns, [In] [MarshalAs(UnmanagedType.BStr)] ref string pStringCols, [In] bool vbClear = true);
        
        /// <summary>
        /// A single WBCDNodeDataStringStep_ passes by reference. sizeStringSteps is the count the
        /// callee receives.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(99)]
        public extern virtual void SetNodeTimelineSteps([In] uint nodeId, [In] int sizeStringSteps, [In] ref WBCDNodeDataStringStep_ pNodeStringSteps);
        
        /// <summary>
        /// The table passes by value as an interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        public extern virtual void SetNodeDataTable([In] uint nodeId, [In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSUtils.IDSUtilsTable pTable);
        
        /// <summary>
        /// ppSelectedIndices is out only. The callee supplies an interface pointer, which the
        /// runtime wraps, and the result is null if that pointer is null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        public extern virtual void getSelectedNodeIndex([In] uint nodeId, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray ppSelectedIndices);
    }
}
