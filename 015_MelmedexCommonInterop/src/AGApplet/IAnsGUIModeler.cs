/*
 * Declares the managed view of a COM dual interface whose implementation lives in a native object,
 * so .NET code can send it commands and queries. The interface holds no managed state. Each call
 * is forwarded by the runtime callable wrapper to the native object, which keeps whatever persists
 * between calls. Early-bound callers reach each member through a vtable slot fixed by its
 * declaration order. Late-bound callers reach it through IDispatch by its DispId, so both the
 * order of declarations and every DispId are part of the binary contract. Strings cross as BSTRs,
 * objects as IDispatch pointers, and flags and counts as 32-bit ints.
 */
namespace Melmedex.Common.Interop.AGApplet
{
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  /// <summary>
  /// ComImport marks the interface as implemented outside managed code. Casting a COM object to it
  /// calls QueryInterface with this GUID, and an object that does not answer to that IID makes the
  /// cast throw InvalidCastException. InterfaceIsDual puts IUnknown's three methods and IDispatch's
  /// four first, so Select sits in vtable slot 7 (zero-based), Commit in slot 8, and so on down the
  /// file.
  /// </summary>
  [ComImport]
  [Guid("c464321c-cb26-4e84-b184-46ecf9e81a2f")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IAnsGUIModeler
  {
    /// <summary>
    /// InternalCall means there is no managed body; the wrapper forwards the call. Without
    /// PreserveSig, a failing HRESULT from the native method is thrown as an exception, and a
    /// non-void managed return type stands for the native method's trailing out-retval parameter.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(8)]
    void Select([In] int selectall);

    /// <summary>
    /// Parameterless void members like this one send nothing and get back only an HRESULT, so the
    /// only result a caller can see is an exception on failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    void Commit();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(11)]
    void Preview();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(13)]
    void SetSelectType([In] int type);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(14)]
    void Shutdown();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(15)]
    void Delete([In] int type);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(16)]
    void FinishState();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(17)]
    void NewFile();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(18)]
    void ViewBoth();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(19)]
    void View2D([In] int clear);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(20)]
    void ZoomIn();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(21)]
    void ZoomBox();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(22)]
    void ZoomFit();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(23)]
    void LookAt();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(24)]
    void SetPlaneVisibility([In] int vis);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(25)]
    void SetFrozenBodyTransparency([In] int trans);

    /// <summary>
    /// The int result is read from the native retval slot after a successful HRESULT. A failure
    /// surfaces as an exception rather than as a sentinel value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(26)]
    int GetFrozenBodyTransparency();

    /// <summary>
    /// Both ints go by value in declaration order. Swapping selection and button at a call site
    /// still compiles, yet sends each value to the other native parameter.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(27)]
    void PickFilter([In] int selection, [In] int button);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(28)]
    void FloodSelection();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(29)]
    void FloodBlendSelection();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(30)]
    void AdjacentSelection();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(31)]
    void saveSelectFilter();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(32)]
    void GraphicsButtonOff();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(33)]
    void AdjacentStarSelection();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(34)]
    void SelectAll();

    /// <summary>
    /// The managed string is copied into a newly allocated BSTR for the call and freed when the
    /// call returns. Passing null sends a null BSTR pointer as-is.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(35)]
    int CheckFilter(
      [In] [MarshalAs(UnmanagedType.BStr)] string selection);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(36)]
    void SetJointDisplay([In] int showJoints);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(37)]
    int GetJointDisplay();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(38)]
    void SetSelectionVisibility([In] int vis);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(39)]
    void EnableAllButtons();

    /// <summary>
    /// DispIds need not be contiguous; there is no 40 or 41 here. Late-bound callers depend on each
    /// exact number, so renumbering a member breaks them even when the vtable order is unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(42)]
    void setSelectFilter([In] int filter);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(43)]
    int is3DSelectOn();

    /// <summary>
    /// All four arguments are in-only, so nothing the native side writes comes back. The two ints
    /// follow the two BSTRs in the native signature in the same order.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(44)]
    void ButtonCheck(
      [In] [MarshalAs(UnmanagedType.BStr)] string groupName,
      [In] [MarshalAs(UnmanagedType.BStr)] string name,
      [In] int check,
      [In] int bEnable);

    /// <summary>
    /// The returned BSTR is converted into a new managed string, and the marshaler then frees the
    /// native BSTR. A null BSTR comes back as null, so callers should check before using the text.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(101)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string ContextMenu();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(102)]
    void ContextSelection([In] int selection);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(103)]
    int RMBcheck();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(104)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string ListviewContextMenu([In] [MarshalAs(UnmanagedType.BStr)] string name);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(105)]
    void ListviewContextSelection([In] int selection);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(106)]
    void ViewSpots([In] int show);

    /// <summary>
    /// An IDispatch result is wrapped in a runtime callable wrapper and typed as object; a null
    /// pointer comes back as null. Casting that object to a specific COM interface performs another
    /// QueryInterface on the native object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(121)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object TreeViewFeature(
      [In] [MarshalAs(UnmanagedType.BStr)] string name,
      [In] int multiFlag);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(122)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object GetActivePlane();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(123)]
    void FeatureSuppression([In] int icode);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(124)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object TreeViewBody(
      [In] int groupIndex,
      [In] int bodyIndex,
      [In] int selectFlag,
      [In] int multiFlag);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(125)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string EditSelection();

    /// <summary>
    /// Each of these six count queries reads its value from the native object at the moment of the
    /// call. Nothing is cached on the managed side, so two calls on either side of a native state
    /// change can return different numbers.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(129)]
    int getSelectSolidSurfaceBodyNum();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(130)]
    int getSelectSolidBodyNum();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(131)]
    int getSelectWireBodyNum();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(132)]
    int getSelectSurfaceBodyNum();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(133)]
    int getSelectWireEdgeNum();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(134)]
    int getSelectFaceNum();

    /// <summary>
    /// changeUnits and setUnits share the same three-int signature and differ only in DispId (151
    /// versus 152) and vtable position. Exchanging their declarations would send early-bound calls
    /// of one name to the other's native entry, with no compile error.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(151)]
    void changeUnits(
      [In] int length,
      [In] int angular,
      [In] int largeModelSupportState);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(152)]
    void setUnits(
      [In] int length,
      [In] int angular,
      [In] int largeModelSupportState);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(153)]
    int getLengthUnit();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(154)]
    int getAngularUnit();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(156)]
    int CheckConvWindingBodies();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(157)]
    int AllowSelectAll();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(158)]
    void setPrecision([In] int p);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(159)]
    void DisableAllButtons();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(160)]
    void ClearSelect();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(161)]
    int GetSelectionSize();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(162)]
    int CheckUnalignedLineBodies();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(163)]
    void SelectUnalignedLineEdges();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(164)]
    int SelectedListviewGroup(
      [In] [MarshalAs(UnmanagedType.BStr)] string className,
      [In] [MarshalAs(UnmanagedType.BStr)] string objectName,
      [In] [MarshalAs(UnmanagedType.BStr)] string groupName,
      [In] [MarshalAs(UnmanagedType.BStr)] string groupTag,
      [In] int selectedFlag);

    /// <summary>
    /// UnmanagedType.Struct on an object parameter marshals it as a VARIANT: a boxed int becomes
    /// VT_I4, a string VT_BSTR, and null VT_EMPTY. The five leading arguments follow the same BSTR
    /// and int rules as elsewhere in the interface.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(165)]
    void SelectedListviewProperty(
      [In] [MarshalAs(UnmanagedType.BStr)] string className,
      [In] [MarshalAs(UnmanagedType.BStr)] string objectName,
      [In] [MarshalAs(UnmanagedType.BStr)] string itemName,
      [In] [MarshalAs(UnmanagedType.BStr)] string propertyName,
      [In] int selectedFlag,
      [In] [MarshalAs(UnmanagedType.Struct)] object itemTag);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(166)]
    int CheckInvalidLineBodies();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(167)]
    void SelectInvalidLineEdges();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(168)]
    int IsDimEditState();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(169)]
    void SetPointRotationFlag([In] int flag);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(170)]
    int IsSelectState();

    /// <summary>
    /// The count goes as a plain int. Nothing on the managed side bounds it, so zero and negative
    /// values reach the native object unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(171)]
    void SaveSelection([In] int num2Save);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(172)]
    void RestoreSavedSelection();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(173)]
    void ClearSavedSelection();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(174)]
    void UpdateBackground();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(175)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetButtonCheckEventString();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(176)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string ShowDebugDetail();

    /// <summary>
    /// This member carries DispId 155 but sits between 176 and 177. Its vtable slot comes from this
    /// position, not from its number, so sorting declarations by DispId would shift every later
    /// slot and misroute early-bound calls, while late-bound calls would still work.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(155)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string ShowAssemblyDetail();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(177)]
    void DeleteFromTree();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(178)]
    void DeleteFromList();

    /// <summary>
    /// A read-write property takes two vtable slots, getter and setter, both answering to DispId
    /// 179. Late-bound callers tell them apart with the property-get or property-put flag of
    /// IDispatch::Invoke.
    /// </summary>
    [DispId(179)]
    int SketchingFlag { [MethodImpl(MethodImplOptions.InternalCall), DispId(179)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(179)] [param: In] set; }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(180)]
    void AttemptActiveSketch();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(181)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetStatusBarText([In] int i);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(182)]
    int HasNewStatusBarText([In] int i);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(183)]
    void ClearWarningBar();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(184)]
    void DisplayWarning(
      [In] [MarshalAs(UnmanagedType.BStr)] string warningMsg);

    /// <summary>
    /// Two by-value ints in fixed order, flag first and viewMode second. The declaration checks
    /// neither value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(185)]
    void SetViewFlag([In] int flag, [In] int viewMode);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(186)]
    void SetAppropriateSelectFilterAndButton();

    /// <summary>
    /// These three int properties use the same two-slot layout. Their values live only in the
    /// native object, so every read is a fresh cross-boundary call.
    /// </summary>
    [DispId(187)]
    int LoopFlag { [MethodImpl(MethodImplOptions.InternalCall), DispId(187)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(187)] [param: In] set; }

    [DispId(188)]
    int FreezeListviewFlag { [MethodImpl(MethodImplOptions.InternalCall), DispId(188)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(188)] [param: In] set; }

    [DispId(189)]
    int EditWireBodyFlag { [MethodImpl(MethodImplOptions.InternalCall), DispId(189)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(189)] [param: In] set; }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(190)]
    void ResetSelectFilterAndButton();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(191)]
    void ClearYesNoDialogBar();

    /// <summary>
    /// A get-only property takes a single slot. Its BSTR result is converted and freed like the
    /// other string results, and a null BSTR arrives as null.
    /// </summary>
    [DispId(192)]
    string FileToOpen { [MethodImpl(MethodImplOptions.InternalCall), DispId(192)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(193)]
    void SetYesNoValue([In] int _value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(194)]
    void SelectionButton(
      [In] [MarshalAs(UnmanagedType.BStr)] string propName,
      [In] int button);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(195)]
    void GetSelectList();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(196)]
    int ItemStatus(
      [In] [MarshalAs(UnmanagedType.BStr)] string itemName);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(197)]
    int ProcessButtons(
      [In] [MarshalAs(UnmanagedType.BStr)] string itemName,
      [In] int nMode);

    /// <summary>
    /// An IDispatch argument must be a COM object or a COM-visible managed object. The marshaler
    /// passes its IDispatch pointer for the duration of the call, and null is passed as a null
    /// pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(198)]
    int ProcessCustomButtons(
      [In] [MarshalAs(UnmanagedType.IDispatch)] object piFeature,
      [In] [MarshalAs(UnmanagedType.BStr)] string buttonName);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(199)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object TreeViewPlane([In] [MarshalAs(UnmanagedType.BStr)] string name);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(200)]
    int GetGUIHidden();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(201)]
    void Regen();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(202)]
    void AddSketch(
      [In] [MarshalAs(UnmanagedType.IDispatch)] object pSketchPlane);

    /// <summary>
    /// Each creation member from here returns a wrapper around whatever IDispatch object the native
    /// side hands back. The runtime reuses one wrapper per native object identity, and that wrapper
    /// keeps the native object referenced until it is released with Marshal.ReleaseComObject or
    /// collected.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(203)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreatePlane();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(204)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateExtrusion();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(205)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateRevolution();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(206)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateSweep();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(207)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateSkin();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(208)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateBlend();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(209)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateVBlend();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(210)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateChamfer();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(211)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateFaceDelete();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(212)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateShell();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(214)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateImport(
      [In] [MarshalAs(UnmanagedType.BStr)] string importFileName);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(215)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateAttach([In] [MarshalAs(UnmanagedType.BStr)] string fName);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(216)]
    void CreateSketchPlane();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(217)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateSpot();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(218)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateUnfreeze();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(219)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateWire();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(220)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateWireSplit();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(221)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateWireSheet();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(222)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateSlice();

    /// <summary>
    /// The int is passed straight through; nothing on the managed side limits its range. Any value
    /// reaches the native object, and a failing HRESULT from there surfaces as an exception.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(223)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateBodyOp([In] int type);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(225)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetActiveProperty(
      [In] [MarshalAs(UnmanagedType.IDispatch)] object feature);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(226)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateAttach2([In] [MarshalAs(UnmanagedType.BStr)] string fName);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(227)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateLinePt();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(228)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateLineSk();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(229)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateLineEd();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(231)]
    void CenterCrossSection();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(232)]
    void ClearApplyCancelButton();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(233)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateSelectionSet();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(234)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateJoint();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(235)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateSurfaceExt();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(236)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateSketchInstance();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(237)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateEnclosure();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(238)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateSurfSk();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(239)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateMidSurf();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(240)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateCap();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(241)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateCurve();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(242)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreatePattern();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(243)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateWinding();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(244)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreatePrimitive([In] int type);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(245)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateSymmetry();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(246)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateSolidExt();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(247)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateShellPrimitive([In] int type);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(248)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateBoolean();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(249)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateVertexBlend();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(250)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateSurfacePatch();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(251)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateUniverse();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(252)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateLattice();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(253)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateSketchProject();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(254)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateFlip();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(255)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateAnalysisTools([In] int type);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(257)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateCyclicSymmetry();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(258)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateMerge();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(259)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateConnect();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(260)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateSample();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(261)]
    int GetReleaseStatus(
      [In] [MarshalAs(UnmanagedType.IDispatch)] object piFeature);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(262)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateFinalize();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(263)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateProjection();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(264)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateAttribute();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(265)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateRepair([In] int type);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(266)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateEdgeDelete();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(267)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateIceSimplify();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(268)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateThermalTools();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(269)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateIceFan();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(270)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateIceOpening();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(271)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateSurfFromFaces();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(272)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateConversion();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(273)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateFaceSplit();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(274)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateIceGrille();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(275)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateShaft([In] [MarshalAs(UnmanagedType.BStr)] string fName);

    /// <summary>
    /// The two IDispatch arguments are positional: the first maps to the native first parameter and
    /// the second to the native second. Both are in-only, and a null argument is sent as a null
    /// pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(276)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object InsertConversion(
      [In] [MarshalAs(UnmanagedType.IDispatch)] object convFailedFeat,
      [In] [MarshalAs(UnmanagedType.IDispatch)] object featInsertPoint);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(277)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateIceEnclosure();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(278)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateFeatureGroup();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(279)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object InsertFeatureGroup(
      [In] [MarshalAs(UnmanagedType.IDispatch)] object featInsertPoint);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(280)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateWeld();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(281)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateDetach();

    /// <summary>
    /// The sketch members from here take no arguments. Whatever they act on must already be held by
    /// the native object, because no input crosses with the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(301)]
    void SketchPoint();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(302)]
    void SketchPointIntersection();

    /// <summary>
    /// Unlike the void sketch members around it, this one declares an IDispatch result. Callers get
    /// an object back only from members declared with a return type.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(303)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object SketchLine();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(304)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object SketchLineTangent();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(305)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object SketchLine2Tangent();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(306)]
    void SketchPolyline();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(307)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object SketchRectangle();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(308)]
    void SketchRectangle3Pt();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(309)]
    void SketchOval();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(310)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object SketchCircle();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(311)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object SketchCircleTangent();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(312)]
    void SketchArcTangent();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(313)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object Sketch3PointArc();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(314)]
    void SketchArcCenterEdge();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(315)]
    void SketchEllipse();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(316)]
    void SketchSpline();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(317)]
    void SketchFillet();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(318)]
    void SketchChamfer();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(319)]
    void SketchTrimEdge();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(320)]
    void SketchCorner();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(321)]
    void SketchEdgeExtension();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(322)]
    void SketchSplitEdge();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(323)]
    void SketchDrag();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(324)]
    void SketchPolygon();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(325)]
    void SketchOffset();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(326)]
    void SplineEdit();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(327)]
    void SketchBezier();

    /// <summary>
    /// The mode code goes as a by-value int with no managed check on its range.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(330)]
    void Grid([In] int nMode);

    /// <summary>
    /// The dimension members that follow also pass nothing in. Apart from DimensionEdit and the two
    /// getters, they depend entirely on state already inside the native object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(401)]
    void CreateDimensionGeneral();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(402)]
    void CreateDimensionVertical();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(403)]
    void CreateDimensionHorizontal();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(404)]
    void CreateDimensionDistance();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(405)]
    void CreateDimensionRadius();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(406)]
    void CreateDimensionDiameter();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(407)]
    void CreateDimensionAngle();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(408)]
    void CreateDimensionSemiAuto();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(409)]
    void MoveDimension();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(410)]
    void AnimateDimension();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(411)]
    void EditDimension();

    /// <summary>
    /// The double crosses by value as an 8-byte IEEE 754 number, so it is not rounded on the way.
    /// The name is copied into a BSTR that is freed after the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(412)]
    void DimensionEdit(
      [In] [MarshalAs(UnmanagedType.BStr)] string name,
      [In] double _value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(413)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string getCurDimName();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(414)]
    double getCurDimValue();

    /// <summary>
    /// The constraint members here take no arguments. Any elements they apply to must already be
    /// established in the native object by earlier calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(501)]
    void CreateCoincidentConstraint();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(502)]
    void CreateConcentricConstraint();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(503)]
    void CreateFixedConstraint();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(504)]
    void CreateEqualDistantConstraint();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(505)]
    void CreateEqualLengthConstraint();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(506)]
    void CreateEqualRadiusConstraint();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(507)]
    void CreateHorizontalConstraint();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(508)]
    void CreateMidpointConstraint();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(510)]
    void CreateParallelConstraint();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(511)]
    void CreatePerpendicularConstraint();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(512)]
    void CreateSymmetryConstraint();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(513)]
    void CreateTangentConstraint();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(514)]
    void CreateVerticalConstraint();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(515)]
    void SetAutoConstraint([In] int flag);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(516)]
    void EvaluateConstraints();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(517)]
    void DimensionDisplayMode([In] int nMode);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(518)]
    void DisplayDimension();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(519)]
    void AutoConstraint();

    /// <summary>
    /// getPrefValue and setPrefValue share a BSTR name key and a double value. The interface keeps
    /// no copy, so each read is a new native call.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(601)]
    double getPrefValue(
      [In] [MarshalAs(UnmanagedType.BStr)] string name);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(602)]
    void setPrefValue(
      [In] [MarshalAs(UnmanagedType.BStr)] string name,
      [In] double _value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(603)]
    void toolBoxButtonHit(
      [In] [MarshalAs(UnmanagedType.BStr)] string name);

    /// <summary>
    /// Two in-only arguments, an int then a BSTR. The resulting text comes back as a new managed
    /// string, and the caller's input string is untouched because only a BSTR copy crosses.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(604)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string localizeDecimals(
      [In] int toLocal,
      [In] [MarshalAs(UnmanagedType.BStr)] string strIn);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(701)]
    void Undo();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(702)]
    void Redo();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(703)]
    void Cut();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(704)]
    void Copy();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(705)]
    void CopyBoundary();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(706)]
    void Paste();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(707)]
    void Move();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(708)]
    void Replicate();

    /// <summary>
    /// undoValid and redoValid return int rather than bool, so the declaration makes no promise
    /// that results are only 0 or 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(709)]
    int undoValid();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(710)]
    int redoValid();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(711)]
    void Duplicate();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(801)]
    void MeasureSelection();

    /// <summary>
    /// keyCode marshals as a signed 16-bit value, so a code above 32767 has to be passed in its
    /// two's-complement form. For example, 0xFFFF is passed as unchecked((short)0xFFFF), which is
    /// -1.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(802)]
    int AllowHotKey([In] short keyCode);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(803)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object GotoTreeview([In] int nMode);

    /// <summary>
    /// Takes an IDispatch argument and returns a BSTR. A null feature is sent as a null pointer,
    /// and a null BSTR result arrives as null.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(804)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string getNameBSTR(
      [In] [MarshalAs(UnmanagedType.IDispatch)] object feature);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(805)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object GetSketchInstance();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(806)]
    int GetApplyCancelButton();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(807)]
    void DebugRoutine();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(808)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object GetSketchProject();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(809)]
    void ClearAnalysisTools();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(810)]
    int IsAnalysisTool();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(811)]
    int GetGeneralBodyDisplay();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(812)]
    void SetGeneralBodyDisplay([In] int flag);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(813)]
    int GetShareTopologyStatus();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(814)]
    void SetShareTopologyStatus([In] int flag);

    /// <summary>
    /// IntPtr is pointer-sized, so the handle crosses as 4 bytes in a 32-bit process and 8 bytes in
    /// a 64-bit one. The value passes through unchanged, and nothing on the managed side checks it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(815)]
    void BringDMToFront([In] System.IntPtr hWnd);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(816)]
    void ClearThermalTools();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(817)]
    int IsThermalTool();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(818)]
    int GetVirtualTopoStatus();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(819)]
    void SetVirtualTopoStatus([In] int flag);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(820)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateICManager();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(821)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateICPostMgr();

    /// <summary>
    /// The two ints follow the IDispatch argument in native order. The result is another IDispatch
    /// wrapped as object, or null for a null pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(822)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object TreeViewSelectBody(
      [In] [MarshalAs(UnmanagedType.IDispatch)] object body,
      [In] int selectFlag,
      [In] int multiFlag);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(823)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object TreeViewSelectBodyGroup(
      [In] [MarshalAs(UnmanagedType.IDispatch)] object bodyGroup,
      [In] int selectFlag,
      [In] int multiFlag);

    /// <summary>
    /// [In] on a ref string passes a BSTR pointer but marshals only inward, so anything the native
    /// side writes to it is not copied back into the caller's variable. The three IDispatch
    /// arguments pass as pointers, and null is sent as null.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(824)]
    void InitializeTreeView(
      [In] [MarshalAs(UnmanagedType.IDispatch)] object piDisp,
      [In] [MarshalAs(UnmanagedType.BStr)] ref string pagesDir,
      [In] [MarshalAs(UnmanagedType.IDispatch)] object pImgHelpDisp,
      [In] [MarshalAs(UnmanagedType.IDispatch)] object pFileHelp);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(825)]
    void RefreshBodyNodes();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(826)]
    void SwitchDirection([In] int toValue);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(827)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateICPreManager();

    /// <summary>
    /// Returns its text through retval. A null BSTR becomes null, so callers should check before
    /// treating the result as a path.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(828)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string OpenFileBrowser();
  }
}
