/*
 * Declares a managed wrapper for a COM class. The wrapper holds no data of its own: every property
 * and method is an extern with no body, and the runtime forwards each call to the COM object
 * created from the CLSID in the Guid attribute. Values cross the boundary through COM marshaling.
 * Strings travel as BSTRs, enums as their underlying integers, and get_Children returns a VARIANT.
 * The class implements two interfaces. The second interface's members are declared again as
 * explicit implementations that reuse the public members' DispIds, so callers get the same
 * properties whether they hold the class or that interface. No call order, index range or value
 * check happens on the managed side.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// With ComImport the class has no managed implementation. Writing `new _AQWAResultsClass()`
    /// makes the runtime activate the COM class named by the Guid below, and every member call then
    /// goes to that object.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("0eec55df-c23a-49d8-90c5-8726759c7c2c")]
    public class _AQWAResultsClass : Melmedex.Common.Interop.AQWAObjects.IAQWAResults, Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper
    {
        /// <summary>
        /// Each DispId must match the dispatch identifier the COM type publishes for the member, or
        /// late-bound callers reach the wrong member or none. The getter is marked InternalCall, so
        /// the runtime supplies the call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(51)]
        public virtual extern uint ID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(51)] get; }
        /// <summary>
        /// Getter only, so managed code can read the enum value but cannot set it. The value
        /// arrives as the integer the server returns and is not checked against the defined
        /// members.
        /// </summary>
        [System.Runtime.InteropServices.DispId(52)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAClassID Class { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(52)] get; }
        /// <summary>
        /// The getter turns the returned BSTR into a managed string. On the setter, In means the
        /// value only flows into the call and nothing is copied back. A null string goes across as
        /// a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern string Name { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(1)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(1)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        /// <summary>
        /// This and the next two properties are read-only. By default, bool in COM interop marshals
        /// as VARIANT_BOOL, where any nonzero value reads as true.
        /// </summary>
        [System.Runtime.InteropServices.DispId(64)]
        public virtual extern bool IsPropagated { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(64)] get; }
        [System.Runtime.InteropServices.DispId(65)]
        public virtual extern bool IsLinked { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(65)] get; }
        [System.Runtime.InteropServices.DispId(63)]
        public virtual extern string LinkedItemName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(63)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }
        /// <summary>
        /// NameSuffix and the following Hash use the same two-way BSTR marshaling as Name, so each
        /// can be read and assigned.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern string NameSuffix { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(5)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(5)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern string Hash { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(6)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(6)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        /// <summary>
        /// Image can be set through the class. The helper-interface version further down has only a
        /// getter, so through that interface it is read-only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(53)]
        public virtual extern string Image { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(53)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(53)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        /// <summary>
        /// SelectedImage has only a getter, unlike Image, which can also be set.
        /// </summary>
        [System.Runtime.InteropServices.DispId(54)]
        public virtual extern string SelectedImage { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(54)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }
        /// <summary>
        /// This and PropertiesCount come back as signed ints exactly as the server reports them.
        /// The wrapper applies no lower bound.
        /// </summary>
        [System.Runtime.InteropServices.DispId(55)]
        public virtual extern int ChildrenCount { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(55)] get; }
        [System.Runtime.InteropServices.DispId(56)]
        public virtual extern int PropertiesCount { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(56)] get; }
        /// <summary>
        /// Unlike its neighbours, Visibility declares no DispId. Its setter also has no MarshalAs,
        /// so it relies on default string marshaling, which is BSTR for COM interop, while the
        /// getter names BStr explicitly.
        /// </summary>
        public virtual extern string Visibility { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In()] set; }
        /// <summary>
        /// Method form of an indexed getter. The index i is passed through unchanged. Because the
        /// return uses UnmanagedType.Struct, it is read as a VARIANT, so the caller receives
        /// whatever that VARIANT holds: a COM object wrapper, a boxed value such as an int for an
        /// integer VARIANT, or null for an empty one. A failing HRESULT, for example from a
        /// rejected index, arrives as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispId(57)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object get_Children([System.Runtime.InteropServices.In()] int i);
        /// <summary>
        /// pDisp is marshaled as IDispatch, so the object passed must expose IDispatch or the call
        /// fails during marshaling. The dispid is forwarded as a plain int, and the wrapper does
        /// not check it against anything.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(59)]
        public virtual extern void ButtonPress([System.Runtime.InteropServices.In()] int dispid, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);
        /// <summary>
        /// UpdateType can be read and set. The enum crosses as its underlying integer, so a cast
        /// value outside the defined members reaches the server unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType UpdateType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(4)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(4)] [param: System.Runtime.InteropServices.In()] set; }
        /// <summary>
        /// ShowIfBetaOnly can be read and set, with the same bool marshaling as the read-only flags
        /// above.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern bool ShowIfBetaOnly { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(7)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(7)] [param: System.Runtime.InteropServices.In()] set; }
        /// <summary>
        /// This and the next two properties are read-only. The enum and the bools come back as the
        /// server reports them.
        /// </summary>
        [System.Runtime.InteropServices.DispId(60)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAIconState UptoDateState { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(60)] get; }
        [System.Runtime.InteropServices.DispId(61)]
        public virtual extern bool IsAnalysisSpecific { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(61)] get; }
        [System.Runtime.InteropServices.DispId(62)]
        public virtual extern bool IsHiddenFromTree { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(62)] get; }
        /// <summary>
        /// The explicit helper-interface implementations start here. They can only be reached
        /// through an IAQWAObjectCommonHelper reference and are not virtual, so subclasses cannot
        /// override them. Each one copies the DispId and marshaling of its public twin. If a DispId
        /// is renumbered in one block, the other block must change with it, or the two views
        /// disagree.
        /// </summary>
        [System.Runtime.InteropServices.DispId(51)]
        extern uint Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(51)] get; }
        [System.Runtime.InteropServices.DispId(52)]
        extern Melmedex.Common.Interop.AQWAObjects.KAQWAClassID Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Class { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(52)] get; }
        /// <summary>
        /// Name stays writable through the helper interface, with the same BSTR marshaling in both
        /// directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Name { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(1)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(1)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        [System.Runtime.InteropServices.DispId(64)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsPropagated { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(64)] get; }
        [System.Runtime.InteropServices.DispId(65)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsLinked { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(65)] get; }
        [System.Runtime.InteropServices.DispId(63)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.LinkedItemName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(63)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }
        [System.Runtime.InteropServices.DispId(5)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.NameSuffix { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(5)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(5)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        [System.Runtime.InteropServices.DispId(6)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Hash { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(6)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(6)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        /// <summary>
        /// Through the helper interface Image has only a getter, so code holding that interface
        /// cannot assign it, even though the class itself allows it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(53)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Image { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(53)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }
        [System.Runtime.InteropServices.DispId(54)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.SelectedImage { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(54)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }
        [System.Runtime.InteropServices.DispId(55)]
        extern int Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ChildrenCount { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(55)] get; }
        [System.Runtime.InteropServices.DispId(56)]
        extern int Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.PropertiesCount { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(56)] get; }
        /// <summary>
        /// Same signature and IDispatch marshaling as the public ButtonPress. Only the interface
        /// used to reach it differs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(59)]
        extern void Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ButtonPress([System.Runtime.InteropServices.In()] int dispid, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);
        /// <summary>
        /// UpdateType stays writable through the helper interface, with the same unchecked integer
        /// enum marshaling as the public property.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        extern Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UpdateType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(4)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(4)] [param: System.Runtime.InteropServices.In()] set; }
        [System.Runtime.InteropServices.DispId(7)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ShowIfBetaOnly { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(7)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(7)] [param: System.Runtime.InteropServices.In()] set; }
        [System.Runtime.InteropServices.DispId(60)]
        extern Melmedex.Common.Interop.AQWAObjects.KAQWAIconState Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UptoDateState { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(60)] get; }
        [System.Runtime.InteropServices.DispId(61)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsAnalysisSpecific { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(61)] get; }
        [System.Runtime.InteropServices.DispId(62)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsHiddenFromTree { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(62)] get; }
        /// <summary>
        /// ParentID is neither in the helper block nor given a DispId. It is a read-only public
        /// virtual property that returns the server's uint value without any change.
        /// </summary>
        public virtual extern uint ParentID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
