/*
 * Declares a .NET view of an external COM dual interface, so managed code can call an object that
 * the COM server creates, either through its vtable or by DispId through IDispatch. A caller gets
 * the object, casts it to this interface, and then reads identity, tree and metadata members. It
 * can walk children with ChildrenCount and get_Children, and it pulls values through
 * GetSingleResult, GetSingleResultString and the read-only double properties. Nothing is stored on
 * the managed side, and every member forwards straight to the COM object. No member uses
 * PreserveSig, so a failing HRESULT from any call comes back as a managed exception.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// ComImport makes a cast ask the COM object for exactly this GUID, so the value must match the
    /// interface the server implements, and a mismatch throws InvalidCastException. For a dual
    /// interface, the declaration order below fixes each vtable slot, not the DispId numbers.
    /// Inserting, removing or sorting members by DispId would send every later early-bound call to
    /// the wrong method.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("93633773-5D1E-40A8-B1B2-AEB4F4014FFC")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IAQWAResultsHydrostatics
    {
        /// <summary>
        /// ID crosses as an unsigned 32-bit value. For example, 3,000,000,000 arrives intact as
        /// uint but becomes -1,294,967,296 if cast to int unchecked.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        uint ID { [System.Runtime.InteropServices.DispIdAttribute(11)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U4)] get; }

        /// <summary>
        /// Enum-typed members cross as a signed 32-bit integer and are cast without any check, so a
        /// number the enum does not name still arrives. Test with Enum.IsDefined before relying on
        /// a switch over it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        Melmedex.Common.Interop.AQWAObjects.KAQWAClassID Class { [System.Runtime.InteropServices.DispIdAttribute(12)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] get; }

        /// <summary>
        /// The getter and setter share DispId 1, and late-bound callers tell them apart by the
        /// property-get or property-put invoke flag. Strings cross as BSTR, and a null string is
        /// sent as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name { [System.Runtime.InteropServices.DispIdAttribute(1)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.InteropServices.DispIdAttribute(1)] set; }

        /// <summary>
        /// VariantBool marshals the two-byte VARIANT_BOOL, where true is -1 and false is 0, into a
        /// managed bool.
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

        /// <summary>
        /// ChildrenCount is signed, and get_Children takes a signed int index as well. No bounds
        /// check happens on the managed side, so an index the object rejects shows up only as an
        /// exception from the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        int ChildrenCount { [System.Runtime.InteropServices.DispIdAttribute(15)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] get; }

        /// <summary>
        /// Both arguments are in-only. pDisp is sent as an IDispatch pointer, so a managed object
        /// passed here must be exposable to COM through IDispatch, and null goes across as a null
        /// pointer. The call returns nothing, so a failure is reported only as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        void ButtonPress([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int dispid, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

        [System.Runtime.InteropServices.DispIdAttribute(4)]
        Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType UpdateType { [System.Runtime.InteropServices.DispIdAttribute(4)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] get; [System.Runtime.InteropServices.DispIdAttribute(4)] set; }

        [System.Runtime.InteropServices.DispIdAttribute(7)]
        bool ShowIfBetaOnly { [System.Runtime.InteropServices.DispIdAttribute(7)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)] get; [System.Runtime.InteropServices.DispIdAttribute(7)] set; }

        [System.Runtime.InteropServices.DispIdAttribute(20)]
        Melmedex.Common.Interop.AQWAObjects.KAQWAIconState UptoDateState { [System.Runtime.InteropServices.DispIdAttribute(20)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] get; }

        [System.Runtime.InteropServices.DispIdAttribute(21)]
        bool IsAnalysisSpecific { [System.Runtime.InteropServices.DispIdAttribute(21)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)] get; }

        [System.Runtime.InteropServices.DispIdAttribute(22)]
        bool IsHiddenFromTree { [System.Runtime.InteropServices.DispIdAttribute(22)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)] get; }

        /// <summary>
        /// This is declared as a method with a get_ prefix rather than as a property, so C# calls
        /// it as get_ParamNameByDispid(n) and gets a BSTR back. Here it sits after
        /// IsHiddenFromTree, while IAQWAResultsInput and IAQWAResultsInternalTankPressures place it
        /// right after ShowIfBetaOnly. Same-named members therefore occupy different slots in these
        /// interfaces, and one cannot stand in for another.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_ParamNameByDispid([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int dispid);

        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        Melmedex.Common.Interop.AQWAObjects.KAQWAType get_UnitType([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int dispid);

        /// <summary>
        /// The return is a VARIANT (UnmanagedType.Struct). The marshaler turns it into a boxed
        /// value, a COM object wrapper or null, so callers must test or cast the result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object get_Children([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int i);

        /// <summary>
        /// This takes and returns nothing. The result members below are fetched from the COM object
        /// on each call and never cached here, so reads after this call see whatever the object now
        /// holds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        void ClearResults();

        /// <summary>
        /// ShowCofG, ShowCofB and ShowCofF are read-write flags at DispIds 100 to 102. Each uses
        /// the same VARIANT_BOOL marshaling, where assigning true sends -1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        bool ShowCofG { [System.Runtime.InteropServices.DispIdAttribute(100)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)] get; [System.Runtime.InteropServices.DispIdAttribute(100)] set; }

        [System.Runtime.InteropServices.DispIdAttribute(101)]
        bool ShowCofB { [System.Runtime.InteropServices.DispIdAttribute(101)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)] get; [System.Runtime.InteropServices.DispIdAttribute(101)] set; }

        [System.Runtime.InteropServices.DispIdAttribute(102)]
        bool ShowCofF { [System.Runtime.InteropServices.DispIdAttribute(102)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)] get; [System.Runtime.InteropServices.DispIdAttribute(102)] set; }

        /// <summary>
        /// The enum component goes across as a signed 32-bit value and arrayComponent as an
        /// unsigned one. The float return has no MarshalAs, so it crosses as a four-byte single
        /// with roughly seven significant digits, and widening it to double afterwards adds no
        /// precision.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(107)]
        float GetSingleResult([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] Melmedex.Common.Interop.AQWAObjects.KAQWAResultHydrostatics component, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U4)] uint arrayComponent);

        /// <summary>
        /// This takes the same two arguments as GetSingleResult but returns a BSTR. Its DispId is
        /// 109, not GetSingleResult's 107, so a late-bound caller must name the method it wants.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(109)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetSingleResultString([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] Melmedex.Common.Interop.AQWAObjects.KAQWAResultHydrostatics component, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U4)] uint arrayComponent);

        [System.Runtime.InteropServices.DispIdAttribute(110)]
        uint Structure { [System.Runtime.InteropServices.DispIdAttribute(110)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U4)] get; }

        /// <summary>
        /// ActualDisplacedVolume, GMX and OutOfBalanceFz are read-only and marshaled as R8,
        /// eight-byte doubles. Unlike GetSingleResult, they keep full double precision across the
        /// call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(111)]
        double ActualDisplacedVolume { [System.Runtime.InteropServices.DispIdAttribute(111)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)] get; }

        [System.Runtime.InteropServices.DispIdAttribute(112)]
        double GMX { [System.Runtime.InteropServices.DispIdAttribute(112)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)] get; }

        [System.Runtime.InteropServices.DispIdAttribute(113)]
        double OutOfBalanceFz { [System.Runtime.InteropServices.DispIdAttribute(113)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)] get; }
    }
}
