#pragma warning disable 108
#pragma warning disable 1591

namespace Melmedex.Common.Interop.CAERepObjects
{

    /// <summary>
    /// Binds to the native interface whose IID is this Guid. Because the interface is
    /// IUnknown-only, calls reach its members through vtable slots in declaration order, with each
    /// property accessor taking a slot of its own, and the dispatch ids play no part in that.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("f80bbd6b-7ba2-48a5-8589-16476bb3be5b")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEPipePressure
    {

        /// <summary>
        /// Scoping is one COM property whose getter and setter share dispatch id 2, and the two
        /// accessors sit in the slots ahead of getScalar.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        string Scoping
        {
            // The native getter hands back a BSTR, which the marshaler copies into a managed
            // string and then frees. A null BSTR arrives as null, not as an empty string.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            // The marshaler builds a BSTR from the managed value for the duration of the call.
            // Passing null sends a null BSTR rather than an empty one.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Returns a native interface pointer wrapped by the runtime. The HRESULT is not preserved,
        /// so a failing native result is thrown as an exception instead of yielding a null wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.CAERepObjects.ICAEBCScalar getScalar();

    }

    /// <summary>
    /// Shares Scoping and getScalar with ICAEPipePressure but neither inherits the other and each
    /// has its own Guid. An object usable as one of them can be cast to the other only if it also
    /// answers that IID.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("b93fce7e-e76b-4461-8eab-553eb51980bc")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEPipeTemperature
    {

        /// <summary>
        /// Here Scoping uses dispatch id 1, not 2. Dispatch ids are scoped to each interface, so
        /// they need not agree across interfaces.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Scoping
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// getScalar takes the third vtable slot, after the two Scoping accessors, regardless of
        /// its dispatch id of 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.CAERepObjects.ICAEBCScalar getScalar();

        /// <summary>
        /// The managed bool is the native method's [out, retval] value. The native method's real
        /// return is an HRESULT, and a failure code becomes an exception before any bool is
        /// produced.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        bool isPathDependent();

        /// <summary>
        /// Declared last, so it holds the final vtable slot. A member inserted above it would shift
        /// the slot and send calls to a different native method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        bool isSpatiallyDependent();
    }


    /// <summary>
    /// Has no properties, so its vtable is exactly setComponents, setComponent and getComponent, in
    /// that order.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("3720f87a-5da9-4dbd-8b7e-2b98fe07c2c9")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEPoint3D
    {

        /// <summary>
        /// Sets all three coordinates in one call. The doubles pass by value as 8-byte floats with
        /// no conversion, so arguments 1.5, -2.0 and 0.0 arrive bit for bit as given.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void setComponents(
            [System.Runtime.InteropServices.InAttribute()] double d_x, 
            [System.Runtime.InteropServices.InAttribute()] double d_y, 
            [System.Runtime.InteropServices.InAttribute()] double d_z);

        /// <summary>
        /// Picks one coordinate with an _eANS_Directions value, which crosses as its underlying
        /// integer, and assigns it d_Location.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void setComponent(
            [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.CAERepObjects._eANS_Directions e_Dir, 
            [System.Runtime.InteropServices.InAttribute()] double d_Location);

        /// <summary>
        /// Reads one coordinate chosen by the same enum. The double comes back through the native
        /// [out, retval] parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        double getComponent(
            [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.CAERepObjects._eANS_Directions e_Dir);
    }

    /// <summary>
    /// Mixes properties with get/set method pairs. Slots run top to bottom: the RefCoordSysId
    /// accessors, set_Mass, get_Mass, the Behavior accessors, set_Pinball, get_Pinball, then the
    /// Scoping accessors.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("73b2dc51-1e50-4d7e-a906-e22c019dc387")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEPointMass
    {

        /// <summary>
        /// An unsigned 32-bit id, so it cannot be negative on the managed side. An int must be
        /// converted explicitly, and in an unchecked context -1 becomes 4294967295.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        uint RefCoordSysId
        {
            // A uint is blittable, so the getter's result needs no conversion beyond the [out,
            // retval] copy.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// set_Mass and get_Mass share dispatch id 3, pairing like the put and get of one property
        /// that takes a units string. The units string travels as a BSTR next to the raw double.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void set_Mass(
            [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsUnits, 
            [System.Runtime.InteropServices.InAttribute()] double dMass);

        /// <summary>
        /// Returns the double the native object produces for the requested units string. These
        /// stubs do no unit conversion themselves, so any conversion between the units given to
        /// set_Mass and get_Mass happens natively.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        double get_Mass(
            [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsUnits);
        
        /// <summary>
        /// Behavior is a string property at dispatch id 4, carried by the same BSTR marshaling as
        /// Scoping.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        string Behavior
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Repeats the units-plus-double pattern of the mass pair at dispatch id 5. For example,
        /// set_Pinball(units, 0.25) sends the BSTR and the unchanged double 0.25.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void set_Pinball(
            [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsUnits, 
            [System.Runtime.InteropServices.InAttribute()] double dPinball);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        double get_Pinball(
            [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsUnits);

        /// <summary>
        /// Scoping comes last here, at dispatch id 6, so its two accessors occupy the final two
        /// vtable slots.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        string Scoping
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

    }

    /// <summary>
    /// Pairs a string Mode property with a units-qualified time value. Slots run: the Mode getter,
    /// the Mode setter, set_Time, then get_Time.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("28ef1cf7-bfaa-4848-8e9d-81e1826a14c5")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEPrestressConditionRep
    {

        /// <summary>
        /// Both Mode accessors carry dispatch id 1 and use BSTR marshaling in each direction.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Mode
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// set_Time and get_Time share dispatch id 2. The time goes in as a double alongside its
        /// units string, both as input-only arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void set_Time(
            [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsUnits, 
            [System.Runtime.InteropServices.InAttribute()] double dTime);

        /// <summary>
        /// Reads the time for the given units string, returned through the native [out, retval]
        /// parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        double get_Time(
            [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsUnits);
    }

    /// <summary>
    /// Holds only two string properties, Scoping and DefineBy, so its four vtable slots are their
    /// getters and setters in declaration order.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("c1dc751c-db22-4aa9-adc0-09159d81217f")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEPretensionBolt
    {

        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Scoping
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// DefineBy follows Scoping at dispatch id 2. Its setter receives a temporary BSTR, and its
        /// getter's BSTR is freed after copying.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        string DefineBy
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

    }

    /// <summary>
    /// Holds only value-type properties, so none of its members need string or VARIANT conversion.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("e7b6640e-ddae-4fe7-bfc9-2cf3a8119dff")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEProcessControls
    {

        /// <summary>
        /// A signed 32-bit count. This declaration puts no range on it, so the meaning of zero or
        /// negative values is decided natively.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int MaxProcessors
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// A flag read and written as bool. No MarshalAs overrides the runtime's default Boolean
        /// marshaling for COM members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        bool ManualMemorySettings
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

    }

    /// <summary>
    /// Has the same members, types and dispatch ids as ICAEPurePenaltyContact but a different Guid.
    /// Code handling both must cast to each one separately, because QueryInterface asks for one IID
    /// at a time.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("a5dec6d8-0dac-43af-8370-b7bb9c8ea64c")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEProgramControlledContact
    {

        /// <summary>
        /// Dispatch ids here run 2, 3, 5 and 7. Vtable slots ignore them and follow declaration
        /// order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        bool UseAutoNormalStiffness
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// A string setting rather than a flag. Its value passes through as a BSTR and is
        /// interpreted only by the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        string UpdateStiffness
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read and written like UseAutoNormalStiffness, and placed after the UpdateStiffness
        /// accessors in the slot order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        bool UseAutoThermalConductance
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// The last property, so its getter and setter hold the final two slots of this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        bool UseAutoElectricalConductance
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }

    /// <summary>
    /// Declares no dispatch ids at all. Binding is by vtable, so this does not change how managed
    /// calls reach the native methods.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("b6eb2bc4-f460-42bd-a8ac-287a75ce42f4")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEPropertyValue
    {

        /// <summary>
        /// DataType, Units and UnitCategory have getters only. Each takes one vtable slot and none
        /// can be assigned through this interface.
        /// </summary>
        Melmedex.Common.Interop.CAERepObjects._ePropertyDataType DataType
        {
            // The enum comes back as its underlying integer and is cast to _ePropertyDataType. A
            // native value outside the declared members still arrives, as an unnamed enum value.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        string Units
        {
            // Units comes back as a BSTR converted to a managed string.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        string UnitCategory
        {
            // UnitCategory is read the same way as Units and has no setter.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Value crosses as a VARIANT. Assigning a managed double 2.5 sends a VARIANT of type VT_R8
        /// and a string sends VT_BSTR, while reading turns the returned VARIANT back into a boxed
        /// managed value.
        /// </summary>
        object Value
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Gets and sets the value as an ICAEVector interface pointer instead of a VARIANT.
        /// </summary>
        Melmedex.Common.Interop.CAERepObjects.ICAEVector ValueByVector
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Gets and sets the value as an ICAEPropertyValueMap, the keyed collection declared next.
        /// </summary>
        Melmedex.Common.Interop.CAERepObjects.ICAEPropertyValueMap ValueByMap
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
    }

    /// <summary>
    /// Stores VARIANT values under string keys. Its vtable holds Count's getter first, then clear,
    /// add, remove and getItem.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("457c7a68-3fd8-4c53-b0af-3f2b0a7bff8a")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEPropertyValueMap
    {
        /// <summary>
        /// A read-only unsigned count with no dispatch id. When it is 0, a loop written as i &lt;
        /// Count runs zero times, whereas computing Count - 1 in an unchecked context wraps to
        /// 4294967295.
        /// </summary>
        uint Count
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Takes no arguments and returns nothing but its HRESULT, which becomes an exception on
        /// failure.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void clear();

        /// <summary>
        /// The parameters lack InAttribute, but by-value parameters marshal in only anyway. The key
        /// goes as a BSTR and _value as a VARIANT, so an int 5 arrives as VT_I4.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void add(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string key, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object _value);

        /// <summary>
        /// Names the entry by its key string alone, passed as an input BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void remove(
            [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string key);
        
        /// <summary>
        /// Returns one entry through two out parameters: the native side writes a BSTR and a
        /// VARIANT, and after the call these become a managed string and object. The method's only
        /// other result is its HRESULT, which is raised as an exception on failure.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getItem(
            [System.Runtime.InteropServices.InAttribute()] uint idx, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string key, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] out object _value);
    }

    /// <summary>
    /// Matches ICAEProgramControlledContact member for member, yet it is a separate COM interface.
    /// A change to either declaration must be checked against that interface's own native layout.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("d5d20ecc-929f-4cc0-b93c-699cfdb6a392")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEPurePenaltyContact
    {

        /// <summary>
        /// Dispatch ids 2, 3, 5 and 7 mirror the other contact interface, but the slot order still
        /// comes only from the declarations below.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        bool UseAutoNormalStiffness
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// A string setting that passes through as a BSTR in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        string UpdateStiffness
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// A flag placed after the UpdateStiffness accessors in the slot order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        bool UseAutoThermalConductance
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Declared last, so its accessors hold this interface's final two vtable slots.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        bool UseAutoElectricalConductance
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

    }

    /// <summary>
    /// Its three methods take slots in declaration order (set_CornerLocation, get_CornerAbscissa,
    /// get_CornerOrdinate) while their dispatch ids are 5, 7 and 6. Swapping the two getters to
    /// match the ids would make each call the other's native method.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("198fcbde-5c56-433e-913e-9839d62aed0c")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEQuadrilateralBeamSection
    {

        /// <summary>
        /// Sets both coordinates of the corner selected by idx in one call, with the units string
        /// applying to the abscissa and the ordinate. idx is a signed int, and which values name a
        /// corner is decided natively.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void set_CornerLocation(
            [System.Runtime.InteropServices.InAttribute()] int idx, 
            [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsUnits, 
            [System.Runtime.InteropServices.InAttribute()] double dAbscissa, 
            [System.Runtime.InteropServices.InAttribute()] double dOrdinate);

        /// <summary>
        /// Reads only the abscissa of corner idx in the requested units, so a full corner needs
        /// this call and get_CornerOrdinate.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        double get_CornerAbscissa(
            [System.Runtime.InteropServices.InAttribute()] int idx, 
            [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsUnits);
        
        /// <summary>
        /// Reads the ordinate of corner idx, converted to the given units natively.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        double get_CornerOrdinate(
            [System.Runtime.InteropServices.InAttribute()] int idx, 
            [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsUnits);
    }
}
#pragma warning restore 1591
#pragma warning restore 108
