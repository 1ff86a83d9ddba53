/*
 * Exposes a physics region object from a COM server to managed code as a dual COM interface, so
 * callers can reach each member either through its vtable slot or by its dispatch ID through
 * IDispatch. The runtime supplies every body: each accessor and method is marked InternalCall and
 * is forwarded across COM, with strings passed as BSTR and child objects returned as IDispatch
 * pointers wrapped in plain object. The members cover the region's identity and hierarchy, a list
 * of string tags, the geometry and physics selection flags, lookups keyed by dispatch ID, and
 * acoustic, PML and thermal settings typed by enums from DSObjectTypes.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using Melmedex.Common.Interop.DSObjectTypes;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Because the interface is ComImport and dual, the order in which members are declared fixes
    /// their vtable slots, so reordering, inserting or removing a member shifts every later slot
    /// and breaks early-bound calls. The Guid must stay equal to the server's interface ID, or the
    /// cast from the COM object fails.
    /// </summary>
    [ComImport, Guid("36D94BD6-B8F8-4420-B1B2-35202FEB9997"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSPhysicsRegionAuto
    {
        /// <summary>
        /// The name crosses as a BSTR in both directions; the setter's In marshaling copies the
        /// managed string out to the server and expects nothing back.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// ID and Class have getters only, so managed code can read these integers but has no way
        /// to assign them through this interface.
        /// </summary>
        [DispId(2)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        /// <summary>
        /// Parent, Children, Parameters and ParameterSet come back as IDispatch pointers typed as
        /// object, so callers must cast them to a specific interface or use late binding to work
        /// with them.
        /// </summary>
        [DispId(4)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(5)]
        object Children { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(6)]
        object Parameters { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(7)]
        eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }
        [DispId(8)]
        object ParameterSet { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// The tag list is an indexed property written as explicit get_Tag and set_Tag methods,
        /// because C# cannot declare a named indexed property; both methods share DispId 0x2746,
        /// and so late-bound callers see one property with a uint index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2746)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2746)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2743)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2744)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2745)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        /// <summary>
        /// TagCount is unsigned, matching the uint index taken by get_Tag and set_Tag, so both
        /// sides of the tag list use the same unsigned type.
        /// </summary>
        [DispId(0x2742)]
        uint TagCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2742)] get; }
        /// <summary>
        /// AddFigure and AddImage each return the newly added object as an IDispatch pointer typed
        /// as object, which the caller must cast before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3a)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x45)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        /// <summary>
        /// GeometryDefineBy crosses COM as the DSGeometryDefineByType enum rather than a raw
        /// integer.
        /// </summary>
        [DispId(11)]
        DSGeometryDefineByType GeometryDefineBy { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [param: In] set; }
        /// <summary>
        /// GeometrySelection declares a setter only, so a selection can be passed in as an
        /// IDispatch object but never read back through this property.
        /// </summary>
        [DispId(12)]
        object GeometrySelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        /// <summary>
        /// ComponentSelection is an int, unlike the bool physics flags around it, and its DispId
        /// 0x12 falls outside the run 11 to 17 of its neighbours; dispatch goes by ID, so that gap
        /// does not affect late-bound calls.
        /// </summary>
        [DispId(0x12)]
        int ComponentSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] [param: In] set; }
        /// <summary>
        /// Each bool in this COM interface marshals by default as a VARIANT_BOOL, so the server
        /// sees its own true and false values rather than a 4-byte Win32 BOOL.
        /// </summary>
        [DispId(13)]
        bool ElectricCurrentPhySelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [param: In] set; }
        [DispId(14)]
        bool ThermalPhySelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [param: In] set; }
        [DispId(15)]
        bool Suppressed { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [param: In] set; }
        [DispId(0x10)]
        bool StructuralPhySelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)] [param: In] set; }
        [DispId(0x11)]
        bool AcousticsPhySelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        void SelectInvalidBodies();
        /// <summary>
        /// These three lookups each take an int dispatch ID as their argument and return, in turn,
        /// an int unit type, a BSTR unit string and a BSTR parameter name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)]
        int get_UnitTypeByDispid([In] int dispid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_UnitStringByDispid([In] int dispid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);
        /// <summary>
        /// The pressure values and PML coefficients below are plain doubles; the interface itself
        /// applies no range check and no unit conversion to them.
        /// </summary>
        [DispId(0x33)]
        double ReferencePressure { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)] [param: In] set; }
        [DispId(0x34)]
        double ReferenceStaticPressure { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)] [param: In] set; }
        [DispId(0x35)]
        DSAcousticElementType AcousticElementType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)] [param: In] set; }
        [DispId(0x36)]
        bool SymmetricModalFormulation { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] [param: In] set; }
        [DispId(0x37)]
        DSAcousticElementMorphing ElementMorphing { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] [param: In] set; }
        [DispId(0x38)]
        DSAcousticFluidBehavior FluidBehavior { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] [param: In] set; }
        [DispId(0x39)]
        DSArtificiallyMatchedLayersCondition ArtificiallyMatchedLayersCondition { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)] [param: In] set; }
        [DispId(0x3b)]
        int PMLElementCoordinateSystemSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)] [param: In] set; }
        [DispId(60)]
        DSAcousticPMLRegionType PMLRegionType { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] [param: In] set; }
        /// <summary>
        /// Six directional reflection coefficients, negative and positive on each of X, Y and Z,
        /// sit beside the single PMLReflectionCoeff and the PMLReflectionCoeffType enum; each is an
        /// independent get/set pair.
        /// </summary>
        [DispId(0x3d)]
        double PMLNegXReflectionCoeff { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)] [param: In] set; }
        [DispId(0x3e)]
        double PMLPosXReflectionCoeff { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)] [param: In] set; }
        [DispId(0x3f)]
        double PMLNegYReflectionCoeff { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)] [param: In] set; }
        [DispId(0x40)]
        double PMLPosYReflectionCoeff { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)] [param: In] set; }
        [DispId(0x41)]
        double PMLNegZReflectionCoeff { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)] [param: In] set; }
        [DispId(0x42)]
        double PMLPosZReflectionCoeff { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x42)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x42)] [param: In] set; }
        [DispId(0x43)]
        double PMLReflectionCoeff { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x43)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x43)] [param: In] set; }
        [DispId(0x44)]
        bool PMLEvanescentWaveAttenuation { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44)] [param: In] set; }
        [DispId(70)]
        DSPMLReflectionCoeffType PMLReflectionCoeffType { [MethodImpl(MethodImplOptions.InternalCall), DispId(70)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(70)] [param: In] set; }
        [DispId(0x47)]
        DSThermalStrainCouplingType ThermalStrain { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x47)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x47)] [param: In] set; }
        [DispId(0x48)]
        DSThermoelasticDampingType ThermoelasticDamping { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x48)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x48)] [param: In] set; }
        /// <summary>
        /// IsMoreThanOnePhysicsDefined has a getter only, so it can be queried but never assigned
        /// through this interface.
        /// </summary>
        [DispId(0x49)]
        bool IsMoreThanOnePhysicsDefined { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x49)] get; }
        [DispId(20)]
        bool ElectricChargePhySelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] [param: In] set; }
        [DispId(0x4a)]
        bool Piezoelectric { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4a)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4a)] [param: In] set; }
        /// <summary>
        /// ElectricPhySelection is a uint, while the other physics selections are bools, so callers
        /// must pass and read a number here rather than true or false.
        /// </summary>
        [DispId(0x15)]
        uint ElectricPhySelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] [param: In] set; }
    }
}
