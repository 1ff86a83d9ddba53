/*
 * Declares a COM-imported class in which every member is extern, so the runtime forwards each
 * property access and method call to a COM object and no logic runs in managed code. Each accessor
 * and method carries a dispatch identifier, and strings cross the boundary as BSTRs. Most
 * properties come in parallel sets numbered 1 to 4, plus a set suffixed S. Each set holds
 * structure, type, subtype, component, direction, frequency and position values, alongside
 * read-only numeric ranges. A second block repeats the common members as explicit
 * IAQWAObjectCommonHelper implementations with matching dispatch identifiers.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using Melmedex.Common.Interop.WBGraphUtility;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so COM sees only the
    /// implemented interfaces. ComImport together with the Guid makes constructing this type create
    /// and wrap the COM object registered under that class identifier. TypeLibType value 2 is the
    /// FCanCreate flag.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("84a5db0b-9605-4182-8a41-698e36d8eb2d")]
    [ComImport]
    [TypeLibType((short)2)]
    public class _AQWAResultsHydrodynamicGraphsClass : IAQWAResultsHydrodynamicGraphs, IAQWAObjectCommonHelper
    {
      /// <summary>
      /// Every read calls into the COM object, because this class has no backing fields. Repeated
      /// reads cross the COM boundary each time rather than returning a cached value. The explicit
      /// IAQWAObjectCommonHelper.ID further down carries the same DispId, 51.
      /// </summary>
      [DispId(51)]
      public virtual extern uint ID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(51)] get; }

      /// <summary>
      /// Read-only enum value supplied by the COM object. No setter is declared, so it cannot be
      /// changed through this class.
      /// </summary>
      [DispId(52)]
      public virtual extern KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(52)] get; }

      /// <summary>
      /// Both accessors marshal the string as a BSTR. The setter hands the value straight to the
      /// COM object, and that object alone decides how a null or empty name is treated and whether
      /// it rejects the value.
      /// </summary>
      [DispId(1)]
      public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

      [DispId(64)]
      public virtual extern bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(64)] get; }

      [DispId(65)]
      public virtual extern bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(65)] get; }

      /// <summary>
      /// Only a getter is declared. The value comes back as a BSTR that the interop layer converts
      /// to a managed string.
      /// </summary>
      [DispId(63)]
      public virtual extern string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(63)] [return: MarshalAs(UnmanagedType.BStr)] get; }

      [DispId(5)]
      public virtual extern string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

      /// <summary>
      /// Read-write BSTR stored by the COM object. This class keeps no copy, so a value read back
      /// reflects the COM side's state, not what was last assigned here.
      /// </summary>
      [DispId(6)]
      public virtual extern string Hash { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

      /// <summary>
      /// Writable through this public property. The IAQWAObjectCommonHelper copy with the same
      /// DispId 53 further down declares only a getter, so code holding the object as that
      /// interface cannot set it.
      /// </summary>
      [DispId(53)]
      public virtual extern string Image { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(53)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(53)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

      [DispId(54)]
      public virtual extern string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(54)] [return: MarshalAs(UnmanagedType.BStr)] get; }

      /// <summary>
      /// Count reported by the COM object, to be used with get_Children. The valid index range for
      /// get_Children is decided by the COM object, so read this count before indexing.
      /// </summary>
      [DispId(55)]
      public virtual extern int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(55)] get; }

      [DispId(56)]
      public virtual extern int PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(56)] get; }

      /// <summary>
      /// The second argument is marshalled as an IDispatch pointer, so a managed object passed here
      /// must be exposable to COM through IDispatch. The int parameter is named dispid, like the
      /// DispId numbers used throughout this class.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(59)]
      public virtual extern void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

      /// <summary>
      /// Read-write enum. Assigning it is a COM call, so any failure the COM object reports
      /// surfaces as an exception from the interop layer at the assignment.
      /// </summary>
      [DispId(4)]
      public virtual extern KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [param: In] set; }

      [DispId(7)]
      public virtual extern bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] [param: In] set; }

      /// <summary>
      /// Written as a get_-prefixed method because the value takes an argument, which a C# property
      /// cannot. The int is named dispid, the same kind of number as the DispId attributes here,
      /// for example 102 on Structure1. The result returns as a BSTR.
      /// </summary>
      [DispId(8)]
      [return: MarshalAs(UnmanagedType.BStr)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern string get_ParamNameByDispid([In] int dispid);

      /// <summary>
      /// Same argument shape as get_ParamNameByDispid, but it returns a KAQWAType enum instead of a
      /// string.
      /// </summary>
      [DispId(9)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern KAQWAType get_UnitType([In] int dispid);

      /// <summary>
      /// Read-only state enum. Like the other getters, it is fetched live from the COM object on
      /// each access.
      /// </summary>
      [DispId(60)]
      public virtual extern KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(60)] get; }

      [DispId(61)]
      public virtual extern bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(61)] get; }

      [DispId(62)]
      public virtual extern bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(62)] get; }

      /// <summary>
      /// UnmanagedType.Struct on an object return means a VARIANT. The caller gets whatever the
      /// VARIANT holds and must test or cast it. The int index is checked only by the COM object,
      /// and ChildrenCount gives the count to stay within.
      /// </summary>
      [return: MarshalAs(UnmanagedType.Struct)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(57)]
      public virtual extern object get_Children([In] int i);

      /// <summary>
      /// Takes and returns nothing. A failing HRESULT from the COM object is turned into an
      /// exception by the interop layer, because PreserveSig is not set.
      /// </summary>
      [DispId(81)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void ClearResults();

      /// <summary>
      /// The enum type comes from the WBGraphUtility namespace imported at the top. It is the only
      /// member here that uses a type from that namespace.
      /// </summary>
      [DispId(125)]
      public virtual extern WBGraphType GraphType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(125)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(125)] [param: In] set; }

      /// <summary>
      /// Read-write enum. Its DispId, 100, is the lowest of the numbers in the graph-specific
      /// range, which runs up to 222.
      /// </summary>
      [DispId(100)]
      public virtual extern KAQWAFreqOrPeriod FreqOrPeriod { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(100)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(100)] [param: In] set; }

      /// <summary>
      /// Set 1 begins here. The DispIds for Structure, Type, SubType, Component and Direction step
      /// by 5 per set: Structure1 is 102, Type1 103, SubType1 104, Component1 105 and Direction1
      /// 106. Structure2 is therefore 102 + 5 = 107, Structure3 is 112 and Structure4 is 117.
      /// </summary>
      [DispId(102)]
      public virtual extern uint Structure1 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(102)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(102)] [param: In] set; }

      /// <summary>
      /// Spectrum and SubDirection use their own consecutive blocks, 197 to 200 and 201 to 204 for
      /// sets 1 to 4. Spectrum1 is therefore 197 and SubDirection1 is 201. Set S declares neither.
      /// </summary>
      [DispId(197)]
      public virtual extern uint Spectrum1 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(197)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(197)] [param: In] set; }

      [DispId(201)]
      public virtual extern uint SubDirection1 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(201)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(201)] [param: In] set; }

      /// <summary>
      /// Type, SubType and Component are enums, while Structure, Direction and Frequency are plain
      /// uints. Whatever those numbers refer to is resolved by the COM object.
      /// </summary>
      [DispId(103)]
      public virtual extern KAQWAHDFType Type1 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(103)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(103)] [param: In] set; }

      [DispId(104)]
      public virtual extern KAQWAHDFSubType SubType1 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(104)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(104)] [param: In] set; }

      [DispId(105)]
      public virtual extern KAQWAHDFComponent Component1 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(105)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(105)] [param: In] set; }

      /// <summary>
      /// Direction is a uint even though Type, SubType and Component beside it are enums. Values
      /// outside what the COM object accepts are rejected there, not here.
      /// </summary>
      [DispId(106)]
      public virtual extern uint Direction1 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(106)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(106)] [param: In] set; }

      /// <summary>
      /// Frequency for sets 1 to 4 takes 157 to 160, one per set. FrequencyS sits apart at 101.
      /// </summary>
      [DispId(157)]
      public virtual extern uint Frequency1 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(157)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(157)] [param: In] set; }

      /// <summary>
      /// Each set's range values have getters only and are produced by the COM object. Their
      /// DispIds step by 4 per set: MinX1 is 135, MaxX1 136, MinZ1 137 and MaxZ1 138. MinX2 is 135
      /// + 4 = 139, and the block ends at MaxZ4 = 150.
      /// </summary>
      [DispId(135)]
      public virtual extern double MinX1 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(135)] get; }

      [DispId(136)]
      public virtual extern double MaxX1 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(136)] get; }

      [DispId(137)]
      public virtual extern double MinZ1 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(137)] get; }

      [DispId(138)]
      public virtual extern double MaxZ1 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(138)] get; }

      /// <summary>
      /// Set 2 mirrors set 1 member for member. Each DispId must match the COM object's dispatch
      /// table: take set 1's number and add 5 for the strided block, 1 for Spectrum, SubDirection
      /// and Frequency, or 4 for the ranges. For example, Direction2 = 106 + 5 = 111 and Spectrum2
      /// = 198.
      /// </summary>
      [DispId(107)]
      public virtual extern uint Structure2 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(107)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(107)] [param: In] set; }

      [DispId(198)]
      public virtual extern uint Spectrum2 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(198)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(198)] [param: In] set; }

      [DispId(202)]
      public virtual extern uint SubDirection2 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(202)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(202)] [param: In] set; }

      [DispId(108)]
      public virtual extern KAQWAHDFType Type2 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(108)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(108)] [param: In] set; }

      [DispId(109)]
      public virtual extern KAQWAHDFSubType SubType2 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(109)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(109)] [param: In] set; }

      [DispId(110)]
      public virtual extern KAQWAHDFComponent Component2 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(110)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(110)] [param: In] set; }

      [DispId(111)]
      public virtual extern uint Direction2 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(111)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(111)] [param: In] set; }

      [DispId(158)]
      public virtual extern uint Frequency2 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(158)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(158)] [param: In] set; }

      [DispId(139)]
      public virtual extern double MinX2 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(139)] get; }

      [DispId(140)]
      public virtual extern double MaxX2 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(140)] get; }

      [DispId(141)]
      public virtual extern double MinZ2 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(141)] get; }

      [DispId(142)]
      public virtual extern double MaxZ2 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(142)] get; }

      /// <summary>
      /// Set 3 follows the same pattern. Structure3 = 102 + 2 × 5 = 112, Spectrum3 = 197 + 2 = 199,
      /// Frequency3 = 157 + 2 = 159 and MinX3 = 135 + 2 × 4 = 143.
      /// </summary>
      [DispId(112)]
      public virtual extern uint Structure3 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(112)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(112)] [param: In] set; }

      [DispId(199)]
      public virtual extern uint Spectrum3 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(199)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(199)] [param: In] set; }

      [DispId(203)]
      public virtual extern uint SubDirection3 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(203)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(203)] [param: In] set; }

      [DispId(113)]
      public virtual extern KAQWAHDFType Type3 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(113)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(113)] [param: In] set; }

      [DispId(114)]
      public virtual extern KAQWAHDFSubType SubType3 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(114)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(114)] [param: In] set; }

      [DispId(115)]
      public virtual extern KAQWAHDFComponent Component3 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(115)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(115)] [param: In] set; }

      [DispId(116)]
      public virtual extern uint Direction3 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(116)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(116)] [param: In] set; }

      [DispId(159)]
      public virtual extern uint Frequency3 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(159)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(159)] [param: In] set; }

      [DispId(143)]
      public virtual extern double MinX3 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(143)] get; }

      [DispId(144)]
      public virtual extern double MaxX3 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(144)] get; }

      [DispId(145)]
      public virtual extern double MinZ3 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(145)] get; }

      [DispId(146)]
      public virtual extern double MaxZ3 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(146)] get; }

      /// <summary>
      /// Set 4 closes each numbered block. Structure4 is 117, Spectrum4 200, SubDirection4 204,
      /// Frequency4 160 and MaxZ4 150.
      /// </summary>
      [DispId(117)]
      public virtual extern uint Structure4 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(117)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(117)] [param: In] set; }

      [DispId(200)]
      public virtual extern uint Spectrum4 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(200)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(200)] [param: In] set; }

      [DispId(204)]
      public virtual extern uint SubDirection4 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(204)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(204)] [param: In] set; }

      [DispId(118)]
      public virtual extern KAQWAHDFType Type4 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(118)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(118)] [param: In] set; }

      [DispId(119)]
      public virtual extern KAQWAHDFSubType SubType4 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(119)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(119)] [param: In] set; }

      [DispId(120)]
      public virtual extern KAQWAHDFComponent Component4 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(120)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(120)] [param: In] set; }

      [DispId(121)]
      public virtual extern uint Direction4 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(121)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(121)] [param: In] set; }

      [DispId(160)]
      public virtual extern uint Frequency4 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(160)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(160)] [param: In] set; }

      [DispId(147)]
      public virtual extern double MinX4 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(147)] get; }

      [DispId(148)]
      public virtual extern double MaxX4 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(148)] get; }

      [DispId(149)]
      public virtual extern double MinZ4 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(149)] get; }

      [DispId(150)]
      public virtual extern double MaxZ4 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(150)] get; }

      /// <summary>
      /// Set S takes 127 to 131 for Structure through Direction, continuing the stride-5 pattern
      /// one slot after set 4. It has no Spectrum or SubDirection, and it alone exposes a Y range.
      /// </summary>
      [DispId(127)]
      public virtual extern uint StructureS { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(127)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(127)] [param: In] set; }

      [DispId(128)]
      public virtual extern KAQWAHDFType TypeS { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(128)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(128)] [param: In] set; }

      [DispId(129)]
      public virtual extern KAQWAHDFSubType SubTypeS { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(129)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(129)] [param: In] set; }

      [DispId(130)]
      public virtual extern KAQWAHDFComponent ComponentS { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(130)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(130)] [param: In] set; }

      [DispId(131)]
      public virtual extern uint DirectionS { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(131)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(131)] [param: In] set; }

      /// <summary>
      /// FrequencyS is at DispId 101, outside the 157-to-160 block used by sets 1 to 4.
      /// </summary>
      [DispId(101)]
      public virtual extern uint FrequencyS { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(101)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(101)] [param: In] set; }

      /// <summary>
      /// The six range getters for set S run from 151 to 156. MinYS and MaxYS sit between the X and
      /// Z pairs, so the S block is two entries longer than the four-entry blocks of the numbered
      /// sets.
      /// </summary>
      [DispId(151)]
      public virtual extern double MinXS { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(151)] get; }

      [DispId(152)]
      public virtual extern double MaxXS { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(152)] get; }

      [DispId(153)]
      public virtual extern double MinYS { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(153)] get; }

      [DispId(154)]
      public virtual extern double MaxYS { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(154)] get; }

      [DispId(155)]
      public virtual extern double MinZS { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(155)] get; }

      [DispId(156)]
      public virtual extern double MaxZS { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(156)] get; }

      /// <summary>
      /// Read-write enums; ResultBasis3D below is the matching three-dimensional one. Like every
      /// setter here, assigning one sends the value straight to the COM object.
      /// </summary>
      [DispId(161)]
      public virtual extern KAQWAHDFResultBasis2D ResultBasis2D { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(161)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(161)] [param: In] set; }

      [DispId(162)]
      public virtual extern KAQWAHDFResultBasis3D ResultBasis3D { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(162)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(162)] [param: In] set; }

      /// <summary>
      /// Takes and returns nothing, so any effect is seen only through the COM object's state.
      /// Nothing on the managed side tracks whether it has been called.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(133)]
      public virtual extern void SetupTable();

      /// <summary>
      /// Nothing in this class enforces an order between SetupTable and CloseTable. Whatever
      /// sequencing the COM object expects is not checked on the managed side.
      /// </summary>
      [DispId(134)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void CloseTable();

      /// <summary>
      /// A read-write BSTR. Whether the file is written when this is set, or by another call, is
      /// decided by the COM object.
      /// </summary>
      [DispId(212)]
      public virtual extern string ExportCSVFileName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(212)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(212)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

      /// <summary>
      /// A parameterless COM call. Any problem it reports arrives as an exception, not as a return
      /// value.
      /// </summary>
      [DispId(163)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void StateCheck();

      /// <summary>
      /// Positions are doubles for sets 1 to 4 and S at consecutive DispIds 164 to 168. PositionS
      /// is therefore 164 + 4 = 168.
      /// </summary>
      [DispId(164)]
      public virtual extern double Position1 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(164)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(164)] [param: In] set; }

      [DispId(165)]
      public virtual extern double Position2 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(165)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(165)] [param: In] set; }

      [DispId(166)]
      public virtual extern double Position3 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(166)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(166)] [param: In] set; }

      [DispId(167)]
      public virtual extern double Position4 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(167)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(167)] [param: In] set; }

      [DispId(168)]
      public virtual extern double PositionS { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(168)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(168)] [param: In] set; }

      /// <summary>
      /// Connection and CableSection exist only for sets 1 to 4, and their DispIds interleave:
      /// Connection n is 187 + 2n and CableSection n is 188 + 2n. For example, Connection3 = 193
      /// and CableSection3 = 194.
      /// </summary>
      [DispId(189)]
      public virtual extern uint Connection1 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(189)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(189)] [param: In] set; }

      [DispId(191)]
      public virtual extern uint Connection2 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(191)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(191)] [param: In] set; }

      [DispId(193)]
      public virtual extern uint Connection3 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(193)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(193)] [param: In] set; }

      [DispId(195)]
      public virtual extern uint Connection4 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(195)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(195)] [param: In] set; }

      /// <summary>
      /// CableSection1 takes 190, the odd-numbered slot after Connection1's 189. It is a uint, like
      /// the Connection values.
      /// </summary>
      [DispId(190)]
      public virtual extern uint CableSection1 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(190)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(190)] [param: In] set; }

      [DispId(192)]
      public virtual extern uint CableSection2 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(192)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(192)] [param: In] set; }

      [DispId(194)]
      public virtual extern uint CableSection3 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(194)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(194)] [param: In] set; }

      [DispId(196)]
      public virtual extern uint CableSection4 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(196)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(196)] [param: In] set; }

      /// <summary>
      /// Box and CalcPos values travel as BSTR strings, not doubles, and any parsing is left to the
      /// COM object. Each set takes three consecutive DispIds starting at 169, so set n starts at
      /// 169 + 3(n − 1). BoxMin4 is therefore 178, and BoxMinS is 181 as the fifth slot.
      /// </summary>
      [DispId(169)]
      public virtual extern string BoxMin1 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(169)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(169)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

      [DispId(170)]
      public virtual extern string BoxMax1 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(170)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(170)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

      [DispId(171)]
      public virtual extern string CalcPos1 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(171)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(171)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

      /// <summary>
      /// Set 2's trio is BoxMin2 at 172, BoxMax2 at 173 and CalcPos2 at 174.
      /// </summary>
      [DispId(172)]
      public virtual extern string BoxMin2 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(172)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(172)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

      [DispId(173)]
      public virtual extern string BoxMax2 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(173)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(173)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

      [DispId(174)]
      public virtual extern string CalcPos2 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(174)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(174)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

      [DispId(175)]
      public virtual extern string BoxMin3 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(175)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(175)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

      [DispId(176)]
      public virtual extern string BoxMax3 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(176)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(176)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

      [DispId(177)]
      public virtual extern string CalcPos3 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(177)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(177)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

      [DispId(178)]
      public virtual extern string BoxMin4 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(178)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(178)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

      [DispId(179)]
      public virtual extern string BoxMax4 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(179)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(179)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

      [DispId(180)]
      public virtual extern string CalcPos4 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(180)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(180)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

      /// <summary>
      /// Set S completes the run at 181 to 183, so it is the only trio after set 4's 178 to 180.
      /// </summary>
      [DispId(181)]
      public virtual extern string BoxMinS { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(181)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(181)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

      [DispId(182)]
      public virtual extern string BoxMaxS { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(182)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(182)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

      [DispId(183)]
      public virtual extern string CalcPosS { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(183)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(183)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

      /// <summary>
      /// ReferencePoint takes 213 to 217 for sets 1 to 4 and S, one per set, in that order.
      /// </summary>
      [DispId(213)]
      public virtual extern uint ReferencePoint1 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(213)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(213)] [param: In] set; }

      [DispId(214)]
      public virtual extern uint ReferencePoint2 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(214)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(214)] [param: In] set; }

      [DispId(215)]
      public virtual extern uint ReferencePoint3 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(215)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(215)] [param: In] set; }

      [DispId(216)]
      public virtual extern uint ReferencePoint4 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(216)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(216)] [param: In] set; }

      [DispId(217)]
      public virtual extern uint ReferencePointS { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(217)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(217)] [param: In] set; }

      /// <summary>
      /// RelativeTo follows directly at 218 to 222, in the same set order as ReferencePoint.
      /// RelativeToS is therefore 218 + 4 = 222.
      /// </summary>
      [DispId(218)]
      public virtual extern uint RelativeTo1 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(218)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(218)] [param: In] set; }

      [DispId(219)]
      public virtual extern uint RelativeTo2 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(219)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(219)] [param: In] set; }

      [DispId(220)]
      public virtual extern uint RelativeTo3 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(220)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(220)] [param: In] set; }

      [DispId(221)]
      public virtual extern uint RelativeTo4 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(221)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(221)] [param: In] set; }

      [DispId(222)]
      public virtual extern uint RelativeToS { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(222)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(222)] [param: In] set; }

      /// <summary>
      /// From here on, most members are explicit IAQWAObjectCommonHelper implementations. A call
      /// through an IAQWAObjectCommonHelper reference lands on these rather than on the public
      /// virtual members above. Each pair shares a DispId, 51 here, so both routes name the same
      /// dispatch member. These copies are not virtual.
      /// </summary>
      [DispId(51)]
      extern uint IAQWAObjectCommonHelper.ID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(51)] get; }

      [DispId(52)]
      extern KAQWAClassID IAQWAObjectCommonHelper.Class { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(52)] get; }

      /// <summary>
      /// Same DispId 1 and the same BSTR marshalling as the public Name. A value set through either
      /// route is held only by the COM object.
      /// </summary>
      [DispId(1)]
      extern string IAQWAObjectCommonHelper.Name { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

      [DispId(64)]
      extern bool IAQWAObjectCommonHelper.IsPropagated { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(64)] get; }

      [DispId(65)]
      extern bool IAQWAObjectCommonHelper.IsLinked { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(65)] get; }

      [DispId(63)]
      extern string IAQWAObjectCommonHelper.LinkedItemName { [DispId(63)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

      [DispId(5)]
      extern string IAQWAObjectCommonHelper.NameSuffix { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

      [DispId(6)]
      extern string IAQWAObjectCommonHelper.Hash { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

      /// <summary>
      /// Unlike the public Image, this interface copy has no setter. Assigning Image through an
      /// IAQWAObjectCommonHelper reference is therefore not possible, even though the object
      /// accepts it through the class.
      /// </summary>
      [DispId(53)]
      extern string IAQWAObjectCommonHelper.Image { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(53)] [return: MarshalAs(UnmanagedType.BStr)] get; }

      [DispId(54)]
      extern string IAQWAObjectCommonHelper.SelectedImage { [DispId(54)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

      [DispId(55)]
      extern int IAQWAObjectCommonHelper.ChildrenCount { [DispId(55)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

      [DispId(56)]
      extern int IAQWAObjectCommonHelper.PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(56)] get; }

      /// <summary>
      /// Visibility is declared on the class itself rather than as an explicit interface copy.
      /// Unlike the members around it, it has no DispId attribute.
      /// </summary>
      public virtual extern string Visibility { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

      /// <summary>
      /// Explicit copy of ButtonPress at DispId 59, with the same IDispatch marshalling for pDisp
      /// as the public method.
      /// </summary>
      [DispId(59)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

      [DispId(4)]
      extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [param: In] set; }

      [DispId(7)]
      extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] [param: In] set; }

      /// <summary>
      /// Read-only copy of UptoDateState at DispId 60. It returns the same KAQWAIconState the
      /// public getter reads.
      /// </summary>
      [DispId(60)]
      extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(60)] get; }

      [DispId(61)]
      extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(61)] get; }

      [DispId(62)]
      extern bool IAQWAObjectCommonHelper.IsHiddenFromTree { [DispId(62)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

      /// <summary>
      /// Read-only and public. Like Visibility, it is declared without a DispId attribute or an
      /// explicit interface copy, and it reads the value from the COM object on each access.
      /// </summary>
      public virtual extern uint ParentID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
