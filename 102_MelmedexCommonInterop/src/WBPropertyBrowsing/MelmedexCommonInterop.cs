/*
 * Declares COM interop contracts that let managed code call native property-browsing and
 * result-reader components. The runtime supplies every method body, so each call is forwarded
 * through a COM interface pointer and not run in C#. Two property-browsing interfaces ask the same
 * seven questions about a property: one identifies the property by an integer dispatch id and the
 * other by an IAnsProperty object. Range answers from both come back in the WBRangeBounds pair of
 * VARIANTs. The reader plug-in interface exposes mesh, element and result queries whose selectors
 * are the enums declared at the end, and those enums cross the boundary as plain integers. Binding
 * is by slot and by value, so the order of members in each interface and every enum value must
 * stay as declared.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.WBPropertyBrowsing
{
  /// <summary>
  /// This interface is IUnknown-only, so calls bind to vtable slots in declaration order after the
  /// three IUnknown methods; inserting or reordering members shifts every later slot, and the
  /// native object would then run the wrong method.
  /// </summary>
  [ComImport]
  [Guid("6cb58b7e-3bb7-4cb3-861d-fa2621729360")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IWBPropertyBrowsing
  {
    /// <summary>
    /// The flag comes back through the out parameter, while the native return value is the HRESULT,
    /// which the runtime turns into an exception on failure, as for every method in this document.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_AllowDisplay([In] int dispid, out bool pFlag);
    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_AllowEdit([In] int dispid, out bool pFlag);
    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_Range([In] int dispid, [In, Out] ref WBRangeBounds pBounds);
    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_Type([In] int dispid, out uint pType);
    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_IsValid([In] int dispid, out bool pFlag);
    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_Increment([In] int dispid, [MarshalAs(UnmanagedType.Struct), In, Out] ref object pFlag);
    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_CanParameterize([In] int dispid, out bool pFlag);
  }

  /// <summary>
  /// It asks the same seven queries as IWBPropertyBrowsing, but the property is passed as an
  /// IAnsProperty interface pointer; with its own GUID it is a separate interface, and
  /// QueryInterface decides whether a native object supports it.
  /// </summary>
  [ComImport]
  [Guid("972255d2-89e5-46da-ab8b-007f9ec3c662")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IWBPropertyBrowsing2
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_AllowDisplay([MarshalAs(UnmanagedType.Interface), In] IAnsProperty pProperty, out bool pFlag);
    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_AllowEdit([MarshalAs(UnmanagedType.Interface), In] IAnsProperty pProperty, out bool pFlag);
    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_Range([MarshalAs(UnmanagedType.Interface), In] IAnsProperty pProperty, [In, Out] ref WBRangeBounds pBounds);
    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_Type([MarshalAs(UnmanagedType.Interface), In] IAnsProperty pProperty, out uint pType);
    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_IsValid([MarshalAs(UnmanagedType.Interface), In] IAnsProperty pProperty, out bool pFlag);
    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_Increment([MarshalAs(UnmanagedType.Interface), In] IAnsProperty pProperty, [MarshalAs(UnmanagedType.Struct), In, Out] ref object pFlag);
    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_CanParameterize([MarshalAs(UnmanagedType.Interface), In] IAnsProperty pProperty, out bool pFlag);
  }

  /// <summary>
  /// Each field is marshaled as a VARIANT, so either bound can hold any VARIANT-compatible type,
  /// and the two need not match in type.
  /// </summary>
  public struct WBRangeBounds
  {
    [MarshalAs(UnmanagedType.Struct)]
    public object vLower;
    [MarshalAs(UnmanagedType.Struct)]
    public object vUpper;
  }

  /// <summary>
  /// Counted array layout: cElems gives the element count and pElems points to unmanaged memory
  /// holding that many 32-bit values; the struct holds no managed array, so reading it needs
  /// Marshal.Copy or pointer access.
  /// </summary>
  public struct tagCADWORD
  {
    public uint cElems;
    public IntPtr pElems;
  }

  /// <summary>
  /// It has the same count-plus-pointer layout as tagCADWORD, but the struct does not describe what
  /// pElems points to, so the reader must know the element type.
  /// </summary>
  public struct tagCALPOLESTR
  {
    public uint cElems;
    public IntPtr pElems;
  }
}

namespace Melmedex.Common.Interop.WBResultReaderPlugIn
{
  [ComImport]
  [Guid("9e26d356-9b48-4d70-b8bf-0881a319a9d8")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IWBRESULTSREADERPLUGIN_DUMMY
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    void DUMMY_ENUM_REFERENCES(WBPsdInfoType _BIDL_NAME_0000);
  }

  /// <summary>
  /// Dual interface: early-bound callers use vtable slots in declaration order after the IUnknown
  /// and IDispatch methods, while late-bound callers use the DispId values, so both the order and
  /// the ids matter; no members use the ids 17 to 19 or 23 to 28.
  /// </summary>
  [ComImport]
  [Guid("fd568188-2552-4174-b6ba-ac3def044caf")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IWBReaderPlugIn
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    void setFileName([MarshalAs(UnmanagedType.BStr)] string fname);
    /// <summary>
    /// Only a getter is declared, so code that assigns this property does not compile.
    /// </summary>
    [DispId(2)]
    int numberOfResultSets
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(2)]
      get;
    }
    /// <summary>
    /// The getter and the setter take two consecutive vtable slots and share DispId 3 as a property
    /// get/put pair.
    /// </summary>
    [DispId(3)]
    int resultSet
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(3)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(3)]
      [param: In]
      set;
    }
    /// <summary>
    /// No length is passed with pData, so the caller must allocate the array at least as large as
    /// the native side writes; the Out attribute copies the filled values back into it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    void getFileInfo([MarshalAs(UnmanagedType.LPArray), Out] double[] pData);
    /// <summary>
    /// Returns an int and not a bool, so callers do the comparison themselves.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    int get_isResultOnFile(WBResult resultType);
    [DispId(6)]
    int numberOfNodes
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(6)]
      get;
    }
    [DispId(7)]
    int numberOfElements
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(7)]
      get;
    }
    [DispId(8)]
    int numberOfElementTypes
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(8)]
      get;
    }
    /// <summary>
    /// Each ref int passes the address of a caller variable that the native side may write, and the
    /// callee also sees whatever value the variable held on entry.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    void getElementType(int etypeNum, ref int pShape, ref int pOrder, ref int pShell, ref int pStif);
    /// <summary>
    /// This method is hidden from editors and takes raw pointers, so the caller owns the memory
    /// behind both IntPtr arguments, and nothing converts it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DispId(10)]
    void getNodes(IntPtr ppNodeIDs, IntPtr ppNodeXYZs);
    /// <summary>
    /// ref double passes the address of one caller double, and no count of values is passed with
    /// it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(11)]
    void getNodeByID(int NodeID, ref double pXYZ);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(12)]
    void getElement(int elemNum, ref int pElemID, ref int pEtypeNum, ref int pRtypeNum, ref int pMtypeNum, ref int pNumNodes, ref int pNodes);
    /// <summary>
    /// Takes elemID where getElement takes elemNum; its scalar outputs are pure out parameters, and
    /// the node list goes into an array that the caller allocates, with no length passed.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(13)]
    void getElementByID([In] int elemID, out int pEtypeNum, out int pRtypeNum, out int pMtypeNum, out int pNumNodes, [MarshalAs(UnmanagedType.LPArray), Out] int[] pNodes);
    /// <summary>
    /// The int and double variants take the same WBResultSetInfoType selector; the native reader
    /// decides which variant gives a meaningful value for each selector.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(14)]
    int get_resultSetInfo([In] WBResultSetInfoType type);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(15)]
    double get_resultSetInfoDP([In] WBResultSetInfoType type);
    /// <summary>
    /// The results array is allocated by the caller with no length passed; pNStr and pNComp come
    /// back with it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(16)]
    void getElementalResults([In] int elemID, [In] WBResult resultType, out int pNStr, out int pNComp, [MarshalAs(UnmanagedType.LPArray), Out] double[] pElementalResults);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(20)]
    void getPseudoShapeData(int etypeNum, int rtypeNum, WBPseudoShapeData type, ref double pData);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(21)]
    void Init();
    [DispId(22)]
    double resultTime
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(22)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(22)]
      [param: In]
      set;
    }
    [DispId(29)]
    int numResultTypes
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(29)]
      get;
    }
    /// <summary>
    /// The name returns as a BSTR, which the marshaler converts to a managed string and frees.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(30)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_resultTypeName([In] int inum);
    /// <summary>
    /// This group of queries is keyed by a result name passed as a BSTR and not by the WBResult
    /// enum.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(31)]
    int get_numComponents([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(32)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_componentName([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In] int inum);
    /// <summary>
    /// A native value outside the declared members still converts to the enum type without error,
    /// so switches over the result need a default case.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(33)]
    WBResultDataType get_resultDataType([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(34)]
    WBResultDataStyle get_resultDataStyle([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(35)]
    void getStepInfo(ref int LoadStep, ref int SubStep, ref int CumIter);
    [DispId(36)]
    int imaginary
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(36)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(36)]
      [param: In]
      set;
    }
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(37)]
    int get_resultDataID([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
    /// <summary>
    /// The parameter order differs from getElementalResults: here the caller-allocated array comes
    /// before the out component count.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(38)]
    void getNodalResults([In] int nodeID, [In] WBResult resultType, [MarshalAs(UnmanagedType.LPArray), Out] double[] pNodalResults, out int pNComp);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(39)]
    int get_resultUnitType([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In, MarshalAs(UnmanagedType.BStr)] string ComponentName);
    /// <summary>
    /// get_Info and set_Info share DispId 40, the shape of a parameterized property get/put pair;
    /// as separate methods they still take two vtable slots, in this order.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(40)]
    int get_Info([In] WBResultReaderInfoType type);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(40)]
    void set_Info([In] WBResultReaderInfoType type, [In] int newVal);
  }

  /// <summary>
  /// Declared IUnknown-only, so the DispId attributes do not affect binding: the OnPing getter
  /// takes the first slot after IUnknown and DoPing takes the second.
  /// </summary>
  [ComImport]
  [Guid("3b6db9bb-cf46-4cf8-b732-cad9097e12d6")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IWBReaderPlugInPing
  {
    [DispId(1)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnPing
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    void DoPing();
  }

  /// <summary>
  /// The values are explicit and 1 is not a member, yet casting 1 still yields a WBPsdInfoType
  /// without error.
  /// </summary>
  public enum WBPsdInfoType
  {
    enumParticipationFactors = 0x0,
    enumModalDampingValues = 0x2
  }

  public enum WBPseudoShapeData
  {
    enumReaderShellThickness = 0x0,
    enumReaderBeamSectionData = 0x1,
    enumReaderIelcArrayData = 0x2
  }

  /// <summary>
  /// Members are listed out of numeric order, for example enum_S = 0x1 after enum_MASS = 0x7A and
  /// enum_JRFOR = 0xDD after enum_JDMG = 0xE4, so every value is explicit and must stay the same
  /// when lines move.
  /// </summary>
  public enum WBResult
  {
    enum_U = 0x65,
    enum_A = 0x66,
    enum_V = 0x67,
    enum_VOLT = 0x68,
    enum_TEMP = 0x69,
    enum_OMG = 0x6A,
    enum_DOMG = 0x6B,
    enum_F = 0x6F,
    enum_M = 0x70,
    enum_CSG = 0x71,
    enum_VF = 0x72,
    enum_HEAT = 0x73,
    enum_NEWT_F = 0x74,
    enum_NEWT_M = 0x75,
    enum_AMPS = 0x76,
    enum_FREQ = 0x79,
    enum_MASS = 0x7A,
    enum_S = 0x1,
    enum_EPTO = 0x2,
    enum_EPEL = 0x3,
    enum_EPPL = 0x4,
    enum_EPTH = 0x5,
    enum_TF = 0x6,
    enum_H = 0x7,
    enum_B = 0x8,
    enum_FMAG = 0x9,
    enum_CONT = 0xA,
    enum_TOPO = 0xB,
    enum_SPSD = 0xC,
    enum_FSUM = 0xD,
    enum_BEAM = 0xE,
    enum_SERR = 0xC9,
    enum_TERR = 0xCA,
    enum_BERR = 0xCB,
    enum_ETOP = 0xCC,
    enum_SENG = 0xCD,
    enum_JT = 0xD3,
    enum_HFLOW = 0xD4,
    enum_HRTOT = 0xD5,
    enum_XFRM = 0xD6,
    enum_SVOLU = 0xD7,
    enum_TVOLU = 0xD8,
    enum_BVOLU = 0xD9,
    enum_RIGID_ANG = 0xDA,
    enum_PLSTRN = 0xDB,
    enum_ESYS = 0xDC,
    enum_JDISP = 0xDF,
    enum_JROT = 0xE0,
    enum_JVEL = 0xE1,
    enum_JOMG = 0xE2,
    enum_JACC = 0xE3,
    enum_JDMG = 0xE4,
    enum_JRFOR = 0xDD,
    enum_JRMOM = 0xDE,
    enum_JRFORL = 0xE7,
    enum_JRMOML = 0xE8,
    enum_JCFOR = 0xED,
    enum_JCMOM = 0xEE,
    enum_JEFOR = 0xEF,
    enum_JEMOM = 0xF0,
    enum_JDFOR = 0xF1,
    enum_JDMOM = 0xF2,
    enum_JFFOR = 0xF3,
    enum_JFMOM = 0xF4,
    enum_JCFORL = 0xF5,
    enum_JCMOML = 0xF6,
    enum_JEFORL = 0xF7,
    enum_JEMOML = 0xF8,
    enum_JDFORL = 0xF9,
    enum_JDMOML = 0xFA,
    enum_JFFORL = 0xFB,
    enum_JFMOML = 0xFC,
    enum_COMB14 = 0xE5,
    enum_BOLT = 0xE6,
    enum_NDIR = 0xE9,
    enum_BEAM188 = 0xEA,
    enum_VOLUME = 0xEB,
    enum_ENERGY = 0xEC,
    enum_LAYERNUMBER = 0x104
  }

  public enum WBResultDataStyle
  {
    enumReaderScalar = 0x0,
    enumReaderVector = 0x1,
    enumReaderTensor = 0x2,
    enumReaderTensorStrain = 0x3,
    enumReaderEulerAngles = 0x4,
    enumReaderCoordinate = 0x5,
    enumReaderShearMomentDiagram = 0x6
  }

  /// <summary>
  /// No values are explicit, so the three members are 0, 1 and 2 by position, and inserting a
  /// member before the end would shift the values exchanged with the reader.
  /// </summary>
  public enum WBResultDataType
  {
    enum_ReaderNodal,
    enum_ReaderElemNodal,
    enum_ReaderElemental
  }

  /// <summary>
  /// Implicit numbering counts on from each explicit value: enumReaderImaginaryResultsRequested is
  /// 0 and enumReaderAnalysisType is 11, so 12 to 15 are unassigned.
  /// </summary>
  public enum WBResultReaderInfoType
  {
    enumReaderImaginaryResultsRequested,
    enumReaderScopedResult,
    enumReaderTransformsToGlobal,
    enumReaderImaginaryResultsExist,
    enumReaderModeExtractionOption,
    enumReaderFileRevision,
    enumReaderLayerNumber,
    enumReaderCyclicSymmetryNumberOfSectors,
    enumReaderCyclicSymmetryNumberOfMasterElements,
    enumReaderCyclicSymmetryNumberOfMasterNodes,
    enumReaderCyclicSymmetryCSYS,
    enumReaderAnalysisType,
    /// <summary>
    /// This line restarts the count at 16, so enumReaderNumStructuredElements is 17 and
    /// enumReaderBeamOrPipeWithInternalNodes is 41; inserting a member after this line shifts every
    /// following value by one.
    /// </summary>
    enumReaderEulerNumMaterals = 0x10,
    enumReaderNumStructuredElements,
    enumReaderNumUnstructuredElements,
    enumReaderUnstructuredElemID_Start,
    enumReaderUnstructuredElemID_End,
    enumReaderStructuredElemID_Start,
    enumReaderStructuredElemID_End,
    enumReaderEulerianFlag,
    enumReaderSPHFlag,
    enumReaderCrackID,
    enumReaderStartContour,
    enumReaderEndContour,
    enumReaderMidSideNodeResults,
    enumReaderCurrentSet,
    enumReaderNumMeshChanges,
    enumReaderMeshIdentifier,
    enumReaderNodalCoordinatesUpdated,
    enumReaderCyclicSymmetryMSUPkey,
    enumReaderLayeredSolidStressStyle,
    enumReaderResultBufferSize,
    enumReaderBeamStressStyle,
    enumReaderDistributedMode,
    enumReaderClearStressCache,
    enumReaderElementLayers,
    enumReaderAllowLiveMAPDL,
    enumReaderBeamOrPipeWithInternalNodes,
    /// <summary>
    /// This line restarts the count at 48, leaving 42 to 47 unassigned, so
    /// enumReaderShellLayerStorage is 49 and enumReaderMultiCacheRequested is 50.
    /// </summary>
    enumReaderNumberProcessorsRequested = 0x30,
    enumReaderShellLayerStorage,
    enumReaderMultiCacheRequested
  }

  /// <summary>
  /// Every value is implicit: enumReaderLoadStep is 0 and enumReaderUnitSystemRaw is 15, so adding
  /// a member anywhere but the end changes the values the reader receives.
  /// </summary>
  public enum WBResultSetInfoType
  {
    enumReaderLoadStep,
    enumReaderSubStep,
    enumReaderCumIteration,
    enumReaderImaginary,
    enumReaderTimeFreqType,
    enumReaderTimeFreq,
    enumReaderFileCreationTime,
    enumReaderFileCreationDate,
    enumReaderMelmedexBuildDate,
    enumReaderSpare,
    enumReaderMaxMode,
    enumReaderMaxExcitation,
    enumReaderUnitSystem,
    enumReaderEdgeContact,
    enumReaderCyclicSymmetryHarmonicIndex,
    enumReaderUnitSystemRaw
  }
}
