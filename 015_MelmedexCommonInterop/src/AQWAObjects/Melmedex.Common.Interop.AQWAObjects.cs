/*
 * Gives managed code typed access to an existing COM object through a dual interface. The members
 * cover identity and naming strings, tree-related flags, child objects reached by count and index,
 * table and CSV-export controls, and a large block of read-only doubles. Those doubles come as
 * numbered X/Z minimum and maximum sets, numbered Initial and Final values, and an X/Y/Z set with
 * an S suffix. No member has a managed body, and no state is kept on the managed side: every call
 * goes through the runtime to the COM object. Both the declaration order and the DispId on each
 * member must match the object's interface, so members can't be reordered or renumbered freely.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// ComImport with this Guid makes the runtime treat the interface as the COM interface with
    /// that IID. Casting a COM object to it queries the object for that IID rather than looking for
    /// a managed implementation. Because the interface is dual, early-bound calls go through vtable
    /// slots laid out in declaration order after the IDispatch methods, while late-bound calls go
    /// through the DispIds. Inserting, removing or reordering any member shifts every later slot,
    /// and calls then land on the wrong native method.
    /// </summary>
    [ComImport, Guid("77fd86f7-47a9-46b8-9fb1-a22a979c3e14"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAQWAResultsHydrodynamicGraphs
    {
        /// <summary>
        /// DispIds don't follow declaration order. ID is declared first but carries 11, while Name,
        /// declared third, carries 1. The vtable slot comes from position and the late-bound id
        /// comes from the attribute, so each must be kept as it stands.
        /// </summary>
        [DispId(11)]
        uint ID
        {
            // InternalCall with no body means the runtime supplies the call. Without PreserveSig,
            // a failing HRESULT from the object is raised as an exception instead of being
            // returned.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
        }

        /// <summary>
        /// The enum result is marshaled as its underlying integer, so the enum's values have to
        /// line up with the numbers the COM object returns.
        /// </summary>
        [DispId(12)]
        KAQWAClassID Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
        }

        /// <summary>
        /// Read-write string: the getter and the setter each take their own vtable slot, in the
        /// order declared here. Both share DispId 1, with IDispatch telling them apart by get or
        /// put.
        /// </summary>
        [DispId(1)]
        string Name
        {
            // The returned BSTR is converted to a managed string, and the marshaler frees the
            // native copy once it has done so.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // [In] makes the string one-way: it is passed to the object as a BSTR, and nothing is
            // copied back into the argument after the call.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Under COM interop a bool in an interface is marshaled as VARIANT_BOOL by default, so any
        /// nonzero value the object returns reads as true.
        /// </summary>
        [DispId(24)]
        bool IsPropagated
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            get;
        }

        [DispId(25)]
        bool IsLinked
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            get;
        }

        /// <summary>
        /// Read-only: with no setter declared there is no setter slot, and assigning this property
        /// from C# does not compile.
        /// </summary>
        [DispId(23)]
        string LinkedItemName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Read-write string with the same marshaling as Name. Its getter and setter shift later
        /// slots by two positions.
        /// </summary>
        [DispId(5)]
        string NameSuffix
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Another read-write BSTR property; the same rules as Name apply.
        /// </summary>
        [DispId(6)]
        string Hash
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-write BSTR property. SelectedImage below has only a getter, so the two do not share
        /// the same slot pattern.
        /// </summary>
        [DispId(13)]
        string Image
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(14)]
        string SelectedImage
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Child count as a signed int. get_Children takes an int index, so a caller reads this
        /// count and then fetches each child by index.
        /// </summary>
        [DispId(15)]
        int ChildrenCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
        }

        /// <summary>
        /// The second argument is passed as an IDispatch pointer. A managed object given here is
        /// exposed to the COM side through a COM-callable wrapper. The first argument is a plain
        /// int with the name dispid.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Read-write enum property: its value travels as the enum's underlying integer in both
        /// directions.
        /// </summary>
        [DispId(4)]
        KAQWAUpdateType UpdateType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            set;
        }

        /// <summary>
        /// Settable bool, marshaled as VARIANT_BOOL for both the getter and the setter.
        /// </summary>
        [DispId(7)]
        bool ShowIfBetaOnly
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In]
            set;
        }

        /// <summary>
        /// Declared as a method named get_ rather than as a property, because it takes an argument
        /// and C# has no named parameterised properties. It still occupies one vtable slot at this
        /// position. The result comes back as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);

        /// <summary>
        /// Same argument shape as get_ParamNameByDispid, but it returns an enum that is marshaled
        /// as its underlying integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        KAQWAType get_UnitType([In] int dispid);

        /// <summary>
        /// Getter-only enum property; the value arrives as the enum's underlying integer.
        /// </summary>
        [DispId(20)]
        KAQWAIconState UptoDateState
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            get;
        }

        /// <summary>
        /// Getter-only bool, marshaled as VARIANT_BOOL.
        /// </summary>
        [DispId(21)]
        bool IsAnalysisSpecific
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
        }

        /// <summary>
        /// Getter-only bool, like IsAnalysisSpecific; there is no way to set it through this
        /// interface.
        /// </summary>
        [DispId(22)]
        bool IsHiddenFromTree
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            get;
        }

        /// <summary>
        /// MarshalAs Struct on an object return means a VARIANT. The managed type the caller
        /// receives depends on what the VARIANT holds, so callers must cast or test it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Children([In] int i);

        /// <summary>
        /// Takes no arguments and returns nothing in its signature; failure is reported only as an
        /// exception raised from the HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        void ClearResults();

        /// <summary>
        /// Read-write bool carrying DispId 267. That is one above Final20's 266, the highest of the
        /// numbered values.
        /// </summary>
        [DispId(267)]
        bool DoShowTable
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(267)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(267)]
            [param: In]
            set;
        }

        /// <summary>
        /// Read-write property whose type is declared in the WBGraphUtility namespace, so its
        /// marshaling depends on how that type is defined there.
        /// </summary>
        [DispId(103)]
        Melmedex.Common.Interop.WBGraphUtility.WBGraphType GraphType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(103)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(103)]
            [param: In]
            set;
        }

        /// <summary>
        /// The 80 numbered extent properties run MinX, MaxX, MinZ, MaxZ for sets 1 to 20, all
        /// getter-only doubles in consecutive vtable slots. For sets 1 to 4 the MinX id is 135 +
        /// 4*(n-1): set 1 uses 135 to 138.
        /// </summary>
        [DispId(135)]
        double MinX1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(135)]
            get;
        }

        [DispId(136)]
        double MaxX1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(136)]
            get;
        }

        [DispId(137)]
        double MinZ1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(137)]
            get;
        }

        [DispId(138)]
        double MaxZ1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(138)]
            get;
        }

        /// <summary>
        /// Set 2 follows the same rule: 135 + 4*(2-1) = 139, giving 139 to 142.
        /// </summary>
        [DispId(139)]
        double MinX2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(139)]
            get;
        }

        [DispId(140)]
        double MaxX2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(140)]
            get;
        }

        [DispId(141)]
        double MinZ2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(141)]
            get;
        }

        [DispId(142)]
        double MaxZ2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(142)]
            get;
        }

        [DispId(143)]
        double MinX3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(143)]
            get;
        }

        [DispId(144)]
        double MaxX3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(144)]
            get;
        }

        [DispId(145)]
        double MinZ3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(145)]
            get;
        }

        [DispId(146)]
        double MaxZ3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(146)]
            get;
        }

        [DispId(147)]
        double MinX4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(147)]
            get;
        }

        [DispId(148)]
        double MaxX4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(148)]
            get;
        }

        [DispId(149)]
        double MinZ4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(149)]
            get;
        }

        [DispId(150)]
        double MaxZ4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(150)]
            get;
        }

        /// <summary>
        /// The ids jump here because 151 to 156 belong to the S-suffixed extents declared further
        /// down. For sets 5 to 20 the MinX id is 157 + 4*(n-5): set 5 uses 157 to 160.
        /// </summary>
        [DispId(157)]
        double MinX5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(157)]
            get;
        }

        [DispId(158)]
        double MaxX5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(158)]
            get;
        }

        [DispId(159)]
        double MinZ5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(159)]
            get;
        }

        [DispId(160)]
        double MaxZ5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(160)]
            get;
        }

        [DispId(161)]
        double MinX6
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(161)]
            get;
        }

        [DispId(162)]
        double MaxX6
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(162)]
            get;
        }

        [DispId(163)]
        double MinZ6
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(163)]
            get;
        }

        [DispId(164)]
        double MaxZ6
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(164)]
            get;
        }

        /// <summary>
        /// Set 7: 157 + 4*(7-5) = 165, so MinX7 through MaxZ7 are 165 to 168.
        /// </summary>
        [DispId(165)]
        double MinX7
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(165)]
            get;
        }

        [DispId(166)]
        double MaxX7
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(166)]
            get;
        }

        [DispId(167)]
        double MinZ7
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(167)]
            get;
        }

        [DispId(168)]
        double MaxZ7
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(168)]
            get;
        }

        [DispId(169)]
        double MinX8
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(169)]
            get;
        }

        [DispId(170)]
        double MaxX8
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(170)]
            get;
        }

        [DispId(171)]
        double MinZ8
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(171)]
            get;
        }

        [DispId(172)]
        double MaxZ8
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(172)]
            get;
        }

        [DispId(173)]
        double MinX9
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(173)]
            get;
        }

        [DispId(174)]
        double MaxX9
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(174)]
            get;
        }

        [DispId(175)]
        double MinZ9
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(175)]
            get;
        }

        [DispId(176)]
        double MaxZ9
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(176)]
            get;
        }

        [DispId(177)]
        double MinX10
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(177)]
            get;
        }

        [DispId(178)]
        double MaxX10
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(178)]
            get;
        }

        [DispId(179)]
        double MinZ10
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(179)]
            get;
        }

        [DispId(180)]
        double MaxZ10
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(180)]
            get;
        }

        [DispId(181)]
        double MinX11
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(181)]
            get;
        }

        [DispId(182)]
        double MaxX11
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(182)]
            get;
        }

        [DispId(183)]
        double MinZ11
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(183)]
            get;
        }

        [DispId(184)]
        double MaxZ11
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(184)]
            get;
        }

        [DispId(185)]
        double MinX12
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(185)]
            get;
        }

        [DispId(186)]
        double MaxX12
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(186)]
            get;
        }

        [DispId(187)]
        double MinZ12
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(187)]
            get;
        }

        [DispId(188)]
        double MaxZ12
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(188)]
            get;
        }

        [DispId(189)]
        double MinX13
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(189)]
            get;
        }

        [DispId(190)]
        double MaxX13
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(190)]
            get;
        }

        [DispId(191)]
        double MinZ13
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(191)]
            get;
        }

        [DispId(192)]
        double MaxZ13
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(192)]
            get;
        }

        [DispId(193)]
        double MinX14
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(193)]
            get;
        }

        [DispId(194)]
        double MaxX14
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(194)]
            get;
        }

        [DispId(195)]
        double MinZ14
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(195)]
            get;
        }

        [DispId(196)]
        double MaxZ14
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(196)]
            get;
        }

        [DispId(197)]
        double MinX15
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(197)]
            get;
        }

        [DispId(198)]
        double MaxX15
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(198)]
            get;
        }

        [DispId(199)]
        double MinZ15
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(199)]
            get;
        }

        [DispId(200)]
        double MaxZ15
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(200)]
            get;
        }

        [DispId(201)]
        double MinX16
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(201)]
            get;
        }

        [DispId(202)]
        double MaxX16
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(202)]
            get;
        }

        [DispId(203)]
        double MinZ16
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(203)]
            get;
        }

        [DispId(204)]
        double MaxZ16
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(204)]
            get;
        }

        [DispId(205)]
        double MinX17
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(205)]
            get;
        }

        [DispId(206)]
        double MaxX17
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(206)]
            get;
        }

        [DispId(207)]
        double MinZ17
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(207)]
            get;
        }

        [DispId(208)]
        double MaxZ17
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(208)]
            get;
        }

        [DispId(209)]
        double MinX18
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(209)]
            get;
        }

        [DispId(210)]
        double MaxX18
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(210)]
            get;
        }

        [DispId(211)]
        double MinZ18
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(211)]
            get;
        }

        [DispId(212)]
        double MaxZ18
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(212)]
            get;
        }

        [DispId(213)]
        double MinX19
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(213)]
            get;
        }

        [DispId(214)]
        double MaxX19
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(214)]
            get;
        }

        [DispId(215)]
        double MinZ19
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(215)]
            get;
        }

        [DispId(216)]
        double MaxZ19
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(216)]
            get;
        }

        /// <summary>
        /// Last numbered set: 157 + 4*(20-5) = 217, so this set uses 217 to 220.
        /// </summary>
        [DispId(217)]
        double MinX20
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(217)]
            get;
        }

        [DispId(218)]
        double MaxX20
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(218)]
            get;
        }

        [DispId(219)]
        double MinZ20
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(219)]
            get;
        }

        [DispId(220)]
        double MaxZ20
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(220)]
            get;
        }

        /// <summary>
        /// Initial values 1 to 4 use ids 226 + n, for example Initial1 = 227 and Initial4 = 230.
        /// </summary>
        [DispId(227)]
        double Initial1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(227)]
            get;
        }

        [DispId(228)]
        double Initial2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(228)]
            get;
        }

        [DispId(229)]
        double Initial3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(229)]
            get;
        }

        [DispId(230)]
        double Initial4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(230)]
            get;
        }

        /// <summary>
        /// The ids jump here because Final1 to Final4 hold 231 to 234. For n from 5 to 20 the id is
        /// 230 + n: Initial5 = 235 and Initial20 = 250.
        /// </summary>
        [DispId(235)]
        double Initial5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(235)]
            get;
        }

        [DispId(236)]
        double Initial6
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(236)]
            get;
        }

        [DispId(237)]
        double Initial7
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(237)]
            get;
        }

        [DispId(238)]
        double Initial8
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(238)]
            get;
        }

        [DispId(239)]
        double Initial9
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(239)]
            get;
        }

        [DispId(240)]
        double Initial10
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(240)]
            get;
        }

        [DispId(241)]
        double Initial11
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(241)]
            get;
        }

        [DispId(242)]
        double Initial12
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(242)]
            get;
        }

        [DispId(243)]
        double Initial13
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(243)]
            get;
        }

        [DispId(244)]
        double Initial14
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(244)]
            get;
        }

        [DispId(245)]
        double Initial15
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(245)]
            get;
        }

        [DispId(246)]
        double Initial16
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(246)]
            get;
        }

        [DispId(247)]
        double Initial17
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(247)]
            get;
        }

        [DispId(248)]
        double Initial18
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(248)]
            get;
        }

        [DispId(249)]
        double Initial19
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(249)]
            get;
        }

        [DispId(250)]
        double Initial20
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(250)]
            get;
        }

        /// <summary>
        /// Final values 1 to 4 use ids 230 + n, so Final1 = 231 and Final4 = 234. Their slots still
        /// come after all twenty Initial properties, because slots follow declaration order.
        /// </summary>
        [DispId(231)]
        double Final1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(231)]
            get;
        }

        [DispId(232)]
        double Final2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(232)]
            get;
        }

        [DispId(233)]
        double Final3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(233)]
            get;
        }

        [DispId(234)]
        double Final4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(234)]
            get;
        }

        /// <summary>
        /// For n from 5 to 20 the id is 246 + n: Final5 = 251 and Final20 = 266.
        /// </summary>
        [DispId(251)]
        double Final5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(251)]
            get;
        }

        [DispId(252)]
        double Final6
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(252)]
            get;
        }

        [DispId(253)]
        double Final7
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(253)]
            get;
        }

        [DispId(254)]
        double Final8
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(254)]
            get;
        }

        [DispId(255)]
        double Final9
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(255)]
            get;
        }

        [DispId(256)]
        double Final10
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(256)]
            get;
        }

        [DispId(257)]
        double Final11
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(257)]
            get;
        }

        [DispId(258)]
        double Final12
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(258)]
            get;
        }

        [DispId(259)]
        double Final13
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(259)]
            get;
        }

        [DispId(260)]
        double Final14
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(260)]
            get;
        }

        [DispId(261)]
        double Final15
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(261)]
            get;
        }

        [DispId(262)]
        double Final16
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(262)]
            get;
        }

        [DispId(263)]
        double Final17
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(263)]
            get;
        }

        [DispId(264)]
        double Final18
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(264)]
            get;
        }

        [DispId(265)]
        double Final19
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(265)]
            get;
        }

        [DispId(266)]
        double Final20
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(266)]
            get;
        }

        /// <summary>
        /// This set uses DispIds 151 to 156 and includes a Y pair, which the numbered sets do not
        /// have. Its slots come after Final20, even though its ids are lower than every numbered
        /// MinX from set 5 onward.
        /// </summary>
        [DispId(151)]
        double MinXS
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(151)]
            get;
        }

        [DispId(152)]
        double MaxXS
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(152)]
            get;
        }

        [DispId(153)]
        double MinYS
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(153)]
            get;
        }

        [DispId(154)]
        double MaxYS
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(154)]
            get;
        }

        [DispId(155)]
        double MinZS
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(155)]
            get;
        }

        [DispId(156)]
        double MaxZS
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(156)]
            get;
        }

        /// <summary>
        /// Takes no arguments and returns nothing in its signature; any failure HRESULT surfaces as
        /// an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        void SetupTable();

        /// <summary>
        /// Same shape as SetupTable, with its own slot directly after it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(107)]
        void CloseTable();

        /// <summary>
        /// Read-write string marshaled as BSTR in both directions; the setter's argument is [In]
        /// only.
        /// </summary>
        [DispId(115)]
        string ExportCSVFileName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(115)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(115)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Last slot in the interface, so appending members after it does not shift earlier slots.
        /// It takes no arguments, and any failure HRESULT surfaces as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        void StateCheck();
    }
}
