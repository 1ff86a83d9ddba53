/*
 * Declares COM interfaces so .NET code can call objects for start-page options, status messages,
 * tables, shell thicknesses and time histories. Every interface is ComImport and dual, and all
 * methods are InternalCall, so the runtime forwards each call to the COM object. Calls go through
 * the vtable slot given by the member's position, and late-bound callers use the member's DispId.
 * Three collection interfaces (IFETables, IFEThicknesses, IFETimeHistories) return item interfaces
 * by position or by id, take new items through Add, and empty themselves with Clear. Tables and
 * time histories also hand out new ids through GenerateUniqueId.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    
    
    /// <summary>
    /// The Guid is the IID the runtime asks for through QueryInterface when a COM object is cast to
    /// this interface, so changing it makes the cast fail. Members must stay in their declared
    /// order because a dual interface is called by vtable slot after the IDispatch methods.
    /// Inserting or moving one member shifts every later call into the wrong slot. Through C#
    /// inheritance, a reference of this type also exposes the IWBExternalDataObject members.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("E4D2E03E-2F54-48C4-BE96-8E39791E81DB")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IFEStartPageOptions : Melmedex.Common.Interop.WBExternalDataObjectItf.IWBExternalDataObject
    {
        
        /// <summary>
        /// Both arguments are marshaled as IDispatch, so any automation object can be passed. The
        /// COM implementation decides what is done with the document and node. A failing HRESULT
        /// reaches managed code as an exception, because the method has no PreserveSig.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Save([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIXMLDomDoc, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIXMLDomNode);
        
        /// <summary>
        /// Takes only a node, where Save also takes the document. Because there is no return value,
        /// success or failure is signalled only by the HRESULT, which surfaces as a COMException on
        /// failure.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Resume([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIXMLDomNode);
        
        /// <summary>
        /// The getter and setter share DispId 3. A late-bound caller reaches both through that one
        /// ID, and the property-get or property-put invoke flag tells them apart.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        Melmedex.Common.Interop.WBUnitTypes.WBUnitSystemType UnitSystem
        {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // [In] marks the new value as passed into the callee only; nothing is copied back
            // after the call.
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// set_DoubleFor and get_DoubleFor are the two halves of one parameterized COM property
        /// with DispId 4. C# cannot declare a named property that takes an argument, so they appear
        /// as methods. The _eUnitsScale argument selects the entry: set_DoubleFor(item, 2.5) and a
        /// later get_DoubleFor(item) address the same entry.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_DoubleFor([System.Runtime.InteropServices.InAttribute()] _eUnitsScale eStartPageItem, [System.Runtime.InteropServices.InAttribute()] double dValue);
        
        /// <summary>
        /// The put half is declared before the get half, and that order is the vtable order.
        /// Swapping these two declarations would send get calls to the put slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double get_DoubleFor([System.Runtime.InteropServices.InAttribute()] _eUnitsScale eStartPageItem);
        
        /// <summary>
        /// Same keyed pattern as DoubleFor, but with DispId 5 and a text value. The managed string
        /// is copied into a new BSTR for the call. Whether a key can carry both a number and a
        /// string is up to the COM side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_StringFor([System.Runtime.InteropServices.InAttribute()] _eUnitsScale eStartPageItem, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsValue);
        
        /// <summary>
        /// The returned BSTR is converted to a managed string, and the marshaler frees the native
        /// copy. The caller therefore receives a managed string and has no native memory to
        /// release.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_StringFor([System.Runtime.InteropServices.InAttribute()] _eUnitsScale eStartPageItem);
        
        /// <summary>
        /// A read-write enum property with DispId 6. Its accessors follow the same get-then-set
        /// order as UnitSystem, and that order must be kept for the vtable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        _eFECBodyGrouping BodyGrouping
        {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
    
    
    /// <summary>
    /// Holds one text property. Unlike the other interfaces here, this one has no DispIdAttribute
    /// on its member, so only the vtable slot is fixed by this declaration.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("C77236A1-A048-41B2-BE71-F5B8B2D270D1")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IFEStatusArg
    {
        
        string Message
        {
            // The BSTR returned by the COM side is turned into a managed string and its native
            // memory is released by the marshaler.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // Both the In and BStr attributes apply to the value parameter, so the string is sent
            // as a new BSTR and is not copied back.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }
    
    
    /// <summary>
    /// A grid of variant cells with an integer Id and a Name. NumRows and NumColumns have only
    /// getters, and no member here resizes the grid. Cells are read and written through get_Value
    /// and set_Value, addressed by row and column.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("73231677-06A9-471F-93D1-C7A0571EDF4B")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IFETable
    {
        
        /// <summary>
        /// IFETables takes ids in get_ItemById, GetTableObj and RemoveById. GenerateUniqueId there
        /// is the collection's own source of fresh values for this property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int Id
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Name is exchanged as a BSTR in both directions, like IFEStatusArg.Message.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        string Name
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-only and not checked against by anything in this declaration. The valid lRow range,
        /// including whether it starts at 0 or 1, is set by the COM implementation.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int NumRows
        {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only column count, the bound for lColumn in get_Value and set_Value under the same
        /// caveat as NumRows.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        int NumColumns
        {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// UnmanagedType.Struct means a VARIANT, so the result can be any boxed type and is null
        /// for an empty variant. Callers must test its type before casting. Together with set_Value
        /// it forms the parameterized property Value(row, column) under DispId 5.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object get_Value([System.Runtime.InteropServices.InAttribute()] int lRow, [System.Runtime.InteropServices.InAttribute()] int lColumn);
        
        /// <summary>
        /// The value is passed by reference as a VARIANT pointer, but the In attribute limits
        /// marshaling to the inbound direction. Any change the callee makes is therefore not copied
        /// back into the caller's variable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_Value([System.Runtime.InteropServices.InAttribute()] int lRow, [System.Runtime.InteropServices.InAttribute()] int lColumn, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pvValue);
    }
    
    
    /// <summary>
    /// The collection of IFETable objects. Tables can be reached by position (get_Item) or by id
    /// (get_ItemById, GetTableObj). They are added one at a time, removed only by id or all at
    /// once, and new ids come from GenerateUniqueId.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("3FA9C931-BA20-4514-85E7-47D7F093F47F")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IFETables
    {
        
        /// <summary>
        /// Read-only item count, the bound for the lIndex argument of get_Item. The index base is
        /// defined by the COM side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int Count
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returns an interface pointer that the runtime wraps for managed use. The same COM object
        /// seen twice maps to the same wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IFETable get_Item([System.Runtime.InteropServices.InAttribute()] int lIndex);
        
        /// <summary>
        /// Looks a table up by id rather than position; the id is the value held in IFETable.Id.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IFETable get_ItemById([System.Runtime.InteropServices.InAttribute()] int lId);
        
        /// <summary>
        /// Takes a table interface and returns nothing, so any rejected input shows up only as a
        /// failing HRESULT, turned into an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IFETable pIFETable);
        
        /// <summary>
        /// Empties the collection in one call, with no per-item callback declared here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clear();
        
        /// <summary>
        /// Has the same signature as get_ItemById but a different DispId (6 against 3). The
        /// declarations alone do not tell the two apart, so behaviour differences live in the COM
        /// implementation.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IFETable GetTableObj([System.Runtime.InteropServices.InAttribute()] int lId);
        
        /// <summary>
        /// One call order these members allow: id = GenerateUniqueId(), then table.Id = id, then
        /// Add(table), and later get_ItemById(id) or RemoveById(id) with that same number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GenerateUniqueId();
        
        /// <summary>
        /// Removal is by id only; unlike IFEThicknesses, this interface has no positional Remove.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveById([System.Runtime.InteropServices.InAttribute()] int lId);
        
        /// <summary>
        /// Read-only and marshaled as IDispatch, so managed code receives a plain object. Its
        /// members can only be reached late-bound, for example through dynamic or reflection.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        object OnModified
        {
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
    }
    
    
    /// <summary>
    /// One shell thickness record: Id and OrigId, two effective factors, non-structural mass,
    /// offset value and offset type, Theta, a single Thickness, and per-index variable thickness
    /// values. It also offers an equality test against another record, which IFEThicknesses relies
    /// on for its AllEqualTo query.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("E96AD1D8-1BD4-4035-8D57-FA4B59333EFE")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IFEThickness
    {
        
        /// <summary>
        /// Read-write id that IFEThicknesses uses for get_ItemById, GetThicknessObj and RemoveById
        /// lookups.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int Id
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// EffectiveFactor1 and EffectiveFactor2 are independent read-write doubles with DispIds 2
        /// and 3, and nothing in the interface ties their values together.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        double EffectiveFactor1
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        double EffectiveFactor2
        {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A method rather than a property because it takes an argument. Under COM interop, the
        /// bool result is marshaled by default as a VARIANT_BOOL, and the COM implementation
        /// decides which fields count toward equality.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_IsEqualTo([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IFEThickness pIFEThickness);
        
        /// <summary>
        /// Has only a getter, so managed code can read this flag but cannot set it through this
        /// interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        bool IsVariable
        {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-write double with DispId 6, declared getter first like every other property in this
        /// interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        double NonStructuralMass
        {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The numeric offset; how it is applied is chosen by OffsetType further down, which is a
        /// separate property with its own DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        double Offset
        {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write double with DispId 8; no unit is declared here, so the caller and the COM
        /// side must agree on one.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        double Theta
        {
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The single thickness value, separate from the per-index values reached through
        /// get_VariableThickness.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        double Thickness
        {
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Together with set_VariableThickness it forms the parameterized property
        /// VariableThickness(index) under DispId 10. The iIndex range is not declared here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double get_VariableThickness([System.Runtime.InteropServices.InAttribute()] int iIndex);
        
        /// <summary>
        /// Writes one indexed value; both arguments are inbound only and nothing is returned to
        /// confirm the index was valid.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_VariableThickness([System.Runtime.InteropServices.InAttribute()] int iIndex, [System.Runtime.InteropServices.InAttribute()] double dVariableThickness);
        
        /// <summary>
        /// An enum property paired in meaning with Offset; the enum values are given by
        /// _eFEMShellOffsetType.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        _eFEMShellOffsetType OffsetType
        {
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A second read-write integer id, kept apart from Id with its own DispId 12; the interface
        /// does not link the two.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        int OrigId
        {
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
    
    
    /// <summary>
    /// The collection of IFEThickness objects. Items can be reached by position and by id, and they
    /// can be removed by position or by id. Two members build new collections from this one:
    /// get_AllEqualTo and Grouped. CopyContentsFrom fills this collection from another one, given
    /// two unit-system numbers.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("F225DE24-E428-4BEC-B2C9-B52193DBD0B4")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IFEThicknesses
    {
        
        /// <summary>
        /// Returns a collection interface rather than a bool, so the result can hold several
        /// thicknesses that compare equal to the argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IFEThicknesses get_AllEqualTo([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IFEThickness pIFEThickness);
        
        /// <summary>
        /// Item count; it bounds the lIndex argument of get_Item and Remove.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int Count
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The inverse of get_Item: it returns the position of the given thickness. The value
        /// returned when the item is absent is defined by the COM side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_IndexOf([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IFEThickness pIFEThickness);
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IFEThickness get_Item([System.Runtime.InteropServices.InAttribute()] int lIndex);
        
        /// <summary>
        /// Id-based lookup, matching the values in IFEThickness.Id.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IFEThickness get_ItemById([System.Runtime.InteropServices.InAttribute()] int lId);
        
        /// <summary>
        /// Read-only and returns another IFEThicknesses. Each read is a COM call, so callers that
        /// reuse the result should keep the returned reference.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        IFEThicknesses Grouped
        {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Adds one thickness interface; no id is generated here, because this collection has no
        /// GenerateUniqueId, so the caller sets Id.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IFEThickness pIFEThickness);
        
        /// <summary>
        /// Empties the collection through a single COM call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clear();
        
        /// <summary>
        /// Same signature as get_ItemById but with DispId 9 instead of 5; the declarations alone do
        /// not distinguish their behaviour.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IFEThickness GetThicknessObj([System.Runtime.InteropServices.InAttribute()] int lId);
        
        /// <summary>
        /// Takes a position, whereas RemoveById takes an id. If the thickness with Id 7 sits at
        /// index 2, then Remove(2) and RemoveById(7) address it, but Remove(7) addresses whatever
        /// is at position 7.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Remove([System.Runtime.InteropServices.InAttribute()] int lIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveById([System.Runtime.InteropServices.InAttribute()] int lId);
        
        /// <summary>
        /// lMasterUnitSystem and lUnitSystem are plain ints here, not the WBUnitSystemType enum
        /// used by IFEStartPageOptions. thickIn is passed by reference but marked In, so it only
        /// flows inward. thickOut is an out parameter, so the caller need not initialize it and
        /// receives the value the COM side writes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CopyContentsFrom([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IFEThicknesses pIFEThicknesses, [System.Runtime.InteropServices.InAttribute()] int lMasterUnitSystem, [System.Runtime.InteropServices.InAttribute()] int lUnitSystem, [System.Runtime.InteropServices.InAttribute()] ref int thickIn, out int thickOut);
    }
    
    
    /// <summary>
    /// The collection of IFETimeHistory objects. It has the same shape as IFETables: a count,
    /// lookup by position and by id, add, clear, removal by id, and id generation. It also has the
    /// AllEqualTo query seen on IFEThicknesses.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("A8AA660D-727B-4F3D-8FA8-399C8C5F474D")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IFETimeHistories
    {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int Count
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Positional access; Count bounds lIndex, and the index base is left to the COM
        /// implementation.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IFETimeHistory get_Item([System.Runtime.InteropServices.InAttribute()] int lIndex);
        
        /// <summary>
        /// Id-based lookup against IFETimeHistory.Id, the value GenerateUniqueId is meant to
        /// supply.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IFETimeHistory get_ItemById([System.Runtime.InteropServices.InAttribute()] int lId);
        
        /// <summary>
        /// Returns the time histories that compare equal to the argument, as a new collection
        /// interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IFETimeHistories get_AllEqualTo([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IFETimeHistory pIFETimeHistory);
        
        /// <summary>
        /// Adds one history. Pairing it with GenerateUniqueId and IFETimeHistory.Id follows the
        /// same order as for tables.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IFETimeHistory pIFETimeHistory);
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clear();
        
        /// <summary>
        /// Same signature as get_ItemById but with DispId 7 instead of 3; the declarations alone do
        /// not distinguish their behaviour.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IFETimeHistory GetTimeHistoryObj([System.Runtime.InteropServices.InAttribute()] int lId);
        
        /// <summary>
        /// Returns an int for the caller to assign to IFETimeHistory.Id before Add.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GenerateUniqueId();
        
        /// <summary>
        /// The only single-item removal offered by this collection; there is no positional Remove.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveById([System.Runtime.InteropServices.InAttribute()] int lId);
    }
    
    
    /// <summary>
    /// A series of time-value pairs plus the NodeId, ResultType and ResultComponent that label it.
    /// Points are appended with Add and read back one index at a time.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("9BEBDD8B-DD22-43DC-9407-D880BA6D5AEC")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IFETimeHistory
    {
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int Id
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The comparison used by IFETimeHistories.get_AllEqualTo; its result is a bool marshaled
        /// under COM interop defaults.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_IsEqualTo([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IFETimeHistory pIFETimeHistory);
        
        /// <summary>
        /// Count is the shared bound for get_Time and get_Value. Each Add supplies one time and one
        /// value together, so both getters read the same pair at the same index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int Count
        {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only per point; with no setter for a single point, changing the series means Clear
        /// followed by new Add calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double get_Time([System.Runtime.InteropServices.InAttribute()] int lIndex);
        
        /// <summary>
        /// Has its own DispId 5 rather than sharing one with get_Time, so late-bound callers invoke
        /// them separately. After Add(0.0, 1.5) and Add(0.1, 2.0), reading the same index from both
        /// getters yields one pair.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double get_Value([System.Runtime.InteropServices.InAttribute()] int lIndex);
        
        /// <summary>
        /// Appends one point; both doubles are inbound only and nothing reports the new count, so
        /// re-read Count if needed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([System.Runtime.InteropServices.InAttribute()] double dTime, [System.Runtime.InteropServices.InAttribute()] double dValue);
        
        /// <summary>
        /// Removes all points; NodeId, ResultType and ResultComponent are separate properties with
        /// their own setters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clear();
        
        /// <summary>
        /// Read-write integer with DispId 8, kept apart from Id.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        int NodeId
        {
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Text label exchanged as a BSTR in both directions, with DispId 9.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        string ResultType
        {
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Second text label with DispId 10, marshaled the same way as ResultType.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        string ResultComponent
        {
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }
}
