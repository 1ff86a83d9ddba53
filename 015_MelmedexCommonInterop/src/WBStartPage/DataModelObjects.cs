/*
 * Declares managed views of COM types so .NET code can create a start-page service object, read
 * unit-change arguments and drive work-item queues, with each member call crossing into native
 * code. The class is a ComImport coclass. Constructing it activates the COM class named by its
 * GUID, and each extern InternalCall member has no managed body, so the runtime forwards the call
 * to the matching interface on the native object. On IUnknown-based interfaces callers bind by
 * vtable slot, so member order decides which native method runs, not the name or DispId. Enum
 * numbers must match the native side because the values cross the boundary as plain integers.
 */
namespace Melmedex.Common.Interop.WBStartPage {
    /// <summary>
    /// Creating this class with new activates the COM class identified by the GUID.
    /// ClassInterfaceType.None means no extra class interface is generated, so callers reach the
    /// object only through the listed interfaces. Both the public virtual members and the explicit
    /// interface members are extern, so either route ends in the native object. Calls made through
    /// an IWBApplet or IWBApplet2 reference use the explicit members, which carry DispIds 1 through
    /// 9.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.GuidAttribute("692929e1-4ffb-4098-bcad-55234a3b467e")]
    public class _WBStartPageServiceClass : Melmedex.Common.Interop.MelmedexWB.IWBApplet, Melmedex.Common.Interop.MelmedexWB.IWBApplet2, IWBStartPageService {
        /// <summary>
        /// pWB is marshaled as IDispatch and pFrame as a COM interface pointer, so each must be a
        /// COM-visible object or null. The two strings become BSTRs. bHideUI is a plain 32-bit int
        /// rather than a bool, so the caller supplies the numeric value itself. No PreserveSig is
        /// set, so a failing HRESULT from native code surfaces as an exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnInitialize([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pWB, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsRegPath, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsLoadFile, [global::System.Runtime.InteropServices.In()] int bHideUI, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.MelmedexWB.IWBAppletFrame pFrame);

        /// <summary>
        /// Takes and returns nothing, so the only sign of failure is an exception raised from a
        /// failing HRESULT.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnTerminate();

        /// <summary>
        /// OnActivate and OnDeactivate carry no data across the boundary, so any context they act
        /// on comes from the native object itself.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnActivate();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnDeactivate();

        /// <summary>
        /// Returned as IDispatch, so the managed value is a late-bound object whose members are
        /// reached through dynamic or reflection, not through a typed interface. Each read calls
        /// into native code again.
        /// </summary>
        public virtual extern object App {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// The bool is both In and Out. The caller's current value is sent to the native object,
        /// and whatever the native side writes back replaces the variable, so read it only after
        /// the call returns. As a COM parameter with no MarshalAs, it travels as a VARIANT_BOOL.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CanTerminate([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Out()] ref bool bCanShutdown);

        /// <summary>
        /// Its parameter list and marshaling attributes mirror the public OnInitialize above, so a
        /// call through an IWBApplet reference marshals its arguments the same way as a call
        /// through the class.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        extern void Melmedex.Common.Interop.MelmedexWB.IWBApplet.OnInitialize([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pWB, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsRegPath, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsLoadFile, [global::System.Runtime.InteropServices.In()] int bHideUI, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.MelmedexWB.IWBAppletFrame pFrame);

        /// <summary>
        /// DispIds on the IWBApplet members run from 1 to 6 in the order the members appear here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        extern void Melmedex.Common.Interop.MelmedexWB.IWBApplet.OnTerminate();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        extern void Melmedex.Common.Interop.MelmedexWB.IWBApplet.OnActivate();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        extern void Melmedex.Common.Interop.MelmedexWB.IWBApplet.OnDeactivate();

        /// <summary>
        /// Reading App through an IWBApplet reference lands here rather than on the public virtual
        /// App. The DispId is repeated on the getter, and both copies are 5.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        extern object Melmedex.Common.Interop.MelmedexWB.IWBApplet.App {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Same In/Out contract as the public CanTerminate: the variable may hold a new value after
        /// the call, so read it afterwards.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        extern void Melmedex.Common.Interop.MelmedexWB.IWBApplet.CanTerminate([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Out()] ref bool bCanShutdown);

        /// <summary>
        /// Marshaled as a COM interface pointer and wrapped as the typed IWBProjectSystemInterop,
        /// so its members can be called early-bound. A null pointer from native code comes back as
        /// null.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.MelmedexWB.IWBProjectSystemInterop WBProjectSystemInterop {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The BSTR is converted to a managed string, and a null BSTR arrives as null. Check for
        /// null before using the result.
        /// </summary>
        public virtual extern string AppletRegistrationId {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Receives the same pWB and bsRegPath as the first two parameters of OnInitialize, without
        /// the load file, flag and frame.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnPreInitialize([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pWB, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsRegPath);

        /// <summary>
        /// IWBApplet2 numbering continues at 7 after IWBApplet's 1 to 6, so no DispId is shared
        /// between the two interfaces in this class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        extern Melmedex.Common.Interop.MelmedexWB.IWBProjectSystemInterop Melmedex.Common.Interop.MelmedexWB.IWBApplet2.WBProjectSystemInterop {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        extern string Melmedex.Common.Interop.MelmedexWB.IWBApplet2.AppletRegistrationId {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(8)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// DispId 9 closes the IWBApplet2 set. Its parameters and marshaling match the public
        /// OnPreInitialize.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        extern void Melmedex.Common.Interop.MelmedexWB.IWBApplet2.OnPreInitialize([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pWB, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsRegPath);
    }
}
namespace Melmedex.Common.Interop.WBUnitTypes {

    /// <summary>
    /// InterfaceIsIUnknown means callers bind by vtable slot. OldValue's getter is the first slot
    /// after IUnknown and NewValue's is the second, so swapping the two declarations would swap the
    /// values read, whatever the DispIds say. Both properties are read-only and form a
    /// before-and-after pair of WBAngleUnitType values.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("6577da1b-6f0c-4d2d-9700-5ff3ab4d108e")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsAngleUnitsChangeArgs {
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        Melmedex.Common.Interop.WBUnitTypes.WBAngleUnitType OldValue {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        Melmedex.Common.Interop.WBUnitTypes.WBAngleUnitType NewValue {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }
    }

    /// <summary>
    /// Values cross the COM boundary as integers, so the numbers must match native code, and -1
    /// marks an undefined unit. Casting an int outside -1 to 1 yields an unnamed value rather than
    /// failing.
    /// </summary>
    public enum WBAngleUnitType {
        WBUST_AngleUndefined = -1,
        WBUST_AngleRadians = 0,
        WBUST_AngleDegrees = 1,
    }

    /// <summary>
    /// Same vtable layout as the angle arguments, with OldValue then NewValue, but each is typed as
    /// WBAngularVelocityUnitType.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("72bfa585-25f8-4174-b4bd-0e446bfae701")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsAngularVelocityUnitsChangeArgs {
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        Melmedex.Common.Interop.WBUnitTypes.WBAngularVelocityUnitType OldValue {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        Melmedex.Common.Interop.WBUnitTypes.WBAngularVelocityUnitType NewValue {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }
    }

    /// <summary>
    /// Three values: -1 for undefined, 0 and 1 for the two named units. Any other int casts to an
    /// unnamed value.
    /// </summary>
    public enum WBAngularVelocityUnitType {
        WBUST_AngularVelocityUndefined = -1,
        WBUST_AngularVelocityRads = 0,
        WBUST_AngularVelocityRPM = 1,
    }

    /// <summary>
    /// This interface reports old and new values as WBTemperatureUnitType, so it covers temperature
    /// units only. Changes to the whole system arrive through ILanveTecChangeArgs instead.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("a9228ea5-b173-49c2-b7e7-b37785864740")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsMetricTemperatureUnitsChangeArgs {
        /// <summary>
        /// OldValue takes the first vtable slot and NewValue the second, so their declaration order
        /// must stay as is.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        Melmedex.Common.Interop.WBUnitTypes.WBTemperatureUnitType OldValue {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        Melmedex.Common.Interop.WBUnitTypes.WBTemperatureUnitType NewValue {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }
    }

    /// <summary>
    /// Carries WBUnitSystemType values, whose numbering is unrelated to the per-quantity enums. For
    /// example, a value of 2 here means WBUST_StandardNMM, while 2 in WBTemperatureUnitType means
    /// WBUST_TemperatureFarenheit. Always interpret a raw number through the enum that matches the
    /// interface it came from.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("71db729f-e580-4aca-9e60-9872e9436786")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILanveTecChangeArgs {
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        Melmedex.Common.Interop.WBUnitTypes.WBUnitSystemType OldValue {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        Melmedex.Common.Interop.WBUnitTypes.WBUnitSystemType NewValue {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }
    }

    /// <summary>
    /// Four values: -1 for undefined and 0, 1, 2 for the three named units. These values are only
    /// meaningful with the temperature-unit change arguments.
    /// </summary>
    public enum WBTemperatureUnitType {
        WBUST_TemperatureUndefined = -1,
        WBUST_TemperatureCelcius = 0,
        WBUST_TemperatureKelvin = 1,
        WBUST_TemperatureFarenheit = 2,
    }

    /// <summary>
    /// Two negative markers sit below the real categories: -2 for no type and -1 for undefined.
    /// Categories run without gaps from 0 to 116, so the end marker at 117 equals their count. A
    /// loop from 0 while below 117 visits each category once, and an array of length 117 can be
    /// indexed by category. This holds only while the run stays gapless.
    /// </summary>
    public enum WBUnitCategoryType {
        WBUCT_NoType = -2,
        WBUCT_Undefined = -1,
        WBUCT_Acceleration = 0,
        WBUCT_Angle = 1,
        WBUCT_AngularVelocity = 2,
        WBUCT_Area = 3,
        WBUCT_Capacitance = 4,
        WBUCT_Charge = 5,
        WBUCT_ChargeDensity = 6,
        WBUCT_Conductivity = 7,
        WBUCT_Current = 8,
        WBUCT_CurrentDensity = 9,
        WBUCT_Density = 10,
        WBUCT_Displacement = 11,
        WBUCT_ElectricConductivity = 12,
        WBUCT_ElectricField = 13,
        WBUCT_ElectricFluxDensity = 14,
        WBUCT_ElectricResistivity = 15,
        WBUCT_Energy = 16,
        WBUCT_FilmCoeff = 17,
        WBUCT_Force = 18,
        WBUCT_ForceIntensity = 19,
        WBUCT_Frequency = 20,
        WBUCT_HeatFlux = 21,
        WBUCT_HeatGeneration = 22,
        WBUCT_HeatTransferRate = 23,
        WBUCT_Inductance = 24,
        WBUCT_InverseStress = 25,
        WBUCT_Length = 26,
        WBUCT_MagneticFieldIntensity = 27,
        WBUCT_MagneticFlux = 28,
        WBUCT_MagneticFluxDensity = 29,
        WBUCT_Mass = 30,
        WBUCT_Moment = 31,
        WBUCT_MomentInertia = 32,
        WBUCT_Permeability = 33,
        WBUCT_Permittivity = 34,
        WBUCT_Poisson = 35,
        WBUCT_Power = 36,
        WBUCT_Pressure = 37,
        WBUCT_RelativePermeability = 38,
        WBUCT_RelativePermittivity = 39,
        WBUCT_SectionModulus = 40,
        WBUCT_SpecificHeat = 41,
        WBUCT_SpecificWeight = 42,
        WBUCT_ShearStrain = 43,
        WBUCT_Stiffness = 44,
        WBUCT_Strain = 45,
        WBUCT_Stress = 46,
        WBUCT_Strength = 47,
        WBUCT_ThermalExpansion = 48,
        WBUCT_Temperature = 49,
        WBUCT_Time = 50,
        WBUCT_Velocity = 51,
        WBUCT_Voltage = 52,
        WBUCT_Volume = 53,
        WBUCT_GasketStiffness = 54,
        WBUCT_MomentInertiaMass = 55,
        WBUCT_PSDAcceleration = 56,
        WBUCT_PSDAccelerationGrav = 57,
        WBUCT_PSDDisplacement = 58,
        WBUCT_PSDVelocity = 59,
        WBUCT_RotationalDamping = 60,
        WBUCT_RotationalStiffness = 61,
        WBUCT_TranslationalDamping = 62,
        WBUCT_AngularAcceleration = 63,
        WBUCT_SeebeckCoefficient = 64,
        WBUCT_DecayConstant = 65,
        WBUCT_FractureEnergy = 66,
        WBUCT_ShockVelocity = 67,
        WBUCT_EnergyDensityMass = 68,
        WBUCT_ElectricConductancePerUnitArea = 69,
        WBUCT_PSDStress = 70,
        WBUCT_PSDStrain = 71,
        WBUCT_PSDForce = 72,
        WBUCT_PSDMoment = 73,
        WBUCT_PSDPressure = 74,
        WBUCT_ForcePerAngularUnit = 75,
        WBUCT_Impulse = 76,
        WBUCT_ImpulsePerAngularUnit = 77,
        WBUCT_TemperatureDifference = 78,
        WBUCT_MaterialImpedance = 79,
        WBUCT_RSAcceleration = 80,
        WBUCT_RSAccelerationGrav = 81,
        WBUCT_RSDisplacement = 82,
        WBUCT_RSVelocity = 83,
        WBUCT_WarpingFactor = 84,
        WBUCT_ThermalConductance = 85,
        WBUCT_InverseLength = 86,
        WBUCT_InverseAngle = 87,
        WBUCT_ThermalCapacitance = 88,
        WBUCT_NormalizedValue = 89,
        WBUCT_MassFlowRate = 90,
        WBUCT_Unitless = 91,
        WBUCT_StressIntensityFactor = 92,
        WBUCT_SquareRootOfLength = 93,
        WBUCT_EnergyPerVolume = 94,
        WBUCT_ThermalGradient = 95,
        WBUCT_MassMoment = 96,
        WBUCT_MassPerArea = 97,
        WBUCT_FractureEnergyRate = 98,
        WBUCT_ShearRate = 99,
        WBUCT_Viscosity = 100,
        WBUCT_MassFlowRatePerVolume = 101,
        WBUCT_MassFlowRatePerArea = 102,
        WBUCT_MassFlowRatePerLength = 103,
        WBUCT_AcousticAdmittance = 104,
        WBUCT_PowerSpectralDensity = 105,
        WBUCT_Decibel = 106,
        WBUCT_AWeightedDecibel = 107,
        WBUCT_FrequencyRate = 108,
        WBUCT_ElectricChargeDensity = 109,
        WBUCT_ElectricCapacitancePerUnitArea = 110,
        WBUCT_ElectricResistance = 111,
        WBUCT_MassSourceRatePerVolume = 112,
        WBUCT_MassSourceRatePerArea = 113,
        WBUCT_MassSourceRatePerLength = 114,
        WBUCT_MassSourceRate = 115,
        WBUCT_ThermalCompliance = 116,
        /// <summary>
        /// Not a category itself; any value at or above this number lies outside the list.
        /// </summary>
        WBUCT_ENDOFUNITTYPELIST = 117,
    }

    /// <summary>
    /// Members are grouped by family, not listed by number. Standard systems take 0 to 4, 9 and 12
    /// to 15; Consistent systems take 5 to 8, 10, 11 and 16; NoUnitSystem takes 17. Together they
    /// fill 0 through 17 with no gaps or duplicates, so any int from -1 to 17 casts to a named
    /// member. Enum.GetValues returns them sorted by unsigned value, with -1 last, not in this
    /// order.
    /// </summary>
    public enum WBUnitSystemType {
        WBUST_Undefined = -1,
        WBUST_StandardMKS = 0,
        WBUST_StandardCGS = 1,
        WBUST_StandardNMM = 2,
        WBUST_StandardBFT = 3,
        WBUST_StandardBIN = 4,
        WBUST_StandardUMKS = 9,
        WBUST_StandardCUST = 12,
        WBUST_StandardNMMton = 13,
        WBUST_StandardNMMdat = 14,
        /// <summary>
        /// Every member has an explicit number, and that matters here. A new member placed right
        /// after this one without a number would get 16, the same value as WBUST_ConsistentKNMS.
        /// </summary>
        WBUST_StandardKNMS = 15,
        /// <summary>
        /// Numbering drops back from 15 to 5 here, filling the gaps the Standard members left at 5
        /// to 8, 10 and 11.
        /// </summary>
        WBUST_ConsistentCGS = 5,
        WBUST_ConsistentNMM = 6,
        WBUST_ConsistentBFT = 7,
        WBUST_ConsistentBIN = 8,
        WBUST_ConsistentUMKS = 10,
        WBUST_ConsistentMKS = 11,
        WBUST_ConsistentKNMS = 16,
        WBUST_NoUnitSystem = 17,
    }
}
namespace Melmedex.Common.Interop.WBUtils {

    /// <summary>
    /// InterfaceIsDual exposes the members both by vtable slot and through IDispatch. Early-bound
    /// callers therefore depend on the order of the six methods here, which is their slot order.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("8067ed8f-c864-49dd-851e-68078b7bb6fe")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IActiveWBMgr {

        /// <summary>
        /// piWbUnk travels as a raw IUnknown, so it can be any COM object or a managed object
        /// exposed through a COM wrapper. Remove and GetActiveWB receive only the uint, so that
        /// value is the only handle a caller has to reach an entry later.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piWbUnk, [global::System.Runtime.InteropServices.In()] uint dwPID);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Remove([global::System.Runtime.InteropServices.In()] uint dwPID);

        /// <summary>
        /// Returns an IUnknown as object. Casting it to a COM interface triggers QueryInterface and
        /// throws InvalidCastException if that interface is unsupported. A null pointer comes back
        /// as null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object GetActiveWB([global::System.Runtime.InteropServices.In()] uint dwPID);

        /// <summary>
        /// Takes no arguments, so a native failure is reported only as an exception from its
        /// HRESULT.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RegisterAsActiveWbMgrObject();

        /// <summary>
        /// No arguments and no result; its effect is visible only through later calls such as
        /// GetActiveWB or GetMapSize.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ValidateCurrentEntries();

        /// <summary>
        /// The result comes back through the ref argument, not a return value: pass a ulong
        /// variable and read it after the call. ulong is 64 bits, so the slot passed by reference
        /// is eight bytes wide.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetMapSize(ref ulong pulSize);
    }

    /// <summary>
    /// IUnknown-based, so slot order is QueueUIWorkItem, then ExecuteUIWorkItem, then the
    /// UIThreadId getter. Reordering these declarations would call the wrong native method.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("7fdd1c04-a0e2-4fac-ba71-01ed5affc6e4")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsUIWorkItemQueue {

        /// <summary>
        /// pCallback is a typed COM interface, and pUserData is a raw IUnknown passed along with
        /// it. A managed object given as pUserData is exposed to native code through a COM wrapper,
        /// and null passes a null pointer. vbBlock is marshaled as a VARIANT_BOOL, the default for
        /// bool on COM interfaces.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void QueueUIWorkItem([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate pCallback, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pUserData, [global::System.Runtime.InteropServices.In()] bool vbBlock);

        /// <summary>
        /// Takes and returns nothing, so its effect is only on what the native queue already holds
        /// from earlier QueueUIWorkItem calls.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ExecuteUIWorkItem();

        /// <summary>
        /// A getter only, typed as an unsigned 32-bit value. Each read calls into the native
        /// object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        uint UIThreadId {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }
    }
    /// <summary>
    /// Same shape as the UI queue without the thread id: two vtable slots, QueueWorkItem then
    /// ExecuteWorkItem.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("a5b127c0-c7d5-4079-8cd8-31195aae0568")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsWorkItemQueue {

        /// <summary>
        /// Parameters marshal as in QueueUIWorkItem: typed callback, raw IUnknown user data that
        /// may be null, and a VARIANT_BOOL flag.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void QueueWorkItem([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate pCallback, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pUserData, [global::System.Runtime.InteropServices.In()] bool vbBlock);

        /// <summary>
        /// Takes no arguments and returns nothing; a native failure arrives as an exception
        /// translated from the HRESULT.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ExecuteWorkItem();
    }
}
