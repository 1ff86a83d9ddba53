/*
 * Declares a managed view of a COM dual interface for a thickness object, so .NET code can read
 * and set its properties and call its layer, tag and attachment methods either through the vtable
 * or through IDispatch. No instance is created here: a COM object obtained elsewhere is cast to
 * this interface, and the runtime marshals each call as the attributes say, turning BSTR into
 * string, IDispatch into object and VARIANT into object. Indexed values appear as get_ and set_
 * method pairs that share one DispId, which late-bound callers see as a single parameterized
 * property.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.DSObjectTypes;

    /// <summary>
    /// The Guid is the interface identifier that QueryInterface uses when a COM object is cast to
    /// this type, so changing it makes the cast fail. Because the interface is dual, early-bound
    /// calls use vtable slots in declaration order rather than DispId order, so members must not be
    /// reordered, inserted or removed even where DispIds run out of sequence, as with ParameterSet
    /// (8) declared before State (7).
    /// </summary>
    [ComImport, Guid("36750020-dfd4-4478-8ffb-3636c505e03d"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSThicknessAuto
    {
        /// <summary>
        /// Each property repeats its DispId on its accessors, so late-bound get and set calls
        /// resolve to the same member id as the property itself.
        /// </summary>
        [DispId(1)]
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr), In] set; }

        [DispId(2)]
        int ID { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(3)]
        int Class { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Parent, Children, Parameters and ParameterSet return raw IDispatch pointers typed as
        /// object, and no interface for them is declared here. Callers must cast them to a matching
        /// interface or use late binding.
        /// </summary>
        [DispId(4)]
        object Parent { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(5)]
        object Children { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(6)]
        object Parameters { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(8)]
        object ParameterSet { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(7)]
        eObjectState State { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(10)]
        int AnsBCType { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// A get_ method that takes an argument is the managed form of an indexed property getter.
        /// This one takes a component position and returns another automation object as IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(11)]
        object get_LoadVariation([In] int ComponentPosition);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        int get_DataViewType([In] int iAnsBCLVType);
        [DispId(13)]
        kLoadVariationType VariationType { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [param: In] set; }

        [DispId(14)]
        object VariationData { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.IDispatch), In] set; }

        /// <summary>
        /// get_UnitTypeByDispid, get_UnitStringByDispid and, further down, get_ParamNameByDispid
        /// each take a DispId as a plain int. For example, 20 is the id declared on Thickness.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        int get_UnitTypeByDispid([In] int dispid);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x10)]
        string get_UnitStringByDispid([In] int dispid);
        [DispId(0x11)]
        DSGeometryDefineByType GeometryDefineBy { [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// GeometrySelection has only a setter, so through this property a selection can be
        /// replaced but never read back.
        /// </summary>
        [DispId(0x12)]
        object GeometrySelection { [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(0x13)]
        int ComponentSelection { [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// UnmanagedType.Struct marshals the value as a VARIANT. A read can therefore yield
        /// whatever boxed type the server stores, and a written value is converted from its runtime
        /// type; a boxed double, for example, becomes VT_R8.
        /// </summary>
        [DispId(20)]
        object Thickness { [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(0x15)]
        int TabularDataIndependentVariable { [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// FunctionUnitSystem and FunctionAngleMeasure are also VARIANTs, so callers must check the
        /// runtime type of what they read rather than assume one.
        /// </summary>
        [DispId(0x17)]
        object FunctionUnitSystem { [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(0x18)]
        object FunctionAngleMeasure { [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(0x19)]
        int FunctionNumberOfSegments { [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x1a)]
        double FunctionRangeMin { [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x1b)]
        double FunctionRangeMax { [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// bool members carry no MarshalAs, so COM interop marshals them as VARIANT_BOOL by
        /// default.
        /// </summary>
        [DispId(0x1d)]
        bool Suppressed { [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x1c)]
        bool HasValidGeoSelection { [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(30)]
        DSAutoOrMan ScopeMode { [DispId(30), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// AddComment, AddFigure and AddImage take no arguments and return the newly made object as
        /// IDispatch. The Comments, Figures and Images collections declared below only have
        /// getters, so these three methods are the only members here that add entries.
        /// </summary>
        [DispId(0x1f)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object AddComment();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x20)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0x21)]
        object AddImage();
        [DispId(0x22)]
        object Comments { [DispId(0x22), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x23)]
        object Figures { [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x24)]
        object Images { [DispId(0x24), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// The reference id is a uint, so it travels as an unsigned 32-bit value and ids above
        /// int.MaxValue pass through without turning negative.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x25)]
        bool get_IsAttachedToReference([In] uint refId);
        [DispId(0x26)]
        DSShellOffsetType ShellOffset { [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x27)]
        double MembraneOffset { [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// LayersDefinition, like GeometrySelection, is write-only and takes an IDispatch object.
        /// </summary>
        [DispId(0x2a)]
        object LayersDefinition { [DispId(0x2a), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.IDispatch), In] set; }

        [DispId(0x37)]
        bool NonlinearMaterialEffects { [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x38)]
        bool ThermalStrainCalculation { [DispId(0x38), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x38), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x2b)]
        int LayerToDisplay { [DispId(0x2b), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x2b), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// GetThicknessType is an ordinary method rather than a property, so late-bound callers
        /// must invoke it as a method.
        /// </summary>
        [DispId(0x2c), MethodImpl(MethodImplOptions.InternalCall)]
        int GetThicknessType();
        /// <summary>
        /// TotalThickness and TotalMass are read-only doubles, with no setter to change them
        /// directly.
        /// </summary>
        [DispId(0x2d)]
        double TotalThickness { [DispId(0x2d), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x2e)]
        double TotalMass { [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x28)]
        uint CoordinateSystemSelection { [DispId(0x28), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x28), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Each ThicknessLayerInfo pair forms one indexed property keyed by iIndexVal: 0x2f for
        /// thickness, 0x30 for angle, 0x31 for material and 0x3a for material GUID. The getter and
        /// setter of a pair must keep the same DispId for late-bound access to work.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f)]
        void set_ThicknessLayerInfoThicknessByIndex([In] int iIndexVal, [In] double newVal);
        [DispId(0x2f), MethodImpl(MethodImplOptions.InternalCall)]
        double get_ThicknessLayerInfoThicknessByIndex([In] int iIndexVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x30)]
        void set_ThicknessLayerInfoAngleByIndex([In] int iIndexVal, [In] double newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x30)]
        double get_ThicknessLayerInfoAngleByIndex([In] int iIndexVal);
        [DispId(0x31), MethodImpl(MethodImplOptions.InternalCall)]
        void set_ThicknessLayerInfoMaterialByIndex([In] int iIndexVal, [MarshalAs(UnmanagedType.BStr), In] string newVal);
        [DispId(0x31), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ThicknessLayerInfoMaterialByIndex([In] int iIndexVal);
        /// <summary>
        /// ThicknessAddLayer takes the material name, thickness and angle in that order.
        /// ThicknessInsertLayer takes the same three values with the index appended last, and
        /// ThicknessRemoveLayer takes only the index. ThicknessNumberLayers gives the count to read
        /// before looping over the ByIndex members.
        /// </summary>
        [DispId(50), MethodImpl(MethodImplOptions.InternalCall)]
        void ThicknessAddLayer([In, MarshalAs(UnmanagedType.BStr)] string materialName, [In] double thickness, [In] double angle);
        [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall)]
        void ThicknessRemoveLayer([In] int iIndexVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)]
        void ThicknessInsertLayer([In, MarshalAs(UnmanagedType.BStr)] string materialId, [In] double thickness, [In] double angle, [In] int iIndexVal);
        [DispId(0x35)]
        int ThicknessNumberLayers { [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3a)]
        void set_ThicknessLayerInfoMaterialGUIDByIndex([In] int iIndexVal, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ThicknessLayerInfoMaterialGUIDByIndex([In] int iIndexVal);
        /// <summary>
        /// ThicknessAddLayerbyGUID takes its arguments in the same order as ThicknessAddLayer, with
        /// the string identifying the material first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)]
        void ThicknessAddLayerbyGUID([In, MarshalAs(UnmanagedType.BStr)] string materialId, [In] double thickness, [In] double angle);
        /// <summary>
        /// The tag members sit in a separate DispId block from 0x2712 to 0x2716. get_Tag and
        /// set_Tag share 0x2716 as a property indexed by a uint, while AddTag, RemoveTag and
        /// get_IsTagInUse work on the tag text itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);
        [DispId(0x2716), MethodImpl(MethodImplOptions.InternalCall)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2713)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(0x2714), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        [DispId(0x2715), MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        /// <summary>
        /// TagCount is unsigned, matching the uint index that get_Tag and set_Tag take.
        /// </summary>
        [DispId(0x2712)]
        uint TagCount { [DispId(0x2712), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// This member is declared last, so its vtable slot is the final one, even though its
        /// DispId 0x16 falls between those of TabularDataIndependentVariable and
        /// FunctionUnitSystem.
        /// </summary>
        [DispId(0x16)]
        uint PrimaryCoordinateSysIDForXYZ { [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
