/*
 * Wraps a COM class for .NET: creating _AQWAStructureSelectionClass with new asks COM for an
 * instance of the class identified by the Guid, and no member has a managed body, so each get, set
 * or call is forwarded by the runtime to that COM object. The members form a shared block of
 * identity, naming, tree and state properties, which appears again as explicit
 * IAQWAObjectCommonHelper implementations with the same DispIds. After it come twenty-five
 * read-only string properties, fifty read-only uint properties, ExcludedStructures, and the
 * methods ButtonPress, get_Children and StateCheck. Nothing is cached on the managed side, so
 * every read goes back to the COM object. A failing HRESULT from any call surfaces as a managed
 * exception at the call site.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport marks the type as defined in COM, so the runtime creates and calls it through COM
    /// interop rather than managed code, and the Guid is the class identity used at creation.
    /// ClassInterface None means no extra class interface is generated, so callers reach the
    /// members through the interfaces the class lists. FCanCreate records in the type-library flags
    /// that clients may create instances directly. Changing the Guid binds the wrapper to a
    /// different COM class.
    /// </summary>
    [Guid("D735F643-D82E-4EDE-9992-C6D4463638BD"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class _AQWAStructureSelectionClass : IAQWAStructureSelection, IAQWAObjectCommonHelper
    {
        /// <summary>
        /// The DispId is the member number that IDispatch late binding uses. Renumbering it breaks
        /// late-bound callers, even though early-bound code still compiles. InternalCall on the
        /// getter leaves the body to the runtime, which forwards each read to the COM object.
        /// </summary>
        [DispId(0x33)]
        public virtual extern uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)] get; }

        [DispId(0x34)]
        public virtual extern KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)] get; }

        /// <summary>
        /// Name crosses as a BSTR in both directions. In on the setter parameter marks the value as
        /// passed to the COM object only, with nothing copied back. The getter builds a new managed
        /// string from the BSTR that comes back.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x40)]
        public virtual extern bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)] get; }

        [DispId(0x41)]
        public virtual extern bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)] get; }

        [DispId(0x3f)]
        public virtual extern string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(5)]
        public virtual extern string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(6)]
        public virtual extern string Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x35)]
        public virtual extern string Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x36)]
        public virtual extern string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Each read of ChildrenCount is a separate COM call, as with every property here. A loop
        /// that tests it on every pass therefore calls the COM object once per pass.
        /// </summary>
        [DispId(0x37)]
        public virtual extern int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] get; }

        [DispId(0x38)]
        public virtual extern int PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] get; }

        /// <summary>
        /// pDisp is marshaled as an IDispatch pointer, so a managed object passed here is exposed
        /// to COM through a wrapper. The explicit IAQWAObjectCommonHelper.ButtonPress carries the
        /// same DispId 0x3b, so both entry points name one COM method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)]
        public virtual extern void ButtonPress([In] int dispid, [MarshalAs(UnmanagedType.IDispatch), In] object pDisp);

        /// <summary>
        /// KAQWAUpdateType crosses as its underlying integer, as enums do in interop. The In on the
        /// setter parameter means the value only travels to the COM object.
        /// </summary>
        [DispId(4)]
        public virtual extern KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }

        [DispId(7)]
        public virtual extern bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }

        [DispId(0x3c)]
        public virtual extern KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3c)] get; }

        [DispId(0x3d)]
        public virtual extern bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)] get; }

        [DispId(0x3e)]
        public virtual extern bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)] get; }

        /// <summary>
        /// From here IAQWAObjectCommonHelper is implemented explicitly. A caller holding the object
        /// through that interface reaches these declarations rather than the public ones above.
        /// Each one carries the same DispId as its public twin, so both paths end at the same COM
        /// member. Keep each pair's DispIds in step when changing either side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)]
        extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [MarshalAs(UnmanagedType.IDispatch), In] object pDisp);
        [DispId(0x33)]
        extern uint IAQWAObjectCommonHelper.ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)] get; }
        [DispId(0x34)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)] get; }
        [DispId(1)]
        extern string IAQWAObjectCommonHelper.Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x40)]
        extern bool IAQWAObjectCommonHelper.IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)] get; }
        [DispId(0x41)]
        extern bool IAQWAObjectCommonHelper.IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)] get; }
        [DispId(0x3f)]
        extern string IAQWAObjectCommonHelper.LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(6)]
        extern string IAQWAObjectCommonHelper.Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x35)]
        extern string IAQWAObjectCommonHelper.Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x36)]
        extern string IAQWAObjectCommonHelper.SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x37)]
        extern int IAQWAObjectCommonHelper.ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] get; }
        [DispId(0x38)]
        extern int IAQWAObjectCommonHelper.PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] get; }

        public virtual extern string Visibility { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// get_Children takes an index and returns whatever the COM side puts in a VARIANT.
        /// UnmanagedType.Struct unpacks that VARIANT into a managed object, so callers must inspect
        /// or cast the result. If the COM object rejects the index with a failing HRESULT, it
        /// reaches the caller as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Children([In] int i);
        [DispId(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }
        [DispId(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }
        /// <summary>
        /// DispId 60 is the decimal form of 0x3c, the number on the public UptoDateState, so both
        /// declarations name one member.
        /// </summary>
        [DispId(60)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; }
        [DispId(0x3d)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)] get; }
        [DispId(0x3e)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)] get; }

        public virtual extern uint ParentID { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// InteractingList1 through InteractingList25 are read-only BSTR properties with one DispId
        /// per index, where InteractingListN uses 0x64 + N. For example, InteractingList1 is 0x65
        /// (101) and InteractingList25 is 0x7d (125). Each is a separate COM call, so reading all
        /// twenty-five costs twenty-five round trips.
        /// </summary>
        [DispId(0x65)]
        public virtual extern string InteractingList1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x66)]
        public virtual extern string InteractingList2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x67)]
        public virtual extern string InteractingList3 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x68)]
        public virtual extern string InteractingList4 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x69)]
        public virtual extern string InteractingList5 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x6a)]
        public virtual extern string InteractingList6 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6a)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x6b)]
        public virtual extern string InteractingList7 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6b)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x6c)]
        public virtual extern string InteractingList8 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6c)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x6d)]
        public virtual extern string InteractingList9 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6d)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// 110 is written in decimal but equals 0x6e, which keeps the 0x64 + N rule for N = 10. The
        /// decimal 120 on InteractingList20 is 0x64 + 20 by the same rule.
        /// </summary>
        [DispId(110)]
        public virtual extern string InteractingList10 { [MethodImpl(MethodImplOptions.InternalCall), DispId(110)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x6f)]
        public virtual extern string InteractingList11 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6f)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x70)]
        public virtual extern string InteractingList12 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x70)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x71)]
        public virtual extern string InteractingList13 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x71)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x72)]
        public virtual extern string InteractingList14 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x72)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x73)]
        public virtual extern string InteractingList15 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x73)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x74)]
        public virtual extern string InteractingList16 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x74)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x75)]
        public virtual extern string InteractingList17 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x75)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x76)]
        public virtual extern string InteractingList18 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x76)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x77)]
        public virtual extern string InteractingList19 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x77)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(120)]
        public virtual extern string InteractingList20 { [MethodImpl(MethodImplOptions.InternalCall), DispId(120)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x79)]
        public virtual extern string InteractingList21 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x79)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x7a)]
        public virtual extern string InteractingList22 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7a)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x7b)]
        public virtual extern string InteractingList23 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7b)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x7c)]
        public virtual extern string InteractingList24 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7c)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x7d)]
        public virtual extern string InteractingList25 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7d)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Structure1 through Structure50 are read-only uint properties whose DispIds run on from
        /// 0x83, with StructureN using 0x82 + N. For example, Structure1 is 0x83 (131) and
        /// Structure50 is 0xb4 (180). The numbers 0x7e to 0x82 between this series and the
        /// InteractingList series are not used in this class.
        /// </summary>
        [DispId(0x83)]
        public virtual extern uint Structure1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x83)] get; }

        [DispId(0x84)]
        public virtual extern uint Structure2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x84)] get; }

        [DispId(0x85)]
        public virtual extern uint Structure3 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x85)] get; }

        [DispId(0x86)]
        public virtual extern uint Structure4 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x86)] get; }

        [DispId(0x87)]
        public virtual extern uint Structure5 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x87)] get; }

        [DispId(0x88)]
        public virtual extern uint Structure6 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x88)] get; }

        [DispId(0x89)]
        public virtual extern uint Structure7 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x89)] get; }

        [DispId(0x8a)]
        public virtual extern uint Structure8 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8a)] get; }

        [DispId(0x8b)]
        public virtual extern uint Structure9 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8b)] get; }

        /// <summary>
        /// 140 is decimal for 0x8c, which 0x82 + 10 gives for Structure10. The decimal values on
        /// Structure20, Structure30, Structure40 and Structure50 (150, 160, 170, 180) follow the
        /// same rule.
        /// </summary>
        [DispId(140)]
        public virtual extern uint Structure10 { [MethodImpl(MethodImplOptions.InternalCall), DispId(140)] get; }

        [DispId(0x8d)]
        public virtual extern uint Structure11 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d)] get; }

        [DispId(0x8e)]
        public virtual extern uint Structure12 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8e)] get; }

        [DispId(0x8f)]
        public virtual extern uint Structure13 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8f)] get; }

        [DispId(0x90)]
        public virtual extern uint Structure14 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x90)] get; }

        [DispId(0x91)]
        public virtual extern uint Structure15 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x91)] get; }

        [DispId(0x92)]
        public virtual extern uint Structure16 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x92)] get; }

        [DispId(0x93)]
        public virtual extern uint Structure17 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x93)] get; }

        [DispId(0x94)]
        public virtual extern uint Structure18 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x94)] get; }

        [DispId(0x95)]
        public virtual extern uint Structure19 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x95)] get; }

        [DispId(150)]
        public virtual extern uint Structure20 { [MethodImpl(MethodImplOptions.InternalCall), DispId(150)] get; }

        [DispId(0x97)]
        public virtual extern uint Structure21 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x97)] get; }

        [DispId(0x98)]
        public virtual extern uint Structure22 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x98)] get; }

        [DispId(0x99)]
        public virtual extern uint Structure23 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x99)] get; }

        [DispId(0x9a)]
        public virtual extern uint Structure24 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9a)] get; }

        [DispId(0x9b)]
        public virtual extern uint Structure25 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9b)] get; }

        [DispId(0x9c)]
        public virtual extern uint Structure26 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9c)] get; }

        [DispId(0x9d)]
        public virtual extern uint Structure27 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9d)] get; }

        [DispId(0x9e)]
        public virtual extern uint Structure28 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9e)] get; }

        [DispId(0x9f)]
        public virtual extern uint Structure29 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9f)] get; }

        [DispId(160)]
        public virtual extern uint Structure30 { [MethodImpl(MethodImplOptions.InternalCall), DispId(160)] get; }

        [DispId(0xa1)]
        public virtual extern uint Structure31 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa1)] get; }

        [DispId(0xa2)]
        public virtual extern uint Structure32 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa2)] get; }

        [DispId(0xa3)]
        public virtual extern uint Structure33 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa3)] get; }

        [DispId(0xa4)]
        public virtual extern uint Structure34 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa4)] get; }

        [DispId(0xa5)]
        public virtual extern uint Structure35 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa5)] get; }

        [DispId(0xa6)]
        public virtual extern uint Structure36 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa6)] get; }

        [DispId(0xa7)]
        public virtual extern uint Structure37 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa7)] get; }

        [DispId(0xa8)]
        public virtual extern uint Structure38 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa8)] get; }

        [DispId(0xa9)]
        public virtual extern uint Structure39 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa9)] get; }

        [DispId(170)]
        public virtual extern uint Structure40 { [MethodImpl(MethodImplOptions.InternalCall), DispId(170)] get; }

        [DispId(0xab)]
        public virtual extern uint Structure41 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xab)] get; }

        [DispId(0xac)]
        public virtual extern uint Structure42 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xac)] get; }

        [DispId(0xad)]
        public virtual extern uint Structure43 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xad)] get; }

        [DispId(0xae)]
        public virtual extern uint Structure44 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xae)] get; }

        [DispId(0xaf)]
        public virtual extern uint Structure45 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xaf)] get; }

        [DispId(0xb0)]
        public virtual extern uint Structure46 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb0)] get; }

        [DispId(0xb1)]
        public virtual extern uint Structure47 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb1)] get; }

        [DispId(0xb2)]
        public virtual extern uint Structure48 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb2)] get; }

        [DispId(0xb3)]
        public virtual extern uint Structure49 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb3)] get; }

        [DispId(180)]
        public virtual extern uint Structure50 { [MethodImpl(MethodImplOptions.InternalCall), DispId(180)] get; }

        /// <summary>
        /// ExcludedStructures takes the next DispId after Structure50 (0xb5, 181) and is read-only,
        /// returned as a BSTR. The layout of its text is set by the COM object, not by this class.
        /// </summary>
        [DispId(0xb5)]
        public virtual extern string ExcludedStructures { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb5)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// StateCheck takes no arguments and returns nothing to the caller. Its outcome shows only
        /// through later property reads, or through an exception if the COM call returns a failing
        /// HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb6)]
        public virtual extern void StateCheck();
    }
}
