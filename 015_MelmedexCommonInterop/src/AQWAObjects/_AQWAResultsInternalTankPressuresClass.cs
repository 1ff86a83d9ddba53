/*
 * Wraps a COM object from its type library: every member is declared extern with InternalCall, so
 * no managed body runs and the runtime forwards each call to the underlying COM object. The public
 * virtual members serve IAQWAResultsInternalTankPressures, and IAQWAObjectCommonHelper is
 * implemented a second time explicitly with the same DispIds, so a caller holding either interface
 * reaches the same dispatch member. Strings cross the boundary as BSTRs, child objects come back
 * as VARIANTs, and the class declares no fields, so all state lives on the COM side.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// ComImport tells the runtime that this type is implemented by COM; using new on it creates
    /// the COM object with the CLSID given in the Guid attribute, and FCanCreate marks the coclass
    /// as creatable. ClassInterfaceType.None stops the runtime from generating a class interface,
    /// so COM clients see only the implemented interfaces.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("087042fc-d664-4162-a63e-0ed40c752380")]
    public class _AQWAResultsInternalTankPressuresClass : IAQWAResultsInternalTankPressures, Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper
    {
        /// <summary>
        /// DispId 11 is the dispatch identifier that late-bound callers use to find this member;
        /// the explicit IAQWAObjectCommonHelper.ID further down carries the same number, so both
        /// paths reach the same COM getter. The property is read-only and returns an unsigned
        /// 32-bit value straight from the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        public extern virtual uint ID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(11)] get; }

        /// <summary>
        /// Read-only. Returns a KAQWAClassID enum value from the COM side under DispId 12, which
        /// matches the explicit helper-interface copy below.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        public extern virtual KAQWAClassID Class { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(12)] get; }

        /// <summary>
        /// Both accessors marshal the string as a BSTR. The setter's parameter is marked In, so the
        /// value flows only into the COM object and nothing is copied back to the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public extern virtual string Name { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)] [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        /// <summary>
        /// Read-only flag under DispId 24. The helper-interface copy uses the same DispId, so both
        /// views return the same COM value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(24)]
        public extern virtual bool IsPropagated { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(24)] get; }

        /// <summary>
        /// Read-only flag under DispId 25. It appears next to LinkedItemName, but no check between
        /// the two is made in managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(25)]
        public extern virtual bool IsLinked { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(25)] get; }

        /// <summary>
        /// Read-only string returned as a BSTR. Because the getter is extern, any null or empty
        /// result is whatever the COM object returns, passed through unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        public extern virtual string LinkedItemName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(23)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

        /// <summary>
        /// Read-write BSTR property under DispId 5. It is wired the same way as Name, with an
        /// In-only setter parameter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        public extern virtual string NameSuffix { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(5)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(5)] [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        /// <summary>
        /// Read-write BSTR property under DispId 6. Its value is stored and returned by the COM
        /// object, not computed here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        public extern virtual string Hash { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(6)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(6)] [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        /// <summary>
        /// On this public member Image can be both read and set. The explicit
        /// IAQWAObjectCommonHelper.Image below declares only a getter, so code holding the helper
        /// interface cannot assign it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        public extern virtual string Image { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(13)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(13)] [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        /// <summary>
        /// Read-only BSTR under DispId 14. It has no setter in either view, unlike Image.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        public extern virtual string SelectedImage { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(14)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

        /// <summary>
        /// Read-only count under DispId 15, returned as a signed 32-bit int. No managed code
        /// compares it with the index passed to get_Children.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        public extern virtual int ChildrenCount { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(15)] get; }

        /// <summary>
        /// The first argument is a plain int passed in. The second is marshalled as an IDispatch
        /// pointer, so the object passed must be one the runtime can expose through IDispatch.
        /// Nothing is returned and no managed code runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(19)]
        public extern virtual void ButtonPress([System.Runtime.InteropServices.In] int dispid, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Read-write KAQWAUpdateType enum under DispId 4. Enums marshal as their underlying
        /// integer, and the setter is In-only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        public extern virtual KAQWAUpdateType UpdateType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(4)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(4)] [param: System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// Read-write flag under DispId 7, with both accessors forwarded to the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public extern virtual bool ShowIfBetaOnly { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(7)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(7)] [param: System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// This takes an argument, which a C# non-indexer property cannot do, so the parameterized
        /// COM getter appears as a method named get_…. It looks up a string for the given dispid
        /// and returns it as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(8)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public extern virtual string get_ParamNameByDispid([System.Runtime.InteropServices.In] int dispid);

        /// <summary>
        /// This is a parameterized getter exposed as a method for the same reason as
        /// get_ParamNameByDispid. It maps an int dispid to a KAQWAType enum value supplied by the
        /// COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(9)]
        public extern virtual KAQWAType get_UnitType([System.Runtime.InteropServices.In] int dispid);

        /// <summary>
        /// Read-only KAQWAIconState under DispId 20. The helper-interface copy matches it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        public extern virtual KAQWAIconState UptoDateState { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(20)] get; }

        /// <summary>
        /// Read-only flag under DispId 21, forwarded to COM.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        public extern virtual bool IsAnalysisSpecific { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(21)] get; }

        /// <summary>
        /// Read-only flag under DispId 22, forwarded to COM.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        public extern virtual bool IsHiddenFromTree { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(22)] get; }

        /// <summary>
        /// This is a parameterized getter exposed as a method. Its result is marshalled as a
        /// VARIANT (UnmanagedType.Struct), so the caller receives a boxed object and must cast it
        /// to the expected wrapper type. No bounds check on i happens in managed code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(17)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public extern virtual object get_Children([System.Runtime.InteropServices.In] int i);

        /// <summary>
        /// Takes no arguments and returns nothing. The call goes straight to the COM object, with
        /// no managed bookkeeping before or after.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(30)]
        public extern virtual void ClearResults();

        /// <summary>
        /// Read-only double under DispId 102. It appears together with Max under DispId 103, and
        /// both are computed entirely on the COM side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(102)]
        public extern virtual double Min { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(102)] get; }

        /// <summary>
        /// Read-only double under DispId 103, paired with Min.
        /// </summary>
        [System.Runtime.InteropServices.DispId(103)]
        public extern virtual double Max { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(103)] get; }

        /// <summary>
        /// This explicit implementation serves callers that hold IAQWAObjectCommonHelper. It is
        /// extern and uses the same DispId 11 as the public ID, so both views read the same COM
        /// value. The members from here down to IsHiddenFromTree follow this same pattern.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        extern uint Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(11)] get; }

        [System.Runtime.InteropServices.DispId(12)]
        extern KAQWAClassID Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Class { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(12)] get; }

        /// <summary>
        /// This helper-interface copy keeps both accessors and the BSTR marshalling of the public
        /// Name, so assigning through either view reaches DispId 1.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Name { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)] [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        [System.Runtime.InteropServices.DispId(24)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsPropagated { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(24)] get; }

        [System.Runtime.InteropServices.DispId(25)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsLinked { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(25)] get; }

        [System.Runtime.InteropServices.DispId(23)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.LinkedItemName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(23)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

        [System.Runtime.InteropServices.DispId(5)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.NameSuffix { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(5)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(5)] [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        [System.Runtime.InteropServices.DispId(6)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Hash { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(6)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(6)] [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        /// <summary>
        /// This copy is getter-only, unlike the public Image. Through IAQWAObjectCommonHelper the
        /// value can be read but not assigned.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Image { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(13)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

        [System.Runtime.InteropServices.DispId(14)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.SelectedImage { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(14)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

        [System.Runtime.InteropServices.DispId(15)]
        extern int Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ChildrenCount { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(15)] get; }

        /// <summary>
        /// Unlike the neighbouring members, this one declares no DispId. Its getter returns a BSTR,
        /// and its setter parameter is marked In.
        /// </summary>
        public extern virtual string Visibility { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// This is the helper-interface copy of ButtonPress under DispId 19. It uses the same
        /// marshalling: an In int, plus an object passed as IDispatch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(19)]
        extern void Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ButtonPress([System.Runtime.InteropServices.In] int dispid, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

        [System.Runtime.InteropServices.DispId(4)]
        extern KAQWAUpdateType Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UpdateType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(4)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(4)] [param: System.Runtime.InteropServices.In] set; }

        [System.Runtime.InteropServices.DispId(7)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ShowIfBetaOnly { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(7)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(7)] [param: System.Runtime.InteropServices.In] set; }

        [System.Runtime.InteropServices.DispId(20)]
        extern KAQWAIconState Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UptoDateState { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(20)] get; }

        [System.Runtime.InteropServices.DispId(21)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsAnalysisSpecific { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(21)] get; }

        [System.Runtime.InteropServices.DispId(22)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsHiddenFromTree { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(22)] get; }

        /// <summary>
        /// Read-only unsigned value with no DispId attribute, forwarded through InternalCall like
        /// the rest of the members.
        /// </summary>
        public extern virtual uint ParentID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Read-only int count under DispId 56. MethodCodeType.Runtime, together with InternalCall,
        /// marks the getter body as supplied by the runtime rather than by IL.
        /// </summary>
        [DispId(56)]
        public virtual extern int PropertiesCount { [DispId(56)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    }
}
