/*
 * Runtime-callable wrappers for COM model objects, plus structs that marshal points and
 * offset-path data. A property has an Id, a Name and a DataColl of name/value items. Property
 * collections find entries by index, name or id, and a separate map links reference ids, topology
 * entity ids and persistent strings. Every class member is extern with InternalCall and the
 * classes hold no fields, so the CLR forwards each call to the COM object through the interface
 * the class implements. The other namespaces hold fixed-size value structs and a dual curve
 * interface.
 */
namespace Melmedex.Common.Interop.ModelConversion {
    
    
    /// <summary>
    /// TypeLibType value 2 is the FCanCreate flag, so the type library marks the coclass as
    /// creatable. ComImport with this Guid makes `new _ModelPropertyCOMClass()` create the COM
    /// object from that CLSID instead of a managed instance. ClassInterfaceType.None means no class
    /// interface is generated, so callers reach the object only through IModelPropertyCOM.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("043f2d8b-8dbe-4d6b-8fdd-c2427484460c")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class _ModelPropertyCOMClass : IModelPropertyCOM {
        
        // Id
        public virtual extern int Id {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        // Name
        public virtual extern string Name {
            // The setter converts the managed string into a BSTR. The getter turns the returned
            // BSTR back into a managed string, and the marshaler frees the native copy.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        // DataColl
        public virtual extern IModelPropertyDataCollCOM DataColl {
            // This property has only a getter, so the data collection object cannot be replaced
            // from here. Callers fill or empty it through its own Add and Clear. The interface
            // pointer that comes back is wrapped for managed use.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
    
    /// <summary>
    /// This creatable coclass has the same attribute pattern as the property class above. Its
    /// members implement IModelPropertyCollCOM and give three ways to look up an item plus Add and
    /// Clear to change the contents.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("91a3df1a-e10d-4c7f-8433-d8e9311d9b92")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class _ModelPropertyCollCOMClass : IModelPropertyCollCOM {
        
        // get_Count
        public virtual extern int Count {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        // get_ItemByIndex
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IModelPropertyCOM get_ItemByIndex([System.Runtime.InteropServices.In()] int index);
        
        // get_ItemByName
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IModelPropertyCOM get_ItemByName([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName);
        
        // Reserve
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Reserve(int maxCount);
        
        // Add
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IModelPropertyCOM pVal);
        
        // Clear
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        /// <summary>
        /// This declaration uses short attribute names and sets MethodCodeType.Runtime, unlike the
        /// fully qualified members above. get_ItemById and get_ItemByIndex both take a single int.
        /// A maintainer must not swap the two: one is a position in the collection and the other is
        /// matched against a property's Id.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern IModelPropertyCOM get_ItemById([In]int iModelPropertyId);

    }
    
    /// <summary>
    /// A single name/value entry in a property's DataColl. Name is marshaled as a BSTR in both
    /// directions, as it is on the property class.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("ec6a3ad7-973f-4565-b439-8a33d44bd9a8")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class _ModelPropertyDataCOMClass : IModelPropertyDataCOM {
        
        // Name
        public virtual extern string Name {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        // Value
        public virtual extern object Value {
            // UnmanagedType.Struct marshals the object as a VARIANT. For example, a boxed double
            // is sent as VT_R8 and a string as VT_BSTR, and a returned VARIANT comes back as the
            // matching boxed managed value.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
    }
    
    /// <summary>
    /// This collection mirrors the property collection with Count, index and name lookup, Reserve,
    /// Add and Clear. It holds data items and has no lookup by id.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("e00d6c21-4f5e-4a70-b349-4eea9cc9803d")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class _ModelPropertyDataCollCOMClass : IModelPropertyDataCollCOM {
        
        // get_Count
        public virtual extern int Count {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        // get_ItemByIndex
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IModelPropertyDataCOM get_ItemByIndex([System.Runtime.InteropServices.In()] int index);
        
        // get_ItemByName
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IModelPropertyDataCOM get_ItemByName([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName);
        
        // Reserve
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Reserve(int maxCount);
        
        // Add
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IModelPropertyDataCOM pVal);
        
        // Clear
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
    }
    
    /// <summary>
    /// This map links three values per entry: an unsigned reference id, a signed topology entity id
    /// and a persistent string. The two Find methods look up in opposite directions. FindByRefId
    /// returns the entity id and the string, and FindByPersistentString returns only the reference
    /// id. Both give their results through out parameters. PreserveSig is not set, so any failing
    /// HRESULT from the COM side is rethrown as an exception.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("e2898640-623a-45e1-a371-fba03a62572d")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class _PmReferenceToTopologyEntityMapCOMClass : IPmReferenceToTopologyEntityMapCOM {
        
        // Add
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([System.Runtime.InteropServices.In()] uint iPmRefId, [System.Runtime.InteropServices.In()] int iTopologyEntityId, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsPersistentString);
        
        // Clear
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        
        // get_Count
        public virtual extern int Count {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        // FindByRefId
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FindByRefId(
            [System.Runtime.InteropServices.In()] uint iPmRefId, 
            out int piTopologyEntityId, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbsPersistentString);
        
        // FindByPersistentString
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FindByPersistentString(
            [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsPersistentString, 
            out uint piPmRefId);
    }
}
namespace Melmedex.Common.Interop.NodalXYZ {
    
    /// <summary>
    /// A point made of one inline block of three doubles.
    /// </summary>
    public struct NodalXYZ {
        /// <summary>
        /// ByValArray with SizeConst 3 lays the array out inline as 24 bytes (3 × 8) in the native
        /// struct, not as a pointer. The managed array is allocated separately.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=3)]
        public double[] xyz;
    }
}
namespace Melmedex.Common.Interop.OffsetPathGeoInfo {
    
    /// <summary>
    /// The struct uses the default sequential layout. The two ints sit at offsets 0 and 4, and the
    /// 20-double block starts at offset 8 and takes 160 bytes. offsetDistance sits at offset 168,
    /// for 176 bytes in total.
    /// </summary>
    public struct OffsetPathGeoInfo {
        
        public int pointsOnSubpath;
        
        /// <summary>
        /// The struct itself does not tie this count to the fixed capacity of 20 in
        /// subpathsLengths, and nothing here checks one against the other.
        /// </summary>
        public int countSubpaths;
        
        /// <summary>
        /// The 20 doubles are stored inline in the native struct. The marshaled size stays 160
        /// bytes whatever length the code uses for the managed array.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=20)]
        public double[] subpathsLengths;
        
        public double offsetDistance;
    }
    
    /// <summary>
    /// This struct has the same fields, order and marshaling attributes as OffsetPathGeoInfo, so it
    /// produces the same 176-byte native layout.
    /// </summary>
    public struct OffsetPathGeoInfo_ {
        
        public int pointsOnSubpath;
        
        public int countSubpaths;
        
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=20)]
        public double[] subpathsLengths;
        
        public double offsetDistance;
    }
}
namespace Melmedex.Common.Interop.PMExporter {
    /// <summary>
    /// The interface is dual, so clients can bind early through the vtable or late through
    /// IDispatch by the DispId numbers. For a ComImport interface the vtable slots follow
    /// declaration order. Reordering, inserting or removing members would shift the slots that
    /// early-bound callers use.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("79699b15-810e-4551-a738-2756af2b9f7f")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IBCurve {
        
        // Methods and properties
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        uint eId {
            // A read-only unsigned id. The DispId on the getter matches the one on the property,
            // so late-bound calls resolve to the same member.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        int Sense {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            get;
        }
        
        /// <summary>
        /// The enum from the exportTypes namespace is marshaled as its underlying integer value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        Melmedex.Common.Interop.exportTypes.gType Type {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            get;
        }
        
        /// <summary>
        /// IntegerData returns unsigned integers and DoubleData returns doubles. Each comes back as
        /// a COM collection interface rather than a managed array, so the caller reads its elements
        /// through further interop calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl IntegerData {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl DoubleData {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
}
