/*
 * Exposes a COM object to managed code as a class whose members have no managed bodies: each
 * extern member is routed by the runtime to the COM object this Guid identifies, and strings cross
 * as BSTRs. The public members give general tree properties such as ID, Name, child and property
 * counts and update state. They also give result queries keyed by mode, structure and DOF indexes,
 * QC values by index, and animation calls. The same tree properties are implemented again,
 * explicitly, for IAQWAObjectCommonHelper with matching DispIds. The class holds no managed state;
 * every value is read from or written to the COM object.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
  /// <summary>
  /// ComImport with this Guid makes a managed new create the COM object registered under that
  /// CLSID, FCanCreate marks the coclass as creatable, and ClassInterfaceType.None means no class
  /// interface is generated for this type.
  /// </summary>
  [ComImport]
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [Guid("CCD1DCAD-2ACD-41F2-85A5-E52E14FA2798")]
  public class _AQWAResultsStabilityEigenModesClass : IAQWAResultsStabilityEigenModes, IAQWAObjectCommonHelper
  {
    /// <summary>
    /// These DispId values mirror those on the explicit IAQWAObjectCommonHelper members further
    /// down, so both entries describe the same COM member; keep the two in step when editing
    /// either.
    /// </summary>
    [DispId(51)]
    public virtual extern uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(51)] get; }

    [DispId(52)]
    public virtual extern KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(52)] get; }

    /// <summary>
    /// The getter returns and the setter takes a BSTR, and a null managed string is marshaled as a
    /// null BSTR.
    /// </summary>
    [DispId(1)]
    public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(64)]
    public virtual extern bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(64)] get; }

    [DispId(63)]
    public virtual extern string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(63)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(5)]
    public virtual extern string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(6)]
    public virtual extern string Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    /// <summary>
    /// Settable here, while the IAQWAObjectCommonHelper view of Image is get-only, so code holding
    /// only the interface type cannot change it.
    /// </summary>
    [DispId(53)]
    public virtual extern string Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(54)]
    public virtual extern string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(54)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(55)]
    public virtual extern int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(55)] get; }

    [DispId(56)]
    public virtual extern int PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(56)] get; }

    /// <summary>
    /// pDisp is marshaled as an IDispatch pointer, so the object passed must support IDispatch;
    /// dispid is a plain int that no managed code checks.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(59)]
    public virtual extern void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

    [DispId(4)]
    public virtual extern KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }

    [DispId(7)]
    public virtual extern bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }

    [DispId(60)]
    public virtual extern KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; }

    [DispId(61)]
    public virtual extern bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(61)] get; }

    [DispId(62)]
    public virtual extern bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(62)] get; }

    /// <summary>
    /// The get_ prefix and argument mark a parameterized property accessor, which C# can only
    /// express as a method; get_UnitType and get_Children follow the same pattern.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(8)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string get_ParamNameByDispid([In] int dispid);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    public virtual extern KAQWAType get_UnitType([In] int dispid);

    /// <summary>
    /// The result arrives as a VARIANT converted to object, so callers must test or cast it; i is
    /// not compared with ChildrenCount in managed code.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(57)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object get_Children([In] int i);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(81)]
    public virtual extern void ClearResults();

    [DispId(100)]
    public virtual extern bool UseAdvancedOptions { [MethodImpl(MethodImplOptions.InternalCall), DispId(100)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(100)] [param: In] set; }

    /// <summary>
    /// Plain doubles with no managed validation; this class enforces no order between ScanStartFreq
    /// and ScanEndFreq and no range on either.
    /// </summary>
    [DispId(101)]
    public virtual extern double ScanStartFreq { [MethodImpl(MethodImplOptions.InternalCall), DispId(101)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(101)] [param: In] set; }

    [DispId(102)]
    public virtual extern double ScanEndFreq { [MethodImpl(MethodImplOptions.InternalCall), DispId(102)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(102)] [param: In] set; }

    [DispId(103)]
    public virtual extern double ScanRelativePrecision { [MethodImpl(MethodImplOptions.InternalCall), DispId(103)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(103)] [param: In] set; }

    /// <summary>
    /// Read-only here, as is NumberOfScanningPoints, so neither count can be set through this
    /// class.
    /// </summary>
    [DispId(121)]
    public virtual extern uint MaxNumberOfScanningPoints { [MethodImpl(MethodImplOptions.InternalCall), DispId(121)] get; }

    [DispId(118)]
    public virtual extern uint NumberOfScanningPoints { [MethodImpl(MethodImplOptions.InternalCall), DispId(118)] get; }

    [DispId(117)]
    public virtual extern bool UseLinearizedStiffness { [MethodImpl(MethodImplOptions.InternalCall), DispId(117)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(117)] [param: In] set; }

    [DispId(104)]
    public virtual extern uint NumberOfStructures { [MethodImpl(MethodImplOptions.InternalCall), DispId(104)] get; }

    /// <summary>
    /// Index parameters in this class are uint, so a negative index cannot be passed directly; an
    /// int variable holding -1, cast in an unchecked context, becomes 4294967295 instead of raising
    /// an error.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(105)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string GetStructureName([In] uint StructIdx);

    /// <summary>
    /// No managed code checks any ModeIdx against this count before a call reaches the COM object.
    /// </summary>
    [DispId(106)]
    public virtual extern uint NumberOfModes { [MethodImpl(MethodImplOptions.InternalCall), DispId(106)] get; }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(107)]
    public virtual extern double GetModeFrequency([In] uint ModeIdx);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(122)]
    public virtual extern double GetModePeriod([In] uint ModeIdx);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(108)]
    public virtual extern double GetModeDamping([In] uint ModeIdx);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(119)]
    public virtual extern bool GetModeStability([In] uint ModeIdx);

    /// <summary>
    /// Takes three indexes in the order mode, structure, DOF; GetModePhase and
    /// GetModeAmplitudeColor use the same order, and because all three are uint a swapped argument
    /// still compiles.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(109)]
    public virtual extern double GetModeAmplitude([In] uint ModeIdx, [In] uint Struct, [In] uint DOF);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(110)]
    public virtual extern double GetModePhase([In] uint ModeIdx, [In] uint Struct, [In] uint DOF);

    [DispId(111)]
    public virtual extern uint NumberOfIteration { [MethodImpl(MethodImplOptions.InternalCall), DispId(111)] get; }

    /// <summary>
    /// Idx is not checked here; NumberOfIteration sits beside it, but nothing in this class ties
    /// the two together.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(112)]
    public virtual extern double GetQCFrequency([In] uint Idx);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(113)]
    public virtual extern double GetQCDistance([In] uint Idx);

    /// <summary>
    /// Returns nothing, so with the default signature handling a failure HRESULT from the COM call
    /// surfaces only as an exception.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(114)]
    public virtual extern void Animate([In] uint Mode);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(115)]
    public virtual extern void StopAnimation();

    /// <summary>
    /// Returns the plot data as one BSTR whose layout is set by the COM object; nothing here parses
    /// it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(116)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string GetDataToPlot();

    /// <summary>
    /// Returns a string rather than a numeric value, using the same three-index order as
    /// GetModeAmplitude.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(120)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string GetModeAmplitudeColor([In] uint ModeIdx, [In] uint Struct, [In] uint DOF);

    /// <summary>
    /// Explicit IAQWAObjectCommonHelper implementations, reachable only through a reference typed
    /// as that interface; each repeats the DispId of its public counterpart above.
    /// </summary>
    [DispId(51)]
    extern uint IAQWAObjectCommonHelper.ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(51)] get; }

    [DispId(52)]
    extern KAQWAClassID IAQWAObjectCommonHelper.Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(52)] get; }

    [DispId(1)]
    extern string IAQWAObjectCommonHelper.Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(64)]
    extern bool IAQWAObjectCommonHelper.IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(64)] get; }

    /// <summary>
    /// IsLinked, Visibility and ParentID carry no DispId attribute, unlike the members around them,
    /// and are public virtual members, not explicit implementations.
    /// </summary>
    public virtual extern bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(63)]
    extern string IAQWAObjectCommonHelper.LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(63)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(5)]
    extern string IAQWAObjectCommonHelper.NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(6)]
    extern string IAQWAObjectCommonHelper.Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(53)]
    extern string IAQWAObjectCommonHelper.Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(54)]
    extern string IAQWAObjectCommonHelper.SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(54)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(55)]
    extern int IAQWAObjectCommonHelper.ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(55)] get; }

    [DispId(56)]
    extern int IAQWAObjectCommonHelper.PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(56)] get; }

    /// <summary>
    /// The getter is declared to return a BSTR, while the setter parameter has no MarshalAs and
    /// uses the default string marshaling for the call.
    /// </summary>
    public virtual extern string Visibility { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    /// <summary>
    /// Same signature and DispId as the public ButtonPress, so the IDispatch rule for pDisp holds
    /// on this path too.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(59)]
    extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

    [DispId(4)]
    extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }

    [DispId(7)]
    extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }

    [DispId(60)]
    extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; }

    [DispId(61)]
    extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(61)] get; }

    [DispId(62)]
    extern bool IAQWAObjectCommonHelper.IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(62)] get; }

    /// <summary>
    /// Read-only uint with no setter, so it can be read but not changed through this class.
    /// </summary>
    public virtual extern uint ParentID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  }
}
