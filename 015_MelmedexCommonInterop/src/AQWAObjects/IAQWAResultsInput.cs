/*
 * Declares a .NET view of a second external COM dual interface. It has the same identity, naming,
 * tree and metadata members as IAQWAResultsHydrostatics, but places get_ParamNameByDispid and
 * get_UnitType before UptoDateState and ends with StateCheck. A caller casts the COM object to
 * this interface and may call members in any order. Each call goes straight to the object with
 * nothing kept on the managed side, and a failing HRESULT surfaces as a managed exception.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// A cast asks the object for exactly this GUID through ComImport, and an object without it
    /// throws InvalidCastException. Many members match IAQWAResultsHydrostatics by name and DispId,
    /// but the vtable order differs, so keep the declaration order exactly as it stands.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("4ce00e41-bcb3-431e-8945-1a012fdcd72b")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IAQWAResultsInput
    {
        /// <summary>
        /// ID is an unsigned 32-bit value. Values above 2,147,483,647 stay correct as uint but turn
        /// negative if cast to int unchecked.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        uint ID { [System.Runtime.InteropServices.DispIdAttribute(11)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U4)] get; }

        /// <summary>
        /// The enum crosses as a signed 32-bit integer with no range check, so a value the enum
        /// does not name can still arrive.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        Melmedex.Common.Interop.AQWAObjects.KAQWAClassID Class { [System.Runtime.InteropServices.DispIdAttribute(12)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] get; }

        /// <summary>
        /// Name, NameSuffix, Hash and Image are read-write BSTR properties whose get and set share
        /// one DispId and differ only by invoke flag. A null string is sent as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name { [System.Runtime.InteropServices.DispIdAttribute(1)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.InteropServices.DispIdAttribute(1)] set; }

        /// <summary>
        /// Each bool here is marshaled as VARIANT_BOOL, where -1 is true and 0 is false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        bool IsPropagated { [System.Runtime.InteropServices.DispIdAttribute(24)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)] get; }

        [System.Runtime.InteropServices.DispIdAttribute(25)]
        bool IsLinked { [System.Runtime.InteropServices.DispIdAttribute(25)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)] get; }

        [System.Runtime.InteropServices.DispIdAttribute(23)]
        string LinkedItemName { [System.Runtime.InteropServices.DispIdAttribute(23)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

        [System.Runtime.InteropServices.DispIdAttribute(5)]
        string NameSuffix { [System.Runtime.InteropServices.DispIdAttribute(5)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.InteropServices.DispIdAttribute(5)] set; }

        [System.Runtime.InteropServices.DispIdAttribute(6)]
        string Hash { [System.Runtime.InteropServices.DispIdAttribute(6)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.InteropServices.DispIdAttribute(6)] set; }

        [System.Runtime.InteropServices.DispIdAttribute(13)]
        string Image { [System.Runtime.InteropServices.DispIdAttribute(13)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.InteropServices.DispIdAttribute(13)] set; }

        [System.Runtime.InteropServices.DispIdAttribute(14)]
        string SelectedImage { [System.Runtime.InteropServices.DispIdAttribute(14)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

        [System.Runtime.InteropServices.DispIdAttribute(15)]
        int ChildrenCount { [System.Runtime.InteropServices.DispIdAttribute(15)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] get; }

        /// <summary>
        /// pDisp is handed over as an IDispatch pointer, so a managed argument must be exposable to
        /// COM that way. Both arguments are in-only, so nothing is copied back into them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        void ButtonPress([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int dispid, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

        [System.Runtime.InteropServices.DispIdAttribute(4)]
        Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType UpdateType { [System.Runtime.InteropServices.DispIdAttribute(4)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] get; [System.Runtime.InteropServices.DispIdAttribute(4)] set; }

        [System.Runtime.InteropServices.DispIdAttribute(7)]
        bool ShowIfBetaOnly { [System.Runtime.InteropServices.DispIdAttribute(7)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)] get; [System.Runtime.InteropServices.DispIdAttribute(7)] set; }

        /// <summary>
        /// This comes directly after ShowIfBetaOnly here, earlier in the vtable than in
        /// IAQWAResultsHydrostatics. Moving it to match that interface would misroute every
        /// early-bound call from this slot onward.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_ParamNameByDispid([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int dispid);

        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        Melmedex.Common.Interop.AQWAObjects.KAQWAType get_UnitType([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int dispid);

        [System.Runtime.InteropServices.DispIdAttribute(20)]
        Melmedex.Common.Interop.AQWAObjects.KAQWAIconState UptoDateState { [System.Runtime.InteropServices.DispIdAttribute(20)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] get; }

        [System.Runtime.InteropServices.DispIdAttribute(21)]
        bool IsAnalysisSpecific { [System.Runtime.InteropServices.DispIdAttribute(21)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)] get; }

        [System.Runtime.InteropServices.DispIdAttribute(22)]
        bool IsHiddenFromTree { [System.Runtime.InteropServices.DispIdAttribute(22)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)] get; }

        /// <summary>
        /// The VARIANT return becomes a boxed value, a COM wrapper or null, so the result must be
        /// checked or cast before use. The index is not range-checked on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object get_Children([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int i);

        /// <summary>
        /// StateCheck takes no arguments and returns nothing. On the managed side, its only direct
        /// outcome is an exception if the COM object reports a failing HRESULT, so any change it
        /// makes must be read back through the properties above.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        void StateCheck();
    }
}
