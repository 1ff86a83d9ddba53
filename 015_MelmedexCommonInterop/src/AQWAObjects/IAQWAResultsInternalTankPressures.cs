/*
 * Declares a .NET view of an external COM dual interface. Its shared identity, tree and metadata
 * members follow the same order as IAQWAResultsInput and are followed by ClearResults and the
 * read-only doubles Min and Max. A caller casts the COM object to this interface and then reads
 * members, clears results, or reads Min and Max. Each access is a direct call into the object with
 * no managed caching, so two reads of Min can differ if the object changes between them. Failing
 * HRESULTs become managed exceptions.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// With ComImport, a cast queries the object for exactly this GUID and throws
    /// InvalidCastException if the object does not offer it. The declaration order below is the
    /// vtable layout, so inserting, removing or reordering members would shift every later
    /// early-bound call onto another slot.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("b38cf6ae-1cd2-4cc4-a044-0919accc3462")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IAQWAResultsInternalTankPressures
    {
        /// <summary>
        /// ID is unsigned 32-bit. For example, 4,000,000,000 is a valid uint but becomes
        /// -294,967,296 when cast to int unchecked.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        uint ID { [System.Runtime.InteropServices.DispIdAttribute(11)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U4)] get; }

        /// <summary>
        /// The enum is passed as a plain signed 32-bit integer and cast without checking, so
        /// undefined values can appear.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        Melmedex.Common.Interop.AQWAObjects.KAQWAClassID Class { [System.Runtime.InteropServices.DispIdAttribute(12)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] get; }

        /// <summary>
        /// The get and set accessors share DispId 1 and differ only by invoke flag, and a null
        /// string assigned here travels as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name { [System.Runtime.InteropServices.DispIdAttribute(1)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.InteropServices.DispIdAttribute(1)] set; }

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
        /// Both arguments are in-only. pDisp must be exposable as IDispatch, and passing null sends
        /// a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        void ButtonPress([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int dispid, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

        [System.Runtime.InteropServices.DispIdAttribute(4)]
        Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType UpdateType { [System.Runtime.InteropServices.DispIdAttribute(4)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] get; [System.Runtime.InteropServices.DispIdAttribute(4)] set; }

        [System.Runtime.InteropServices.DispIdAttribute(7)]
        bool ShowIfBetaOnly { [System.Runtime.InteropServices.DispIdAttribute(7)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)] get; [System.Runtime.InteropServices.DispIdAttribute(7)] set; }

        /// <summary>
        /// C# calls this as a method, get_ParamNameByDispid(n), which returns a BSTR. Its slot
        /// follows ShowIfBetaOnly, matching IAQWAResultsInput and not IAQWAResultsHydrostatics.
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
        /// The VARIANT result may arrive as a boxed value, a COM wrapper or null, so callers must
        /// check its type. A rejected index surfaces only as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object get_Children([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int i);

        /// <summary>
        /// This takes and returns nothing. Min and Max are fetched from the COM object on each
        /// read, so reads after this call reflect the object's state at that moment.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        void ClearResults();

        /// <summary>
        /// Min and Max are read-only eight-byte doubles copied bit for bit, so a NaN from the COM
        /// side arrives as double.NaN. Because NaN compares false with everything, range checks
        /// written only with comparisons need to handle it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        double Min { [System.Runtime.InteropServices.DispIdAttribute(102)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)] get; }

        /// <summary>
        /// Max uses DispId 103, directly after Min's 102, and like Min it has no setter, so
        /// assigning it does not compile.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        double Max { [System.Runtime.InteropServices.DispIdAttribute(103)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)] get; }
    }
}
