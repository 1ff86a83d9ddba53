/*
 * Declares managed views of several native COM components and the creatable classes that activate
 * them. Tables and variables are assembled through write-only builders, and their ToTable or
 * ToVariable call yields the read-side object. A dependency graph holds uint object ids: links go
 * in as an inward-link set for one target and come back as an outward-link set for one source. A
 * point-cloud search is primed with Init and then driven by Run with a caller-implemented progress
 * callback. Every interface is IUnknown-based, so member order fixes the native vtable slot each
 * call uses.
 */
namespace Melmedex.Common.Interop.DSUtils {
    
    /// <summary>
    /// Read side of a keyed column table. Calls bind by slot position, so members, including
    /// property getters, must keep this exact order; inserting or moving one shifts every later
    /// call onto the wrong native function. Failure HRESULTs surface as COMException, because these
    /// members are not declared with PreserveSig.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("62C6FA9D-3AA9-4987-B68B-93CD3BE073C6")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSUtilsTable {
        
        /// <summary>
        /// Returns the column stored under bsKey as a bare IUnknown object. The caller casts it to
        /// the interface it expects, and a cast the native object does not support raises
        /// InvalidCastException. The key crosses as a BSTR that the marshaler allocates and frees.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object GetColumn([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsKey);
        
        /// <summary>
        /// Names come back as an IAnsBSTRColl interface pointer. IndependentNames and
        /// DependentNames are separate lists, which lines up with the vbIndependent flag given per
        /// column to IDSUtilsTableBuilder.SetColumn.
        /// </summary>
        Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl IndependentNames {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl DependentNames {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        bool IsConsistent {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Declared as an ordinary method rather than an indexed property, so C# callers write
        /// get_Length(key). It still occupies its own vtable slot between IsConsistent and
        /// ColumnCount. It takes a key, while ColumnCount takes none.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_Length([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsKey);
        
        int ColumnCount {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Lets a caller test for a key using the same BSTR form that GetColumn and get_Length
        /// take.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool ContainsKey([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsKey);
    }
    
    /// <summary>
    /// Write side of the table. Columns are added one at a time with SetColumn, and ToTable returns
    /// the finished object typed as IDSUtilsTable. Instances are created with
    /// _DSUtilsTableBuilderClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("FE281831-32FB-4D29-9E3A-48CD99D44485")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSUtilsTableBuilder {
        
        /// <summary>
        /// pVal crosses as a raw IUnknown, so any COM object, or a managed object exposed through a
        /// COM callable wrapper, can be given. GetColumn on the built table hands an IUnknown back
        /// the same way. vbIndependent is the only classification input per column.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetColumn([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsKey, [System.Runtime.InteropServices.InAttribute()] bool vbIndependent, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pVal);
        
        /// <summary>
        /// The result is typed IDSUtilsTable, so no cast is needed before reading columns, unlike
        /// GetColumn's object result.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.DSUtils.IDSUtilsTable ToTable();
    }
    
    /// <summary>
    /// Read-only view of a variable: a unit string, a quantity-name string and a list of doubles.
    /// Both strings are BSTRs that the marshaler converts to managed strings and frees. List
    /// arrives as an ISharedDoubleArray interface rather than a double[].
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("74D8D8EC-7E68-4581-A30F-D87B7FFAB4FB")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSUtilsVariable {
        
        string Unit {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        string QuantityName {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        Melmedex.Common.Interop.AnsSharedArrays.ISharedDoubleArray List {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// Write-only counterpart of IDSUtilsVariable. Each property has only a setter, so values
    /// cannot be read back from the builder. Set Unit, QuantityName and List, then call ToVariable
    /// and read them from the returned object. The setter slots follow declaration order like any
    /// other member.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("8AAEF94F-A0D5-466A-A3B4-C0E81D021535")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSUtilsVariableBuilder {
        
        string Unit {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        string QuantityName {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Crosses as an interface pointer to the caller's array object rather than as a managed
        /// array of doubles.
        /// </summary>
        Melmedex.Common.Interop.AnsSharedArrays.ISharedDoubleArray List {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.DSUtils.IDSUtilsVariable ToVariable();
    }
    
    /// <summary>
    /// Graph of uint object ids. Every member returns void and reports through out parameters. A
    /// failure HRESULT becomes a COMException, so an out value is meaningful only when the call
    /// returns normally. Objects are added and removed by id, links are supplied through
    /// setInwardLinks, and queries start from a source id with getDownstreamObjects or
    /// getDownstreamLinks.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("2F3BEE1E-D81E-438C-B3BA-C133D2E5AB1E")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDependencyGraph {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void clear();
        
        /// <summary>
        /// addObject and removeObject use the same uint id space that getObjects and the link sets
        /// report.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void addObject([System.Runtime.InteropServices.InAttribute()] uint id);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void removeObject([System.Runtime.InteropServices.InAttribute()] uint id);
        
        /// <summary>
        /// Writes the flag to pVal instead of returning it, so callers declare a bool and pass it
        /// with out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void empty(out bool pVal);
        
        /// <summary>
        /// Yields the ids as an ISharedUIntArray interface rather than a managed uint[], so they
        /// are read through that interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getObjects([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsSharedArrays.ISharedUIntArray ppObjects);
        
        /// <summary>
        /// Takes a link set that carries one target id and entries added with add. A managed class
        /// may implement IDependencyGraph_InwardLinks and be passed here; the runtime exposes it to
        /// native code through a COM callable wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setInwardLinks([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.DSUtils.IDependencyGraph_InwardLinks pLinks);
        
        /// <summary>
        /// Both downstream queries take the same sourceId. getDownstreamObjects gives an id array,
        /// while getDownstreamLinks gives an outward-link set whose items pair a target id with an
        /// affected-properties array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getDownstreamObjects([System.Runtime.InteropServices.InAttribute()] uint sourceId, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsSharedArrays.ISharedUIntArray ppObjects);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getDownstreamLinks([System.Runtime.InteropServices.InAttribute()] uint sourceId, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.DSUtils.IDependencyGraph_OutwardLinks ppLinks);
    }
    
    /// <summary>
    /// Holds one target id plus indexed entries. add takes a source id and an ISharedUIntArray,
    /// count reports a uint, and item takes a uint index and returns a source id and an array
    /// through out parameters, mirroring add's two inputs.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("A6EE0914-77CA-4E10-B4FC-AD97231A597D")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDependencyGraph_InwardLinks {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setTarget([System.Runtime.InteropServices.InAttribute()] uint targetId);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getTarget(out uint pTargetId);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void count(out uint pVal);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void add([System.Runtime.InteropServices.InAttribute()] uint sourceId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsSharedArrays.ISharedUIntArray pAffectedProperties);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void item([System.Runtime.InteropServices.InAttribute()] uint index, out uint pSourceId, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsSharedArrays.ISharedUIntArray ppAffectedProperties);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void clear();
    }
    
    /// <summary>
    /// Mirror of the inward set, keyed by one source: setSource and getSource hold the source id,
    /// and each entry pairs a target id with an affected-properties array. Unlike
    /// IDependencyGraph_InwardLinks it declares no clear, so its slot order is setSource,
    /// getSource, count, add, item.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("0E186AC5-551C-47A5-A8E1-C399F1B83E15")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDependencyGraph_OutwardLinks {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setSource([System.Runtime.InteropServices.InAttribute()] uint sourceId);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getSource(out uint pSourceId);
        
        /// <summary>
        /// count reports a uint, the same type that item takes as its index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void count(out uint pVal);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void add([System.Runtime.InteropServices.InAttribute()] uint targetId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsSharedArrays.ISharedUIntArray pAffectedProperties);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void item([System.Runtime.InteropServices.InAttribute()] uint index, out uint pTargetId, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsSharedArrays.ISharedUIntArray ppAffectedProperties);
    }
    
    /// <summary>
    /// Search in two calls. Init receives the search coordinates, and Run receives the domain
    /// coordinates, a progress callback, the limits and an output location. Each ref double
    /// parameter marshals as a double pointer to the caller's variable, so the native side is given
    /// an address, with numSearch or numDomain passed as a separate count.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("4829BECA-A018-4FB9-970C-5A7FFAC64211")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPointCloudSearchCalculator {
        
        /// <summary>
        /// Init carries no callback, limits or output parameter; those arrive only with Run.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Init(int numSearch, ref double searchX, ref double searchY, ref double searchZ);
        
        /// <summary>
        /// xyz_limits crosses as a C-style pointer to its elements, with SizeConst 2 declared.
        /// outputIndeces crosses as the address of the caller's uint, so native writes land in the
        /// caller's variable. pProgressCallback is a caller-supplied object handed to the native
        /// side for this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Run([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.DSUtils.IPointCloudSearchProgressCallback pProgressCallback, int numDomain, ref double domainX, ref double domainY, ref double domainZ, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=2)] double[] xyz_limits, ref uint outputIndeces);
    }
    
    /// <summary>
    /// Implemented by the caller rather than obtained from native code: a managed class
    /// implementing this interface is exposed through a COM callable wrapper. Callback receives an
    /// int percentage and must assign pStop before returning, because C# requires every out
    /// parameter to be set.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("9E243254-92AD-48FE-99E0-6BBA11C0976B")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPointCloudSearchProgressCallback {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Callback([System.Runtime.InteropServices.InAttribute()] int percentage, out bool pStop);
    }
    
    /// <summary>
    /// One read-write BSTR property. The getter and the setter are separate vtable slots, getter
    /// first.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("AE938C31-57FF-4561-92C4-FFF17A64E30A")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBTempDirectory {
        
        string directory {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }
    
    /// <summary>
    /// Creatable class for the point-cloud calculator. With ComImport and this Guid, new
    /// _CDSPointCloudSearchCalculatorClass() asks COM to create the class with this CLSID and wraps
    /// it in a runtime callable wrapper. The extern members have no managed body, and calls forward
    /// to the native object. ClassInterfaceType.None means no class interface is generated.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("C4EC3E99-016A-4C1B-BBAA-EA8A5DF6C659")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class _CDSPointCloudSearchCalculatorClass : Melmedex.Common.Interop.DSUtils.IPointCloudSearchCalculator {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Init(int numSearch, ref double searchX, ref double searchY, ref double searchZ);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Run([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.DSUtils.IPointCloudSearchProgressCallback pProgressCallback, int numDomain, ref double domainX, ref double domainY, ref double domainZ, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=2)] double[] xyz_limits, ref uint outputIndeces);
    }
    
    /// <summary>
    /// Creatable dependency graph. Its members repeat IDependencyGraph's signatures and marshaling
    /// attributes, and C# requires those signatures to match for the class to implement the
    /// interface.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("4A8D308E-488D-4B38-8FB1-F9240851C782")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class _DSDependencyGraphClass : Melmedex.Common.Interop.DSUtils.IDependencyGraph {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void clear();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void addObject([System.Runtime.InteropServices.InAttribute()] uint id);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void removeObject([System.Runtime.InteropServices.InAttribute()] uint id);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void empty(out bool pVal);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getObjects([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsSharedArrays.ISharedUIntArray ppObjects);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void setInwardLinks([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.DSUtils.IDependencyGraph_InwardLinks pLinks);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getDownstreamObjects([System.Runtime.InteropServices.InAttribute()] uint sourceId, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsSharedArrays.ISharedUIntArray ppObjects);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getDownstreamLinks([System.Runtime.InteropServices.InAttribute()] uint sourceId, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.DSUtils.IDependencyGraph_OutwardLinks ppLinks);
    }
    
    /// <summary>
    /// Creatable table builder. A table comes from this builder's ToTable result, not from new.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("FA09E613-F084-4785-842F-83C24B60D3B9")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class _DSUtilsTableBuilderClass : Melmedex.Common.Interop.DSUtils.IDSUtilsTableBuilder {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetColumn([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsKey, [System.Runtime.InteropServices.InAttribute()] bool vbIndependent, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pVal);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.DSUtils.IDSUtilsTable ToTable();
    }
    
    /// <summary>
    /// Creatable variable builder. Its properties are setter-only, as in IDSUtilsVariableBuilder,
    /// and the variable comes from ToVariable.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("FF60306C-B854-40A2-89D1-833E9B273045")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class _DSUtilsVariableBuilderClass : Melmedex.Common.Interop.DSUtils.IDSUtilsVariableBuilder {
        
        public virtual extern string Unit {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        public virtual extern string QuantityName {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        public virtual extern Melmedex.Common.Interop.AnsSharedArrays.ISharedDoubleArray List {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.DSUtils.IDSUtilsVariable ToVariable();
    }
    
    /// <summary>
    /// Creatable temp-directory object. The directory property keeps the interface's
    /// getter-then-setter order.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("EE3ECDD1-5E20-4C36-B4D0-3F994751A83E")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class _WBTempDirectoryClass : Melmedex.Common.Interop.DSUtils.IWBTempDirectory {
        
        public virtual extern string directory {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }
}
