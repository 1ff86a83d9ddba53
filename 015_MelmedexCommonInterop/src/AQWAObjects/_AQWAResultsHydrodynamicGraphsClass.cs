/*
 * Wraps a COM class that exposes hydrodynamic graph results. Constructing it with new asks COM to
 * create the object identified by the class GUID. Every member is an extern stub, so the runtime
 * forwards each call to that object and no logic runs in managed code. The public members cover
 * common tree-item state, graph and table control, and read-only range values in numbered Min/Max,
 * Initial and Final sets. A second block of explicit members re-exposes IAQWAObjectCommonHelper
 * with the same dispatch ids. Call order, valid values and failure behaviour are all decided by
 * the COM object, and a failing HRESULT reaches the caller as an exception raised by the runtime.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// ComImport together with the Guid makes new call into COM (CoCreateInstance) with that CLSID
    /// instead of building a managed object. ClassInterfaceType.None means no class interface is
    /// generated, so the object is used through the interfaces it implements. FCanCreate marks the
    /// type as creatable. The class declares no fields, so all state lives in the COM object.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("84a5db0b-9605-4182-8a41-698e36d8eb2d")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _AQWAResultsHydrodynamicGraphsClass : IAQWAResultsHydrodynamicGraphs, IAQWAObjectCommonHelper
    {
        /// <summary>
        /// Read-only identifier returned as a uint. Its DispId 11 is repeated on the explicit
        /// IAQWAObjectCommonHelper.ID further down. Both declarations must keep the same id so
        /// early-bound and late-bound callers reach the same member.
        /// </summary>
        [DispId(11)]
        public virtual extern uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }

        /// <summary>
        /// Returns a KAQWAClassID enum value, which crosses the COM boundary as its underlying
        /// integer.
        /// </summary>
        [DispId(12)]
        public virtual extern KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }

        /// <summary>
        /// Read/write string marshalled as a BSTR both ways. For the getter, the marshaller turns
        /// the returned BSTR into a managed string and frees the BSTR. For the setter, In means the
        /// value is only passed to COM and is not copied back.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Read-only flag; bool in a COM signature is marshalled as VARIANT_BOOL by default, so any
        /// nonzero value from COM reads as true.
        /// </summary>
        [DispId(24)]
        public virtual extern bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] get; }

        /// <summary>
        /// Read-only flag. Nothing in this class ties it to LinkedItemName, so reading that name
        /// does not check this flag first.
        /// </summary>
        [DispId(25)]
        public virtual extern bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] get; }

        /// <summary>
        /// Read-only BSTR name. What it holds when the item is not linked, empty or null, is up to
        /// the COM object.
        /// </summary>
        [DispId(23)]
        public virtual extern string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)][return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Read/write BSTR, marshalled in the same way as Name, under its own dispatch id 5.
        /// </summary>
        [DispId(5)]
        public virtual extern string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Read/write BSTR under dispatch id 6. Any format or uniqueness rule for the value is
        /// enforced, if at all, by the COM object.
        /// </summary>
        [DispId(6)]
        public virtual extern string Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Read/write BSTR on the public class. The explicit interface version below has only a
        /// getter, so the setter is reachable only through a class-typed reference.
        /// </summary>
        [DispId(13)]
        public virtual extern string Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Read-only BSTR, separate from Image and with its own dispatch id 14.
        /// </summary>
        [DispId(14)]
        public virtual extern string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)][return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Read-only count of children as the COM object reports it. Use it with get_Children,
        /// which takes an index.
        /// </summary>
        [DispId(15)]
        public virtual extern int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }

        /// <summary>
        /// Takes a dispatch id and an object marshalled as an IDispatch pointer. A managed object
        /// passed here is wrapped so COM can call it through IDispatch, and null goes across as a
        /// null interface pointer. What happens for an unknown dispid is decided by COM.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern void ButtonPress([In] int dispid, [In] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Read/write KAQWAUpdateType enum; the setter's In means the value only travels into COM.
        /// </summary>
        [DispId(4)]
        public virtual extern KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)][param: In] set; }

        /// <summary>
        /// Read/write flag, marshalled as VARIANT_BOOL like the other bool members.
        /// </summary>
        [DispId(7)]
        public virtual extern bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)][param: In] set; }

        /// <summary>
        /// Method form of an indexed getter. It takes the dispatch id of another member and returns
        /// a BSTR name for it. Which ids are accepted, and the result for an unknown one, are
        /// decided by COM.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);

        /// <summary>
        /// Takes the same kind of dispatch-id key as get_ParamNameByDispid but returns a KAQWAType
        /// enum value instead of a name.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern KAQWAType get_UnitType([In] int dispid);

        /// <summary>
        /// Read-only KAQWAIconState enum value, dispatch id 20.
        /// </summary>
        [DispId(20)]
        public virtual extern KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }

        /// <summary>
        /// Read-only flag, dispatch id 21.
        /// </summary>
        [DispId(21)]
        public virtual extern bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] get; }

        /// <summary>
        /// Read-only flag, dispatch id 22.
        /// </summary>
        [DispId(22)]
        public virtual extern bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] get; }

        /// <summary>
        /// Returns the child at index i as an object marshalled from a VARIANT
        /// (UnmanagedType.Struct). The caller must test or cast the result, and an interface
        /// pointer inside arrives as a runtime wrapper. Index bounds are checked, if at all, by
        /// COM, and ChildrenCount gives the count it reports.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Children([In] int i);

        /// <summary>
        /// Takes no arguments and returns nothing. Whether it resets the range values below is not
        /// visible from this declaration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        public virtual extern void ClearResults();

        /// <summary>
        /// Read/write flag under dispatch id 267, the highest id in this class.
        /// </summary>
        [DispId(267)]
        public virtual extern bool DoShowTable { [MethodImpl(MethodImplOptions.InternalCall), DispId(267)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(267)][param: In] set; }

        /// <summary>
        /// Read/write enum taken from the WBGraphUtility namespace. The name is written fully
        /// qualified so it resolves to that namespace's type from here.
        /// </summary>
        [DispId(103)]
        public virtual extern Melmedex.Common.Interop.WBGraphUtility.WBGraphType GraphType { [MethodImpl(MethodImplOptions.InternalCall), DispId(103)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(103)][param: In] set; }

        /// <summary>
        /// The numbered sets hold four read-only doubles each: MinX, MaxX, MinZ, MaxZ. Sets 1 to 4
        /// use consecutive ids from 135, so set n starts at 135 + 4(n-1). For example, set 4 starts
        /// at 147 and ends with MaxZ4 at 150.
        /// </summary>
        [DispId(135)]
        public virtual extern double MinX1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(135)] get; }

        [DispId(136)]
        public virtual extern double MaxX1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(136)] get; }

        [DispId(137)]
        public virtual extern double MinZ1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(137)] get; }

        [DispId(138)]
        public virtual extern double MaxZ1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(138)] get; }

        /// <summary>
        /// Set 2 occupies ids 139 to 142, following set 1 without a gap.
        /// </summary>
        [DispId(139)]
        public virtual extern double MinX2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(139)] get; }

        [DispId(140)]
        public virtual extern double MaxX2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(140)] get; }

        [DispId(141)]
        public virtual extern double MinZ2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(141)] get; }

        [DispId(142)]
        public virtual extern double MaxZ2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(142)] get; }

        [DispId(143)]
        public virtual extern double MinX3 { [MethodImpl(MethodImplOptions.InternalCall), DispId(143)] get; }

        [DispId(144)]
        public virtual extern double MaxX3 { [MethodImpl(MethodImplOptions.InternalCall), DispId(144)] get; }

        [DispId(145)]
        public virtual extern double MinZ3 { [MethodImpl(MethodImplOptions.InternalCall), DispId(145)] get; }

        [DispId(146)]
        public virtual extern double MaxZ3 { [MethodImpl(MethodImplOptions.InternalCall), DispId(146)] get; }

        [DispId(147)]
        public virtual extern double MinX4 { [MethodImpl(MethodImplOptions.InternalCall), DispId(147)] get; }

        [DispId(148)]
        public virtual extern double MaxX4 { [MethodImpl(MethodImplOptions.InternalCall), DispId(148)] get; }

        [DispId(149)]
        public virtual extern double MinZ4 { [MethodImpl(MethodImplOptions.InternalCall), DispId(149)] get; }

        [DispId(150)]
        public virtual extern double MaxZ4 { [MethodImpl(MethodImplOptions.InternalCall), DispId(150)] get; }

        /// <summary>
        /// Ids jump here from 150 to 157, because 151 to 156 belong to the S values further down.
        /// From set 5 on, set n starts at 157 + 4(n-5). For example, set 10 starts at 177, which
        /// matches MinX10.
        /// </summary>
        [DispId(157)]
        public virtual extern double MinX5 { [MethodImpl(MethodImplOptions.InternalCall), DispId(157)] get; }

        [DispId(158)]
        public virtual extern double MaxX5 { [MethodImpl(MethodImplOptions.InternalCall), DispId(158)] get; }

        [DispId(159)]
        public virtual extern double MinZ5 { [MethodImpl(MethodImplOptions.InternalCall), DispId(159)] get; }

        [DispId(160)]
        public virtual extern double MaxZ5 { [MethodImpl(MethodImplOptions.InternalCall), DispId(160)] get; }

        [DispId(161)]
        public virtual extern double MinX6 { [MethodImpl(MethodImplOptions.InternalCall), DispId(161)] get; }

        [DispId(162)]
        public virtual extern double MaxX6 { [MethodImpl(MethodImplOptions.InternalCall), DispId(162)] get; }

        [DispId(163)]
        public virtual extern double MinZ6 { [MethodImpl(MethodImplOptions.InternalCall), DispId(163)] get; }

        [DispId(164)]
        public virtual extern double MaxZ6 { [MethodImpl(MethodImplOptions.InternalCall), DispId(164)] get; }

        [DispId(165)]
        public virtual extern double MinX7 { [MethodImpl(MethodImplOptions.InternalCall), DispId(165)] get; }

        [DispId(166)]
        public virtual extern double MaxX7 { [MethodImpl(MethodImplOptions.InternalCall), DispId(166)] get; }

        [DispId(167)]
        public virtual extern double MinZ7 { [MethodImpl(MethodImplOptions.InternalCall), DispId(167)] get; }

        [DispId(168)]
        public virtual extern double MaxZ7 { [MethodImpl(MethodImplOptions.InternalCall), DispId(168)] get; }

        [DispId(169)]
        public virtual extern double MinX8 { [MethodImpl(MethodImplOptions.InternalCall), DispId(169)] get; }

        [DispId(170)]
        public virtual extern double MaxX8 { [MethodImpl(MethodImplOptions.InternalCall), DispId(170)] get; }

        [DispId(171)]
        public virtual extern double MinZ8 { [MethodImpl(MethodImplOptions.InternalCall), DispId(171)] get; }

        [DispId(172)]
        public virtual extern double MaxZ8 { [MethodImpl(MethodImplOptions.InternalCall), DispId(172)] get; }

        [DispId(173)]
        public virtual extern double MinX9 { [MethodImpl(MethodImplOptions.InternalCall), DispId(173)] get; }

        [DispId(174)]
        public virtual extern double MaxX9 { [MethodImpl(MethodImplOptions.InternalCall), DispId(174)] get; }

        [DispId(175)]
        public virtual extern double MinZ9 { [MethodImpl(MethodImplOptions.InternalCall), DispId(175)] get; }

        [DispId(176)]
        public virtual extern double MaxZ9 { [MethodImpl(MethodImplOptions.InternalCall), DispId(176)] get; }

        /// <summary>
        /// Set 10 occupies 177 to 180, which agrees with the formula given at set 5.
        /// </summary>
        [DispId(177)]
        public virtual extern double MinX10 { [MethodImpl(MethodImplOptions.InternalCall), DispId(177)] get; }

        [DispId(178)]
        public virtual extern double MaxX10 { [MethodImpl(MethodImplOptions.InternalCall), DispId(178)] get; }

        [DispId(179)]
        public virtual extern double MinZ10 { [MethodImpl(MethodImplOptions.InternalCall), DispId(179)] get; }

        [DispId(180)]
        public virtual extern double MaxZ10 { [MethodImpl(MethodImplOptions.InternalCall), DispId(180)] get; }

        [DispId(181)]
        public virtual extern double MinX11 { [MethodImpl(MethodImplOptions.InternalCall), DispId(181)] get; }

        [DispId(182)]
        public virtual extern double MaxX11 { [MethodImpl(MethodImplOptions.InternalCall), DispId(182)] get; }

        [DispId(183)]
        public virtual extern double MinZ11 { [MethodImpl(MethodImplOptions.InternalCall), DispId(183)] get; }

        [DispId(184)]
        public virtual extern double MaxZ11 { [MethodImpl(MethodImplOptions.InternalCall), DispId(184)] get; }

        [DispId(185)]
        public virtual extern double MinX12 { [MethodImpl(MethodImplOptions.InternalCall), DispId(185)] get; }

        [DispId(186)]
        public virtual extern double MaxX12 { [MethodImpl(MethodImplOptions.InternalCall), DispId(186)] get; }

        [DispId(187)]
        public virtual extern double MinZ12 { [MethodImpl(MethodImplOptions.InternalCall), DispId(187)] get; }

        [DispId(188)]
        public virtual extern double MaxZ12 { [MethodImpl(MethodImplOptions.InternalCall), DispId(188)] get; }

        [DispId(189)]
        public virtual extern double MinX13 { [MethodImpl(MethodImplOptions.InternalCall), DispId(189)] get; }

        [DispId(190)]
        public virtual extern double MaxX13 { [MethodImpl(MethodImplOptions.InternalCall), DispId(190)] get; }

        [DispId(191)]
        public virtual extern double MinZ13 { [MethodImpl(MethodImplOptions.InternalCall), DispId(191)] get; }

        [DispId(192)]
        public virtual extern double MaxZ13 { [MethodImpl(MethodImplOptions.InternalCall), DispId(192)] get; }

        [DispId(193)]
        public virtual extern double MinX14 { [MethodImpl(MethodImplOptions.InternalCall), DispId(193)] get; }

        [DispId(194)]
        public virtual extern double MaxX14 { [MethodImpl(MethodImplOptions.InternalCall), DispId(194)] get; }

        [DispId(195)]
        public virtual extern double MinZ14 { [MethodImpl(MethodImplOptions.InternalCall), DispId(195)] get; }

        [DispId(196)]
        public virtual extern double MaxZ14 { [MethodImpl(MethodImplOptions.InternalCall), DispId(196)] get; }

        /// <summary>
        /// Set 15 starts at 157 + 4×10 = 197, which matches MinX15.
        /// </summary>
        [DispId(197)]
        public virtual extern double MinX15 { [MethodImpl(MethodImplOptions.InternalCall), DispId(197)] get; }

        [DispId(198)]
        public virtual extern double MaxX15 { [MethodImpl(MethodImplOptions.InternalCall), DispId(198)] get; }

        [DispId(199)]
        public virtual extern double MinZ15 { [MethodImpl(MethodImplOptions.InternalCall), DispId(199)] get; }

        [DispId(200)]
        public virtual extern double MaxZ15 { [MethodImpl(MethodImplOptions.InternalCall), DispId(200)] get; }

        [DispId(201)]
        public virtual extern double MinX16 { [MethodImpl(MethodImplOptions.InternalCall), DispId(201)] get; }

        [DispId(202)]
        public virtual extern double MaxX16 { [MethodImpl(MethodImplOptions.InternalCall), DispId(202)] get; }

        [DispId(203)]
        public virtual extern double MinZ16 { [MethodImpl(MethodImplOptions.InternalCall), DispId(203)] get; }

        [DispId(204)]
        public virtual extern double MaxZ16 { [MethodImpl(MethodImplOptions.InternalCall), DispId(204)] get; }

        [DispId(205)]
        public virtual extern double MinX17 { [MethodImpl(MethodImplOptions.InternalCall), DispId(205)] get; }

        [DispId(206)]
        public virtual extern double MaxX17 { [MethodImpl(MethodImplOptions.InternalCall), DispId(206)] get; }

        [DispId(207)]
        public virtual extern double MinZ17 { [MethodImpl(MethodImplOptions.InternalCall), DispId(207)] get; }

        [DispId(208)]
        public virtual extern double MaxZ17 { [MethodImpl(MethodImplOptions.InternalCall), DispId(208)] get; }

        [DispId(209)]
        public virtual extern double MinX18 { [MethodImpl(MethodImplOptions.InternalCall), DispId(209)] get; }

        [DispId(210)]
        public virtual extern double MaxX18 { [MethodImpl(MethodImplOptions.InternalCall), DispId(210)] get; }

        [DispId(211)]
        public virtual extern double MinZ18 { [MethodImpl(MethodImplOptions.InternalCall), DispId(211)] get; }

        [DispId(212)]
        public virtual extern double MaxZ18 { [MethodImpl(MethodImplOptions.InternalCall), DispId(212)] get; }

        [DispId(213)]
        public virtual extern double MinX19 { [MethodImpl(MethodImplOptions.InternalCall), DispId(213)] get; }

        [DispId(214)]
        public virtual extern double MaxX19 { [MethodImpl(MethodImplOptions.InternalCall), DispId(214)] get; }

        [DispId(215)]
        public virtual extern double MinZ19 { [MethodImpl(MethodImplOptions.InternalCall), DispId(215)] get; }

        [DispId(216)]
        public virtual extern double MaxZ19 { [MethodImpl(MethodImplOptions.InternalCall), DispId(216)] get; }

        /// <summary>
        /// The last numbered set, 20, starts at 157 + 4×15 = 217 and ends with MaxZ20 at 220.
        /// </summary>
        [DispId(217)]
        public virtual extern double MinX20 { [MethodImpl(MethodImplOptions.InternalCall), DispId(217)] get; }

        [DispId(218)]
        public virtual extern double MaxX20 { [MethodImpl(MethodImplOptions.InternalCall), DispId(218)] get; }

        [DispId(219)]
        public virtual extern double MinZ20 { [MethodImpl(MethodImplOptions.InternalCall), DispId(219)] get; }

        [DispId(220)]
        public virtual extern double MaxZ20 { [MethodImpl(MethodImplOptions.InternalCall), DispId(220)] get; }

        /// <summary>
        /// Twenty read-only Initial doubles whose ids interleave with Final. Initial1 to Initial4
        /// use 227 + (n-1), giving 227 to 230.
        /// </summary>
        [DispId(227)]
        public virtual extern double Initial1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(227)] get; }

        [DispId(228)]
        public virtual extern double Initial2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(228)] get; }

        [DispId(229)]
        public virtual extern double Initial3 { [MethodImpl(MethodImplOptions.InternalCall), DispId(229)] get; }

        [DispId(230)]
        public virtual extern double Initial4 { [MethodImpl(MethodImplOptions.InternalCall), DispId(230)] get; }

        /// <summary>
        /// Ids jump from 230 to 235, because 231 to 234 are taken by Final1 to Final4. From
        /// Initial5 on, the id is 230 + n, so Initial5 is 235 and Initial20 is 250.
        /// </summary>
        [DispId(235)]
        public virtual extern double Initial5 { [MethodImpl(MethodImplOptions.InternalCall), DispId(235)] get; }

        [DispId(236)]
        public virtual extern double Initial6 { [MethodImpl(MethodImplOptions.InternalCall), DispId(236)] get; }

        [DispId(237)]
        public virtual extern double Initial7 { [MethodImpl(MethodImplOptions.InternalCall), DispId(237)] get; }

        [DispId(238)]
        public virtual extern double Initial8 { [MethodImpl(MethodImplOptions.InternalCall), DispId(238)] get; }

        [DispId(239)]
        public virtual extern double Initial9 { [MethodImpl(MethodImplOptions.InternalCall), DispId(239)] get; }

        [DispId(240)]
        public virtual extern double Initial10 { [MethodImpl(MethodImplOptions.InternalCall), DispId(240)] get; }

        [DispId(241)]
        public virtual extern double Initial11 { [MethodImpl(MethodImplOptions.InternalCall), DispId(241)] get; }

        [DispId(242)]
        public virtual extern double Initial12 { [MethodImpl(MethodImplOptions.InternalCall), DispId(242)] get; }

        [DispId(243)]
        public virtual extern double Initial13 { [MethodImpl(MethodImplOptions.InternalCall), DispId(243)] get; }

        [DispId(244)]
        public virtual extern double Initial14 { [MethodImpl(MethodImplOptions.InternalCall), DispId(244)] get; }

        [DispId(245)]
        public virtual extern double Initial15 { [MethodImpl(MethodImplOptions.InternalCall), DispId(245)] get; }

        [DispId(246)]
        public virtual extern double Initial16 { [MethodImpl(MethodImplOptions.InternalCall), DispId(246)] get; }

        [DispId(247)]
        public virtual extern double Initial17 { [MethodImpl(MethodImplOptions.InternalCall), DispId(247)] get; }

        [DispId(248)]
        public virtual extern double Initial18 { [MethodImpl(MethodImplOptions.InternalCall), DispId(248)] get; }

        [DispId(249)]
        public virtual extern double Initial19 { [MethodImpl(MethodImplOptions.InternalCall), DispId(249)] get; }

        [DispId(250)]
        public virtual extern double Initial20 { [MethodImpl(MethodImplOptions.InternalCall), DispId(250)] get; }

        /// <summary>
        /// Final1 to Final4 use 230 + n, giving 231 to 234, which fall into the gap between
        /// Initial4 and Initial5.
        /// </summary>
        [DispId(231)]
        public virtual extern double Final1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(231)] get; }

        [DispId(232)]
        public virtual extern double Final2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(232)] get; }

        [DispId(233)]
        public virtual extern double Final3 { [MethodImpl(MethodImplOptions.InternalCall), DispId(233)] get; }

        [DispId(234)]
        public virtual extern double Final4 { [MethodImpl(MethodImplOptions.InternalCall), DispId(234)] get; }

        /// <summary>
        /// Final5 onward continues after Initial20, with id 246 + n: Final5 is 251 and Final20 is
        /// 266.
        /// </summary>
        [DispId(251)]
        public virtual extern double Final5 { [MethodImpl(MethodImplOptions.InternalCall), DispId(251)] get; }

        [DispId(252)]
        public virtual extern double Final6 { [MethodImpl(MethodImplOptions.InternalCall), DispId(252)] get; }

        [DispId(253)]
        public virtual extern double Final7 { [MethodImpl(MethodImplOptions.InternalCall), DispId(253)] get; }

        [DispId(254)]
        public virtual extern double Final8 { [MethodImpl(MethodImplOptions.InternalCall), DispId(254)] get; }

        [DispId(255)]
        public virtual extern double Final9 { [MethodImpl(MethodImplOptions.InternalCall), DispId(255)] get; }

        [DispId(256)]
        public virtual extern double Final10 { [MethodImpl(MethodImplOptions.InternalCall), DispId(256)] get; }

        [DispId(257)]
        public virtual extern double Final11 { [MethodImpl(MethodImplOptions.InternalCall), DispId(257)] get; }

        [DispId(258)]
        public virtual extern double Final12 { [MethodImpl(MethodImplOptions.InternalCall), DispId(258)] get; }

        [DispId(259)]
        public virtual extern double Final13 { [MethodImpl(MethodImplOptions.InternalCall), DispId(259)] get; }

        [DispId(260)]
        public virtual extern double Final14 { [MethodImpl(MethodImplOptions.InternalCall), DispId(260)] get; }

        [DispId(261)]
        public virtual extern double Final15 { [MethodImpl(MethodImplOptions.InternalCall), DispId(261)] get; }

        [DispId(262)]
        public virtual extern double Final16 { [MethodImpl(MethodImplOptions.InternalCall), DispId(262)] get; }

        [DispId(263)]
        public virtual extern double Final17 { [MethodImpl(MethodImplOptions.InternalCall), DispId(263)] get; }

        [DispId(264)]
        public virtual extern double Final18 { [MethodImpl(MethodImplOptions.InternalCall), DispId(264)] get; }

        [DispId(265)]
        public virtual extern double Final19 { [MethodImpl(MethodImplOptions.InternalCall), DispId(265)] get; }

        /// <summary>
        /// Final20 is the last of the numbered values; the next id, 267, is used by DoShowTable.
        /// </summary>
        [DispId(266)]
        public virtual extern double Final20 { [MethodImpl(MethodImplOptions.InternalCall), DispId(266)] get; }

        /// <summary>
        /// A separate set of six read-only doubles with ids 151 to 156. Unlike the numbered sets,
        /// which carry only X and Z, it covers X, Y and Z.
        /// </summary>
        [DispId(151)]
        public virtual extern double MinXS { [MethodImpl(MethodImplOptions.InternalCall), DispId(151)] get; }

        [DispId(152)]
        public virtual extern double MaxXS { [MethodImpl(MethodImplOptions.InternalCall), DispId(152)] get; }

        [DispId(153)]
        public virtual extern double MinYS { [MethodImpl(MethodImplOptions.InternalCall), DispId(153)] get; }

        [DispId(154)]
        public virtual extern double MaxYS { [MethodImpl(MethodImplOptions.InternalCall), DispId(154)] get; }

        /// <summary>
        /// The Z pair of the S set uses 155 and 156, so MinX5 resumes at 157.
        /// </summary>
        [DispId(155)]
        public virtual extern double MinZS { [MethodImpl(MethodImplOptions.InternalCall), DispId(155)] get; }

        [DispId(156)]
        public virtual extern double MaxZS { [MethodImpl(MethodImplOptions.InternalCall), DispId(156)] get; }

        /// <summary>
        /// Takes no arguments and returns nothing. Nothing in this class enforces calling it before
        /// CloseTable; any required order is kept by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        public virtual extern void SetupTable();

        /// <summary>
        /// Takes no arguments and returns nothing. Calling it without a prior SetupTable is not
        /// blocked here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(107)]
        public virtual extern void CloseTable();

        /// <summary>
        /// Read/write BSTR file name. This class passes the value through without checking it, so
        /// any checks on the path happen in COM.
        /// </summary>
        [DispId(115)]
        public virtual extern string ExportCSVFileName { [MethodImpl(MethodImplOptions.InternalCall), DispId(115)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(115)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Takes no arguments and returns nothing. Its effect on UptoDateState or other properties
        /// is not visible from this declaration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        public virtual extern void StateCheck();

        /// <summary>
        /// From here the IAQWAObjectCommonHelper members are implemented explicitly. They are
        /// reachable only through a reference of that interface type. Each repeats the DispId of
        /// the matching public member, so a change to one id must be mirrored in both places.
        /// </summary>
        [DispId(11)]
        extern uint IAQWAObjectCommonHelper.ID
        {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Same dispatch id 12 as the public Class property, read through the interface.
        /// </summary>
        [DispId(12)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class
        {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read/write through the interface, with the same BSTR marshalling and dispatch id 1 as
        /// the public Name.
        /// </summary>
        [DispId(1)]
        extern string IAQWAObjectCommonHelper.Name
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Interface-side copy of the read-only flag with dispatch id 24.
        /// </summary>
        [DispId(24)]
        extern bool IAQWAObjectCommonHelper.IsPropagated
        {
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Interface-side copy of the read-only flag with dispatch id 25.
        /// </summary>
        [DispId(25)]
        extern bool IAQWAObjectCommonHelper.IsLinked
        {
            [DispId(25)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Interface-side read-only BSTR with dispatch id 23, matching the public LinkedItemName.
        /// </summary>
        [DispId(23)]
        extern string IAQWAObjectCommonHelper.LinkedItemName
        {
            [DispId(23)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read/write through the interface, with the same BSTR rules as the public NameSuffix.
        /// </summary>
        [DispId(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix
        {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(5)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read/write through the interface, with the same BSTR rules as the public Hash.
        /// </summary>
        [DispId(6)]
        extern string IAQWAObjectCommonHelper.Hash
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(6)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Through the interface, Image can only be read, because the setter exists only on the
        /// public member.
        /// </summary>
        [DispId(13)]
        extern string IAQWAObjectCommonHelper.Image
        {
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Interface-side read-only BSTR with dispatch id 14.
        /// </summary>
        [DispId(14)]
        extern string IAQWAObjectCommonHelper.SelectedImage
        {
            [DispId(14)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Interface-side read-only count with dispatch id 15, matching the public ChildrenCount.
        /// </summary>
        [DispId(15)]
        extern int IAQWAObjectCommonHelper.ChildrenCount
        {
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Public read/write string. The getter returns a BSTR, and the setter's In means the value
        /// only travels into COM.
        /// </summary>
        public virtual extern string Visibility { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>
        /// Interface-side copy of ButtonPress with the same IDispatch marshalling for pDisp and
        /// dispatch id 19.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In][MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Read/write through the interface with dispatch id 4, matching the public UpdateType.
        /// </summary>
        [DispId(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(4)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read/write through the interface with dispatch id 7, matching the public ShowIfBetaOnly.
        /// </summary>
        [DispId(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(7)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Interface-side read-only enum with dispatch id 20.
        /// </summary>
        [DispId(20)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState
        {
            [DispId(20)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Interface-side read-only flag with dispatch id 21.
        /// </summary>
        [DispId(21)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific
        {
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Interface-side read-only flag with dispatch id 22.
        /// </summary>
        [DispId(22)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree
        {
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Public read-only uint, forwarded to COM like the other extern getters.
        /// </summary>
        public virtual extern uint ParentID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Read-only count under dispatch id 56. MethodCodeType.Runtime together with InternalCall
        /// marks the getter body as supplied by the runtime, the same way the other stubs are
        /// forwarded to COM.
        /// </summary>
        [DispId(56)]
        public virtual extern int PropertiesCount { [DispId(56)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    }
}
