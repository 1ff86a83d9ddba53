#pragma warning disable CS1591

namespace Melmedex.Common.Interop.DSObjectsAuto {
    using Melmedex.Common.Interop.DSObjectTypes;
    
    
    /// <summary>
    /// Representation of the IDSThermalConditionAuto interface.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("83866536-dc53-4703-a6da-49f6cf13c8ee")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IDSThermalConditionAuto {
        /// <summary>
        /// Representation of the Name property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name {
            // The runtime turns the returned BSTR into a managed string and then frees the BSTR,
            // so the caller owns only the managed copy. A null BSTR comes back as a null string.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The managed string is copied into a BSTR that lasts only for the call, so the COM
            // side must copy it to keep it. Passing null sends a null BSTR, and whether that is
            // accepted is up to the COM object, which signals refusal by an HRESULT that surfaces
            // as an exception.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Representation of the ID property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int ID {
            // ID has no setter, so assigning to it does not compile. Any change to the value
            // happens on the COM side, and each read makes a fresh cross-boundary call rather than
            // returning a cached value.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }
        
        /// <summary>
        /// Representation of the Class property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int Class {
            // Class is read-only, like ID, and crosses as a plain 32-bit signed int. Here it is an
            // int, not an enum, so no named values constrain what comes back.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }
        
        /// <summary>
        /// Representation of the Parent property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        object Parent {
            // The IDispatch pointer is wrapped in a runtime callable wrapper and returned as
            // object. To call members, cast it to a specific COM interface, which performs
            // QueryInterface and throws InvalidCastException if that interface is not supported. A
            // null pointer comes back as null.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Representation of the Children property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        object Children {
            // Like Parent, this returns an IDispatch-backed object whose shape is not stated here.
            // The wrapper keeps the COM object alive until it is collected or released with
            // Marshal.ReleaseComObject, so long-held references delay the release.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Representation of the State property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
            // The enum crosses as its underlying integer. C# enums accept any value of that type,
            // so a number with no named member passes through unchecked and should be handled, for
            // example in a switch default.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
        }
        
        /// <summary>
        /// Representation of the ThermalConditionType property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        Melmedex.Common.Interop.DSObjectTypes.DSThermalConditionType ThermalConditionType {
            // Reads cross as the enum's underlying integer, as with State. DispId 10 is shared
            // with the setter below, as IDispatch expects for one property's get and put.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            get;
            // The setter sends the enum's integer value unchanged. A cast such as
            // (DSThermalConditionType)999 compiles and is sent as-is, so any rejection comes from
            // the COM side as an exception.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Representation of the UniformTemperature property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        double UniformTemperature {
            // The value crosses as an 8-byte IEEE double, and no unit conversion or rounding is
            // applied on the managed side.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            get;
            // NaN and infinities are sent as-is, because no range check exists on this side. Any
            // validation is the COM object's, and its failure arrives as an exception.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Representation of the ThermalEnvironment property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        uint ThermalEnvironment {
            // This is unsigned 32-bit, so values from 0 to 4294967295 are valid here. A value
            // above int.MaxValue (2147483647) needs no special handling as long as it stays in
            // uint.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            get;
            // Converting a negative int gives a large uint. In an unchecked context (uint)(-1) is
            // 4294967295, and in a checked context it throws OverflowException before the call is
            // made.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Representation of the ThermalEnvironmentTime property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        double ThermalEnvironmentTime {
            // Like UniformTemperature, this is a raw double with no unit or range attached on the
            // managed side.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            get;
            // The setter sends the double as-is, with the same pass-through rules for NaN and
            // infinities as the other double setters.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Representation of the Suppressed property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        bool Suppressed {
            // In COM interfaces, bool marshals by default as a 2-byte VARIANT_BOOL. The runtime
            // maps false to 0 and any nonzero value to true, so a COM value of 1 or -1 both read
            // as true.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            get;
            // On the way out, true is sent as VARIANT_BOOL -1 and false as 0, which is the
            // encoding COM automation clients expect.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Representation of the Comments property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        object Comments {
            // This returns an IDispatch-backed object. AddComment below also returns an object,
            // but nothing in this declaration ties the two together, so check the COM object's
            // behaviour before assuming that one appears in the other.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Representation of the Figures property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        object Figures {
            // Figures is an IDispatch object wrapped the same way as Comments and Children, so the
            // casting and lifetime rules described for Parent apply to it as well.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Representation of the NumSequenceEntries property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        uint NumSequenceEntries {
            // There is no setter, so assigning to this does not compile. It is a uint while the
            // ByIndex methods take int, so comparing it with an int index promotes both to long,
            // and passing it to those methods needs an explicit cast.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(30)]
            get;
        }
        
        /// <summary>
        /// Representation of the ParameterSet property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        object ParameterSet {
            // DispId 8 appears after DispId 30 because, for a dual interface, declaration order
            // sets the vtable slot and DispIds only serve IDispatch. Sorting members by DispId or
            // inserting new members would shift the slots and break early-bound calls.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Representation of the AddSequenceEntry method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        void AddSequenceEntry([System.Runtime.InteropServices.InAttribute()] int newVal);
        
        /// <summary>
        /// Representation of the AddComment method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        object AddComment();
        
        /// <summary>
        /// Representation of the AddFigure method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        object AddFigure();
        
        /// <summary>
        /// Representation of the Images property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        object Images {
            // Images sits between AddFigure and AddImage rather than beside the other collection
            // properties, and that position is its vtable slot. Like the other IDispatch getters,
            // it returns a wrapped object or null.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Representation of the AddImage method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        object AddImage();
        
        /// <summary>
        /// Representation of the get_UnitTypeByDispid method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        int get_UnitTypeByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary>
        /// Representation of the get_UnitStringByDispid method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        string get_UnitStringByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary>
        /// Representation of the ThermalConditionData property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        object ThermalConditionData {
            // ThermalConditionData is returned as an IDispatch-backed object. DispId 54 falls
            // between those of AddImage (53) and DeleteSequenceEntry (55), but only its position
            // in this list matters for vtable calls.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(54)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Representation of the DeleteSequenceEntry method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        void DeleteSequenceEntry([System.Runtime.InteropServices.InAttribute()] int newVal);
        
        /// <summary>
        /// Representation of the get_ThermalConditionTypeByIndex method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        Melmedex.Common.Interop.DSObjectTypes.DSThermalConditionType get_ThermalConditionTypeByIndex([System.Runtime.InteropServices.InAttribute()] int iIndexVal);
        
        /// <summary>
        /// Representation of the set_ThermalConditionTypeByIndex method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        void set_ThermalConditionTypeByIndex([System.Runtime.InteropServices.InAttribute()] int iIndexVal, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSThermalConditionType newVal);
        
        /// <summary>
        /// Representation of the get_UniformTemperatureByIndex method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        double get_UniformTemperatureByIndex([System.Runtime.InteropServices.InAttribute()] int iIndexVal);
        
        /// <summary>
        /// Representation of the set_UniformTemperatureByIndex method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        void set_UniformTemperatureByIndex([System.Runtime.InteropServices.InAttribute()] int iIndexVal, [System.Runtime.InteropServices.InAttribute()] double newVal);
        
        /// <summary>
        /// Representation of the get_ThermalEnvironmentByIndex method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        uint get_ThermalEnvironmentByIndex([System.Runtime.InteropServices.InAttribute()] int iIndexVal);
        
        /// <summary>
        /// Representation of the set_ThermalEnvironmentByIndex method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        void set_ThermalEnvironmentByIndex([System.Runtime.InteropServices.InAttribute()] int iIndexVal, [System.Runtime.InteropServices.InAttribute()] uint newVal);
        
        /// <summary>
        /// Representation of the get_ThermalEnvironmentTimeByIndex method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        double get_ThermalEnvironmentTimeByIndex([System.Runtime.InteropServices.InAttribute()] int iIndexVal);
        
        /// <summary>
        /// Representation of the set_ThermalEnvironmentTimeByIndex method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        void set_ThermalEnvironmentTimeByIndex([System.Runtime.InteropServices.InAttribute()] int iIndexVal, [System.Runtime.InteropServices.InAttribute()] double newVal);
        
        /// <summary>
        /// Representation of the get_ParamNameByDispid method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        string get_ParamNameByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary>
        /// Representation of the get_Tag method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_Tag([System.Runtime.InteropServices.InAttribute()] uint index);
        
        /// <summary>
        /// Representation of the set_Tag method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        void set_Tag([System.Runtime.InteropServices.InAttribute()] uint index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// Representation of the AddTag method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10003)]
        void AddTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// Representation of the RemoveTag method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10004)]
        void RemoveTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// Representation of the get_IsTagInUse method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10005)]
        bool get_IsTagInUse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// Representation of the TagCount property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10002)]
        uint TagCount {
            // TagCount is a read-only uint. get_Tag and set_Tag also take a uint index, so
            // counting and indexing need no conversion. Tags can only be changed through the tag
            // methods, which report a failing HRESULT as an exception.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10002)]
            get;
        }
    }
}
#pragma warning restore CS1591
