/*
 * Declares a managed view of a dual COM interface on an unmanaged object, so .NET code can read
 * and set that object's values through a runtime callable wrapper. Nothing here has a managed
 * body: the runtime routes each member to the COM object, either through its vtable in the order
 * written or late-bound through IDispatch by the DispId numbers. Scalars and enums pass by value,
 * strings travel as BSTRs, and related objects come back as IDispatch pointers typed as plain
 * object. Indexed tag access, per-dispid lookups and several environment getters and setters are
 * exposed as methods rather than properties.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// The Guid is the interface identifier the runtime asks the COM object for when a wrapper is
    /// cast to this type, so it must match the unmanaged definition or the cast throws
    /// InvalidCastException. Because the interface is dual, the member order below fixes the vtable
    /// slots: do not reorder, insert or remove members without matching the unmanaged layout, even
    /// though the DispIds are not in numeric order.
    /// </summary>
    [ComImport()]
    [Guid("de8cce48-9218-4e6a-95d7-4be33546c03d")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSInitialConditionsAuto
    {
        /// <summary>
        /// The getter and setter fill two consecutive vtable slots and share DispId 1, as COM
        /// get/put pairs do; the string is converted to and from a BSTR. No member uses
        /// PreserveSig, so a failing HRESULT from any accessor or method here surfaces as an
        /// exception.
        /// </summary>
        [DispId(1)]
        string Name { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Only a getter is declared, so there is no put slot and assigning this property does not
        /// compile; the same holds for Class below.
        /// </summary>
        [DispId(2)]
        int ID { [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(3)]
        int Class { [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The result is an IDispatch pointer wrapped as object, so callers must cast it to a
        /// matching interface or use late binding; the wrapper keeps a reference on the COM object
        /// until it is released or collected.
        /// </summary>
        [DispId(4)]
        object Parent { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(5)]
        object Children { [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(6)]
        object Parameters { [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Enum values cross the boundary as their underlying integers, so the DSObjectTypes enums
        /// must keep the same numeric values as the unmanaged definitions.
        /// </summary>
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispIds jump from 7 to 10 here and later drop back to 8 for ParameterSet; the numbers
        /// matter only for late binding, while vtable calls follow the written order.
        /// </summary>
        [DispId(10)]
        Melmedex.Common.Interop.DSObjectTypes.DSInitialConditionsInitialTempType InitialTemperatureType { [DispId(10)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(10)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(11)]
        double InitialTemperatureValue { [DispId(11)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(11)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(12)]
        string TemperatureUnits { [DispId(12)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Environment selections are plain 32-bit unsigned values, the same kind the
        /// Set...Environment methods near the end accept.
        /// </summary>
        [DispId(15)]
        uint InitialEnvironment { [DispId(15)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(15)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(16)]
        double InitialEnvironmentTime { [DispId(16)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(16)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(8)]
        object ParameterSet { [DispId(8)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(21)]
        object Comments { [DispId(21)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();

        /// <summary>
        /// Declared after AddFigure although its DispId is lower; keep this order, because position
        /// and not DispId decides the vtable slot.
        /// </summary>
        [DispId(23)]
        object Figures { [DispId(23)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(25)]
        object Images { [DispId(25)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();

        [DispId(52)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy { [DispId(52)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(52)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(53)]
        int ComponentSelection { [DispId(53)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(53)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Write-only: only a put slot exists, so the value is handed over as an IDispatch pointer
        /// and cannot be read back through this member.
        /// </summary>
        [DispId(54)]
        object GeometrySelection { [DispId(54)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(31)]
        uint ModalMechanicalPreStressICEnvironment { [DispId(31)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(31)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(41)]
        uint MechanicalPSDModalICEnvironment { [DispId(41)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(41)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(51)]
        Melmedex.Common.Interop.DSObjectTypes.DSInitialConditionsMechanical TransientMechanicalMechanicalICType { [DispId(51)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(51)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(59)]
        uint TransientMechanicalMechanicalICEnvironment { [DispId(59)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(59)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(60)]
        Melmedex.Common.Interop.DSObjectTypes.DefineByType VectorDefineBy { [DispId(60)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(60)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(61)]
        uint CoordinateSystemSelection { [DispId(61)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(61)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(55)]
        double TransientMechanicalInitialConditionsMag { [DispId(55)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(55)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(56)]
        double TransientMechanicalInitialConditionsX { [DispId(56)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(56)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(57)]
        double TransientMechanicalInitialConditionsY { [DispId(57)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(57)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(58)]
        double TransientMechanicalInitialConditionsZ { [DispId(58)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(58)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Write-only like GeometrySelection, taking an IDispatch-marshaled object that cannot be
        /// read back through this member.
        /// </summary>
        [DispId(62)]
        object VectorDirection { [DispId(62)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(63)]
        object InitialConditionsData { [DispId(63)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// A bool in a COM interface marshals as VARIANT_BOOL by default, where true is -1 and
        /// false is 0; the marshaler converts in both directions.
        /// </summary>
        [DispId(20)]
        bool Suppressed { [DispId(20)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(20)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// A plain method rather than an indexed property: the int argument goes by value and the
        /// int result comes from the COM method's retval.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(64)]
        int get_UnitTypeByDispid([In] int dispid);

        /// <summary>
        /// The returned BSTR is copied into a managed string and freed by the marshaler, so callers
        /// own only the managed copy; get_ParamNameByDispid below behaves the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(65)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_UnitStringByDispid([In] int dispid);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(66)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);

        /// <summary>
        /// Takes and returns nothing, so any effect can only be seen by reading properties
        /// afterwards; its exact name matters to IDispatch name lookup.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(67)]
        void updateInitialConditionBasedOnComponent();

        [DispId(68)]
        uint MechanicalRSModalICEnvironment { [DispId(68)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(68)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(17)]
        Melmedex.Common.Interop.DSObjectTypes.PrestressMode PrestressMode { [DispId(17)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(17)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(83)]
        Melmedex.Common.Interop.DSObjectTypes.PressureInit PressureInit { [DispId(83)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(83)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(18)]
        double PrestressTime { [DispId(18)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(18)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(19)]
        double PrestressTimeStepFactor { [DispId(19)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(19)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(69)]
        uint MechanicalHarmonicModalICEnvironment { [DispId(69)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(69)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(70)]
        Melmedex.Common.Interop.DSObjectTypes.DSPreStressStateChoice PreStressStateTimeOrStep { [DispId(70)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(70)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(71)]
        double PreStressUserInputTime { [DispId(71)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(71)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(72)]
        int PreStressUserInputLoadStep { [DispId(72)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(72)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// These three reported values have getters only, unlike the user-input time and load step
        /// above, which can also be set.
        /// </summary>
        [DispId(73)]
        int PreStressReportedLoadStep { [DispId(73)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(74)]
        int PreStressReportedSubStep { [DispId(74)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(75)]
        double PreStressReportedTime { [DispId(75)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(76)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddCommandEditor();

        [DispId(77)]
        Melmedex.Common.Interop.DSObjectTypes.DSPreStressContactStatus PreStressContactStatus { [DispId(77)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(77)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(78)]
        uint TransientMechanicalMSUPICEnvironment { [DispId(78)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(78)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Unlike most environment properties, this one and the harmonic one below have neither a
        /// setter nor a matching Set method; the PSD and RS modal prestress environments further
        /// down are the same.
        /// </summary>
        [DispId(79)]
        uint TransientMechanicalMSUPModalPreStressEnvironment { [DispId(79)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(80)]
        uint MechanicalHarmonicMSUPModalPreStressEnvironment { [DispId(80)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// get_Tag and set_Tag both carry DispId 10006 because they are the read and write halves
        /// of one indexed property, written as methods since C# cannot declare a named property
        /// with a parameter. IDispatch callers tell them apart by the invoke flag and vtable
        /// callers by slot. The unsigned index rules out negative values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);
        /// <summary>
        /// newVal is marshaled in as a BSTR that the marshaler frees after the call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Only the string is passed; how a duplicate or an absent tag is handled is up to the COM
        /// object, and any failing HRESULT it returns becomes an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// The result is a VARIANT_BOOL converted to bool, as with Suppressed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        [DispId(10002)]
        uint TagCount { [DispId(10002)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(81)]
        uint MechanicalHarmonicPreStressICEnvironment { [DispId(81)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(81)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(82)]
        Melmedex.Common.Interop.DSObjectTypes.DSNewtonRaphsonType PreStressNewtonRaphsonOption { [DispId(82)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(82)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(84)]
        uint MechanicalPSDModalPreStressEnvironment { [DispId(84)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(85)]
        uint MechanicalRSModalPreStressEnvironment { [DispId(85)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Doubles pass by value with no unit conversion in this declaration; TemperatureUnits and
        /// the get_Unit...ByDispid methods are where unit information is exposed.
        /// </summary>
        [DispId(95)]
        double TransientMechanicalDropHeight { [DispId(95)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(95)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(96)]
        double TransientMechanicalImpactVelocity { [DispId(96)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(96)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(97)]
        Melmedex.Common.Interop.DSObjectTypes.DropDirection TransientMechanicalDropDirection { [DispId(97)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(97)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(98)]
        Melmedex.Common.Interop.DSObjectTypes.DropTestDefineBy TransientMechanicalDropTestDefineBy { [DispId(98)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(98)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(99)]
        double ReferenceTemperature { [DispId(99)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(99)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(100)]
        Melmedex.Common.Interop.DSObjectTypes.DSPreStressLoadControl PreStressLoadControl { [DispId(100)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(100)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// This method and those below carry no DispId attribute, so their late-bound numbers are
        /// not fixed here; vtable callers reach them by position after every member above. Each
        /// takes the same kind of uint as the matching environment property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetInitialEnvironment([In] uint Environment);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetModalMechanicalPreStressICEnvironment([In] uint Environment);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMechanicalRSModalICEnvironment([In] uint Environment);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMechanicalPSDModalICEnvironment([In] uint Environment);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMechanicalHarmonicPreStressICEnvironment([In] uint Environment);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMechanicalHarmonicModalICEnvironment([In] uint Environment);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetTransientMechanicalMechanicalICEnvironment([In] uint Environment);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetTransientMechanicalMSUPICEnvironment([In] uint Environment);

        /// <summary>
        /// Returns its value through an out parameter instead of a result, so the caller must
        /// supply a variable; a failing HRESULT throws before any value reaches the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetMechanicalModalICEnvironment(out uint pEnvironment);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMechanicalModalICEnvironment([In] uint Environment);

        /// <summary>
        /// Like the modal pair above, this Get/Set pair has no property counterpart in this
        /// interface and is reachable only through these methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetMechanicalPreStressICEnvironment(out uint pEnvironment);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMechanicalPreStressICEnvironment([In] uint Environment);
    }
}
