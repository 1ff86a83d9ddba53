/*
 * Wraps a COM mesh object in a managed class whose members have no managed bodies: constructing an
 * instance with new asks COM to create the object registered under the class GUID, and each extern
 * call is forwarded by the runtime to that one native object, so every call on an instance reads
 * or changes the same native state. The members fall into families that repeat argument patterns:
 * single-id lookups without filters, variants taking an applied filter plus two filter words,
 * count queries paired with bulk fetches, and writers such as Add, Delete, Commit and Clear. The
 * members carrying dispatch ids hand back interface objects. The trailing members without dispatch
 * ids return structs, out values or raw pointers instead. No member preserves signatures, so a
 * failing HRESULT from the native side reaches the caller as a thrown exception rather than a
 * return code.
 */
namespace Melmedex.Common.Interop.HydraMesh {
    
    
    /// <summary>
    ///_ACMOAssemblyRegionMeshClass
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("12E81D36-3D9D-4C2A-9D69-0B3A67C71517")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class _ACMOAssemblyRegionMeshClass : Melmedex.Common.Interop.VelmeLia.IAssemblyMesh, Melmedex.Common.Interop.VelmeLia.IBaseMesh, Melmedex.Common.Interop.VelmeLia.IMeshQuery {
        
        /// <summary>
        /// Looks up a node by id alone, with none of the filter words that GetNode at dispatch id 7
        /// takes. The returned interface pointer is wrapped for managed use, and a null pointer
        /// from the native side comes back as null. An id the native object rejects with a failing
        /// HRESULT turns into an exception here, so callers cannot test for a missing node by
        /// checking an error code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.INode get_NodeEZ([System.Runtime.InteropServices.InAttribute()] int id);
        
        /// <summary>
        /// Read-only count with no filter arguments. Each read is a fresh call across the interop
        /// boundary, so a loop should copy it into a local once rather than read it in its
        /// condition on every pass.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int NumNodesEZ {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }
        
        /// <summary>
        /// Returns the nodes as one collection interface, again with no filters. Every read is a
        /// separate native call, and whether a collection fetched earlier shows later AddNode or
        /// DeleteNode calls is decided by the native object, not by anything in this class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.INodeCollection NodesEZ {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }
        
        /// <summary>
        /// Element counterpart of get_NodeEZ: one id in, one wrapped interface out. The filtered
        /// form is GetElement at dispatch id 12, which also needs an element type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IElement get_ElementEZ([System.Runtime.InteropServices.InAttribute()] int id);
        
        /// <summary>
        /// Counts the elements of one type code. The code is a plain int, not an enum, so the
        /// compiler accepts any value, and what an unknown code yields is up to the native side: a
        /// zero count or an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern int get_NumElementsEZ([System.Runtime.InteropServices.InAttribute()] int iElementType);
        
        /// <summary>
        /// Same single-type argument as get_NumElementsEZ, but returns the matching elements as a
        /// collection interface instead of a count.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IElementCollection get_ElementsEZ([System.Runtime.InteropServices.InAttribute()] int iElementType);
        
        /// <summary>
        /// Filtered node lookup. The applied filter and the two filter words pass unchanged as
        /// unsigned 32-bit values, so a mask such as 0x80000000u needs no cast. A second GetNode
        /// with the same first four parameters plus two out structs appears among the members
        /// without dispatch ids; C# picks this one whenever no out arguments are written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.INode GetNode([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1);
        
        /// <summary>
        /// Hands an existing node interface to the native mesh. The parameter type stops a
        /// non-INode object at compile time, but null still compiles and is passed as a null
        /// interface pointer, leaving the outcome to the native side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern void AddNode([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.INode piNode);
        
        /// <summary>
        /// Counts nodes under the same three filter words as GetNode. GetNumNodes, further down and
        /// without a dispatch id, takes an identical argument list and returns an int as well.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern int get_NumNodes([System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1);
        
        /// <summary>
        /// Bulk, filtered counterpart of GetNode, returning a collection interface built from the
        /// same three filter words.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.INodeCollection GetNodes([System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1);
        
        /// <summary>
        /// Adds a whole node collection in one call rather than one AddNode per node. The
        /// collection object is passed by reference, not copied.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern void AddNodes([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.INodeCollection piNodes);
        
        /// <summary>
        /// Filtered element lookup with the element type after the three filter words. Int and uint
        /// differ, but a non-negative int constant converts to uint implicitly, so transposed
        /// literals such as GetElement(7, 2, 0, 0, 1) with type and filter swapped still compile;
        /// check argument order by parameter name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IElement GetElement([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iElementType);
        
        /// <summary>
        /// Adds one element interface. As with AddNode, null compiles and is marshalled as a null
        /// pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern void AddElement([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.IElement piElement);
        
        /// <summary>
        /// Element count with the type code last, after the filters, which is the reverse of
        /// get_NumElementsEZ where the type is the only argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern int get_NumElements([System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iElementType);
        
        /// <summary>
        /// Returns filtered elements of one type as a collection, using the same argument order as
        /// get_NumElements.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IElementCollection GetElements([System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iElementType);
        
        /// <summary>
        /// Bulk form of AddElement taking a whole element collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern void AddElements([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.IElementCollection piElements);
        
        /// <summary>
        /// Attribute lookup by id alone. It shares its name with the five-argument GetAttribute
        /// near the end of the class, which writes a struct instead of returning an interface;
        /// overload resolution chooses by argument count.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IAttribute GetAttribute([System.Runtime.InteropServices.InAttribute()] int id);
        
        /// <summary>
        /// Adds one attribute interface; RemoveAttribute at dispatch id 26 takes an id rather than
        /// the interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        public virtual extern void AddAttribute([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.IAttribute piAttribute);
        
        /// <summary>
        /// Finds an attribute by text. The managed string is copied into a BSTR allocated for the
        /// duration of the call and freed afterwards, and a null string is passed as a null BSTR,
        /// so empty and null reach the native side as different values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IAttribute get_AttributeByDescription([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string szDescription);
        
        /// <summary>
        /// Read-only collection of attributes with no filter arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IAttributeCollection Attributes {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            get;
        }
        
        /// <summary>
        /// Commits under one applied filter. Its parameter lacks the In attribute most parameters
        /// here carry, which changes nothing for a by-value uint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern void Commit(uint ulAppliedFilter);
        
        /// <summary>
        /// Clears under an applied filter and one further filter word; unlike the lookups there is
        /// no second filter word.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern void Clear([System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter);
        
        /// <summary>
        /// The source object is typed object, so the compiler checks nothing about it; the
        /// marshaller passes an IDispatch pointer obtained from whatever is given. The two filter
        /// words follow the same applied-then-filter order as Clear.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        public virtual extern void Copy([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piOther, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter);
        
        /// <summary>
        /// Deletes a node by id with no filter arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        public virtual extern void DeleteNode([System.Runtime.InteropServices.InAttribute()] int id);
        
        /// <summary>
        /// Deletes an element by id; no element type is needed, unlike the filtered element
        /// lookups.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern void DeleteElement([System.Runtime.InteropServices.InAttribute()] int id);
        
        /// <summary>
        /// Removes an attribute by id rather than by the interface AddAttribute took.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        public virtual extern void RemoveAttribute([System.Runtime.InteropServices.InAttribute()] int id);
        
        /// <summary>
        /// writeMode is optional with a default of 0. The default is compiled into each call site,
        /// so OpenLogFile("mesh.log") sends ("mesh.log", 0) to the native side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        public virtual extern void OpenLogFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string szFileName, [System.Runtime.InteropServices.InAttribute()] int writeMode = 0);
        
        /// <summary>
        /// Takes no arguments. A log opened by OpenLogFile belongs to the native object behind this
        /// instance, so closing has to happen through the same instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        public virtual extern void CloseLogFile();
        
        /// <summary>
        /// The applied filter is optional and defaults to 0u at the call site, so
        /// WriteReport("r.txt") sends filter 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        public virtual extern void WriteReport([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string szFileName, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter = 0u);
        
        /// <summary>
        /// Read-only int; the code gives no enum for its values.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        public virtual extern int Type {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(30)]
            get;
        }
        
        /// <summary>
        /// Takes a graphics stream as any object marshalled as IUnknown plus a flag word passed
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        public virtual extern void Draw([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piGfxStream, [System.Runtime.InteropServices.InAttribute()] uint ulFlags);
        
        /// <summary>
        /// Read-only total element count with no type or filter argument, unlike get_NumElementsEZ
        /// and get_NumElements.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        public virtual extern int NumElementsAll {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(32)]
            get;
        }
        
        /// <summary>
        /// Unusually, the first id here is unsigned while the face type code is a signed int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IExteriorFaceCollection get_ExteriorFacesEZ([System.Runtime.InteropServices.InAttribute()] uint pid, [System.Runtime.InteropServices.InAttribute()] int iExteriorFaceType);
        
        /// <summary>
        /// Maps a node id to an index and returns it directly. GetNodeIndex, without a dispatch id,
        /// takes the same id but writes the index into an out parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        public virtual extern int get_NodeIndexFromId([System.Runtime.InteropServices.InAttribute()] int id);
        
        /// <summary>
        /// Returns a part interface for an id under one applied filter; GetBody below has the
        /// identical argument shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IPartMesh GetPart([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter);
        
        /// <summary>
        /// Body counterpart of GetPart, with the same id and applied filter arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IBodyMesh GetBody([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter);
        
        /// <summary>
        /// Takes two untyped objects marshalled as IDispatch, an applied filter and one filter
        /// word, and returns a part interface. Since both objects are untyped, passing them in the
        /// wrong order still compiles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IPartMesh AddLegacyMesh([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piMesh, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piPart, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0);
        
        /// <summary>
        /// Creates and returns a part for the given id under one applied filter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IPartMesh CreateEmptyPart([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter);
        
        /// <summary>
        /// Creates two objects in one call and returns both through out interface parameters. On a
        /// failing HRESULT the call throws, so the caller never reaches code that reads ppiPart or
        /// ppiBody.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        public virtual extern void CreateEmptyPartAndBody([System.Runtime.InteropServices.InAttribute()] int iPartId, [System.Runtime.InteropServices.InAttribute()] int iBodyId, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.VelmeLia.IPartMesh ppiPart, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.VelmeLia.IBodyMesh ppiBody);
        
        /// <summary>
        /// Read-only part count, fetched from the native object on each read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        public virtual extern int NumParts {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(40)]
            get;
        }
        
        /// <summary>
        /// Read-only body count, fetched on each read like NumParts.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        public virtual extern int NumBodies {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(41)]
            get;
        }
        
        /// <summary>
        /// The algorithm enum travels as its underlying integer value, so a value cast from an int
        /// outside the enum's named members still reaches the native side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        public virtual extern void RunAlgorithm([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.VelmeLia._eMeshAlgorithm eAlgorithm, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter);
        
        /// <summary>
        /// Takes a part id and one applied filter and returns nothing; DetachPart below takes the
        /// same arguments but returns a part interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        public virtual extern void RemovePart([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter);
        
        /// <summary>
        /// Same arguments as RemovePart, but the part comes back as an interface that the caller
        /// can keep using.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IPartMesh DetachPart([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter);
        
        /// <summary>
        /// Typed as int, not bool, so any int value can be assigned. Reads and writes both go
        /// through dispatch id 45.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        public virtual extern int IgnoreSuppressed {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(45)]
            get;
            // Assigning the property calls this native setter; the value is not stored anywhere on
            // the managed side, so the next read asks the native object again.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(45)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Takes one reference id and returns nothing; a rejected id can only show up as an
        /// exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        public virtual extern void AddReferenceToComponentList([System.Runtime.InteropServices.InAttribute()] int iReferenceId);
        
        /// <summary>
        /// The bool return carries no MarshalAs, so COM interop uses its default two-byte
        /// VARIANT_BOOL form for it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        public virtual extern bool HasTopologyBeenDefeatured([System.Runtime.InteropServices.InAttribute()] int iReferenceId, [System.Runtime.InteropServices.InAttribute()] int iReferenceType);
        
        /// <summary>
        /// The applied filter sits second here, between the element id and the reference id, unlike
        /// the lookups where the filters follow the id directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        public virtual extern int GetElementFaceOnFaceRef([System.Runtime.InteropServices.InAttribute()] int iElementId, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] int iRefId, [System.Runtime.InteropServices.InAttribute()] int iElementType);
        
        /// <summary>
        /// Shares every argument with GetElementEdgeOnEdgeRef except that method's extra edge
        /// index, so a count from here and an index passed there can be used for the same element
        /// and reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        public virtual extern int GetNumElementEdgesOnEdgeRef([System.Runtime.InteropServices.InAttribute()] int iElementId, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] int iRefId, [System.Runtime.InteropServices.InAttribute()] int iElementType);
        
        /// <summary>
        /// Has the same arguments as GetNumElementEdgesOnEdgeRef plus iEdgeIndex, inserted third,
        /// before the reference id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        public virtual extern int GetElementEdgeOnEdgeRef([System.Runtime.InteropServices.InAttribute()] int iElementId, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] int iEdgeIndex, [System.Runtime.InteropServices.InAttribute()] int iRefId, [System.Runtime.InteropServices.InAttribute()] int iElementType);
        
        /// <summary>
        /// Takes an untyped object marshalled as IDispatch and an unsigned assembly id.
        /// ConvertPersistentTopologyIdsToTopoIds later in the class has the identical argument
        /// shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        public virtual extern void UpdatePersistentTopologyIds([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piPM, [System.Runtime.InteropServices.InAttribute()] uint lAssemblyId);
        
        /// <summary>
        /// The stream is any object marshalled as IUnknown, followed by an applied filter and one
        /// filter word.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        public virtual extern void SaveToStream([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piStream, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0);
        
        /// <summary>
        /// The resume option is optional and defaults to AssemblyMeshResume_All at the call site,
        /// so a two-argument call passes that enum value. iMeshVersion is a plain int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        public virtual extern void ResumeFromStream([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piStream, [System.Runtime.InteropServices.InAttribute()] int iMeshVersion, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.VelmeLia.AssemblyMeshResumeOption resumeOption = Melmedex.Common.Interop.VelmeLia.AssemblyMeshResumeOption.AssemblyMeshResume_All);
        
        /// <summary>
        /// The source configuration defaults to 1 at the call site, so CreateNewConfiguration(5)
        /// sends (5, 1). The new id comes first and the source second, the same order
        /// CopyConfiguration uses.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        public virtual extern void CreateNewConfiguration([System.Runtime.InteropServices.InAttribute()] int lid, [System.Runtime.InteropServices.InAttribute()] int lConfigurationToCopyFrom = 1);
        
        /// <summary>
        /// Read-write int routed through dispatch id 55 in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        public virtual extern int CurrentConfiguration {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            get;
            // Setting this property is a native call like any other, so an id the native object
            // rejects fails at the assignment with an exception.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Passes an explicit configuration id as the last argument rather than relying on
        /// CurrentConfiguration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        public virtual extern void ReplacePart([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.IPartMesh piPart, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] int configurationId);
        
        /// <summary>
        /// Returns a double for one reference id. GetAxiSymmetricFaceArea has the same argument
        /// shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        public virtual extern double GetFaceArea([System.Runtime.InteropServices.InAttribute()] int lRefId);
        
        /// <summary>
        /// Edge counterpart of GetFaceArea: one reference id in, one double out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        public virtual extern double GetEdgeLength([System.Runtime.InteropServices.InAttribute()] int lRefId);
        
        /// <summary>
        /// Takes two filter words rather than the three used by the node lookups, and no element
        /// type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        public virtual extern int GetMaxNodeId([System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter);
        
        /// <summary>
        /// Element counterpart of GetMaxNodeId with the same two filter words. GetLowestElementId
        /// takes no filters at all.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        public virtual extern int GetMaxElementId([System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter);
        
        /// <summary>
        /// Bool property with a getter and a setter under dispatch id 61; without MarshalAs it
        /// crosses as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        public virtual extern bool EventProcessing {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(61)]
            get;
            // Assigning false sends VARIANT_BOOL zero and true sends the all-ones value, per the
            // default COM interop marshalling for bool.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(61)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Takes two starting ids, six ILongs collections and a progress object marshalled as
        /// IUnknown. All six collections share one type, so swapping two of them compiles without
        /// warning; match them by parameter name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        public virtual extern void RenumberIds([System.Runtime.InteropServices.InAttribute()] int iAssemblyNodeMinId, [System.Runtime.InteropServices.InAttribute()] int iAssemblyElementMinId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.ILongs piPartNodeNumbering, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.ILongs piPartElementNumbering, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.ILongs piVertexNodeNumbering, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.ILongs piExcludedNodeNumbering, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.ILongs piPartProblemIds, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.ILongs piVertexProblemIds, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piProgress);
        
        /// <summary>
        /// Destination id first, source id second, the same order as CreateNewConfiguration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        public virtual extern void CopyConfiguration([System.Runtime.InteropServices.InAttribute()] int lConfigurationIdToCopyTo, [System.Runtime.InteropServices.InAttribute()] int lConfigurationIdToCopyFrom);
        
        /// <summary>
        /// Takes only the configuration id to remove.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        public virtual extern void RemoveConfiguration([System.Runtime.InteropServices.InAttribute()] int lConfigurationIdToRemove);
        
        /// <summary>
        /// Read-write collection property; both directions marshal the value as an interface
        /// pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IAnsInformationCollection Information {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(65)]
            get;
            // The assigned collection is passed by reference as an interface pointer, not copied.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(65)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Same single reference-id argument as GetFaceArea, also returning a double.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        public virtual extern double GetAxiSymmetricFaceArea([System.Runtime.InteropServices.InAttribute()] int lRefId);
        
        /// <summary>
        /// Takes no arguments and returns an int chosen by the native object; nothing in this class
        /// reserves the id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(67)]
        public virtual extern int GetNextConfigurationId();
        
        /// <summary>
        /// Read-write int under dispatch id 68 for both accessors.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(68)]
        public virtual extern int BaseConfigurationId {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(68)]
            get;
            // Like the other setters, the value goes straight to the native object and is not
            // cached here.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(68)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Has the same argument shape as UpdatePersistentTopologyIds: an untyped IDispatch object
        /// and an unsigned assembly id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(69)]
        public virtual extern void ConvertPersistentTopologyIdsToTopoIds([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piPM, [System.Runtime.InteropServices.InAttribute()] uint lAssemblyId);
        
        /// <summary>
        /// Read-write int id under dispatch id 70.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(70)]
        public virtual extern int Id {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(70)]
            get;
            // Writing Id calls the native setter directly; no check runs on the managed side.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(70)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Old id first, new id second.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(71)]
        public virtual extern void RenumberAConfiguration([System.Runtime.InteropServices.InAttribute()] int lOldId, [System.Runtime.InteropServices.InAttribute()] int lNewId);
        
        /// <summary>
        /// Read-only ILongs collection fetched from the native object on each read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(72)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.ILongs ConfigurationIds {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(72)]
            get;
        }
        
        /// <summary>
        /// The component class is an enum passed as its underlying integer; the result is a
        /// collection interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(73)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IMimeLixonentCollection GetComponents([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.VelmeLia._eComponentClass eType);
        
        /// <summary>
        /// The file name is marshalled as a BSTR. Resume takes the same single argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(74)]
        public virtual extern void Save([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFilename);
        
        /// <summary>
        /// Counterpart of Save with the same single BSTR argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(75)]
        public virtual extern void Resume([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFilename);
        
        /// <summary>
        /// Read-only ILongs collection, fetched fresh on each read like ConfigurationIds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(76)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.ILongs ConfigurationPartIds {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(76)]
            get;
        }
        
        /// <summary>
        /// Like Commit, it takes one applied filter without the In attribute, which changes nothing
        /// for a by-value uint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(77)]
        public virtual extern void CommitFaces(uint ulAppliedFilter);
        
        /// <summary>
        /// Writes two untyped out objects marshalled as IDispatch. Both come back as plain object,
        /// so callers must cast or bind late to use them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(78)]
        public virtual extern void GetDelegate([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.VelmeLia._eMeshDelegates id, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object ppiDelegate, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object ppiDelegateArg);
        
        /// <summary>
        /// Read-only collection property; ClearNamedReferenceCollColl just below is the only member
        /// here that empties it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(79)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IAnsNamedReferenceCollColl NamedReferenceCollColl {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(79)]
            get;
        }
        
        /// <summary>
        /// Takes no arguments. Any NamedReferenceCollColl reference the caller already holds still
        /// points at whatever object the native side handed out earlier.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(80)]
        public virtual extern void ClearNamedReferenceCollColl();
        
        /// <summary>
        /// The ILongs argument is an in parameter holding an interface pointer, so the native side
        /// cannot replace the caller's reference, only call methods on the object it points to. A
        /// caller that wants to read from it afterwards must pass a live collection, not null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(81)]
        public virtual extern void GetAdjacentElements([System.Runtime.InteropServices.InAttribute()] int iElementId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.ILongs piAdjacentIds);
        
        /// <summary>
        /// Untyped IDispatch object plus an ILongs of assembly ids. ConvertTopoIdsToReferences
        /// below takes the identical argument shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(82)]
        public virtual extern void ConvertReferencesToTopoIds([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piPM, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.ILongs piAssemblyIds);
        
        /// <summary>
        /// Same argument shape as ConvertReferencesToTopoIds, so swapping the two method names
        /// still compiles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(83)]
        public virtual extern void ConvertTopoIdsToReferences([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piPM, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.ILongs piAssemblyIds);
        
        /// <summary>
        /// Takes a vertex reference and one edge reference. CreateBeamEndRelease2 and
        /// CreateBeamEndReleaseFE take a list plus an int flag instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(84)]
        public virtual extern void CreateBeamEndRelease([System.Runtime.InteropServices.InAttribute()] int iVertexRef, [System.Runtime.InteropServices.InAttribute()] int iEdgeRef);
        
        /// <summary>
        /// Needs only the vertex reference, not the edge that CreateBeamEndRelease took.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(85)]
        public virtual extern void DeleteBeamEndRelease([System.Runtime.InteropServices.InAttribute()] int iVertexRef);
        
        /// <summary>
        /// The part manager object has no In attribute, unlike its neighbours, which makes no
        /// difference for a by-value object parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(86)]
        public virtual extern void RemoveBodiesAndCommit([System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.ILongs piBodyIds, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piPartMgr);
        
        /// <summary>
        /// Takes no arguments and returns nothing, so its effect can only be seen through later
        /// calls on the same instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(87)]
        public virtual extern void TurnOnThreadSafeMode();
        
        /// <summary>
        /// Argument-free partner of TurnOnThreadSafeMode.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(88)]
        public virtual extern void TurnOffThreadSafeMode();
        
        /// <summary>
        /// Takes a reference id followed by four ILongs collections of one type. Their order is
        /// tri6, quad8, tri3, quad4, not grouped by shape or order, so pass them by parameter name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(89)]
        public virtual extern void GetFacesOnFaceRef2([System.Runtime.InteropServices.InAttribute()] int iRefId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.ILongs piTri6Faces, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.ILongs piQuad8Faces, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.ILongs piTri3Faces, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.ILongs piQuad4Faces);
        
        /// <summary>
        /// doElements is a bool without MarshalAs and so crosses as a VARIANT_BOOL; the file name
        /// is a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(90)]
        public virtual extern void WriteMeshMetricReport([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string metricFile, [System.Runtime.InteropServices.InAttribute()] bool doElements);
        
        /// <summary>
        /// Returns a VARIANT_BOOL-marshalled bool and takes no arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(91)]
        public virtual extern bool IsEmpty();
        
        /// <summary>
        /// Takes the directory path as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(92)]
        public virtual extern void SetProjectDirectory([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string projectDir);
        
        /// <summary>
        /// Returns a struct by value, so the caller gets its own copy of the data.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(93)]
        public virtual extern Melmedex.Common.Interop.VelmeLia._sMetricsCachedData GetAssemblyMetricsCacheByType([System.Runtime.InteropServices.InAttribute()] int metrickey);
        
        /// <summary>
        /// Takes a part interface and an applied filter; AddPartWithSharedNodes is the
        /// collection-based form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(94)]
        public virtual extern void AddPart([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.IPartMesh piPart, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter);
        
        /// <summary>
        /// The input struct is passed by value with In, so changes the native side makes to its
        /// copy do not reach the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(95)]
        public virtual extern void DoNodeMerge([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.VelmeLia._NodeMergeInput iNodeMergeIn);
        
        /// <summary>
        /// Same arguments as DetachPart, but returns a part collection rather than a single part.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(96)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IPartMeshCollection DetachPartWithSharedNodes([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter);
        
        /// <summary>
        /// Takes a part collection, an applied filter and an IAnsIntColl of old part ids, which
        /// come from a different interop namespace from the rest of the mesh types.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(97)]
        public virtual extern void AddPartWithSharedNodes([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.IPartMeshCollection piPartMesh, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piOldPartIds);
        
        /// <summary>
        /// Same arguments as DetachPartWithSharedNodes and also returns a part collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(98)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IPartMeshCollection CollectPartWithSharedNodes([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter);
        
        /// <summary>
        /// The flag crosses as a VARIANT_BOOL, like the other bool parameters here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(99)]
        public virtual extern void SetOperationInterrupted([System.Runtime.InteropServices.InAttribute()] bool isInterrupted);
        
        /// <summary>
        /// Takes a body interface; GetIndependentMesh below returns the same interface type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        public virtual extern void SetIndependentMesh([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.IBodyMesh piBody);
        
        /// <summary>
        /// Returns a body interface or null if the native side hands back a null pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IBodyMesh GetIndependentMesh();
        
        /// <summary>
        /// Takes a list of edge references instead of the single edge CreateBeamEndRelease takes,
        /// plus an int flag rather than a bool, so any int compiles in that slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        public virtual extern void CreateBeamEndRelease2([System.Runtime.InteropServices.InAttribute()] int iVertexRef, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl iEdgeRefList, [System.Runtime.InteropServices.InAttribute()] int bMakeSingleRelease);
        
        /// <summary>
        /// Same int flag as CreateBeamEndRelease2, and like DeleteBeamEndRelease it needs only the
        /// vertex reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        public virtual extern void DeleteBeamEndRelease2([System.Runtime.InteropServices.InAttribute()] int iVertexRef, [System.Runtime.InteropServices.InAttribute()] int bMakeSingleRelease);
        
        /// <summary>
        /// No filter arguments, unlike GetMaxNodeId which takes two.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        public virtual extern int GetLowestNodeId();
        
        /// <summary>
        /// Element counterpart of GetLowestNodeId, also without filters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        public virtual extern int GetLowestElementId();
        
        /// <summary>
        /// Each ref uint passes the address of the caller's variable, pinned for the call. If more
        /// than one id is meant, the address must start a contiguous block, for example ref
        /// partIds[0] and ref bodyIds[0] of two uint[3] arrays with numSelected 3, because a ref to
        /// a lone variable gives the native side nothing beyond that one value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(106)]
        public virtual extern void WriteBodiesToEV([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string szFileName, [System.Runtime.InteropServices.InAttribute()] ref uint selectedPartIds, [System.Runtime.InteropServices.InAttribute()] ref uint selectedBodyIds, [System.Runtime.InteropServices.InAttribute()] uint numSelected);
        
        /// <summary>
        /// Same pattern as WriteBodiesToEV: two ref uint addresses plus numSelected, so the same
        /// contiguous-array rule applies when passing several ids.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(107)]
        public virtual extern void WriteBodiesReport([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string szFileName, [System.Runtime.InteropServices.InAttribute()] ref uint partids, [System.Runtime.InteropServices.InAttribute()] ref uint bodyids, [System.Runtime.InteropServices.InAttribute()] uint numSelected);
        
        /// <summary>
        /// Returns an untyped object marshalled as IDispatch, so callers must cast it or bind late
        /// to use it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispIdAttribute(108)]
        public virtual extern object GetRegionMeshConfig();
        
        /// <summary>
        /// Writes three ints for one element id; GetElementTypeAndIndex returns two of the same
        /// kinds of values for an id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(109)]
        public virtual extern void GetElementBodyInformation([System.Runtime.InteropServices.InAttribute()] int id, out int piBodyId, out int piElementType, out int piIndex);
        
        /// <summary>
        /// Takes one int and returns nothing; a rejection can only surface as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        public virtual extern void ValidateACMO([System.Runtime.InteropServices.InAttribute()] int keyId);
        
        /// <summary>
        /// Takes no arguments and returns an untyped IDispatch object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispIdAttribute(111)]
        public virtual extern object MergeNamedSelectionColl();
        
        /// <summary>
        /// The body id list and the coordinate system are interfaces from the same namespace as
        /// IAnsIntColl; numPlanes and axis are unsigned, so negative int constants do not compile
        /// for them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(112)]
        public virtual extern void GenerateGeneralAxisymmetry([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pBodyRefIdList, [System.Runtime.InteropServices.InAttribute()] uint numPlanes, [System.Runtime.InteropServices.InAttribute()] uint axis, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsCoordinateSystem cSys);
        
        /// <summary>
        /// Finite-element form of CreateBeamEndRelease2, taking a node id and a list of element ids
        /// instead of references, with the same int flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(113)]
        public virtual extern void CreateBeamEndReleaseFE([System.Runtime.InteropServices.InAttribute()] int iNodeId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl iEdgeElemeIdList, [System.Runtime.InteropServices.InAttribute()] int bMakeSingleRelease);
        
        /// <summary>
        /// Same node id and int flag as CreateBeamEndReleaseFE.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(114)]
        public virtual extern void DeleteBeamEndReleaseFE([System.Runtime.InteropServices.InAttribute()] int iNodeId, [System.Runtime.InteropServices.InAttribute()] int bMakeSingleRelease);
        
        /// <summary>
        /// Struct form of get_NodeEZ: it has no dispatch id and copies node data into two out
        /// structs instead of returning an interface wrapper, so later native changes do not show
        /// in those copies.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNodeEZ([System.Runtime.InteropServices.InAttribute()] int id, out Melmedex.Common.Interop.VelmeLia._sNode psNode, out Melmedex.Common.Interop.VelmeLia._sTopologyList psTopology);
        
        /// <summary>
        /// Method form of the NumNodesEZ property: the same count, without filters, returned
        /// directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetNumNodesEZ();
        
        /// <summary>
        /// Passes each IntPtr by value. The In and Out attributes do nothing for a by-value
        /// pointer, so the native side cannot replace any pointer here; results can only be written
        /// into memory the pointers address, which the caller must set up. The method is hidden
        /// from IntelliSense but still callable.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNodesEZ(out int piNumNodes, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsNode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsTopology, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppIds);
        
        /// <summary>
        /// Struct-returning overload of GetNode: the same id and three filter words, then two out
        /// structs in place of the interface return value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNode([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, out Melmedex.Common.Interop.VelmeLia._sNode psNode, out Melmedex.Common.Interop.VelmeLia._sTopologyList psTopology);
        
        /// <summary>
        /// Same filter arguments as get_NumNodes, returning the count directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetNumNodes([System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1);
        
        /// <summary>
        /// Filtered form of GetNodesEZ. The node count comes through an out int, and the three
        /// IntPtr arguments follow the same by-value rule: the caller owns and prepares what they
        /// point to.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNodes([System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, out int piNumNodes, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsNode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsTopology, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppIds);
        
        /// <summary>
        /// Returns the node count of the element through an out int alongside the element struct
        /// and a DSRefData from the idlDSLibrary namespace.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetElementEZ([System.Runtime.InteropServices.InAttribute()] int id, out int piNumNodes, out Melmedex.Common.Interop.VelmeLia._sElement psElement, out Melmedex.Common.Interop.idlDSLibrary.DSRefData psTopology);
        
        /// <summary>
        /// Method twin of get_NumElementsEZ with the same single type argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetNumElementsEZ([System.Runtime.InteropServices.InAttribute()] int iElementType);
        
        /// <summary>
        /// Writes two counts, elements and nodes, before the three by-value IntPtr arguments. Any
        /// memory the pointers address must be sized by the caller before the call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetElementsEZ([System.Runtime.InteropServices.InAttribute()] int iElementType, out int piNumElements, out int piNumNodes, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsElements, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsTopology, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppIds);
        
        /// <summary>
        /// Struct form of GetElement with the same five leading arguments, followed by the node
        /// count, the element struct and the topology data as out values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetElement([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iElementType, out int piNumNodes, out Melmedex.Common.Interop.VelmeLia._sElement psElement, out Melmedex.Common.Interop.idlDSLibrary.DSRefData psTopology);
        
        /// <summary>
        /// Same argument order as get_NumElements, with the type code last.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetNumElements([System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iElementType);
        
        /// <summary>
        /// Filtered bulk fetch: the same outs and raw pointers as GetElementsEZ, after the three
        /// filter words and the type code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetElements([System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iElementType, out int piNumElements, out int piNumNodes, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsElements, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsTopology, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppIds);
        
        /// <summary>
        /// piNodeIds is a ref int, so the native side receives the address of the caller's int. A
        /// set of node ids must therefore be passed as ref to the first element of a contiguous int
        /// array; the face index comes back through the out int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetElementFaceIndex([System.Runtime.InteropServices.InAttribute()] int iElementId, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iElementType, [System.Runtime.InteropServices.InAttribute()] ref int piNodeIds, out int plFaceIndex);
        
        /// <summary>
        /// piNumNodesPerFace is passed by ref, so the native side reads the caller's value and any
        /// change it makes is visible to the caller after the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetElementFaceNodes([System.Runtime.InteropServices.InAttribute()] int iElementId, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iElementType, [System.Runtime.InteropServices.InAttribute()] int iFaceIndex, [System.Runtime.InteropServices.InAttribute()] ref int piNumNodesPerFace, out Melmedex.Common.Interop.VelmeLia._sExteriorFace psFace);
        
        /// <summary>
        /// One id in; a node count, a face struct, topology data and an attached-element struct
        /// out. All four are copies owned by the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetFaceEZ([System.Runtime.InteropServices.InAttribute()] int id, out int piNumNodes, out Melmedex.Common.Interop.VelmeLia._sExteriorFace psFace, out Melmedex.Common.Interop.idlDSLibrary.DSRefData psTopology, out Melmedex.Common.Interop.VelmeLia._sAttachedElement psAttachedElements);
        
        /// <summary>
        /// Counts faces of one shape code, passed as a plain int without an enum.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetNumFacesEZ([System.Runtime.InteropServices.InAttribute()] int iFaceShape);
        
        /// <summary>
        /// Same by-value IntPtr pattern as the other bulk fetches, with a face count and a node
        /// count written first.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetFacesEZ([System.Runtime.InteropServices.InAttribute()] int iFaceShape, out int piNumFaces, out int piNumNodes, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsFaces, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsTopology, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppiAttachedElements);
        
        /// <summary>
        /// Filtered form of GetFaceEZ, with the shape code placed after the three filter words.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetFace([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iFaceShape, out int piNumNodes, out Melmedex.Common.Interop.VelmeLia._sExteriorFace psFace, out Melmedex.Common.Interop.idlDSLibrary.DSRefData psTopology, out Melmedex.Common.Interop.VelmeLia._sAttachedElement psAttachedElements);
        
        /// <summary>
        /// Filtered face count, with the shape code last.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetNumFaces([System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iFaceShape);
        
        /// <summary>
        /// Filtered bulk face fetch; the three raw pointers obey the same rule, in that the caller
        /// prepares the memory and the pointer values themselves never change.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetFaces([System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iFaceShape, out int piNumFaces, out int piNumNodes, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsFaces, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsTopology, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppiAttachedElements);
        
        /// <summary>
        /// Writes the element count through an out int and takes one by-value pointer for the ids,
        /// which the native side cannot replace.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetElementsAttachedToNodeEZ([System.Runtime.InteropServices.InAttribute()] int iNodeId, out int piNumElements, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppiElementIds);
        
        /// <summary>
        /// Filtered form of GetElementsAttachedToNodeEZ, with the three filter words between the
        /// node id and the outs.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetElementsAttachedToNode([System.Runtime.InteropServices.InAttribute()] int iNodeId, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, out int piNumElements, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppiElementIds);
        
        /// <summary>
        /// Copies one attribute into an out struct rather than returning an interface as
        /// GetAttribute with one argument does.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetAttributeEZ([System.Runtime.InteropServices.InAttribute()] int iAttributeId, out Melmedex.Common.Interop.VelmeLia._sAttribute psAttribute);
        
        /// <summary>
        /// Unlike GetNumNodesEZ, this count comes back through an out parameter, not the return
        /// value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNumAttributesEZ(out int piNumAttributes);
        
        /// <summary>
        /// Bulk attribute fetch through one by-value pointer that the caller owns.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetAttributesEZ(out int piNumAttributes, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsAttributes);
        
        /// <summary>
        /// Its first filter word is named ulAttributeFilter rather than ulAppliedFilter, though it
        /// sits in the same position as the applied filter elsewhere.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetAttribute([System.Runtime.InteropServices.InAttribute()] int iAttributeId, [System.Runtime.InteropServices.InAttribute()] uint ulAttributeFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, out Melmedex.Common.Interop.VelmeLia._sAttribute psAttribute);
        
        /// <summary>
        /// Filtered attribute count, written to an out int after the three filter words.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNumAttributes([System.Runtime.InteropServices.InAttribute()] uint ulAttributeFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, out int piNumAttributes);
        
        /// <summary>
        /// Filtered bulk attribute fetch with one caller-owned pointer.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetAttributes([System.Runtime.InteropServices.InAttribute()] uint ulAttributeFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, out int piNumAttributes, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsAttributes);
        
        /// <summary>
        /// Takes two ids, the node first and the attribute second, both plain ints, so swapping
        /// them still compiles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNodeAttributeEZ([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] int iAttributeId, out Melmedex.Common.Interop.VelmeLia._sAttribute psAttribute);
        
        /// <summary>
        /// Counts attributes of one node into an out int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNumNodeAttributesEZ([System.Runtime.InteropServices.InAttribute()] int id, out int piNumAttributes);
        
        /// <summary>
        /// Bulk attributes for one node through a by-value pointer.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNodeAttributesEZ([System.Runtime.InteropServices.InAttribute()] int id, out int piNumAttributes, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsAttributes);
        
        /// <summary>
        /// Takes two separate filters: the three node filter words after the node id, then an
        /// attribute filter after the attribute id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNodeAttribute([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iAttributeId, [System.Runtime.InteropServices.InAttribute()] uint ulAttributeFilter, out Melmedex.Common.Interop.VelmeLia._sAttribute psAttribute);
        
        /// <summary>
        /// Node attribute count under the three node filter words, written to an out int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNumNodeAttributes([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, out int piNumAttributes);
        
        /// <summary>
        /// Filtered bulk node attributes, again through one caller-owned pointer.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNodeAttributes([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, out int piNumAttributes, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsAttributes);
        
        /// <summary>
        /// Element counterpart of GetNodeAttributeEZ, with the element id first and the attribute
        /// id second.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetElementAttributeEZ([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] int iAttributeId, out Melmedex.Common.Interop.VelmeLia._sAttribute psAttribute);
        
        /// <summary>
        /// Counts attributes of one element into an out int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNumElementAttributesEZ([System.Runtime.InteropServices.InAttribute()] int id, out int piNumAttributes);
        
        /// <summary>
        /// Bulk attributes for one element through a by-value pointer.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetElementAttributesEZ([System.Runtime.InteropServices.InAttribute()] int id, out int piNumAttributes, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsAttributes);
        
        /// <summary>
        /// Like GetNodeAttribute, but with an element type code after the node-style filters and
        /// before the attribute id and attribute filter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetElementAttribute([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iElementType, [System.Runtime.InteropServices.InAttribute()] int iAttributeId, [System.Runtime.InteropServices.InAttribute()] uint ulAttributeFilter, out Melmedex.Common.Interop.VelmeLia._sAttribute psAttribute);
        
        /// <summary>
        /// Element attribute count with the type code after the three filter words.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNumElementAttributes([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iElementType, out int piNumAttributes);
        
        /// <summary>
        /// Filtered bulk element attributes; the type code precedes the out count and the pointer.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetElementAttributes([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iElementType, out int piNumAttributes, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsAttributes);
        
        /// <summary>
        /// Reverse of GetNodeIndex: it maps an index back to an id under the three filter words,
        /// while GetNodeIndex takes an id with no filters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNodeId([System.Runtime.InteropServices.InAttribute()] int index, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, out int pId);
        
        /// <summary>
        /// Out-parameter twin of get_NodeIndexFromId, taking the same single id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNodeIndex([System.Runtime.InteropServices.InAttribute()] int id, out int piIndex);
        
        /// <summary>
        /// Maps an index to an element id under filters plus an element type, writing the id to an
        /// out int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetElementId([System.Runtime.InteropServices.InAttribute()] int index, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iElementType, out int pId);
        
        /// <summary>
        /// Maps an element id to an index with no filters or type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetElementIndex([System.Runtime.InteropServices.InAttribute()] int id, out int piIndex);
        
        /// <summary>
        /// Returns the type code for one element id directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetElementType([System.Runtime.InteropServices.InAttribute()] int id);
        
        /// <summary>
        /// Returns in one call the type code and index that GetElementType and GetElementIndex
        /// would give separately.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetElementTypeAndIndex([System.Runtime.InteropServices.InAttribute()] int id, out int piElementType, out int piIndex);
        
        /// <summary>
        /// The argument is marshalled as IUnknown. A boxed IntPtr passed here would be wrapped as a
        /// managed object, not sent as the address it holds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ReturnMemory([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pvMemory);
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ReturnFunctionMemory();
        
        /// <summary>
        /// Same IUnknown marshalling as ReturnMemory, so the same caution about boxed pointers
        /// applies.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void KeepMemory([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pvMemory);
        
        /// <summary>
        /// Like GetFaces, but with two attached-element pointers, which the caller owns and
        /// prepares in the same way as the other raw pointers.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetInternalFaces([System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iFaceShape, out int piNumFaces, out int piNumNodes, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsFaces, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsTopology, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppiAttachedElements0, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppiAttachedElements1);
        
        /// <summary>
        /// The attached-element struct is passed by value, so the native side works on a copy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetFaceId([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.VelmeLia._sAttachedElement sElement, out int pFaceId);
        
        /// <summary>
        /// Takes a face id and fills an attached-element struct, the same struct type GetFaceId
        /// takes as input.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetAttachedElementInfo([System.Runtime.InteropServices.InAttribute()] int faceId, out Melmedex.Common.Interop.VelmeLia._sAttachedElement psAttachedElements);
    }
}
