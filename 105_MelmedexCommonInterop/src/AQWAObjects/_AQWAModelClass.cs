namespace Melmedex.Common.Interop.AQWAObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport plus the Guid makes the runtime treat this type as a COM class, so constructing it
    /// with new creates the COM object registered under that GUID. ClassInterfaceType.None means no
    /// class interface is generated, so callers reach the members only through the interfaces the
    /// class implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    [Guid("f7ef5416-5a25-4273-9237-6edf76d88b44")]
    public class _AQWAModelClass : IAQWAModel, IAQWAObjectCommonHelper
    {
        /// <summary>
        /// Each DispId names the member for late-bound IDispatch calls, so this number has to agree
        /// with the COM side; a mismatch would send the call to a different member or fail.
        /// </summary>
        [DispId(51)]
        public extern virtual uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(51)] get; }

        [DispId(52)]
        public extern virtual KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(52)] get; }

        /// <summary>
        /// Name is marshalled as a BSTR both ways, and the setter's In direction passes the string
        /// into the COM object only, with nothing copied back.
        /// </summary>
        [DispId(1)]
        public extern virtual string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(64)]
        public extern virtual bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(64)] get; }

        [DispId(65)]
        public extern virtual bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(65)] get; }

        [DispId(63)]
        public extern virtual string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(63)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(5)]
        public extern virtual string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(6)]
        public extern virtual string Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(53)]
        public extern virtual string Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(54)]
        public extern virtual string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(54)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Both counts are signed ints, unlike the unsigned uint used for ID.
        /// </summary>
        [DispId(55)]
        public extern virtual int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(55)] get; }

        [DispId(56)]
        public extern virtual int PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(56)] get; }

        /// <summary>
        /// The second argument is marshalled as an IDispatch interface pointer; 0x3b is dispatch id
        /// 59, the same value the explicit helper version uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)]
        public extern virtual void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        /// <summary>
        /// UpdateType and ShowIfBetaOnly are read-write, so both interfaces expose the same getter
        /// and setter pair under dispatch ids 4 and 7.
        /// </summary>
        [DispId(4)]
        public extern virtual KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }

        [DispId(7)]
        public extern virtual bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }

        [DispId(60)]
        public extern virtual KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; }

        [DispId(0x3d)]
        public extern virtual bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)] get; }

        [DispId(0x3e)]
        public extern virtual bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)] get; }

        /// <summary>
        /// The explicit IAQWAObjectCommonHelper members repeat the public ones, written with hex
        /// ids that equal the decimal ids above: 0x33 = 51, 0x34 = 52, 0x40 = 64, 0x41 = 65, 0x3f =
        /// 63. A call made through either interface therefore lands on the same COM member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)]
        extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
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

        /// <summary>
        /// Through the helper interface Image is read-only, while the public Image above also has a
        /// setter with the same id 53 (0x35).
        /// </summary>
        [DispId(0x35)]
        extern string IAQWAObjectCommonHelper.Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x36)]
        extern string IAQWAObjectCommonHelper.SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// 0x37 and 0x38 are 55 and 56, matching the public ChildrenCount and PropertiesCount.
        /// </summary>
        [DispId(0x37)]
        extern int IAQWAObjectCommonHelper.ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] get; }

        [DispId(0x38)]
        extern int IAQWAObjectCommonHelper.PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] get; }

        [DispId(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }

        [DispId(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }

        [DispId(60)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; }

        [DispId(0x3d)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)] get; }

        [DispId(0x3e)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)] get; }

        /// <summary>
        /// Visibility and ParentID declare no DispId, unlike the other members. Visibility's setter
        /// marks its parameter In but, unlike Name, gives no explicit BStr marshalling for the
        /// value.
        /// </summary>
        public extern virtual string Visibility { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Takes an index and returns an object marshalled from a VARIANT, so the caller has to
        /// inspect the runtime type of the result before using it; 0x39 is dispatch id 57.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public extern virtual object get_Children([In] int i);
        /// <summary>
        /// ParentID is a read-only unsigned id of the same uint type as ID.
        /// </summary>
        public extern virtual uint ParentID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
