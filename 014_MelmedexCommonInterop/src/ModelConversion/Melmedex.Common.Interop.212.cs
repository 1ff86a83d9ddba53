namespace Melmedex.Common.Interop.ModelConversion {
    
    
    /// <summary>
    /// TypeLibType 2 marks the coclass as creatable. With ComImport, the runtime routes these
    /// extern members to the native object, so the members must match IModelPropertyCOM exactly.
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
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
    
    /// <summary>
    /// This is a ComImport coclass. The extern members forward to the native collection and must
    /// match IModelPropertyCollCOM.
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
    }
    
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
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
    }
    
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
    /// Each entry ties an unsigned reference id to a signed topology entity id and a persistent
    /// string. The two Find methods look up entries from either key.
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
    
    public struct NodalXYZ {
        /// <summary>
        /// This array is marshaled inline as exactly three doubles (24 bytes), not as a pointer.
        /// The managed array must be allocated with length 3 before the struct is passed to native
        /// code, or marshaling fails.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=3)]
        public double[] xyz;
    }
}
namespace Melmedex.Common.Interop.OffsetPathGeoInfo {
    
    /// <summary>
    /// The fields marshal in declaration order, so the native layout is two ints, then 20 inline
    /// doubles, then offsetDistance. Reordering or retyping a field shifts every later offset.
    /// </summary>
    public struct OffsetPathGeoInfo {
        
        public int pointsOnSubpath;
        
        public int countSubpaths;
        
        /// <summary>
        /// Twenty doubles are stored inline, so at most 20 subpath lengths fit. A countSubpaths
        /// value above 20 has no length slots beyond the twentieth. The array must be allocated
        /// with length 20 before marshaling.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=20)]
        public double[] subpathsLengths;
        
        public double offsetDistance;
    }
    
    /// <summary>
    /// This struct has the same field order and inline array size as OffsetPathGeoInfo, so the two
    /// marshal to the same layout. A change to one leaves them out of step.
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
    /// This is a dual interface, so both the DispIds and the member order must stay in step with
    /// the native type library.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("79699b15-810e-4551-a738-2756af2b9f7f")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IBCurve {
        
        // Methods and properties
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        uint eId {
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
        /// The gType enum crosses as its underlying integer, so its values must match the native
        /// enumeration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        Melmedex.Common.Interop.exportTypes.gType Type {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            get;
        }
        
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
    
    /// <summary>
    /// This is a dual interface, so the DispIds must match the type library for late-bound calls
    /// and the declaration order must match it for vtable calls. Count is unsigned, so compare it
    /// with uint indexes.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("c6f1aa74-a7a1-4f97-88dc-464c08ef9e8f")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IBCurveColl : System.Collections.IEnumerable {
        
        // Count
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        uint Count {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }
        
        // Methods and properties
        // Add
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void Add([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IBCurve piPCurve);
        
        /// <summary>
        /// DispId 0 makes this the default member for late-bound callers. The index is unsigned, so
        /// a negative int cannot be passed without a cast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        IBCurve this[[System.Runtime.InteropServices.InAttribute()] uint lNum] {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// DispId -4 is the standard new-enumerator id. The custom marshaler wraps the native
        /// IEnumVARIANT as an IEnumerator, which lets foreach walk the collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// This interface is IUnknown-only, so calls bind by vtable slot in declaration order and the
    /// DispId values have no effect; reordering or inserting methods sends calls to the wrong
    /// native entry.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("71ef6126-8ca7-47bd-aabf-36cc1e9b0ef7")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBCurveCustom {
        
        // Methods and properties
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void GetIntegerDataAsArray(
            [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int nI, 
            [System.Runtime.InteropServices.OutAttribute()] System.IntPtr pIArray);
        
        /// <summary>
        /// pIArray is passed by reference to its first element, so pass arr[0] of an array holding
        /// at least niSize ints; the native side reads niSize values from that address. An empty
        /// array cannot supply arr[0], so a zero-length set needs a separate path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void SetIntegerData(
            [System.Runtime.InteropServices.InAttribute()] int niSize, 
            [System.Runtime.InteropServices.InAttribute()] ref int pIArray);
        
        /// <summary>
        /// pDoubles is a raw pointer, so the caller owns and sizes the buffer; nD goes in and is
        /// read back after the call. Hidden from IntelliSense.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void GetDoubleDataAsArray(
            [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int nD, 
            [System.Runtime.InteropServices.OutAttribute()] System.IntPtr pDoubles);
        
        /// <summary>
        /// Pass the first element of a double array by reference with nD no larger than its length;
        /// the native side reads nD contiguous doubles from that address.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void SetDoubleData(
            [System.Runtime.InteropServices.InAttribute()] int nD, 
            [System.Runtime.InteropServices.InAttribute()] ref double pDoubles);
        
        /// <summary>
        /// Sense and type both come back through out parameters in one call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void GetCurveData(
            out int sense, 
            out Melmedex.Common.Interop.exportTypes.gType type);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void SetCurveData(
            [System.Runtime.InteropServices.InAttribute()] uint eId, 
            [System.Runtime.InteropServices.InAttribute()] int sense, 
            [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.exportTypes.gType cType);
    }
    
    [System.Runtime.InteropServices.GuidAttribute("2ab8ae34-9bfe-4f53-9823-0226bffe2ebc")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IBSurface {
        
        // Methods and properties
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        Melmedex.Common.Interop.exportTypes.gType Type {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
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
    
    /// <summary>
    /// This interface is IUnknown-only, so calls bind by vtable slot in declaration order and the
    /// DispIds are ignored; the gap from 1 to 11 does not create empty slots, and reordering
    /// methods breaks every later call.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("216e7867-6890-44f0-864c-0a9c50b6f3d4")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBSurfaceCustom {
        
        // Methods and properties
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void GetSurfaceType(
            out Melmedex.Common.Interop.exportTypes.gType sType);
        
        /// <summary>
        /// pIArray is a raw pointer, so the caller allocates, pins and frees the memory it points
        /// to; nI goes in and comes back, so read it after the call. Hidden from IntelliSense
        /// through EditorBrowsable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void GetIntegerDataAsArray(
            [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int nI, 
            [System.Runtime.InteropServices.OutAttribute()] System.IntPtr pIArray);
        
        /// <summary>
        /// pIArray is passed by reference to its first element, so pass arr[0] of an array holding
        /// at least niSize ints; an empty array cannot supply that element.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        void SetIntegerData(
            [System.Runtime.InteropServices.InAttribute()] int niSize, 
            [System.Runtime.InteropServices.InAttribute()] ref int pIArray);
        
        /// <summary>
        /// pDoubles is a raw pointer that the caller owns and sizes; nD goes in and is read back
        /// after the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void GetDoubleDataAsArray(
            [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int nD, 
            [System.Runtime.InteropServices.OutAttribute()] System.IntPtr pDoubles);
        
        /// <summary>
        /// Pass the first element of a double array by reference, with nD no larger than its
        /// length, because nD contiguous doubles are read from that address.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        void SetDoubleData(
            [System.Runtime.InteropServices.InAttribute()] int nD, 
            [System.Runtime.InteropServices.InAttribute()] ref double pDoubles);
    }
}
