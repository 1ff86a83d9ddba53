/*
 * Lets .NET code create and drive a COM object whose class identity is the Guid on the class.
 * Because the class is ComImport and every member is extern with InternalCall, the runtime
 * forwards each property access or method call to the unmanaged object, and no managed code or
 * managed state stands behind any member. The public virtual members serve
 * IAQWAIrregularWaveGroup. The explicit IAQWAObjectCommonHelper members repeat most of them with
 * the same dispatch IDs, so calls through either interface reach the same native properties.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using Melmedex.Common.Interop.MELMEDEXDataModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// TypeLibTypeFlags.FCanCreate marks the class as creatable from its type library, and
    /// ClassInterfaceType.None stops the runtime from generating a class interface. Callers
    /// therefore reach the object only through the interfaces it implements.
    /// </summary>
    [Guid("5e185616-f862-431b-8d5a-b91cffccb4e4"), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _AQWAIrregularWaveGroupClass : IAQWAIrregularWaveGroup, IAQWAObjectCommonHelper
    {
        /// <summary>
        /// Each DispId is the number that late-bound IDispatch callers use to reach a member. The
        /// explicit helper copy below uses the same number, so changing one without the other
        /// splits the two views of the object.
        /// </summary>
        [DispId(11)]
        public virtual extern uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }

        [DispId(12)]
        public virtual extern KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }

        /// <summary>
        /// The string is marshaled as a BSTR in both directions. Because the setter's parameter is
        /// [In], the new value goes to the native side and is not copied back.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// This getter and the two after it are read-only, so the native object alone decides their
        /// values.
        /// </summary>
        [DispId(0x18)]
        public virtual extern bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] get; }

        [DispId(0x19)]
        public virtual extern bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] get; }

        [DispId(0x17)]
        public virtual extern string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// The public Image has a setter, but the helper interface's Image further down has only a
        /// getter. Code holding the object as IAQWAObjectCommonHelper can read the image string but
        /// cannot change it.
        /// </summary>
        [DispId(13)]
        public virtual extern string Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(5)]
        public virtual extern string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(6)]
        public virtual extern string Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(14)]
        public virtual extern string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(15)]
        public virtual extern int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }

        /// <summary>
        /// Unlike Name, the setter's parameter has no MarshalAs, so the runtime's default string
        /// marshaling for COM calls applies to values written here.
        /// </summary>
        [DispId(2)]
        public virtual extern string Visibility { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }

        /// <summary>
        /// The second argument is passed to the native side as an IDispatch pointer. Any object
        /// handed in must therefore be reachable through IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        public virtual extern void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        [DispId(4)]
        public virtual extern KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }

        [DispId(7)]
        public virtual extern bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }

        [DispId(20)]
        public virtual extern KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }

        [DispId(0x15)]
        public virtual extern bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] get; }

        [DispId(0x16)]
        public virtual extern bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] get; }

        /// <summary>
        /// This is written as a method, not a property, because C# cannot declare a named property
        /// that takes a parameter. The get_ prefix keeps the COM property-get shape for dispatch ID
        /// 8.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern KAQWAType get_UnitType([In] int dispid);

        /// <summary>
        /// UnmanagedType.Struct with an object return means the native side returns a VARIANT,
        /// which the runtime converts to a managed object. ChildrenCount gives the number of
        /// children that can be reached through this getter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Children([In] int i);

        /// <summary>
        /// Both state-check calls take no arguments and return nothing, so any effect they have
        /// shows up only in the native object's later property values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)]
        public virtual extern void StateCheck();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)]
        public virtual extern void StateCheckOnce();

        /// <summary>
        /// Hexadecimal dispatch IDs map to decimal as usual. For example, 0x67 is 6 × 16 + 7 = 103,
        /// and this ID plus the next two (104 and 105) belong only to the wave-group interface,
        /// with no helper copy.
        /// </summary>
        [DispId(0x67)]
        public virtual extern double Ramping { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)] [param: In] set; }

        [DispId(0x68)]
        public virtual extern KAQWAIWGRampingMethod RampingMethod { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)] [param: In] set; }

        /// <summary>
        /// Read-only count. Its unsigned type means it cannot be negative, unlike the signed
        /// ChildrenCount.
        /// </summary>
        [DispId(0x69)]
        public virtual extern uint NumberOfChildWaves { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)] get; }

        /// <summary>
        /// The explicit interface implementations start here. They are reached only through an
        /// IAQWAObjectCommonHelper reference, yet they go to the same dispatch IDs as the public
        /// members above.
        /// </summary>
        [DispId(11)]
        extern uint IAQWAObjectCommonHelper.ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }

        [DispId(12)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }

        [DispId(1)]
        extern string IAQWAObjectCommonHelper.Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x18)]
        extern bool IAQWAObjectCommonHelper.IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] get; }

        [DispId(0x19)]
        extern bool IAQWAObjectCommonHelper.IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] get; }

        [DispId(0x17)]
        extern string IAQWAObjectCommonHelper.LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(6)]
        extern string IAQWAObjectCommonHelper.Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(13)]
        extern string IAQWAObjectCommonHelper.Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(14)]
        extern string IAQWAObjectCommonHelper.SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(15)]
        extern int IAQWAObjectCommonHelper.ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }

        [DispId(2)]
        extern string IAQWAObjectCommonHelper.Visibility { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }

        /// <summary>
        /// This explicit ButtonPress uses dispatch ID 0x13 and the same marshaling as the public
        /// one, so a call through either path reaches the same native method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        [DispId(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }

        [DispId(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }

        [DispId(20)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }

        [DispId(0x15)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] get; }

        [DispId(0x16)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] get; }

        /// <summary>
        /// Read-only and extern like the rest, so its value comes from the native object on each
        /// read.
        /// </summary>
        public virtual extern uint ParentID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
