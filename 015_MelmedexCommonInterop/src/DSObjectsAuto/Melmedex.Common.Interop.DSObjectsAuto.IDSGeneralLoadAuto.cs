/*
 * Gives .NET code typed access to a COM object through a dual interface. Every member is a
 * runtime-supplied stub (InternalCall) that forwards to the native implementation, passing strings
 * as BSTRs and objects as IDispatch pointers or VARIANTs. The members fall into a few groups:
 * identity and hierarchy reads, an entry list edited through ClearEntries, AddEntry and the
 * numbered Entry slots, tag handling through index and string accessors, and import and annotation
 * calls. No state lives on the managed side, so everything read or written is held by the COM
 * object. Early-bound calls depend on the member declaration order matching the native vtable,
 * while late-bound calls go by DispId.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport means the interface has no managed implementation. It is reached by casting a COM
    /// object, and that cast triggers QueryInterface for this Guid. InterfaceIsDual means the
    /// object answers both vtable calls and IDispatch::Invoke. The vtable slots follow the order of
    /// declaration here, with each property accessor taking its own slot. Inserting, removing or
    /// reordering members therefore breaks early-bound calls even when every DispId stays the same.
    /// </summary>
    [ComImport, Guid("F854C1C2-FE2B-40E4-9C93-47A7B012B9A0"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSGeneralLoadAuto
    {
        /// <summary>
        /// Name is marshaled as a BSTR both ways, and the [In] setter only passes the value to the
        /// object without copying anything back.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

        [DispId(3)]
        int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }

        /// <summary>
        /// Parent, Children and Parameters come back as IDispatch pointers typed object, so the
        /// caller gets a runtime callable wrapper and must cast it to a specific interface or use
        /// late binding to reach its members.
        /// </summary>
        [DispId(4)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(5)]
        object Children { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(6)]
        object Parameters { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// The state is an enum from another interop namespace and crosses the boundary as its
        /// underlying integer value.
        /// </summary>
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }

        [DispId(0x27)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)] [param: In] set; }

        /// <summary>
        /// DispIds in this interface mix decimal and hex. For example, 40 is 0x28, so it follows
        /// GeometryDefineBy at 0x27; likewise 30, 50, 60, 70 and 80 further down equal 0x1e, 0x32,
        /// 0x3c, 0x46 and 0x50.
        /// </summary>
        [DispId(40)]
        int ComponentSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(40)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(40)] [param: In] set; }

        /// <summary>
        /// GeometrySelection declares only a setter, so managed code can assign an IDispatch object
        /// here but cannot read it back through this interface.
        /// </summary>
        [DispId(0x16)]
        object GeometrySelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(0x15)]
        int NumEntries { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] get; }

        /// <summary>
        /// With no explicit MarshalAs, bool on a COM interface is marshaled as VARIANT_BOOL, the
        /// 16-bit form in which true is -1, and each bool member below follows the same rule.
        /// </summary>
        [DispId(0x17)]
        bool Suppressed { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] [param: In] set; }

        [DispId(0x29)]
        int CoordinateSystemSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)] [param: In] set; }

        [DispId(0x2a)]
        string LinkedFile { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// No member declares PreserveSig, so a failing HRESULT from the object is thrown as an
        /// exception instead of being returned, and a void signature means the native method has no
        /// retval.
        /// </summary>
        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)]
        void ClearEntries();
        /// <summary>
        /// AddEntry passes its argument as an IDispatch pointer, so the value must be a COM-visible
        /// object or a wrapper around one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
        void AddEntry([In, MarshalAs(UnmanagedType.IDispatch)] object iEntry);
        /// <summary>
        /// Entries exposes only a getter; apart from the Entry slot setters below, the
        /// entry-changing calls declared here are ClearEntries and AddEntry.
        /// </summary>
        [DispId(0x1a)]
        object Entries { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Entry0 through Entry19 are separate object properties marshaled as VARIANT
        /// (UnmanagedType.Struct), so each slot can carry any VARIANT value. Entry0 to Entry9 use
        /// DispIds 0x1b to 0x24, and Entry10 to Entry19 resume at 0x2f to 0x38 with other members
        /// declared in between.
        /// </summary>
        [DispId(0x1b)]
        object Entry0 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(0x1c)]
        object Entry1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(0x1d)]
        object Entry2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(30)]
        object Entry3 { [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(0x1f)]
        object Entry4 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(0x20)]
        object Entry5 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(0x21)]
        object Entry6 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(0x22)]
        object Entry7 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(0x23)]
        object Entry8 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(0x24)]
        object Entry9 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// ParameterSet has DispId 8 yet is declared after Entry9, which shows that DispIds do not
        /// track vtable order; its position here, not its DispId, fixes its early-bound slot.
        /// </summary>
        [DispId(8)]
        object ParameterSet { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x25)]
        uint Color { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)] [param: In] set; }

        [DispId(0x26)]
        int GeometryNum { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26)] get; }

        [DispId(0x2b)]
        bool HasLinkedFile { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)] [param: In] set; }

        [DispId(0x2c)]
        bool HasCoordinateSystem { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2c)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2c)] [param: In] set; }

        [DispId(0x2d)]
        object ExternalObject { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        /// <summary>
        /// LoadType, like Color, is an unsigned 32-bit value passed through as is, while
        /// ComponentSelection and the other selection values are signed.
        /// </summary>
        [DispId(0x2e)]
        uint LoadType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)] [param: In] set; }

        [DispId(0x2f)]
        object Entry10 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(0x30)]
        object Entry11 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x30)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x30)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(0x31)]
        object Entry12 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x31)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x31)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(50)]
        object Entry13 { [MethodImpl(MethodImplOptions.InternalCall), DispId(50)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(50)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(0x33)]
        object Entry14 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(0x34)]
        object Entry15 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(0x35)]
        object Entry16 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(0x36)]
        object Entry17 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(0x37)]
        object Entry18 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(0x38)]
        object Entry19 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(0x39)]
        bool WithWorksheet { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)] get; }

        [DispId(0x3a)]
        string WorksheetHTMLPage { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3a)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x3b)]
        bool IsSupport { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)] [param: In] set; }

        [DispId(60)]
        bool IsLoad { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] [param: In] set; }

        [DispId(0x51)]
        bool AffectsSolution { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x51)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x51)] [param: In] set; }

        /// <summary>
        /// ResetLoadVariations sends pAnsBC as IDispatch but the list wrapper as
        /// UnmanagedType.Interface, so the native side receives the IDSListWrapper interface
        /// pointer itself rather than its IDispatch; the two enum arguments travel as integers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)]
        void ResetLoadVariations([In, MarshalAs(UnmanagedType.IDispatch)] object pAnsBC, [In] LoadVariationEnums.eLoadVariationType LVType, [In] LoadVariationEnums.eLoadVariationVariableType LVVarType, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pBCLVTypeList);
        [DispId(0x3e), MethodImpl(MethodImplOptions.InternalCall)]
        void InitializeAnsBC();
        [DispId(0x3f)]
        bool Is2DModel { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)] get; }

        [DispId(0x40)]
        int AnsBCType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)] get; }

        /// <summary>
        /// get_LoadVariation and get_DataViewType are declared as plain methods that take an int
        /// input and return the object's result; the returned object here is an IDispatch pointer
        /// that needs a cast or late binding.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_LoadVariation([In] int ComponentPosition);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x42)]
        int get_DataViewType([In] int iAnsBCLVType);
        [DispId(0x43)]
        object AnsBC { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x43)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// AddinLoadType and TabularDataIndependentVariable carry no DispId attribute, yet their
        /// early-bound slots still come from their place in the declaration order;
        /// TabularDataIndependentVariable has only a setter.
        /// </summary>
        int AddinLoadType { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        int TabularDataIndependentVariable { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// OnButtonClick and OnActivateProperty pass their strings as BSTRs and return the object's
        /// VARIANT_BOOL result as a managed bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44)]
        bool OnButtonClick([In, MarshalAs(UnmanagedType.BStr)] string propName, [In, MarshalAs(UnmanagedType.BStr)] string btnName);
        [DispId(0x45), MethodImpl(MethodImplOptions.InternalCall)]
        bool OnActivateProperty([In, MarshalAs(UnmanagedType.BStr)] string propName, [In] bool activate);
        /// <summary>
        /// get_Tag and set_Tag share DispId 0x2746, the COM pattern for the get and put halves of
        /// one indexed property, here keyed by an unsigned index. C# has no named indexed
        /// properties, so the pair appears as two methods.
        /// </summary>
        [DispId(0x2746), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2746)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// AddTag and RemoveTag identify a tag by its string value, whereas get_Tag and set_Tag
        /// address tags by unsigned index.
        /// </summary>
        [DispId(0x2743), MethodImpl(MethodImplOptions.InternalCall)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(0x2744), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        /// <summary>
        /// get_IsTagInUse takes the tag text as a BSTR and returns the answer as a VARIANT_BOOL
        /// mapped to bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2745)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        [DispId(0x2742)]
        uint TagCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2742)] get; }

        /// <summary>
        /// Import hands the object an IAnsProgress interface pointer rather than IDispatch.
        /// ImportAsResult below takes the same pointer but puts an unsigned answerSetId ahead of
        /// it.
        /// </summary>
        [DispId(70), MethodImpl(MethodImplOptions.InternalCall)]
        void Import([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x47)]
        void Clean();
        [DispId(0x49)]
        bool CanGenerateData { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x49)] get; }

        [DispId(0x4a)]
        bool CanOneChildGenerateData { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4a)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4b)]
        void ImportAsResult([In] uint answerSetId, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);
        /// <summary>
        /// AddComment, AddFigure and AddImage take no arguments and each return an IDispatch
        /// pointer, which the caller must cast or late-bind to use.
        /// </summary>
        [DispId(0x4c), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        [DispId(0x4d), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4e)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        [DispId(0x4f)]
        bool IsExternalObjectBased { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4f)] get; }

        /// <summary>
        /// This method takes the same DSGeometryDefineByType enum as the GeometryDefineBy setter at
        /// 0x27. It is a separate member with DispId 80 (0x50), so the two calls reach different
        /// native entry points.
        /// </summary>
        [DispId(80), MethodImpl(MethodImplOptions.InternalCall)]
        void ChangeGeometryDefineByWithoutNotification([In] Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType pVal);
        /// <summary>
        /// ACTName is the last declared slot, so any member added to match the native interface
        /// must go after it to leave every earlier vtable position unchanged.
        /// </summary>
        [DispId(0x52)]
        string ACTName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x52)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
