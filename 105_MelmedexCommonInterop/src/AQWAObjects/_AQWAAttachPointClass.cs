/*
 * Declares a managed wrapper that the runtime binds to a COM coclass. Creating it with new
 * activates the COM object named by the class Guid. Every member is an extern InternalCall stub
 * with no managed body, so each property access or method call is forwarded to that object. The
 * members fall into two groups: those shared with IAQWAObjectCommonHelper, declared both publicly
 * and as explicit implementations with matching DispIds so both routes reach the same COM member,
 * and attach-point values exposed as doubles, strings and enums. No fields exist, so every read or
 * write is a fresh call across the interop boundary.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// ComImport makes the Guid the class id used for activation, ClassInterfaceType.None stops the
    /// runtime from generating a class interface so only the listed interfaces are exposed, and
    /// TypeLibType value 2 is the FCanCreate flag, marking the type as creatable.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("5fc2052e-d6a2-464d-aac0-2a3dcc3fc015"), ComImport, TypeLibType((short)2)]
    public class _AQWAAttachPointClass : IAQWAAttachPoint, IAQWAObjectCommonHelper
    {
        // Properties
        public virtual extern uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)] get; }

        /// <summary>
        /// Read-only, so the class id is fixed by the COM object and cannot be assigned from
        /// managed code.
        /// </summary>
        public virtual extern KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)] get; }

        /// <summary>
        /// Strings cross as BSTRs in both directions; on get, the marshaler copies the returned
        /// BSTR into a managed string and frees the native copy.
        /// </summary>
        public virtual extern string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        public virtual extern bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)] get; }

        public virtual extern bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)] get; }

        /// <summary>
        /// Getter only, so the linked name can be read here but not changed through this wrapper.
        /// </summary>
        public virtual extern string LinkedItemName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)] get; }

        public virtual extern string NameSuffix { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        public virtual extern string Hash { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Unlike the explicit IAQWAObjectCommonHelper.Image below, this public declaration also
        /// has a setter, so assigning Image needs a reference typed as the class rather than as the
        /// helper interface.
        /// </summary>
        public virtual extern string Image { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        public virtual extern string SelectedImage { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] get; }

        /// <summary>
        /// Nothing on the managed side checks indexes passed to get_Children against this count;
        /// any range handling happens in the COM object.
        /// </summary>
        public virtual extern int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] get; }

        public virtual extern int PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] get; }

        /// <summary>
        /// The setter's In attribute means the value travels only to the COM object and nothing is
        /// copied back after the call.
        /// </summary>
        public virtual extern string Visibility { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }

        public virtual extern KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }

        public virtual extern bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }

        /// <summary>
        /// DispId 60 is written in decimal but equals 0x3C, which places it between ButtonPress at
        /// 0x3B and IsAnalysisSpecific at 0x3D in the same numbering as its neighbours.
        /// </summary>
        public virtual extern KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; }

        public virtual extern bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)] get; }

        public virtual extern bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)] get; }

        /// <summary>
        /// X, Y and Z take 0x65 to 0x67, opening the attach-point id block that runs up to 0x7C,
        /// apart from the helper ids 1 to 9 and 0x33 to 0x41.
        /// </summary>
        public virtual extern double X { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)] [param: In] set; }

        public virtual extern double Y { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)] [param: In] set; }

        public virtual extern double Z { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)] [param: In] set; }

        public virtual extern double DX { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6b)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6b)] [param: In] set; }

        public virtual extern double DY { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6c)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6c)] [param: In] set; }

        public virtual extern double DZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6d)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6d)] [param: In] set; }

        /// <summary>
        /// DispId 110 is 0x6E, so VX, VY and VZ run 0x6E, 0x6F, 0x70 straight after DZ at 0x6D.
        /// </summary>
        public virtual extern double VX { [MethodImpl(MethodImplOptions.InternalCall), DispId(110)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(110)] [param: In] set; }

        public virtual extern double VY { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6f)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6f)] [param: In] set; }

        public virtual extern double VZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x70)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x70)] [param: In] set; }

        /// <summary>
        /// Read-only string, so it can be inspected but not assigned from managed code.
        /// </summary>
        public virtual extern string Vertex { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6a)] get; }

        /// <summary>
        /// Only a getter, while AttachPtDef below also has a setter, so of these two enums only
        /// AttachPtDef can be written through this wrapper.
        /// </summary>
        public virtual extern KAQWAAttachPtType AttachPtType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)] get; }

        public virtual extern uint Structure { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x71)] get; }

        public virtual extern uint ParentID { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        public virtual extern KAQWAAttachPtDef AttachPtDef { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)] [param: In] set; }

        /// <summary>
        /// SI_X to SI_VZ repeat the order X, Y, Z, DX, DY, DZ, VX, VY, VZ as nine consecutive ids:
        /// 0x72 plus 8 gives 0x7A, and SI_VX's decimal 120 is 0x78.
        /// </summary>
        public virtual extern double SI_X { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x72)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x72)] [param: In] set; }

        public virtual extern double SI_Y { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x73)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x73)] [param: In] set; }

        public virtual extern double SI_Z { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x74)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x74)] [param: In] set; }

        public virtual extern double SI_DX { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x75)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x75)] [param: In] set; }

        public virtual extern double SI_DY { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x76)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x76)] [param: In] set; }

        public virtual extern double SI_DZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x77)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x77)] [param: In] set; }

        public virtual extern double SI_VX { [MethodImpl(MethodImplOptions.InternalCall), DispId(120)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(120)] [param: In] set; }

        public virtual extern double SI_VY { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x79)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x79)] [param: In] set; }

        public virtual extern double SI_VZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7a)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7a)] [param: In] set; }

        /// <summary>
        /// At 0x7C this follows StateCheck's 0x7B and is the highest id in the class.
        /// </summary>
        public virtual extern bool UseForResults { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7c)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7c)] [param: In] set; }

        // Methods
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);
        /// <summary>
        /// The result comes back as a VARIANT that the marshaler turns into a managed object, so
        /// callers must cast it to the expected interface; the index is passed through unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)]
        public virtual extern object get_Children([In] int i);
        /// <summary>
        /// pDisp is marshaled as an IDispatch pointer, so a managed object passed here is exposed
        /// to the COM side through a COM callable wrapper rather than copied.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)]
        public virtual extern void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        /// <summary>
        /// Takes the same kind of integer dispid argument as get_ParamNameByDispid and returns the
        /// enum KAQWAType rather than a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern KAQWAType get_UnitType([In] int dispid);
        /// <summary>
        /// No member uses PreserveSig, so a failing HRESULT from this call or any other in the
        /// class surfaces as a managed exception instead of a return code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7b)]
        public virtual extern void StateCheck();

        // Explicit Interface Properties
        extern uint IAQWAObjectCommonHelper.ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)] get; }

        /// <summary>
        /// Each explicit implementation here carries the same DispId as its public counterpart, so
        /// changing an id on one side without the other would make the two routes reach different
        /// COM members.
        /// </summary>
        extern KAQWAClassID IAQWAObjectCommonHelper.Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)] get; }

        /// <summary>
        /// Same BSTR marshaling in both directions as the public Name, so the two declarations
        /// behave the same apart from how the caller holds the reference.
        /// </summary>
        extern string IAQWAObjectCommonHelper.Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        extern bool IAQWAObjectCommonHelper.IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)] get; }

        extern bool IAQWAObjectCommonHelper.IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)] get; }

        extern string IAQWAObjectCommonHelper.LinkedItemName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)] get; }

        extern string IAQWAObjectCommonHelper.NameSuffix { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        extern string IAQWAObjectCommonHelper.Hash { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Declared getter-only for the interface, so code holding only an IAQWAObjectCommonHelper
        /// can read Image but cannot set it.
        /// </summary>
        extern string IAQWAObjectCommonHelper.Image { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)] get; }

        extern string IAQWAObjectCommonHelper.SelectedImage { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] get; }

        /// <summary>
        /// Maps to the same 0x37 as the public ChildrenCount, so both paths return the count the
        /// COM object reports at the moment of the call.
        /// </summary>
        extern int IAQWAObjectCommonHelper.ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] get; }

        extern int IAQWAObjectCommonHelper.PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] get; }

        extern string IAQWAObjectCommonHelper.Visibility { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }

        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }

        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }

        /// <summary>
        /// The decimal 60 here matches the public UptoDateState, so both resolve to 0x3C.
        /// </summary>
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; }

        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)] get; }

        /// <summary>
        /// The last explicit property at 0x3E; the explicit ButtonPress below reuses 0x3B to keep
        /// the interface method on the same COM entry as the public one.
        /// </summary>
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)] get; }

        // Explicit Interface Methods
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)]
        extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
    }
}
