using System;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBGfxUtility
{
  #region _GizmoControl

  #region CoClass interface _GizmoControl

  /// <summary>
  /// COM class wrapper for the gizmo, the on-screen handle that moves and rotates a part. Because
  /// of ComImport, the runtime creates the object through COM from this GUID. Every extern member
  /// below is forwarded to the native object. Changing the GUID or any DispId breaks binding to the
  /// native class.
  /// </summary>
  [Guid("3A96CDD6-4ABA-4AF2-B854-9E7476C6D74D")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComImport, TypeLibType((short) (TypeLibTypeFlags.FCanCreate))]
  public class _GizmoControlClass :   IGizmoControl 

  {
    /// <summary>
    /// Whether the gizmo is drawn. It is kept apart from Enabled (DispId 10), so the gizmo can be
    /// shown without reacting to input.
    /// </summary>
    [DispId(3)]
    public virtual extern bool Visible
    {
      [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    /// <summary>
    /// The interaction state of the gizmo, using the values of WBGfxGizmoMode.
    /// </summary>
    [DispId(4)]
    public virtual extern WBGfxGizmoMode Mode
    {
      [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    /// <summary>
    /// The gizmo's own transform, passed as a flat block of 16 doubles, which is a 4x4 matrix.
    /// SizeConst fixes the marshalled length at 16, so arrays passed in should hold exactly 16
    /// values.
    /// </summary>
    [DispId(1)]
    public virtual extern double[] LocalTransform
    {
      // The getter returns a new managed array of 16 doubles copied from the native buffer.
      [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
      [return:MarshalAs(UnmanagedType.LPArray, SizeConst=16)]
      get;
      // The setter sends 16 doubles. A shorter array does not carry a full matrix, so always build
      // all 16 entries.
      [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      [param: MarshalAs(UnmanagedType.LPArray, SizeConst=16)]
      set;
    }

    /// <summary>
    /// The transform of the part the gizmo drives, in the same 16-double layout as LocalTransform.
    /// </summary>
    [DispId(2)]
    public virtual extern double[] PartTransform
    {
      [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
      [return:MarshalAs(UnmanagedType.LPArray, SizeConst=16)]
      get;
      [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      [param: MarshalAs(UnmanagedType.LPArray, SizeConst=16)]
      set;
    }

    /// <summary>
    /// The gizmo part currently chosen, as a WBGfxSelection value. eNoSelection (-1) means nothing
    /// is chosen. Note that default(WBGfxSelection) is eX (0), not eNoSelection.
    /// </summary>
    [DispId(5)]
    public virtual extern WBGfxSelection Selection
    {
      [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    /// <summary>
    /// The part chosen only for the moment, kept apart from Selection and set through its own
    /// DispId.
    /// </summary>
    [DispId(6)]
    public virtual extern WBGfxSelection TransientSelection
    {
      [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    /// <summary>
    /// The setter and getter share DispId 7 because together they form one indexed property, keyed
    /// by the gizmo part. They are exposed as two methods so that the index argument can be passed.
    /// </summary>
    [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void set_LockDof([In] WBGfxSelection select, [In] bool bLock);

    /// <summary>
    /// Reads the lock state for a single part. Passing eNoSelection asks about no real part.
    /// </summary>
    [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool get_LockDof([In] WBGfxSelection select);

    /// <summary>
    /// Takes an untyped IUnknown stream object and passes it on without checking it in managed
    /// code, so its type is only verified on the native side.
    /// </summary>
    [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void updateScaling([MarshalAs(UnmanagedType.IUnknown), In]object pIDSGStream3dUnk);

    /// <summary>
    /// Getter-only delegate object. Handlers are attached to the returned IAnsDelegate, not by
    /// assigning this property.
    /// </summary>
    [DispId(9)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnUpdateTransform
    {
      [return:MarshalAs(UnmanagedType.Interface)]
      [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    /// <summary>
    /// Whether the gizmo accepts interaction, separate from Visible.
    /// </summary>
    [DispId(10)]
    public virtual extern bool Enabled
    {
      [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    /// <summary>
    /// Delegate object raised when Selection changes. Like the other On* members, it can only be
    /// read.
    /// </summary>
    [DispId(11)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnSelectionChanged
    {
      [return:MarshalAs(UnmanagedType.Interface)]
      [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    /// <summary>
    /// Delegate object for the start of a drag. It pairs with OnEndMove.
    /// </summary>
    [DispId(12)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnStartMove
    {
      [return:MarshalAs(UnmanagedType.Interface)]
      [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    /// <summary>
    /// Delegate object for the end of a drag. It pairs with OnStartMove.
    /// </summary>
    [DispId(13)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnEndMove
    {
      [return:MarshalAs(UnmanagedType.Interface)]
      [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    /// <summary>
    /// Step size for rotations, as a double.
    /// </summary>
    [DispId(14)]
    public virtual extern double RotationIncrement
    {
      [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }
    /// <summary>
    /// Two plain int unit codes: one for the model data and one for the user's display. The order
    /// of the arguments matters.
    /// </summary>
    [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetLengthUnits([In] int cadUnits, [In] int userUnits);
  }

  #endregion

  #endregion

  #region WBPreferredListener

  /// <summary>
  /// An IUnknown-based interface, called through its vtable and not by DispId. The order of methods
  /// is the binding contract, and DispId has no effect here.
  /// </summary>
  [ComImport, Guid("8B476520-C6D9-498B-BB6B-A9DE6E6740BC"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IWBPreferredListener
  {
    /// <summary>
    /// whichButton and keyModifiers are plain ints, with modifiers combined from WBGfxModifierKeys.
    /// x and y are shorts, so coordinates must fit in -32768..32767. The callee fills answer and
    /// may return a dispatch object in pDispImpl. Both are out parameters and need no initial
    /// value.
    /// </summary>
    [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
    void WantExclusiveCall([In]int whichButton, [In]short x, [In]short y, [In]int keyModifiers, out int answer, [MarshalAs(UnmanagedType.IDispatch)]out object pDispImpl);
  }

  #endregion

  #region UseAcceleratedAnimationPref
  // -----------------------------------------------
  // Values of the accelerated animation preference
  // -----------------------------------------------

  public enum UseAcceleratedAnimationPref
  {
    /// <summary>
    /// These values are the choices for the preference enumGfxUseAcceleratedAnimationPref (40) in
    /// WBGfxPreferencesType.
    /// </summary>
    eUseAcceleratedAnimationPref_ProgramControlled    = 0,
    eUseAcceleratedAnimationPref_AlwaysUseStandard    = 1,
    eUseAcceleratedAnimationPref_AlwaysUseAccelerated = 2,
  }

  #endregion

  #region WBCDAttNode
  // -----------------------------------------------
  // Workbench.Gfx.Utility v3.0 Type Library - WBCompositeDisplay_Defines.h
  //
  // Edit -> Attachment Mode for AttJunction element
  // -----------------------------------------------

  public enum WBCDAttNode
  {
    /// <summary>
    /// Zero means no attachment mode. Any nonzero value here is a separate mode, not a flag.
    /// </summary>
    eWBCDAttNone = 0,
    eWBCDAttModal = 1,
  }
  #endregion

  #region WBCDChartGridOptions_
  // ---------------------------------------------
  // Workbench.Gfx.Utility v3.0 Type Library
  //
  // Chart options available in the Graph property
  // ---------------------------------------------
  public struct WBCDChartGridOptions_
  {
    /// <summary>
    /// Every member is a plain int and the struct has no explicit layout attribute, so the default
    /// sequential layout and the field order must match the native record.
    /// </summary>
    public int ChartScale;
    public int ChartGridlines;
    /// <summary>
    /// Holds WBGfxChartOptions bits ORed together. For example, eHideSteps|eVerticalBars = 2+8 =
    /// 10.
    /// </summary>
    public int ChartOptions;
    /// <summary>
    /// Holds WBGfxGridOptions bits ORed together. For example, eAllowDuplicates|eBlockEditLastRow =
    /// 2+4 = 6.
    /// </summary>
    public int GridOptions;
    public int HideColumnIndex;
    public int HideRowIndex;
  }

  #endregion

  #region WBCDDataChangeInfoType
  // ----------------------------------------------
  // Workbench.Gfx.Utility v3.0 Type Library
  //
  // Type of informatin for data changed event
  // ----------------------------------------------

  public enum WBCDDataChangeInfoType
  {
    /// <summary>
    /// The values are single bits, so a change can carry several kinds together. For example,
    /// Add|Paste = 1+8 = 9. Zero means no information.
    /// </summary>
    eWBCDDCINone = 0,

    eWBCDDCIAdd = 1,
    eWBCDDCIChangeExist = 2,
    eWBCDDCIChangeNew = 4,
    eWBCDDCIPaste = 8,
  }
  #endregion

  #region WBCDDataChangeInfo_
  // ----------------------------------------------
  // Workbench.Gfx.Utility v3.0 Type Library
  //
  // Provides information about data changed event
  // ----------------------------------------------
  public struct WBCDDataChangeInfo_
  {
    /// <summary>
    /// Holds WBCDDataChangeInfoType bits as a raw int. Test them with bitwise AND, not equality.
    /// </summary>
    public int WBCDDCI_type;

    public int WBCDDCI_row;
    public int WBCDDCI_column;

    /// <summary>
    /// The three doubles follow two ints, so the sequential layout inserts alignment padding. The
    /// field order must match the native record.
    /// </summary>
    public double                   WBCDDCI_indepValue;
    public double                   WBCDDCI_oldValue;
    public double                   WBCDDCI_newValue;

    /// <summary>
    /// Marshalled as a bare IUnknown. The managed side does no checking of its type.
    /// </summary>
    [MarshalAs(UnmanagedType.IUnknown)]
    public object                   WBCDDCI_pRes;
  }

  #endregion

  #region WBCDDataTypeInfo_
  // -----------------------------------------------
  // Workbench.Gfx.Utility v3.0 Type Library - WBCompositeDisplay_Defines.h
  //
  // Here is the information about
  // composite display data types
  //
  // Attention !!!
  //
  // Whenever you change anything in this Type Library,
  // corresponding changes (synchronization) must be done
  // in "CompositeDisplayDefines.h" with all related
  // implementation files !!!
  // -----------------------------------------------

  public enum WBCDDataTypeInfo_
  {
    /// <summary>
    /// These numbers are stored and exchanged as ints, so existing values must not be renumbered.
    /// New types belong at the end.
    /// </summary>
    eWBCDDTNone = 0,

    eWBCDDTMode = 1,
    eWBCDDTResult = 2,
    eWBCDDTProbe = 3,
    eWBCDDTAnalysis = 4,
    eWBCDDTLoad = 5,
    eWBCDDTLoadAccel = 6,
    eWBCDDTLoadRotation = 7,
    eWBCDDTLoadJCond = 8,
    eWBCDDTLoadOther = 9,
    eWBCDDTEnv = 10,
    eWBCDDTEnvChildren = 11,
    eWBCDDTOther = 12,
    eWBCDDTLoadBolt = 13,
    eWBCDDTAnalysisTimelineOnly = 14,
    eWBCDDTTestEnv = 15,
    eWBCDDTEmptyData = 16,
    eWBCDDTChartData = 17,
    eWBCDDTPSDLoad = 18,
    /// <summary>
    /// The number 19 stays reserved. Reusing it would make old data read as a different type.
    /// </summary>
    eWBCDDTPSDProbe = 19,	// NO SUPPORT !!! removed with Response.PSD
    eWBCDDTRSLoad = 20,
    eWBCDDTThickness = 21,
    eWBCDDTGeneralLoad = 22,
    eWBCDDTSkipTime = 23,
    eWBCDDTModeCampbell = 24,
    eWBCDDTExternalLoad = 25,
    eWBCDDTNonlinearStiffness = 26,
    eWBCDDTAnswerSet = 27,
    eWBCDDTNonlinearAdaptivity = 28,
    eWBCDDTBearing = 29,
    eWBCDDTResponsePSDTool = 30,
    eWBCDDTTopoConstraint = 31,
    eWBCDDTFatigueTool = 32,
    eWBCDDTElementControls = 33,
    eWBCDDTImportedLoad = 34,
    eWBCDDTImportedPlies = 35,
  }
  #endregion

  #region WBCDInfoIndex
  // ----------------------------------------------
  // Workbench.Gfx.Utility v3.0 Type Library
  //
  // Specification for Information array
  // ----------------------------------------------

  public enum WBCDInfoIndex
  {
    /// <summary>
    /// An index into an information array. eWBCDI_Count is the array length.
    /// </summary>
    eWBCDI_ClearStepSelection = 0,

    /// <summary>
    /// Must stay one more than the last index. Adding an index means raising it.
    /// </summary>
    eWBCDI_Count              = 1,
  }
  #endregion

  #region WBCDLineAttInfo_
  // -----------------------------------------------
  // Workbench.Gfx.Utility v3.0 Type Library - WBCompositeDisplay_Defines.h
  //
  // When you add new property here, don't forget
  // to update related definitions also in
  // the IWBCompositeDisplayLineAttInfo interface
  // !!!
  // -----------------------------------------------
  public struct WBCDLineAttInfo_
  {
    /// <summary>
    /// Four ints in sequential layout. Adding a field changes the size of the record that is passed
    /// across.
    /// </summary>
    public int WBCDL_LineWidth;
    public int WBCDL_Line2DStyle;
    public int WBCDL_PointStyle;
    public int WBCDL_PointSize;
  }

  #endregion

  #region WBCDMarkersInfo_
  // -----------------------------------------------
  // Workbench.Gfx.Utility v3.0 Type Library - WBCompositeDisplay_Defines.h
  //
  // When you add new property here, don't forget
  // to update related definitions also in
  // the IWBCompositeDisplayMarkersInfo interface
  // !!!
  // -----------------------------------------------
  public struct WBCDMarkersInfo_
  {
    public int WBCDM_Style;
    /// <summary>
    /// A 16-bit field between an int and a double. The sequential layout pads it before
    /// WBCDM_Value, so its width must match the native definition.
    /// </summary>
    public Int16 WBCDM_Fixed;
    public double WBCDM_Value;
    public int WBCDM_StyleMisc;
  }

  #endregion

  #region WBCDNodeDataStringStep_
  // -----------------------------------------------
  // Workbench.Gfx.Utility v3.0 Type Library
  //
  // String data type support
  // -----------------------------------------------
  public struct WBCDNodeDataStringStep_
  {
    /// <summary>
    /// The time of one step, paired with its text.
    /// </summary>
    public double dblTime;
    /// <summary>
    /// Marshalled as a BSTR, so the text crosses as a COM string that the marshaller allocates and
    /// frees.
    /// </summary>
    [MarshalAs(UnmanagedType.BStr)]
    public string bstStringStep;
  }

  #endregion

  #region WBCDNodeInfoDoubleIndex
  // -----------------------------------------------
  // Workbench.Gfx.Utility v3.0 Type Library
  //
  // Specification for Information Double array
  // -----------------------------------------------

  public enum WBCDNodeInfoDoubleIndex
  {
    //
    // Polar diagram - sizes
    // For now it does NOT have sense to add
    // any additional parameters/properties...
    //
    eWBCDNID_Polar_Viewport_XMin = 0,
    /// <summary>
    /// Indices 0..3 give the viewport as XMin, XMax, YMin, YMax, in that fixed order.
    /// </summary>
    eWBCDNID_Polar_Viewport_XMax = 1,

    eWBCDNID_Polar_Viewport_YMin = 2,
    eWBCDNID_Polar_Viewport_YMax = 3,

    /// <summary>
    /// The value range of the polar chart, at indices 4 and 5.
    /// </summary>
    eWBCDNID_Polar_RangeMin = 4,
    eWBCDNID_Polar_RangeMax = 5,

    /// <summary>
    /// A double slot used as a flag.
    /// </summary>
    eWBCDNID_Polar_LabelsInRadians = 6,

    eWBCDNID_ConstantLoad_InitialTemperature = 7,
    /// <summary>
    /// The length of the double information array: indices 0..7, so the Count is 8.
    /// </summary>
    eWBCDNIDbl_Count = 8,
  }
  #endregion

  #region WBCDNodeInfoIndex
  // -----------------------------------------------
  // Workbench.Gfx.Utility v3.0 Type Library
  //
  // Specification for Information array
  // -----------------------------------------------

  public enum WBCDNodeInfoIndex
  {
    //
    // eWBCDNI_Unit
    // Changes on the graph (if this property is index 1) are traslated
    // to the grid (if this property is index 2).
    //
    eWBCDNI_Unit                     = 0,

    //
    // eWBCDNI_DisplayTime
    // This is how TimelineTool::CD::DisplayTime works.  To support this in the plug-ins:
    //
    // 1) Add eWBCDNI_DisplayTime as a new data node property 
    // 2) In the plug-ins, when the TimelineTool::CD::DisplayTime property changes,
    //    for each data node call SetDataNodeInfoByIndex (eWBCDNI_DisplayTime
    //    and set it to 1 or 0 to show or hide time
    // 3) Now for Mode and Result data models, whenever you call 
    //    IWBCompositeTreeNode2.ShowAllSteps, and the last step will end up
    //    calling GetDataNodeInformationByIndex and honor the eWBCDNI_DisplayTime property
    //    you are returning and now the Time property is correctly applied
    //    to the Results objects
    // 4) For other solvers that don't use mode or result data,
    //    if you want to add the time property, call
    //    IWBCompositeTreeNodeSource3.PreShowAllSteps(timestep) and
    //    internally set a local variable, for instance bDisplayTimeinGraph = 1,
    //    then when you are replying to GetDataNodeInformationByIndex
    //    if the request is for eWBCDNI_DisplayTime answer with the local variable,
    //    so here when you enabled TimelineTool::CD::(Time) for a particular Load for
    //    instance, and you returned eWBCDNI_DisplayTime = 1, when framewalker
    //    requests to add a new point, internally like Result or Mode objects,
    //    you will call AddDataPointHonoringTimeProperty instead AddDataPoint and now the time
    //    is correctly represented.
    //
    eWBCDNI_DisplayTime              = 1,

    //
    // eWBCDNI_EmptyDataAnimated
    // If this property is set that means that node is Empty data node (for animation)
    //
    eWBCDNI_EmptyDataAnimated        = 2,

    //
    // eWBCDNI_PerColumnEdit
    //
    eWBCDNI_PerColumnEdit            = 3,

    //
    // eWBCDNI_ColumnVisibility
    //
    eWBCDNI_ColumnVisibility         = 4,

    //
    // eWBCDNI_IsVaryingLoad
    //
    eWBCDNI_IsVaryingLoad            = 5,

    //
    // eWBCDNI_IsDisplacement
    //
    eWBCDNI_IsDisplacement           = 6,

    //
    // eWBCDNI_IsGeneralChart
    //
    eWBCDNI_IsGeneralChart           = 7,

    //
    // eWBCDNI_CurvesAppearance
    // Used for node which has more curves on chart
    // (for instance Progress Variable data model)
    // These are biased value and state/number of entries
    // shown on the chart when "appear at peaks" chart option is selected.
    // If they are 0, "n highest peaks" is not used.
    //
    eWBCDNI_CurvesAppearance         = 8,

    //
    // eWBCDNI_CyclicType
    // Used for cyclic data models
    // CYCLIC_NONE    = 0;
    // CYCLIC_SINGLE  = 1;
    // CYCLIC_SYMMET  = 2;
    // CYCLIC_ASYMMET = 3;
    //
    eWBCDNI_CyclicType               = 9,

    //
    // eWBCDNI_CyclicModes
    //
    eWBCDNI_CyclicModes              = 10,

    //
    // eWBCDNI_Animating
    //
    eWBCDNI_Animating                = 11,

    //
    // eWBCDNI_IsOnPath
    //
    eWBCDNI_IsOnPath                 = 12,

    //
    // eWBCDNI_SourceLastMenu
    //
    eWBCDNI_SourceLastMenu           = 13,

    //
    // unused index: 14
    //

    //
    // eWBCDNI_UnitTimeIndependent
    //
    eWBCDNI_UnitTimeIndependent      = 15,

    //
    // eWBCDNI_MeshIdentifier
    //
    eWBCDNI_MeshIdentifier           = 16,

    //
    // eWBCDNI_TopoOptResult
    //
    eWBCDNI_TopoOptResult            = 17,

    //
    // eWBCDNI_IsStepDependentLoad
    //
    eWBCDNI_IsStepDependentLoad      = 18,

    //
    // eWBCDNI_StepDependentLoadInitialValue
    //
    eWBCDNI_StepDependentLoadInitialValue      = 19,

    //
    // eWBCDNI_StepSubstepData
    //
    eWBCDNI_StepSubstepData          = 20,

    //
    // eWBCDNI_NeedPolarChart
    //
    eWBCDNI_NeedPolarChart           = 21,

    //
    // eWBCDNI_SamplingPoints
    // To use with data nodes with points (Cyclic objects, for instance)
    //
    eWBCDNI_SamplingPoints           = 22,

    //
    // eWBCDNI_NeedWaterfallChart
    //
    eWBCDNI_NeedWaterfallChart       = 23,

    //
    // eWBCDNID_WaterfallRows
    // eWBCDNID_WaterfallCols
    // 
    eWBCDNID_WaterfallRows           = 24,
    /// <summary>
    /// Waterfall rows and columns sit at adjacent indices 24 and 25.
    /// </summary>
    eWBCDNID_WaterfallCols           = 25,

    //
    // eWBCDNI_WaterfallLegend
    // Waterfall chart has no legend
    //
    eWBCDNI_WaterfallLegend          = 26,
    
    //
    // eWBCDNI_DisplayStepsTextInTimeline
    // Info flag used for disabling additional text
    // after Analysis "Step x" text in the Timeline
    // 0 - disabled
    // 1 - enabled
    //
    eWBCDNI_DisplayStepsTextInTimeline = 27,

    //
    //  eWBCDNI_AMResult
    //  FEM specific
    //  When info returns ture the rectangle that stands for the result data
    //  in the composite data tree diagram will be narrow and gray 
    //  instead of wide and white.
    // 
    eWBCDNI_AMResult                   = 28,

	// 
	//  eWBCDNI_InverseSteps
	//  FEM specific
	//  Info indicating that the result is defined in inverse steps (Campbell diagrams)
	//
	eWBCDNI_InverseSteps               = 29,
	
	// 
	//  eWBCDNI_InverseSubsteps
	//  FEM specific
	//  Info indicating that the result is defined in inverse substeps (Campbell diagrams)
	//
	eWBCDNI_InverseSubsteps            = 30,
	
	// 
	//  eWBCDNI_HasNonCyclicLoading
	//  FEM specific
	//  Info to return to indicate that the result has a non cyclically-symmetric
	//  component to its loadings. Will allow Modal harmonic animations to display
	//  such a result loading correctly.
	//
	eWBCDNI_HasNonCyclicLoading        = 31,
	
	// 
	//  eWBCDNI_IsLoadTablNonCyclicIndep
	//  FEM specific
	//  Info to return to indicate that the load table defined is applicable to
	//  non-cyclic object i.e. like a load applied onto a non-cyclic symmetric
	//  part of a cyclic model.
	//
	eWBCDNI_IsLoadTablNonCyclicIndep   = 32,
	
	// 
	//  eWBCDNI_IsLoadComplexDefined
	//  FEM specific
	//  Info to return to indicate that the load is defined by ComplexComponents
	//  or ComplexGeometry (i.e. not ComplexNormalTo which is defined by reference)
	//
	eWBCDNI_IsLoadComplexDefined       = 33,
	
	// 
	//  eWBCDNI_IsMultistage
	//  FEM specific
	//  Info used in Modal module (for multistage Campbell diagram) to tell
	//  CD that ByStage is the last column in the Table Tool
	//
	eWBCDNI_IsMultistage               = 34,

	//
	// eWBCDNI_OnlyDblMaxSkipCurveDraw
	// Info used for DesignXplorer, 0 or 1, default 0, if it is 1,
	// then to skip curve draw only double maximum to reduce drawing time.
	//
	// Not working for Prebuilt CD even though NOT hide DblMax
	// because of unimplemented functionalities.
	//
	eWBCDNI_OnlyDblMaxSkipCurveDraw    = 35,
    //
    // Index counter, it must be last ald greater by one than last entry :)
    //
    eWBCDNI_Count = 36,
  }

  #endregion

  #region WBCDTreeElemID
  // -----------------------------------------------
  // Workbench.Gfx.Utility v3.0 Type Library
  //
  // Keys to access information about Modal objects
  // -----------------------------------------------
  public struct WBCDTreeElemID
  {
    public int WBCDTE_Id;
    public int WBCDTE_Comp;
  }

  #endregion

  #region WBCDUpdateSpecificType
  // ----------------------------------------------
  // Workbench.Gfx.Utility v3.0 Type Library
  //
  // Specific updates possible with BSetInfo
  // ----------------------------------------------

  public enum WBCDUpdateSpecificType
  {
    eUSNone                     = 0,
    eUSUpdCompPropStepControls  = 1,
    eUSUpdCompSetAnimationFrames = 2,
  }
  #endregion

  #region WBCellEventTypeGfx
  // -----------------------------------------------
  // Workbench.Gfx.Utility v3.0 Type Library
  //
  // WB grid object events notation declaration
  // -----------------------------------------------

  public enum WBCellEventTypeGfx
  {
    /// <summary>
    /// The event kinds for the grid, stored as values and not bits.
    /// </summary>
    enumAfterEditGfx   = 0,
    enumBeforeEditGfx  = 1,
    enumValidateGfx    = 2,
    enumConversionGfx  = 3,
  }

  #endregion

  #region WBCompositeDisplayDefaultCommandsGfx
  // -----------------------------------------------
  // Workbench.Gfx.Utility v3.0 Type Library
  //
  // Composite Tree commands enum
  //
  // IMPORTANT :
  // This must be synchronized with
  // CWBCompositeDisplayComponent::CommandType in
  // WBGfxCompositeDisplayComponent.cpp !!!
  // -----------------------------------------------

  public enum WBCompositeDisplayDefaultCommandsGfx
  {
    /// <summary>
    /// Per the header comment, these must keep the same numbers as the native command list.
    /// </summary>
    eCompositeDisplayDeleteGfx          = 0,
    eCompositeDisplaySelectAllGfx       = 1,
    eCompositeDisplayZoomFitGfx         = 2,
    eCompositeDisplayZoomRangeGfx       = 3,
  }

  #endregion

  #region WBCompositeDisplayEventTypeGfx
  // -----------------------------------------------
  // Workbench.Gfx.Utility v3.0 Type Library
  //
  // Composite Tree event types enum
  //
  // IMPORTANT :
  // This must be synchronized with 
  // CWBCompositeDisplayComponent::CDETypes in
  // WBGfxCompositeDisplayComponent.cpp !!!
  // -----------------------------------------------

  public enum WBCompositeDisplayEventTypeGfx
  {
    /// <summary>
    /// Per the header comment, these must keep the same numbers as the native event list.
    /// Unsupported values still hold their slots.
    /// </summary>
    enumGridSelectionChanged           = 0,
    enumGridFixedSelectionChanged      = 1,	// NO SUPPORT !!!
    enumChartSelectionChanged          = 2,
    enumDiagramSelectionChanged        = 3,
    enumGridDataChanged                = 4,

    enumCursorChanged                  = 5,
    enumCellAfterEdit                  = 6,
    enumCellBeforeEdit                 = 7,
    enumCellValidate                   = 8,

    enumChartStepEvent                 = 9,	// NO SUPPORT... yet !!!
  }

  #endregion

  #region WBCompositeDisplayMenuCommand
  // -----------------------------------------------
  // Workbench.Gfx.Utility v3.0 Type Library
  //
  // Composite Display Menu commands enum
  // -----------------------------------------------

  public enum WBCompositeDisplayMenuCommand
  {
    /// <summary>
    /// Used together with a scope from WBCompositeDisplayMenuCommandScope.
    /// </summary>
    eCompositeDisplayAdd               = 0x0,
    eCompositeDisplayDelete            = 0x1,
  }

  #endregion

  #region WBCompositeDisplayMenuCommandScope
  // -----------------------------------------------
  // Workbench.Gfx.Utility v3.0 Type Library
  //
  // Composite Display Menu commands scope
  // -----------------------------------------------

  public enum WBCompositeDisplayMenuCommandScope
  {
    /// <summary>
    /// Range, All and Array all equal 0x1, so a switch can match only one of them and Enum.ToString
    /// may return any of the three names. Only Point (0) can be told apart.
    /// </summary>
    eCompositeDisplayPoint             = 0x0,
    eCompositeDisplayRange             = 0x1,
    //
    // Next two have to be the same !!!
    //
    eCompositeDisplayAll               = 0x1,
    eCompositeDisplayArray             = 0x1,
  }

  #endregion

  #region WBCompositeNodeColumnDisplay
  // -----------------------------------------------
  // Workbench.Gfx.Utility v3.0 Type Library
  //
  // Data Columns Display behaviour
  // -----------------------------------------------

  public enum WBCompositeNodeColumnDisplay
  {
    /// <summary>
    /// The values are selectors and are not combined.
    /// </summary>
    eCompositeNodeColumnShowAll                   = 0,
    eCompositeNodeColumnOnlyFirst                 = 1,
    eCompositeNodeColumnExcludeFirst              = 2,
    eCompositeNodeColumnPickEveryFourth           = 3,
    eCompositeNodeColumnPickEveryFourthExcludingFirst = 4,
    eCompositeNodeColumnOnlyThird                 = 5,
    eCompositeNodeColumnPickEveryFourthExcludingFirstThree = 6,
    eCompositeNodeColumnExcludeFirstThree         = 7,
    eCompositeNodeColumnComplexExcludeFirst       = 8,
    eCompositeNodeColumnOnlySecond                = 9,
  }

  #endregion

  #region WBGfxChartOptions
  // ----------------------------------------------
  // Workbench.Gfx.Utility v2.0 Type Library
  //
  // Chart options available in the Properties Tree
  // ----------------------------------------------

  public enum WBGfxChartOptions
  {
    /// <summary>
    /// Single bits ORed into WBCDChartGridOptions_.ChartOptions. For example,
    /// eShowPointsHeader|eThickFirstCurve = 1+32 = 33.
    /// </summary>
    eShowPointsHeader          = 1,
    eHideSteps                 = 2,
    eDiscreteNumbersOnXAxis    = 4,
    eVerticalBars              = 8,
    eHideRightBorderData       = 16,
    eThickFirstCurve           = 32,
  }

  #endregion

  #region WBGfxCursorModeIndex
  // -----------------------------------------------
  // Workbench.Gfx.Utility v2.0 Type Library - WBGfxUtility.h
  //
  // When the cursor changes, the GfxViewerSite will fire the OnJumpToCursor event,
  // along with an index into the cursor array. To this value the index returned
  // by IWBDefaultCursor must be added in order for a valid location if the cursor map -
  // in locationNS::cursorMap[] and visualization::wbCursorMap[] - to be used.

  public enum WBGfxCursorModeIndex
  {
    /// <summary>
    /// These are offsets. Add the base index from IWBDefaultCursor to get an entry in the cursor
    /// map. For example, with a base of 100, ePan_Index gives 101.
    /// </summary>
    eDefault_Index              = 0,
    ePan_Index                  = 1,
    eZoom_Index                 = 2,
    eRotate_Index               = 3,
    eBoxZoom_Index              = 4,
    eYaw_Index                  = 5,
    ePitch_Index                = 6,
    eRoll_Index                 = 7,
    ePart_Index                 = 8,
    eSurface_Index              = 9,
    eCylinder_Index             = 10,
    eEdge_Index                 = 11,
    eXPlus_Index                = 12,
    eYPlus_Index                = 13,
    eZPlus_Index                = 14,
    eXMinus_Index               = 15,
    eYMinus_Index               = 16,
    eZMinus_Index               = 17,
    eIso_Index                  = 18,
    eVertex_Index               = 19,
    eCutplane_Index             = 20,
    eDragPlane_Index            = 21,
    eLabel_Index                = 22,
    eDirection_Index            = 23,
    eIDC_X_Index                = 24,
    eIDC_Y_Index                = 25,
    eIDC_Z_Index                = 26,
    eBody_Index                 = 27,
    e2DLine_Index               = 28,
    e2DPoint_Index              = 29,
    eCrsCros_Index              = 30,
    eCurZPSmall_Index           = 31,
    eCursBig_Index              = 32,
    eCursor1_Index              = 33,
    eCursorD_Index              = 34,
    eCursorR_Index              = 35,
    eCursorS_Index              = 36,
    eCursorU_Index              = 37,
    eDragging_Index             = 38,
    eHand_Index                 = 39,
    eHyperlink_Index            = 40,
    eLinebody_Index             = 41,
    eLineEdge_Index             = 42,
    eNoDragging_Index           = 43,
    eOther_Index                = 44,
    ePtRotate_Index             = 45,
    eSelectNext_Index           = 46,
    eSelectRotationPt_Index     = 47,
    eSheetBody_Index            = 48,
    eSketchCoin_Index           = 49,
    eSketchHoriz_Index          = 50,
    eSketching_Index            = 51,
    eSketchTang_Index           = 52,
    eSketchVert_Index           = 53,
    eSpot_Index                 = 54,
    eWaitCursor_Index           = 55,
    ePtRotateSelect_Index       = 56,
    ePanSelect_Index            = 57,
    ePitchSelect_Index          = 58,
    eRollSelect_Index           = 59,
    eRotateSelect_Index         = 60,
    eYawSelect_Index            = 61,
    eZoomSelect_Index           = 62,
    eBoxSelect_Index            = 63,
    eXAxis_Index                = 64,
    eYAxis_Index                = 65,
    eZAxis_Index                = 66,
    eOrigin_Index               = 67,
    eSizeAll_Index              = 68,
    eSizeNS_Index               = 69,
    eSizeWE_Index               = 70,
    eNode_Index                 = 71,
    eElement_Index              = 72,
    eElementFace_Index          = 73,
  }

  #endregion

  #region WBGfxDragAction
  // -----------------------------------------------
  // Workbench.Gfx.Utility v2.0 Type Library - WBGfxUtility.h
  //
  // An enumeration to define the type of mouse drag operation
  // -----------------------------------------------

  public enum WBGfxDragAction
  {
    /// <summary>
    /// Per its comment, pitch no longer has its own value and is included in Rotate.
    /// </summary>
    enumGfxDragActionRotate            = 0, //no longer differentiate between rotate and pitch.
    enumGfxDragActionPan               = 1,
    enumGfxDragActionZoom              = 2,
    enumGfxDragActionBoxZoom           = 3,
    enumGfxDragActionNone              = 4,
    enumGfxDragActionUndefined         = 5,
  }

  #endregion

  #region WBGfxDragMode
  // -----------------------------------------------
  // Workbench.Gfx.Utility v2.0 Type Library - WBGfxUtility.h
  //
  // An enumeration to define the state of the cursor manipulation.
  // -----------------------------------------------

  public enum WBGfxDragMode
  {
    /// <summary>
    /// 0x1..0x8 and 0x200000, 0x400000 and 0x800000 are single bits. 0x500000, 0x600000 and
    /// 0x700000 overlap those bits: 0x600000 = CutPlane|DragCutPlane. Compare these modes with
    /// equality.
    /// </summary>
    enumGfxDragNone                = 0,
    enumGfxPan                     = 0x1,
    enumGfxZoom                    = 0x2,
    enumGfxRotate                  = 0x4,
    enumGfxZoomWindow              = 0x8,
    enumGfxCutPlane                = 0x200000,
    enumGfxDragCutPlane            = 0x400000,
    enumGfxDragIsoSurface          = 0x500000,
    enumGfxRunCutPlane             = 0x600000,
    enumGfxDragRunCutPlane         = 0x700000,
    enumGfxGizmo                   = 0x800000,
  }

  #endregion

  #region WBGfxDraw2dType
  // -----------------------------------------------
  // Workbench.Gfx.Utility v2.0 Type Library - WBGfxUtility.h
  //
  // Defines types for drawing 2D objects in graphics screen.
  // -----------------------------------------------

  public enum WBGfxDraw2dType
  {
    /// <summary>
    /// Zero means unknown. The values are kinds, not bits.
    /// </summary>
    enumGfxUnknownDraw                 = 0,
    enumGfxRotateDraw                  = 1,
    enumGfxRulerDraw                   = 2,
    enumGfxLegendDraw                  = 3,
    enumGfxNoLegendDraw                = 4,
    enumGfxMultiPickDraw               = 5,
  }

  #endregion

  #region WBGfxGizmoMode
  // -----------------------------------------------
  // Workbench.Gfx.Utility v2.0 Type Library - WBGfxUtility.h
  //
  // An enumeration to define the state of the gizmo.
  // -----------------------------------------------

  public enum WBGfxGizmoMode
  {
    /// <summary>
    /// Zero, the default, means fully interactive.
    /// </summary>
    eFullInteractive            = 0,
    eInformational              = 1,
    eWaitingForInput            = 2,
    eCoordinateSystem           = 3,
    eCoordinateSystemHot        = 4,
  }

  #endregion

  #region WBGfxGridOptions
  // -----------------------------------------------
  // Workbench.Gfx.Utility v2.0 Type Library
  //
  // Grid options available in the Properties Tree
  // -----------------------------------------------
  public enum WBGfxGridOptions
  {
    /// <summary>
    /// Single-bit values meant to be ORed into WBCDChartGridOptions_.GridOptions. For example,
    /// eShowNotApplicable|eColumnRO2 = 16+32 = 48.
    /// </summary>
    eAllowValSmallerThanMinim  = 1,
    eAllowDuplicates           = 2,
    eBlockEditLastRow          = 4,
    eCheckMode4thColumn        = 8,
    eShowNotApplicable         = 16,
    eColumnRO2                 = 32,
    eInterpFirstRowAsInitialTemperature = 64,
    eInterpFirstDepVarFirstRowAsZero       = 128,
    eInterpSecondDepVarFirstRowAsZero      = 256,
    eInterpThirdDepVarFirstRowAsZero       = 512,
    eInterpForthDepVarFirstRowAsZero       = 1024,
    eInterpFifthDepVarFirstRowAsZero       = 2048,
    eInterpSixthDepVarFirstRowAsZero       = 4096,
  }

  #endregion

  #region WBGfxLineBodyThickness
  // -----------------------------------------------
  // Workbench.Gfx.Utility v2.0 Type Library - WBGfxUtility.h
  //
  // The thickness of line body objects.
  // -----------------------------------------------

  public enum WBGfxLineBodyThickness
  {
    eWBGfxLineBodyThickness_Thin       = 0,
    /// <summary>
    /// 5 is not the next value after 0, so test the values by name and not by order.
    /// </summary>
    eWBGfxLineBodyThickness_Thick      = 5,   // Do not use 1 in this enumeration because 
                                              // Thin objcets may already be selected.
  }

  #endregion

  #region WBGfxModifierKeys
  // -----------------------------------------------
  // Workbench.Gfx.Utility v2.0 Type Library - WBGfxUtility.h
  //
  // Modifier Keys. Should be compatible with Windows or.
  // -----------------------------------------------

  public enum WBGfxModifierKeys
  {
    /// <summary>
    /// Single-bit values combined with OR. For example, Shift|Ctrl = 0x1|0x2 = 3. Test them with
    /// bitwise AND.
    /// </summary>
    eWBGfxKeyShift                     = 0x1,
    eWBGfxKeyCtrl                      = 0x2,
    eWBGfxKeyAlt                       = 0x4,
  }

  #endregion

  #region WBGfxPickMode
  // -----------------------------------------------
  // Workbench.Gfx.Utility v2.0 Type Library - WBGfxUtility.h
  // -----------------------------------------------

  //
  // An enumeration to define the mode of picking.
  // Gfx contains the current pick mode.
  //

  public enum WBGfxPickMode
  {
    /// <summary>
    /// The low values up to 0x20 are single bits. 0x40 and 0x80 are bits as well, but the later
    /// entries are not: 0x70 = 0x40|0x20|0x10 overlaps three bits, and 0x90..0x96 are plain codes
    /// that share the 0x80 and 0x10 bits. For those entries, compare with equality and not with bit
    /// tests or HasFlag.
    /// </summary>
    enumGfxPickModeOff                 = 0,
    enumGfxPickModeOn                  = 0x1,
    enumGfxPickModeNext                = 0x2,
    enumGfxPickModeVector              = 0x4,
    enumGfxPickModeAxis                = 0x8,
    enumGfxPickModeProbe               = 0x10,
    enumGfxPickModeLabel               = 0x20,
    enumGfxPickModeFEARayMode          = 0x40,
    /// <summary>
    /// The value is 0x40|0x20|0x10, so a bit test for FEARayMode, Label or Probe also matches this
    /// mode.
    /// </summary>
    enumGfxPickModeBoxMode             = 0x70,	// FE DEPENDENT !!! Obsolete ???
    enumGfxPickModeFEABoxMode          = 0x80,
    enumGfxPickModeFEABoxVolumeMode    = 0x90,
    enumGfxPickModeFEACircleMode       = 0x91,
    enumGfxPickModeFEAPolygonMode      = 0x92,
    enumGfxPickModeFEALassoMode        = 0x93,
    enumGfxPickModeFEAPointProbe       = 0x94,
    enumGfxPickModeFEAUniformGrid      = 0x95,
    enumGfxPickModeFEALassoExteriorMode = 0x96,
  }

  #endregion

  #region WBGfxPickingFilter
  // -----------------------------------------------
  // Workbench.Gfx.Utility v2.0 Type Library - WBGfxUtility.h
  //
  // An enumeration to define the filter for picking type.
  // -----------------------------------------------

  public enum WBGfxPickingFilter
  {
    /// <summary>
    /// Body, Face, Edge and Vertex are single bits (1, 2, 4, 8).
    /// </summary>
    enumGfxPickingFilterBody           = 1,
    enumGfxPickingFilterFace           = 2,
    enumGfxPickingFilterEdge           = 4,
    enumGfxPickingFilterVertex         = 8,
    /// <summary>
    /// 22 = 16+4+2, the Face and Edge bits plus 16, and it does not include the Body bit. A test
    /// with &amp; enumGfxPickingFilterFace is therefore true for this value.
    /// </summary>
    enumGfxPickingFilterBodyTransparency = 22,
  }

  #endregion

  #region WBGfxPredefinedView
  // -----------------------------------------------
  // Workbench.Gfx.Utility v2.0 Type Library - WBGfxUtility.h
  //
  // An enumeration to define predefined view.
  // -----------------------------------------------

  public enum WBGfxPredefinedView
  {
    /// <summary>
    /// The six axis views and Iso are fixed orientations. Fit and LookAt come after them.
    /// </summary>
    enumGfxFront                   = 0,
    enumGfxBack                    = 1,
    enumGfxRight                   = 2,
    enumGfxLeft                    = 3,
    enumGfxTop                     = 4,
    enumGfxBottom                  = 5,
    enumGfxIso                     = 6,
    enumGfxFit                     = 7,
    enumGfxLookAt                  = 8,
  }

  #endregion

  #region WBGfxPreferencesType
  // -----------------------------------------------
  // Workbench.Gfx.Utility v2.0 Type Library - WBGfxUtility.h
  // -----------------------------------------------

  //
  // An enumeration to define the preferences type.
  //

  public enum WBGfxPreferencesType
  {
    /// <summary>
    /// Each value selects one preference. They are indices, not bits, and must not be renumbered.
    /// </summary>
    enumGfxSolidBackgroundStyle        = 0,
    enumGfxSolidBackgroundColor        = 1,
    enumGfxSolidBackgroundColor2       = 2,
    enumGfxSharedEdgeColor             = 3,
    enumGfxUnsharedEdgeColor           = 4,
    enumGfxMeshEdgeColor               = 5,
    enumGfxSolidTextColor              = 6,
    enumGfxMouseLeftBtnAction          = 7,
    enumGfxMouseMiddleBtnAction        = 8,
    enumGfxMouseRightBtnAction         = 9,
    enumGfxMouseShiftLeftBtnAction     = 10,
    enumGfxMouseShiftMiddleBtnAction   = 11,
    enumGfxMouseShiftRightBtnAction    = 12,
    enumGfxMouseControlLeftBtnAction   = 13,
    enumGfxMouseControlMiddleBtnAction = 14,
    enumGfxMouseControlRightBtnAction  = 15,
    enumGfxMouseControlWheelAction     = 16,
    enumGfxDynamic_Viewing             = 17,
    enumGfxSpaceBall                   = 18,
    enumGfxExtend_Selection_Angle_Limit= 19,
    enumGfxSig_Digits                  = 20,
    enumGfxShow_Beta_Options           = 21,
    enumGfxOmit_Text                   = 22,
    enumGfxShowMinAnnotation           = 23,
    enumGfxShowMaxAnnotation           = 24,
    enumGfxContourOption               = 25,
    enumGfxEdgeOption                  = 26,
    enumGfxPNG                         = 27,
    enumGfxParts_With_Contact_Transparency = 28,
    enumGfxParts_Without_Contact_Transparency = 29,
    enumGfxAnalysisType                = 30,
    enumGfxMouseControlShiftLeftBtnAction = 31,
    enumGfxSharedZeroEdgeColor         = 32,
    enumGfxShared3EdgeColor            = 33,
    enumGfxShared4EdgeColor            = 34,
    enumGfxEdgeThickness               = 35,
    enumGfxFlat_Contour_Tolerance      = 36,
    enumGfxMouse_Rotation_Mode         = 37,
    enumGfxShow_Coupled_Physics        = 38,
    enumGfxFlexibleProbesEnabled       = 39,
    enumGfxUseAcceleratedAnimationPref = 40,
	/// <summary>
	/// Added at the end so that earlier indices keep their numbers.
	/// </summary>
	enumGfxShowNodeIdInSnapProbeLabel  = 41,
	enumGfxForceWhiteLightForResults   = 42,
  }

  #endregion

  #region WBGfxRotateViewMode
  // -----------------------------------------------
  // Workbench.Gfx.Utility v2.0 Type Library - WBGfxUtility.h
  //
  // Rotations Mode used by IWBDraw2dRotate.
  // They imitate the keyboard function key modifiers used by the Editor.
  // -----------------------------------------------

  public enum WBGfxRotateViewMode
  {
    /// <summary>
    /// Zero is free rotation. The others lock rotation to a single axis.
    /// </summary>
    eRotateFreely              = 0,
    eRotatePitch               = 1,
    eRotateYaw                 = 2,
    eRotateRoll                = 3,
  }

  #endregion

  #region WBGfxSelection
  // -----------------------------------------------
  // Workbench.Gfx.Utility v2.0 Type Library - WBGfxUtility.h
  //
  // An enumeration of the valid Gizmo parts returned from GetDegreeOfFreedomFromScreen().
  // (Positive values are parts, negative ones are NON_PART, etc.)
  // -----------------------------------------------

  public enum WBGfxSelection
  {
    /// <summary>
    /// Parts are numbered from 0 and -1 means none, so checking for &gt;= 0 is a test for a real
    /// part.
    /// </summary>
    eNoSelection               = (-1),
    eX                         = 0,
    eY                         = 1,
    eZ                         = 2,
    eRotXY                     = 3,
    eRotYZ                     = 4,
    eRotXZ                     = 5,
    ePlaneXY                   = 6,
    ePlaneXZ                   = 7,
    ePlaneYZ                   = 8,
    /// <summary>
    /// The negative axis directions come after the plane parts, at 9..11. They are not grouped with
    /// eX..eZ.
    /// </summary>
    eXNEG                      = 9,
    eYNEG                      = 10,
    eZNEG                      = 11,
    /// <summary>
    /// eCenter is the highest part index.
    /// </summary>
    eCenter                    = 12,
  }

    #endregion

  #region WBGfxSetInfoFlags
  // -----------------------------------------------
  // Workbench.Gfx.Utility v2.0 Type Library - WBGfxUtility.h
  //
  // These are general flag indexes used with SetInfo and GetInfo.
  // -----------------------------------------------

  public enum WBGfxSetInfoFlags
  {
    /// <summary>
    /// Indices for SetInfo/GetInfo, not bits. New flags go at the end.
    /// </summary>
    eTriadSetView              = 0,
    ePreferencesChanged        = 1,
    eLegendColorModeChanged    = 2,
    eMeshVisiblityChanged      = 3,
    eMaxAnnotationsChanged     = 4,
    eSlicePlaneCreated         = 5,
    eFEAnnotationColorChanged  = 6,
    eRotationStyleChanged      = 7,
    eMaxLabelsInLegendChanged  = 8,
    eShellExpansionEdgeAngle   = 9,
    eLineBodyThickness         = 10,
    eMeshFailedColorChanged    = 11,
    eMeshObsoleteColorChanged  = 12,
    eElemFaceFloodSelect       = 13,
    eNumLocalMinMaxProbesChanged = 14,
    eProbeLineColor            = 15,
    eGeomHighlightColor        = 16,
    eGfxPerformanceOptions     = 17,
    eLegendShowHideDateTime    = 18,
    eLegendOrientation         = 19,
    eLegendMinMaxOnBar         = 20,
    eLegendDeformationScaleFactor = 21,
    eGfxLevelOfDetail          = 22,
    eMeshTranslucency          = 23,
    eSpotWeldBodyTranslucency  = 24,
    eFreeTypeFontName			= 25,
    eFreeTypeFontSize			= 26,
    eFreeTypeFontStyle			= 27,
    eProbeFontColor				= 28,
    eMaximumFaceAngle			= 29,
    /// <summary>
    /// Both this entry and enumGfxShowNodeIdInSnapProbeLabel in WBGfxPreferencesType exist, with
    /// different numbers (30 and 41).
    /// </summary>
    eShowNodeIdInSnapProbeLabel = 30,
  }

  #endregion

  #region WBGfxSettingsType
  // -----------------------------------------------
  // Workbench.Gfx.Utility v2.0 Type Library - WBGfxUtility.h
  // -----------------------------------------------
  //
  // Definition of the selections. These numbers are compared to the above GfxPreferenceTypes,
  // and anything above 7 is treated as an absolute definition.
  //
  
  public enum WBGfxSettingsType
  {
    /// <summary>
    /// Per the header comment, values above 7 are treated as absolute definitions rather than being
    /// compared with preference types.
    /// </summary>
    enumGfxUnknownSettings             = 0,
    enumGfxRotationalCenter            = 1,
    enumGfxAnimating                   = 2,
    enumGfxRulerUnitSystem             = 3,
    enumGfxLegendUnitSystem            = 4,
    enumGfxLegendEvents                = 5,
    enumGfxWindowEvents                = 6,
    enumGfxAnnoMoveEvents              = 7,
    /// <summary>
    /// The gizmo locks start at 4096 (0x1000), well above 7. Planes are 4096..4098, vectors
    /// 4099..4101 and arcs 4102..4104.
    /// </summary>
    enumGfxGizmoLockXYPLANE            = 4096,
    enumGfxGizmoLockYZPLANE            = 4097,
    enumGfxGizmoLockZXPLANE            = 4098,
    enumGfxGizmoLockXVECTOR            = 4099,
    enumGfxGizmoLockYVECTOR            = 4100,
    enumGfxGizmoLockZVECTOR            = 4101,
    enumGfxGizmoLockXYARC              = 4102,
    enumGfxGizmoLockYZARC              = 4103,
    enumGfxGizmoLockZXARC              = 4104,
  }
  #endregion

  #region WBGfxToolType
  // -----------------------------------------------
  // Workbench.Gfx.Utility v2.0 Type Library
  // -----------------------------------------------

  public enum WBGfxToolType
  {
    /// <summary>
    /// The values through 4 are sequential. 8 and 16 skip ahead, so the range is not continuous.
    /// </summary>
    enumGfxUnknownTool         = 0,
    enumGfxSliceTool           = 1,
    enumGfxIsoSurfaceTool      = 2,
    enumGfxFEASelectionTool    = 3,
    enumGfxProbeTool           = 4,
    enumGfxGenericTool         = 8,
    enumGfxRunCutPlaneTool     = 16,
  }

  #endregion

  #region WBLoadComplexDefineBy
  // -----------------------------------------------
  // Workbench.Gfx.Utility v2.0 Type Library
  //
  // Currently supported only for FrameWalker ...
  // -----------------------------------------------
  //
  public enum WBLoadComplexDefineBy
  {
    /// <summary>
    /// Zero means the load is not complex. The other values match the ComplexComponents,
    /// ComplexGeometry and ComplexNormalTo cases named in WBCDNodeInfoIndex.
    /// </summary>
    eWBLoadBy_NoComplex           = 0,
    eWBLoadBy_ComplexComponents   = 1,
    eWBLoadBy_ComplexGeometry     = 2,
    eWBLoadBy_ComplexNormalTo     = 3,
  }

  #endregion

  #region WBeditorTypeGfx
  // -----------------------------------------------
  // Workbench.Gfx.Utility v2.0 Type Library - WBGfxUtility.h
  //
  // Values representing the various types of editors available for the grid
  // -----------------------------------------------

  public enum WBeditorTypeGfx
  {
    eDoubleEditorGfx           = 0,
    eStepEditorGfx             = 1,
    eTransientEditorGfx        = 2,
  }

  #endregion
}
