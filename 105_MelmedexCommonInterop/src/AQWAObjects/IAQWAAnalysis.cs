/*
 * Binds managed code to a native COM analysis object through a dual interface. It exposes the
 * object's identity, naming, tree display, linkage, analysis directory and result state. It also
 * exposes the IDispatch objects the analysis hands out for results, mesh, application and hydro
 * data. Strings cross as BSTRs, and object references cross as IDispatch or VARIANT.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// For early-bound calls the vtable slots follow member declaration order after the IDispatch
    /// methods, so members must not be reordered, inserted or removed; late-bound calls instead go
    /// by the DispIds.
    /// </summary>
    [ComImport, Guid("b1b04122-8814-4d59-b2e6-a2a75b8953be"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAQWAAnalysis
    {
        [DispId(51)]
        uint ID { get; }
        [DispId(52)]
        KAQWAClassID Class { get; }
        [DispId(1)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Without MarshalAs, a bool in a COM interface marshals as VARIANT_BOOL, where true is -1
        /// and false is 0.
        /// </summary>
        [DispId(64)]
        bool IsPropagated { get; }
        [DispId(65)]
        bool IsLinked { get; }
        [DispId(63)]
        string LinkedItemName { [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(5)]
        string NameSuffix { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(6)]
        string Hash { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(53)]
        string Image { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(54)]
        string SelectedImage { [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(55)]
        int ChildrenCount { get; }
        [DispId(56)]
        int PropertiesCount { get; }
        [DispId(59)]
        void ButtonPress([In] int dispid, [MarshalAs(UnmanagedType.IDispatch), In] object pDisp);
        [DispId(4)]
        KAQWAUpdateType UpdateType { get; [param: In] set; }
        [DispId(7)]
        bool ShowIfBetaOnly { get; [param: In] set; }
        [DispId(60)]
        KAQWAIconState UptoDateState { get; }
        [DispId(61)]
        bool IsAnalysisSpecific { get; }
        [DispId(62)]
        bool IsHiddenFromTree { get; }
        [DispId(114)]
        string AnalysisDir { [return: MarshalAs(UnmanagedType.BStr)]get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// The child comes back as a VARIANT, so the runtime type of the returned object depends on
        /// what the variant held.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(57)]
        object get_Children([In] int i);
        [DispId(101)]
        KAQWAProgramName ProgramName { get; [param: In] set; }
        /// <summary>
        /// Typed as object and marshaled as IDispatch, so callers must cast it or bind late to
        /// reach its members.
        /// </summary>
        [DispId(102)]
        object ResultsMgr { [return: MarshalAs(UnmanagedType.IDispatch)] get; [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(103)]
        uint ResultID { get; [param: In] set; }
        [DispId(104)]
        object Result { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(106)]
        uint get_ResultOfClass([In] KAQWAClassID Class);
        [DispId(105)]
        void CreateResultsManager();
        [DispId(107)]
        object AssociatedMesh { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(108)]
        object AssociatedApp { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(110)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUserPath([In] int forceMake);
        [DispId(109)]
        KAQWAResultsStatus ResultsStatus { get; [param: In] set; }
        [DispId(111)]
        uint CurrentHydroID { get; [param: In] set; }
        [DispId(112)]
        KAQWAAnalysisType AnalysisType { get; [param: In] set; }
        [DispId(113)]
        string UpstreamHash { [return: MarshalAs(UnmanagedType.BStr)]get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// The class argument selects which hydro object is returned, and it comes back as a
        /// late-bound IDispatch reference.
        /// </summary>
        [DispId(115)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_CurrentHydroObject([In] KAQWAClassID Class);
    }
}
