/*
 * Declares managed views of three native COM interfaces so .NET code can drive native objects
 * through runtime-callable wrappers: a material object, a helper that fills enum maps from a
 * string table, and read-only event arguments. Every interface is ComImport and dual, so
 * early-bound calls go through the vtable in declaration order while the DispIds serve late-bound
 * IDispatch callers. Strings cross as BSTRs, object parameters marked Struct cross as VARIANTs,
 * and interface-typed values cross as interface pointers. No member carries behaviour of its own:
 * each call is forwarded to the native object, and because none uses PreserveSig a failing HRESULT
 * surfaces as an exception.
 */
namespace Melmedex.Common.Interop.ValteFen
{
    
    
    /// <summary>
    /// The GUID must equal the native IID, or casting a COM object to this interface fails at
    /// QueryInterface. Member order must mirror the native vtable because the CLR assigns slots in
    /// declaration order. That is why DispIds run out of sequence (4 after 25, then 11, 17, 18).
    /// Reordering members, or adding or removing an accessor, shifts every later slot and calls the
    /// wrong native method.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("0134033a-c9b1-472e-b5fc-8ba1f1803067")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IMaterial
    {
        
        /// <summary>
        /// This property is read-only, so it takes one vtable slot. Properties with both accessors
        /// take two slots, getter first, then setter. The DispId is repeated on the accessor so
        /// late-bound callers resolve the same member.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        IProperties Properties
        {
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// A null string marshals as a null BSTR, and the native side decides how to treat it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        string Name
        {
            [System.Runtime.InteropServices.DispId(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(2)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// vProperty travels as a VARIANT, so any boxed value or COM object can be passed. The
        /// method returns the IProperty interface pointer the native side hands back.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IProperty addProperty([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vProperty, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrName);

        /// <summary>
        /// DispIds jump from 3 to 5 here because DispId 4 belongs to UnitSystemId, declared much
        /// later in vtable order.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        void removeProperty([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IProperty pVal);

        /// <summary>
        /// vPropertyID is a VARIANT, so the key can be an int, a string or another boxed value.
        /// vbConditional crosses as a COM boolean.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IProperty getProperty([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vPropertyID, [System.Runtime.InteropServices.In] bool vbConditional);
        
        /// <summary>
        /// vXML is passed as a VARIANT, so the native object decides which kinds of value it
        /// accepts. A rejected type returns a failing HRESULT, which becomes an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        void WriteMatML([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vXML);

        [System.Runtime.InteropServices.DispId(8)]
        ILibrary Library
        {
            [System.Runtime.InteropServices.DispId(8)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The getter is the only accessor, so assigning ID does not compile.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        uint ID
        {
            [System.Runtime.InteropServices.DispId(9)]
            get;
        }
        
        /// <summary>
        /// The material is passed in as an interface pointer and nothing is returned. Any effect
        /// lands on the objects involved, not on a return value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        void Clone([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.ValteFen.IMaterial pVal);

        /// <summary>
        /// This is declared as an ordinary method that takes arguments, so C# callers invoke
        /// get_MelmedexRepresentation(id, system) directly. It cannot be used as a property.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_MelmedexRepresentation(int MatId, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVarSys);

        [System.Runtime.InteropServices.DispId(13)]
        bool isSuppressed
        {
            [System.Runtime.InteropServices.DispId(13)]
            get;
            [System.Runtime.InteropServices.DispId(13)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispId(14)]
        string Description
        {
            [System.Runtime.InteropServices.DispId(14)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(14)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        [System.Runtime.InteropServices.DispId(15)]
        string Source
        {
            [System.Runtime.InteropServices.DispId(15)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(15)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// On an IMaterial-typed expression, x.Equals(other) binds to this overload when other is
        /// typed IMaterial. If other is typed object, it binds to object.Equals instead, and no COM
        /// call is made.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        bool Equals([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.ValteFen.IMaterial pOther);

        [System.Runtime.InteropServices.DispId(19)]
        string NameInSource
        {
            [System.Runtime.InteropServices.DispId(19)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(19)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Both accessors exist, so callers can clear or set the flag themselves.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        bool Dirty
        {
            [System.Runtime.InteropServices.DispId(20)]
            get;
            [System.Runtime.InteropServices.DispId(20)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Enum-typed results marshal as the enum's underlying integer. A native value with no
        /// named member still arrives as that number.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        kEDAObjectState State
        {
            [System.Runtime.InteropServices.DispId(21)]
            get;
        }

        [System.Runtime.InteropServices.DispId(22)]
        kEDAClassType Class
        {
            [System.Runtime.InteropServices.DispId(22)]
            get;
        }

        /// <summary>
        /// This pairs with WriteMatML (DispId 7) and takes the same VARIANT-typed argument.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        void ReadMatML([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vXML);

        [System.Runtime.InteropServices.DispId(24)]
        void Refresh();

        /// <summary>
        /// The unit system is a plain int here, matching the int type of UnitSystemId below.
        /// </summary>
        [System.Runtime.InteropServices.DispId(25)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string getBSTRRepresentation([System.Runtime.InteropServices.In] int iUnitSystem);
        
        /// <summary>
        /// Declared after getBSTRRepresentation even though its DispId is 4. Its getter and setter
        /// occupy the two vtable slots following that method.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        int UnitSystemId
        {
            [System.Runtime.InteropServices.DispId(4)]
            get;
            [System.Runtime.InteropServices.DispId(4)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// This property is read-only. Entries change only through AddToIsLockedBy and
        /// RemoveFromIsLockedBy, not by assigning a new collection.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl IsLockedBy
        {
            [System.Runtime.InteropServices.DispId(11)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Like IsLockedBy, this property is read-only and changed only through AddToIsUsedBy and
        /// RemoveFromIsUsedBy.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl IsUsedBy
        {
            [System.Runtime.InteropServices.DispId(17)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Each entry is one BSTR added to the IsLockedBy collection.
        /// </summary>
        [System.Runtime.InteropServices.DispId(18)]
        void AddToIsLockedBy([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pVal);

        [System.Runtime.InteropServices.DispId(26)]
        void AddToIsUsedBy([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pVal);

        [System.Runtime.InteropServices.DispId(27)]
        void RemoveFromIsLockedBy([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pVal);

        [System.Runtime.InteropServices.DispId(28)]
        void RemoveFromIsUsedBy([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pVal);

        /// <summary>
        /// The result is returned as IDispatch, so managed code sees a plain object. It must call
        /// members late-bound, for example through dynamic or InvokeMember.
        /// </summary>
        [System.Runtime.InteropServices.DispId(29)]
        object ParameterSet
        {
            [System.Runtime.InteropServices.DispId(29)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// creationType is a bare int. Its accepted values are defined by the native side, not by
        /// this declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30)]
        void CreateParameter([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IVariable pParent, int creationType);

        /// <summary>
        /// This returns an IDispatch object, like ParameterSet. It is keyed by the IVariable passed
        /// in.
        /// </summary>
        [System.Runtime.InteropServices.DispId(31)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetParameter([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IVariable pParent);

        [System.Runtime.InteropServices.DispId(32)]
        void RemoveParameter([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IVariable pParent);
        
        /// <summary>
        /// pParameter is marshalled as IDispatch, so the argument must be something the runtime can
        /// expose through IDispatch. Otherwise the call fails during marshalling.
        /// </summary>
        [System.Runtime.InteropServices.DispId(33)]
        void SetParameterName([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pParameter);

        /// <summary>
        /// The value crosses as a double.
        /// </summary>
        [System.Runtime.InteropServices.DispId(34)]
        void SetParameterValue([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pParameter, [System.Runtime.InteropServices.In] double dValue);

        /// <summary>
        /// lUnitSystem is an int, the same type as UnitSystemId and getBSTRRepresentation.
        /// </summary>
        [System.Runtime.InteropServices.DispId(35)]
        void SetParameterUnits([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pParameter, [System.Runtime.InteropServices.In] int lUnitSystem);
        
        [System.Runtime.InteropServices.DispId(36)]
        bool NonLinearEffectOn
        {
            [System.Runtime.InteropServices.DispId(36)]
            get;
            [System.Runtime.InteropServices.DispId(36)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispId(37)]
        bool PolarizationDirPosX
        {
            [System.Runtime.InteropServices.DispId(37)]
            get;
            [System.Runtime.InteropServices.DispId(37)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Unlike the Melmedex and Nastran exports, this one is keyed by a material name string
        /// rather than an int id.
        /// </summary>
        [System.Runtime.InteropServices.DispId(38)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_AbaqusRepresentation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string MatName, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVarSys);

        [System.Runtime.InteropServices.DispId(39)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_NastranRepresentation(int MatId, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVarSys);

        /// <summary>
        /// The bool comes back as the return value, and bsMessage arrives through an out BSTR.
        /// Callers need not initialise the message variable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(40)]
        bool IsComplete([System.Runtime.InteropServices.In] uint AnalysisBits, [System.Runtime.InteropServices.In] bool vbIsLinked, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string bsMessage);

        /// <summary>
        /// Same shape as IsComplete, but without the linked flag.
        /// </summary>
        [System.Runtime.InteropServices.DispId(41)]
        bool IsNonLinear([System.Runtime.InteropServices.In] uint AnalysisBits, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string bsMessage);

        /// <summary>
        /// Four inputs go in and one double comes back. The enum crosses as its underlying integer,
        /// pVarSys as a VARIANT, and Values as an interface pointer to a double collection.
        /// </summary>
        [System.Runtime.InteropServices.DispId(42)]
        double getInterpolatedValue([System.Runtime.InteropServices.In] Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType eVarType, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVarSys, [System.Runtime.InteropServices.In] double PrimaryIndVal, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl Values);

        [System.Runtime.InteropServices.DispId(43)]
        void convertTotalStrainToPlasticStrain([System.Runtime.InteropServices.In] int lMaterialPropertyType);

        /// <summary>
        /// The result comes back through the ref bool, not a return value. The caller's initial
        /// value is sent in and overwritten by whatever the native side writes. The message arrives
        /// through the out BSTR, which comes first in the parameter list.
        /// </summary>
        [System.Runtime.InteropServices.DispId(44)]
        void IsLicensed([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string bsMessage, ref bool pVal);

        [System.Runtime.InteropServices.DispId(45)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_MelmedexGasketRepresentation(int MatId, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVarSys);
        
        [System.Runtime.InteropServices.DispId(46)]
        bool DataInSource
        {
            [System.Runtime.InteropServices.DispId(46)]
            get;
            [System.Runtime.InteropServices.DispId(46)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispId(47)]
        bool DataMatchesSource
        {
            [System.Runtime.InteropServices.DispId(47)]
            get;
            [System.Runtime.InteropServices.DispId(47)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// This method takes no arguments and returns a COM boolean.
        /// </summary>
        [System.Runtime.InteropServices.DispId(48)]
        bool IsGasket();

        [System.Runtime.InteropServices.DispId(49)]
        void Clear();
        
        [System.Runtime.InteropServices.DispId(50)]
        bool ThermalExpansionEffectOn
        {
            [System.Runtime.InteropServices.DispId(50)]
            get;
            [System.Runtime.InteropServices.DispId(50)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// This property is read-only. Callers receive the delegate object itself rather than a
        /// .NET event.
        /// </summary>
        [System.Runtime.InteropServices.DispId(51)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnNotifyChange
        {
            [System.Runtime.InteropServices.DispId(51)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
    
    /// <summary>
    /// This is a separate dual interface with its own IID, so an object must implement it for a
    /// cast to succeed.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("0522fec6-70fe-4140-a382-9dec7eb1d523")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IMaterialEnums
    {
        
        /// <summary>
        /// The string table is passed in as an interface pointer, and the call returns nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        void InitializeEnumMaps([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.WBUtils.IWBStringTable pVal);
    }
    
    /// <summary>
    /// All three members are read-only ints, so a receiver can inspect the arguments but not change
    /// them.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("1e571d7c-0042-4982-a781-516c5154315b")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IMaterialEventArgs
    {

        /// <summary>
        /// This is a raw int. Its meaning depends on native definitions that are not declared here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        int EventType
        {
            [System.Runtime.InteropServices.DispId(1)]
            get;
        }

        /// <summary>
        /// MatProp is a raw int, read the same way as EventType.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        int MatProp
        {
            [System.Runtime.InteropServices.DispId(2)]
            get;
        }

        /// <summary>
        /// VarProp is a raw int, read the same way as the other two.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        int VarProp
        {
            [System.Runtime.InteropServices.DispId(3)]
            get;
        }
    }
}
