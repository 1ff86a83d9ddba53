/*
 * Declares, for the .NET runtime, a COM dual interface whose members read and write settings named
 * for a spring, its reference and mobile sides, its stiffness, damping and preload, and its tags,
 * and add child items to it. No code runs here: InternalCall on every member means the runtime
 * forwards each call to the unmanaged object. Early-bound callers go through vtable slots in
 * declaration order, and late-bound callers go through IDispatch using the DispId numbers. A
 * failing HRESULT from the server surfaces as a managed exception, and the BStr, IDispatch and
 * Struct attributes fix whether a value crosses as a BSTR, a dispatch pointer or a VARIANT.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid means that casting a runtime callable wrapper to this interface
    /// issues QueryInterface for exactly this IID. The cast throws InvalidCastException if the
    /// object does not answer to it, so the Guid must equal the server's IID. InterfaceIsDual gives
    /// the interface both IDispatch and vtable entry points, so slot order and DispIds must both
    /// match the server.
    /// </summary>
    [ComImport]
    [Guid("49ffd340-da89-4550-8b5a-484f3c361380")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSSpringAuto
    {
        /// <summary>
        /// The getter and the setter each take their own vtable slot, getter first. The setter
        /// copies the managed string into a BSTR for the call. The getter's returned BSTR is turned
        /// into a string and then freed by the marshaler.
        /// </summary>
        [DispId(1)]
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// This property is read-only, so it has only a get slot. The int crosses as a plain 32-bit
        /// value, with no conversion.
        /// </summary>
        [DispId(2)]
        int ID { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(3)]
        int Class { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// An IDispatch return reaches C# as a runtime callable wrapper typed only as object, so
        /// callers must use late binding or cast it to an interface the object implements.
        /// </summary>
        [DispId(4)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(5)]
        object Children { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(6)]
        object Parameters { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// The enum is marshaled by value as its underlying integer. A number the server returns
        /// outside the declared members still arrives, as an unnamed enum value.
        /// </summary>
        [DispId(7)]
        DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }
        [DispId(10)]
        DSObjectTypes.DSSpringType SpringType { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// The DispIds here do not follow declaration order (0x17 comes after 10). Vtable position
        /// comes from where a member is declared, and the dispatch number comes from the attribute,
        /// so each must match the server on its own terms.
        /// </summary>
        [DispId(0x17)]
        DSObjectTypes.DSSpringScopingType SpringScopingType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] [param: In] set; }
        [DispId(0x1c)]
        DSObjectTypes.DSGeometryDefineByType GeometryDefineBy { [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x1d)]
        int ReferenceComponent { [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// This is unsigned, unlike the int selections nearby. Changing it to int would keep the
        /// slot size but reinterpret values above int.MaxValue as negative.
        /// </summary>
        [DispId(0x35)]
        uint ReferenceRemotePointSelection { [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// This property is write-only: only a put slot exists, so reading it does not compile.
        /// Whatever object is passed must be marshalable as an IDispatch pointer.
        /// </summary>
        [DispId(12)]
        object ReferenceSet { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(0x12)]
        string ReferenceBodyName { [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(14)]
        int ReferenceCoordinateSystemSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [param: In] set; }
        /// <summary>
        /// The X, Y and Z coordinates take three consecutive DispIds, 0x1f, 0x20 and 0x21, that is
        /// 31 to 33, and each crosses as an 8-byte double.
        /// </summary>
        [DispId(0x1f)]
        double ReferenceLocationX { [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x20)]
        double ReferenceLocationY { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)] get; [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x21)]
        double ReferenceLocationZ { [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Like ReferenceSet, this is write-only and takes a dispatch object.
        /// </summary>
        [DispId(0x22)]
        object ReferenceLocationSelection { [DispId(0x22), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(0x10)]
        string ReferenceSetString { [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// This is the reference-side behavior, with the same enum type as SpringMobileBehavior
        /// further down.
        /// </summary>
        [DispId(0x2a)]
        DSObjectTypes.DSLoadBehavior SpringReferenceBehavior { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)] [param: In] set; }
        [DispId(0x2c)]
        double SpringReferencePinballSize { [DispId(0x2c), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x2c), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// The members from here to SpringMobilePinballSize repeat the reference-side block above
        /// with the same types, order and write-only pattern, but with their own DispIds. Most are
        /// one higher than their counterparts (ReferenceComponent 0x1d = 29, MobileComponent 30).
        /// The location triple is four higher: ReferenceLocationX is 0x1f = 31, MobileLocationX is
        /// 0x23 = 35.
        /// </summary>
        [DispId(30)]
        int MobileComponent { [DispId(30), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(30), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x36)]
        uint MobileRemotePointSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] get; [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// This is write-only: only a put slot exists.
        /// </summary>
        [DispId(13)]
        object MobileSet { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(0x13)]
        string MobileBodyName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(15)]
        int MobileCoordinateSystemSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x23)]
        double MobileLocationX { [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)] [param: In] set; }
        [DispId(0x24)]
        double MobileLocationY { [DispId(0x24), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)] [param: In] set; }
        [DispId(0x25)]
        double MobileLocationZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)] [param: In] set; }
        /// <summary>
        /// This is write-only: only a put slot exists.
        /// </summary>
        [DispId(0x26)]
        object MobileLocationSelection { [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(0x11)]
        string MobileSetString { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x2b)]
        DSObjectTypes.DSLoadBehavior SpringMobileBehavior { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)] [param: In] set; }
        [DispId(0x2d)]
        double SpringMobilePinballSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)] [param: In] set; }
        [DispId(20)]
        object Comments { [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x15)]
        object Figures { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Struct on an object return means a VARIANT. The caller gets whatever boxed value the
        /// VARIANT held and must check its runtime type before using it.
        /// </summary>
        [DispId(0x16)]
        object Prototypes { [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; }

        /// <summary>
        /// This takes no arguments and returns a dispatch object, like AddFigure, AddImage and
        /// AddCommandEditor below.
        /// </summary>
        [DispId(60), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        [DispId(0x3d), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
        /// <summary>
        /// Unlike SpringTorsStiffness, this property is typed as a VARIANT in both directions. A
        /// boxed double passed to the setter goes across as VT_R8, and the getter may hand back any
        /// boxed type the server puts in the VARIANT.
        /// </summary>
        [DispId(0x18)]
        object SpringLongStiffness { [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(0x19)]
        double SpringTorsStiffness { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] get; [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x1a)]
        double SpringLongDamping { [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x1b)]
        double SpringTorsDamping { [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x30)]
        DSObjectTypes.DSSpringPreloadType SpringPreloadType { [DispId(0x30), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x30), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x31)]
        double SpringPreloadLoad { [DispId(0x31), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x31), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(50)]
        double SpringPreloadTorque { [DispId(50), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(50), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x33)]
        double SpringPreloadLength { [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x34)]
        double SpringPreloadRotation { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)] get; [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// A bool without MarshalAs in a COM interface crosses as a VARIANT_BOOL, where true is -1
        /// and false is 0.
        /// </summary>
        [DispId(11)]
        bool Suppressed { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x27)]
        object Images { [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x3e), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        [DispId(0x2e)]
        uint ElementReference { [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x3f), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddCommandEditor();
        /// <summary>
        /// This method takes no arguments and returns nothing, so the only outcome visible to
        /// managed code is success or an exception built from the HRESULT.
        /// </summary>
        [DispId(0x40), MethodImpl(MethodImplOptions.InternalCall)]
        void FlipReferenceMobileSurfaces();
        [DispId(0x2f)]
        object CommandEditors { [DispId(0x2f), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// This is a method rather than a property because C# cannot declare a non-indexer property
        /// with a parameter. The argument is a plain int dispatch identifier, so a hex DispId such
        /// as ReferenceLocationX's 0x1f is passed as 31.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)]
        int get_UnitTypeByDispid([In] int dispid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_UnitStringByDispid([In] int dispid);
        [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);
        [DispId(0x3a)]
        DSObjectTypes.DSGeometryDefineByType ReferenceGeometryDefineBy { [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x3b)]
        DSObjectTypes.DSGeometryDefineByType MobileGeometryDefineBy { [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Like Suppressed, this crosses as a VARIANT_BOOL.
        /// </summary>
        [DispId(0x41)]
        bool Hidden { [DispId(0x41), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)] [param: In] set; }
        [DispId(0x44)]
        DSObjectTypes.DSSpringBehavior SpringBehavior { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44)] [param: In] set; }
        /// <summary>
        /// The spring length and SuppressedForSolve below are read-only, so neither has a put slot.
        /// </summary>
        [DispId(0x45)]
        double SpringLength { [DispId(0x45), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(70)]
        bool SuppressedForSolve { [DispId(70), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x47)]
        int NumReference { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x47)] get; }
        [DispId(0x48)]
        int NumMobile { [DispId(0x48), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x55)]
        string MaterialName { [DispId(0x55), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x55)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x56)]
        string EDAMaterialTransferId { [DispId(0x56), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// get_Tag and set_Tag share DispId 0x2716. IDispatch tells them apart by property-get and
        /// property-put invoke flags. Early-bound calls use two separate vtable slots, get first.
        /// </summary>
        [DispId(0x2716), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);
        [DispId(0x2716), MethodImpl(MethodImplOptions.InternalCall)]
        void set_Tag([In] uint index, [MarshalAs(UnmanagedType.BStr), In] string newVal);
        /// <summary>
        /// The tag members use DispIds 0x2712 to 0x2716 (TagCount, AddTag, RemoveTag,
        /// get_IsTagInUse, Tag). They are declared in a different order, and that declared order is
        /// what fixes their vtable slots.
        /// </summary>
        [DispId(0x2713), MethodImpl(MethodImplOptions.InternalCall)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// Like SpringLongStiffness, this passes a VARIANT each way, so the setter's managed value
        /// type decides the VARIANT type sent.
        /// </summary>
        [DispId(0x49)]
        object SpringNonlinLongStiffness { [DispId(0x49), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0x49), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(0x4a)]
        int AnsBCType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4a)] get; }
        [DispId(0x4b)]
        object LoadVariation { [DispId(0x4b), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// The int parameter is passed in only, and the int result comes back as the method's
        /// retval.
        /// </summary>
        [DispId(0x4c), MethodImpl(MethodImplOptions.InternalCall)]
        int get_DataViewType([In] int iAnsBCLVType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2714)]
        void RemoveTag([MarshalAs(UnmanagedType.BStr), In] string tagToRemove);
        /// <summary>
        /// The boolean result comes back as a VARIANT_BOOL and is converted to a managed bool.
        /// </summary>
        [DispId(0x2715), MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([MarshalAs(UnmanagedType.BStr), In] string tagToCheck);
        [DispId(0x2712)]
        uint TagCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2712)] get; }
        [DispId(0x4d)]
        DSObjectTypes.DSRemoteApplicationType ReferenceAppliedBy { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4d)] get; [DispId(0x4d), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x4e)]
        DSObjectTypes.DSRemoteApplicationType MobileAppliedBy { [DispId(0x4e), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x4e), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// The result is a VARIANT, as with Prototypes, so its runtime type must be checked before
        /// use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4f)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_PrototypesForSubset([In] int subset);
        [DispId(80)]
        string ReferenceBeamMaterialName { [DispId(80), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(80), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x52)]
        string MobileBeamMaterialName { [DispId(0x52), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x52)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// This method has no parameters or result, and a failure shows up only as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x54)]
        void UncheckRemotePointRelatedParameters();
        [DispId(0x51)]
        double ReferenceBeamRadius { [DispId(0x51), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x51)] [param: In] set; }
        [DispId(0x53)]
        double MobileBeamRadius { [DispId(0x53), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x53)] [param: In] set; }
        /// <summary>
        /// A new member must sit where the server's vtable has it. Inserting one earlier would
        /// shift every later slot and send early-bound calls to the wrong methods.
        /// </summary>
        [DispId(0x57)]
        string SpringElementName { [DispId(0x57), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x57)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
}
