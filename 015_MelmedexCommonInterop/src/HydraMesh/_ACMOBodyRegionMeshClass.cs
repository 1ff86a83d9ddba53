/*
 * Wraps a native COM mesh object so .NET code can create it and read or change its nodes,
 * elements, faces and attributes. Every member is extern with InternalCall, so none of them has a
 * managed body: the runtime forwards each call to the COM object and converts arguments as the
 * marshaling attributes direct. Members given a DispId can also be called late-bound through
 * IDispatch, and the group from GetNodeEZ onward carries none. Most queries come as a short form
 * keyed by id or type and a longer form taking an applied-filter value plus two filter words. Bulk
 * reads return counts through out ints alongside IntPtr buffer arguments.
 */
namespace Melmedex.Common.Interop.HydraMesh {
    /// <summary>
    /// ComImport makes `new _ACMOBodyRegionMeshClass()` create the COM object whose CLSID is the
    /// Guid below and wrap it in a runtime callable wrapper. TypeLibType 2 is the FCanCreate flag,
    /// which marks the class as creatable. ClassInterface 0 is ClassInterfaceType.None, so no class
    /// interface is generated and late-bound or cast access goes through the three listed
    /// interfaces.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [System.Runtime.InteropServices.GuidAttribute("05708b85-3b2c-4c57-8e07-4ab92826f542")]
    public class _ACMOBodyRegionMeshClass : Melmedex.Common.Interop.VelmeLia.IBodyMesh, Melmedex.Common.Interop.VelmeLia.IBaseMesh, Melmedex.Common.Interop.VelmeLia.IMeshQuery {
        
        /// <summary>
        /// The get_ prefix with an int argument is how a COM parameterized property getter appears
        /// in C#, which has no indexed named properties, so it is exposed as a method. The returned
        /// interface pointer is wrapped in a runtime callable wrapper, and the id is passed
        /// unchanged; what an unknown id produces is decided natively.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.INode get_NodeEZ([System.Runtime.InteropServices.InAttribute()] int id);
        
        /// <summary>
        /// Read-only count. Each read crosses into native code, so a loop such as `for (i = 0; i
        /// &lt; m.NumNodesEZ; i++)` makes one COM call per pass; read it once into a local when the
        /// mesh is not changing inside the loop.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int NumNodesEZ {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }
        
        /// <summary>
        /// Returns the node collection as a COM interface wrapper. It is a new wrapper reference on
        /// the managed side; whether it reflects later changes to the mesh is up to the native
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.INodeCollection NodesEZ {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Element counterpart of get_NodeEZ: one id in, one element interface out, with no type or
        /// filter arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IElement get_ElementEZ([System.Runtime.InteropServices.InAttribute()] int id);
        
        /// <summary>
        /// Counts elements of one type. iElementType is an int passed straight through, and the set
        /// of valid type codes is defined natively, so this class does no range checking.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern int get_NumElementsEZ([System.Runtime.InteropServices.InAttribute()] int iElementType);
        
        /// <summary>
        /// Same type argument as get_NumElementsEZ but returns the matching elements as a
        /// collection interface rather than a count.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IElementCollection get_ElementsEZ([System.Runtime.InteropServices.InAttribute()] int iElementType);
        
        /// <summary>
        /// Filtered node lookup. The three uint values go to native code as-is. Another overload
        /// with this name, further down, adds two out structs; the compiler picks it when the call
        /// supplies the two out arguments, and picks this one when it supplies four inputs only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.INode GetNode([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1);
        
        /// <summary>
        /// Hands one node interface pointer to the mesh. A COM object is passed as its existing
        /// interface pointer, and a managed object implementing INode is exposed through a COM
        /// callable wrapper, so it must be usable from COM.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern void AddNode([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.INode piNode);
        
        /// <summary>
        /// Filtered node count returned as the method result. GetNumNodes below takes the same
        /// three filter values with no DispId; both are separate entry points on the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern int get_NumNodes([System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1);
        
        /// <summary>
        /// Filtered form of NodesEZ, taking the same three filter words as get_NumNodes so that a
        /// count and a collection can be requested with matching arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.INodeCollection GetNodes([System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1);
        
        /// <summary>
        /// Bulk form of AddNode: one collection interface is passed rather than many single-node
        /// calls, which saves one interop transition per node.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern void AddNodes([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.INodeCollection piNodes);
        
        /// <summary>
        /// Filtered element lookup. The element type comes last, after the three filter words,
        /// unlike get_ElementEZ, which takes only the id. The overload at GetElement further down
        /// has the same five inputs plus three outs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IElement GetElement([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iElementType);
        
        /// <summary>
        /// Adds one element through its interface pointer, with the same COM visibility requirement
        /// as AddNode.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern void AddElement([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.IElement piElement);
        
        /// <summary>
        /// Filtered element count. The argument order is the filter triple followed by
        /// iElementType, matching GetElements and GetNumElements, so the same variables can be
        /// reused across these calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern int get_NumElements([System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iElementType);
        
        /// <summary>
        /// Collection counterpart of get_NumElements with identical arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IElementCollection GetElements([System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iElementType);
        
        /// <summary>
        /// Bulk form of AddElement taking a whole collection interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern void AddElements([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.IElementCollection piElements);
        
        /// <summary>
        /// Attribute lookup by id alone. An overload with the same name further down takes
        /// attribute filter words and fills an out struct instead of returning an interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IAttribute GetAttribute([System.Runtime.InteropServices.InAttribute()] int id);
        
        /// <summary>
        /// Adds one attribute interface to the mesh.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        public virtual extern void AddAttribute([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.IAttribute piAttribute);
        
        /// <summary>
        /// Looks an attribute up by text. The string is converted to a BSTR for the duration of the
        /// call and the native side receives that copy; a null string is passed as a null BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IAttribute get_AttributeByDescription([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string szDescription);
        
        /// <summary>
        /// Read-only collection of all attributes on the mesh, with no filter arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IAttributeCollection Attributes {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Takes one applied-filter word. The parameter lacks InAttribute, but for a by-value uint
        /// that is already the marshaling direction, so the call behaves the same as the others.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern void Commit(uint ulAppliedFilter);
        
        /// <summary>
        /// Takes an applied filter and a single filter word, not the three-word filter used by the
        /// query methods, so filter variables cannot simply be reused here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern void Clear([System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter);
        
        /// <summary>
        /// piOther is marshaled as an IDispatch pointer, so the argument must be a COM object or a
        /// COM-visible managed object exposing IDispatch. The declared type is object, so the
        /// compiler will not catch a wrong argument; the marshaler does at run time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        public virtual extern void Copy([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piOther, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter);
        
        /// <summary>
        /// Removes a node by id. Ids held in caller variables or in earlier index lookups may no
        /// longer match the mesh afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        public virtual extern void DeleteNode([System.Runtime.InteropServices.InAttribute()] int id);
        
        /// <summary>
        /// Element counterpart of DeleteNode, also keyed by id only, with no element type argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern void DeleteElement([System.Runtime.InteropServices.InAttribute()] int id);
        
        /// <summary>
        /// Removes an attribute by id. Note the verb is Remove here while nodes and elements use
        /// Delete.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        public virtual extern void RemoveAttribute([System.Runtime.InteropServices.InAttribute()] int id);
        
        /// <summary>
        /// writeMode is an optional C# parameter, so `OpenLogFile(name)` is compiled as
        /// `OpenLogFile(name, 0)`. The default is baked into each call site, and changing it here
        /// has no effect on callers until they are recompiled. The file name is passed as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        public virtual extern void OpenLogFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string szFileName, [System.Runtime.InteropServices.InAttribute()] int writeMode = 0);
        
        /// <summary>
        /// Takes no arguments, so it acts on whatever log the object itself holds open.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        public virtual extern void CloseLogFile();
        
        /// <summary>
        /// ulAppliedFilter defaults to 0, so `WriteReport(path)` sends 0 as the filter. As with
        /// OpenLogFile, the 0 is compiled into callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        public virtual extern void WriteReport([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string szFileName, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter = 0);
        
        /// <summary>
        /// Read-only int property. Its name matches System.Type, so code in this class's scope that
        /// means the framework type must qualify it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        public virtual extern int Type {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(30)]
            get;
        }
        
        /// <summary>
        /// piGfxStream is passed as a raw IUnknown pointer, so any COM object or managed object can
        /// be supplied and the native side decides which interface it queries. ulFlags goes through
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        public virtual extern void Draw([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piGfxStream, [System.Runtime.InteropServices.InAttribute()] uint ulFlags);
        
        /// <summary>
        /// Element count with no type or filter argument, in contrast to get_NumElementsEZ, which
        /// needs a type code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        public virtual extern int NumElementsAll {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(32)]
            get;
        }

        /// <summary>
        /// pid is a uint here, while node and element ids elsewhere are int, so a negative int
        /// passed here must be cast and reaches the native side as a large unsigned value, for
        /// example -1 arrives as 4294967295.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IExteriorFaceCollection get_ExteriorFacesEZ([System.Runtime.InteropServices.InAttribute()] uint pid, [System.Runtime.InteropServices.InAttribute()] int iExteriorFaceType);
        
        /// <summary>
        /// Maps an id to an index and returns it as the method result. GetNodeIndex further down
        /// does the same mapping but writes the index through an out parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        public virtual extern int get_NodeIndexFromId([System.Runtime.InteropServices.InAttribute()] int id);
        
        /// <summary>
        /// Read-write id. Both the getter and the setter are native calls, so assigning it runs
        /// native code rather than storing a managed field.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        public virtual extern int Id {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(35)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(35)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write int, not bool, so any int value can be written and the native object defines
        /// which values are meaningful.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        public virtual extern int Suppressed {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(36)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(36)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// The three structs are passed by value, so the native side gets copies and changes it
        /// makes to them are not seen by the caller. iFaceShape leads, and it is the same shape
        /// code that GetNumFacesEZ and GetFacesEZ take.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        public virtual extern void AddExteriorFaceWithTopology([System.Runtime.InteropServices.InAttribute()] int iFaceShape, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.VelmeLia._sExteriorFace sFace, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.idlDSLibrary.DSRefData sTopology, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.VelmeLia._sAttachedElement sAttachedElements);
        
        /// <summary>
        /// Same argument list and order as AddExteriorFaceWithTopology, so a call can be switched
        /// between the two without reshaping its data.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        public virtual extern void AddHangingNodeFace([System.Runtime.InteropServices.InAttribute()] int iFaceShape, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.VelmeLia._sExteriorFace sFace, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.idlDSLibrary.DSRefData sTopology, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.VelmeLia._sAttachedElement sAttachedElements);
        
        /// <summary>
        /// Counts hanging-node faces using the filter triple plus a face shape, in the same order
        /// that GetHangingNodeFaces takes before its outputs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        public virtual extern int GetNumHangingNodeFaces([System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iFaceShape);
        
        /// <summary>
        /// Hidden from IntelliSense by EditorBrowsable Never. The two counts come back through out
        /// ints. The three IntPtr arguments are passed by value, so the caller's IntPtr variables
        /// never change; any result must be written into memory those pointers address, and the
        /// caller has to supply valid addresses.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void GetHangingNodeFaces([System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iFaceShape, out int piNumFaces, out int piNumNodes, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsFaces, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsTopology, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppiAttachedElements);
        
        /// <summary>
        /// Returns a struct by value selected by an int key. The caller gets its own copy, and the
        /// set of valid keys is defined natively.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        public virtual extern Melmedex.Common.Interop.VelmeLia._sMetricsCachedData GetBodyMetricsCacheByType([System.Runtime.InteropServices.InAttribute()] int metrickey);
        
        /// <summary>
        /// Read-only part interface returned as a wrapper. Each read is a COM call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IPartMesh Part {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(42)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// No arguments: it acts on the whole exterior face set rather than on filtered subsets as
        /// Clear does.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        public virtual extern void ClearExteriorFaces();
        
        /// <summary>
        /// Argument-free counterpart to Commit, covering the exterior face set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        public virtual extern void CommitExteriorFaces();
        
        /// <summary>
        /// Returns the result as a plain object marshaled from IDispatch. Callers must cast it to a
        /// mesh interface; the cast runs QueryInterface on the wrapped object and throws
        /// InvalidCastException if that interface is not supported.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object GetPrincipalRegionMesh();
        
        /// <summary>
        /// Update counterpart of AddExteriorFaceWithTopology with the same four by-value arguments,
        /// so the face data passed in is copied and not written back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        public virtual extern void UpdateExteriorFaceWithTopology([System.Runtime.InteropServices.InAttribute()] int iFaceShape, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.VelmeLia._sExteriorFace sFace, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.idlDSLibrary.DSRefData sTopology, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.VelmeLia._sAttachedElement sAttachedElements);
        
        /// <summary>
        /// Unlike get_NodeEZ, which returns an interface, this fills two out structs directly. The
        /// runtime copies native data into the caller's variables after the call, so there is no
        /// interface wrapper to release.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNodeEZ([System.Runtime.InteropServices.InAttribute()] int id, out Melmedex.Common.Interop.VelmeLia._sNode psNode, out Melmedex.Common.Interop.VelmeLia._sTopologyList psTopology);
        
        /// <summary>
        /// Returns the node count as the method result, like the NumNodesEZ property, but through a
        /// separate entry point with no DispId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetNumNodesEZ();
        
        /// <summary>
        /// Returns the node count through piNumNodes. The three IntPtr arguments are by value, so
        /// results land only in memory the passed pointers address; a zero pointer gives the native
        /// side nowhere to write.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void GetNodesEZ(out int piNumNodes, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsNode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsTopology, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppIds);
        
        /// <summary>
        /// Struct-filling overload of GetNode: the same four inputs as the interface-returning
        /// form, plus node and topology structs as outputs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNode([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, out Melmedex.Common.Interop.VelmeLia._sNode psNode, out Melmedex.Common.Interop.VelmeLia._sTopologyList psTopology);
        
        /// <summary>
        /// Filtered node count without a DispId, duplicating get_NumNodes at a separate entry
        /// point.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetNumNodes([System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1);
        
        /// <summary>
        /// Filtered bulk node read, hidden from IntelliSense. It has the same IntPtr rules as
        /// GetNodesEZ, with the filter triple placed first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void GetNodes([System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, out int piNumNodes, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsNode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsTopology, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppIds);
        
        /// <summary>
        /// Fills the element struct and its topology reference data, and reports the element's node
        /// count in piNumNodes so the caller knows how many topology entries apply.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetElementEZ([System.Runtime.InteropServices.InAttribute()] int id, out int piNumNodes, out Melmedex.Common.Interop.VelmeLia._sElement psElement, out Melmedex.Common.Interop.idlDSLibrary.DSRefData psTopology);
        
        /// <summary>
        /// Same as get_NumElementsEZ with the type code, reached through a non-dispatch entry
        /// point.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetNumElementsEZ([System.Runtime.InteropServices.InAttribute()] int iElementType);
        
        /// <summary>
        /// Bulk element read by type. It reports both the element count and a node count; the
        /// buffers are passed as by-value IntPtrs, so data comes back only through memory they
        /// point to.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void GetElementsEZ([System.Runtime.InteropServices.InAttribute()] int iElementType, out int piNumElements, out int piNumNodes, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsElements, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsTopology, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppIds);
        
        /// <summary>
        /// Struct-filling overload of GetElement: the five inputs of the interface form followed by
        /// node count, element and topology outputs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetElement([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iElementType, out int piNumNodes, out Melmedex.Common.Interop.VelmeLia._sElement psElement, out Melmedex.Common.Interop.idlDSLibrary.DSRefData psTopology);
        
        /// <summary>
        /// Non-dispatch twin of get_NumElements with the same filter, filter, filter and type
        /// order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetNumElements([System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iElementType);
        
        /// <summary>
        /// Filtered bulk element read combining GetElementsEZ's outputs with the filter triple. It
        /// is hidden from IntelliSense.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void GetElements([System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iElementType, out int piNumElements, out int piNumNodes, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsElements, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsTopology, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppIds);
        
        /// <summary>
        /// piNodeIds is ref int, so native code receives the address of the caller's int variable,
        /// and any value it writes there is visible after the call. plFaceIndex is filled on
        /// return.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetElementFaceIndex([System.Runtime.InteropServices.InAttribute()] int iElementId, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iElementType, [System.Runtime.InteropServices.InAttribute()] ref int piNodeIds, out int plFaceIndex);
        
        /// <summary>
        /// piNumNodesPerFace is ref, so it carries a value in and can carry an updated value back,
        /// while psFace is output only. iFaceIndex selects the face within the element picked by
        /// id, filters and type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetElementFaceNodes(
            [System.Runtime.InteropServices.InAttribute()] int iElementId, 
            [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, 
            [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, 
            [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, 
            [System.Runtime.InteropServices.InAttribute()] int iElementType, 
            [System.Runtime.InteropServices.InAttribute()] int iFaceIndex, 
            [System.Runtime.InteropServices.InAttribute()] ref int piNumNodesPerFace, 
            out Melmedex.Common.Interop.VelmeLia._sExteriorFace psFace);
        
        /// <summary>
        /// Reads one face by id into three out structs plus its node count, which tells the caller
        /// how much of the topology data is meaningful.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetFaceEZ([System.Runtime.InteropServices.InAttribute()] int id, out int piNumNodes, out Melmedex.Common.Interop.VelmeLia._sExteriorFace psFace, out Melmedex.Common.Interop.idlDSLibrary.DSRefData psTopology, out Melmedex.Common.Interop.VelmeLia._sAttachedElement psAttachedElements);
        
        /// <summary>
        /// Counts faces of one shape code, the same code AddExteriorFaceWithTopology takes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetNumFacesEZ([System.Runtime.InteropServices.InAttribute()] int iFaceShape);
        
        /// <summary>
        /// Bulk face read by shape, hidden from IntelliSense. Face and node counts return by out,
        /// and the three buffers are by-value IntPtrs written only through their addresses.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void GetFacesEZ([System.Runtime.InteropServices.InAttribute()] int iFaceShape, out int piNumFaces, out int piNumNodes, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsFaces, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsTopology, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppiAttachedElements);
        
        /// <summary>
        /// Filtered single-face read: the filter triple and shape precede the same four outputs as
        /// GetFaceEZ.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetFace([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iFaceShape, out int piNumNodes, out Melmedex.Common.Interop.VelmeLia._sExteriorFace psFace, out Melmedex.Common.Interop.idlDSLibrary.DSRefData psTopology, out Melmedex.Common.Interop.VelmeLia._sAttachedElement psAttachedElements);
        
        /// <summary>
        /// Filtered face count with the argument order used by GetFaces, so one set of variables
        /// serves both calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetNumFaces([System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iFaceShape);
        
        /// <summary>
        /// Filtered bulk face read. The outputs match GetFacesEZ, preceded by filter triple and
        /// shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void GetFaces([System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iFaceShape, out int piNumFaces, out int piNumNodes, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsFaces, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsTopology, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppiAttachedElements);
        
        /// <summary>
        /// Given a node id, reports how many elements touch it and writes their ids through the
        /// by-value IntPtr. The caller's IntPtr is unchanged after the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void GetElementsAttachedToNodeEZ([System.Runtime.InteropServices.InAttribute()] int iNodeId, out int piNumElements, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppiElementIds);
        
        /// <summary>
        /// Filtered variant of GetElementsAttachedToNodeEZ, with the filter triple between the node
        /// id and the outputs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void GetElementsAttachedToNode([System.Runtime.InteropServices.InAttribute()] int iNodeId, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, out int piNumElements, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppiElementIds);
        
        /// <summary>
        /// Reads one mesh-level attribute into a struct copied back to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetAttributeEZ([System.Runtime.InteropServices.InAttribute()] int iAttributeId, out Melmedex.Common.Interop.VelmeLia._sAttribute psAttribute);
        
        /// <summary>
        /// Unlike GetNumNodesEZ, this count comes back through an out parameter and the method
        /// returns void, so it cannot be used inline in an expression.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNumAttributesEZ(out int piNumAttributes);
        
        /// <summary>
        /// Bulk attribute read with count out and by-value IntPtr buffer, hidden from IntelliSense.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void GetAttributesEZ(out int piNumAttributes, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsAttributes);
        
        /// <summary>
        /// Struct-filling GetAttribute overload. Its first filter is named ulAttributeFilter, not
        /// ulAppliedFilter, and it takes no type argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetAttribute([System.Runtime.InteropServices.InAttribute()] int iAttributeId, [System.Runtime.InteropServices.InAttribute()] uint ulAttributeFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, out Melmedex.Common.Interop.VelmeLia._sAttribute psAttribute);
        
        /// <summary>
        /// Filtered attribute count, with the count returned through out in last position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNumAttributes([System.Runtime.InteropServices.InAttribute()] uint ulAttributeFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, out int piNumAttributes);
        
        /// <summary>
        /// Filtered bulk attribute read with the same count-then-buffer outputs as GetAttributesEZ.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void GetAttributes([System.Runtime.InteropServices.InAttribute()] uint ulAttributeFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, out int piNumAttributes, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsAttributes);
        
        /// <summary>
        /// Reads an attribute attached to one node: node id first, then attribute id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNodeAttributeEZ([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] int iAttributeId, out Melmedex.Common.Interop.VelmeLia._sAttribute psAttribute);
        
        /// <summary>
        /// Counts attributes on one node through an out parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNumNodeAttributesEZ([System.Runtime.InteropServices.InAttribute()] int id, out int piNumAttributes);
        
        /// <summary>
        /// Bulk read of one node's attributes. The node id precedes count and buffer, and the
        /// buffer IntPtr is by value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void GetNodeAttributesEZ([System.Runtime.InteropServices.InAttribute()] int id, out int piNumAttributes, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsAttributes);
        
        /// <summary>
        /// Takes two separate filters: the triple selects the node and ulAttributeFilter applies to
        /// the attribute, so swapping them gives different arguments even though both are uint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNodeAttribute([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iAttributeId, [System.Runtime.InteropServices.InAttribute()] uint ulAttributeFilter, out Melmedex.Common.Interop.VelmeLia._sAttribute psAttribute);
        
        /// <summary>
        /// Filtered count of one node's attributes, with filters between node id and output.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNumNodeAttributes([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, out int piNumAttributes);
        
        /// <summary>
        /// Filtered bulk read of one node's attributes, hidden from IntelliSense.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void GetNodeAttributes([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, out int piNumAttributes, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsAttributes);
        
        /// <summary>
        /// Element counterpart of GetNodeAttributeEZ, keyed by element id and attribute id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetElementAttributeEZ([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] int iAttributeId, out Melmedex.Common.Interop.VelmeLia._sAttribute psAttribute);
        
        /// <summary>
        /// Counts attributes on one element through an out parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNumElementAttributesEZ([System.Runtime.InteropServices.InAttribute()] int id, out int piNumAttributes);
        
        /// <summary>
        /// Bulk read of one element's attributes through a by-value IntPtr buffer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void GetElementAttributesEZ([System.Runtime.InteropServices.InAttribute()] int id, out int piNumAttributes, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsAttributes);
        
        /// <summary>
        /// Like GetNodeAttribute but with iElementType after the filter triple and before the
        /// attribute id and attribute filter; positional calls must keep that order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetElementAttribute([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iElementType, [System.Runtime.InteropServices.InAttribute()] int iAttributeId, [System.Runtime.InteropServices.InAttribute()] uint ulAttributeFilter, out Melmedex.Common.Interop.VelmeLia._sAttribute psAttribute);
        
        /// <summary>
        /// Filtered element attribute count, with iElementType placed after the filter triple.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNumElementAttributes([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iElementType, out int piNumAttributes);
        
        /// <summary>
        /// Filtered bulk read of one element's attributes with element type, hidden from
        /// IntelliSense.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void GetElementAttributes([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iElementType, out int piNumAttributes, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsAttributes);
        
        /// <summary>
        /// Maps a position to an id under the given filters, so the same index can give different
        /// ids for different filter values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNodeId([System.Runtime.InteropServices.InAttribute()] int index, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, out int pId);
        
        /// <summary>
        /// Reverse of GetNodeId with no filters. It matches get_NodeIndexFromId but writes its
        /// result through an out parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNodeIndex([System.Runtime.InteropServices.InAttribute()] int id, out int piIndex);
        
        /// <summary>
        /// Element counterpart of GetNodeId; the type code joins the filters in selecting which
        /// list the index counts into.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetElementId([System.Runtime.InteropServices.InAttribute()] int index, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iElementType, out int pId);
        
        /// <summary>
        /// Id to index for elements with no type argument, so the meaning of the index comes from
        /// the native side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetElementIndex([System.Runtime.InteropServices.InAttribute()] int id, out int piIndex);
        
        /// <summary>
        /// Returns only the type code for an id, while GetElementTypeAndIndex returns both in one
        /// call and saves a second crossing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetElementType([System.Runtime.InteropServices.InAttribute()] int id);
        
        /// <summary>
        /// Combines GetElementType and GetElementIndex into one native call returning both through
        /// outs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetElementTypeAndIndex([System.Runtime.InteropServices.InAttribute()] int id, out int piElementType, out int piIndex);
        
        /// <summary>
        /// The argument is marshaled as a raw IUnknown pointer, so any object can be passed. The
        /// declared type gives no compile-time check of what the native side expects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ReturnMemory([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pvMemory);
        
        /// <summary>
        /// Takes no arguments and acts on state held by the native object itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ReturnFunctionMemory();
        
        /// <summary>
        /// Same IUnknown marshaling as ReturnMemory. The caller passes the object and the native
        /// side decides what is kept.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void KeepMemory([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pvMemory);
        
        /// <summary>
        /// Like GetFaces but with two attached-element buffers instead of one, so a caller
        /// switching from exterior to internal faces must supply an extra IntPtr. All four pointers
        /// are by value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void GetInternalFaces([System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iFaceShape, out int piNumFaces, out int piNumNodes, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsFaces, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppsTopology, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppiAttachedElements0, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppiAttachedElements1);
        
        /// <summary>
        /// The attached-element struct is passed by value as input, and the matching face id is
        /// written to pFaceId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetFaceId([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.VelmeLia._sAttachedElement sElement, out int pFaceId);
        
        /// <summary>
        /// Reverse of GetFaceId: a face id goes in and the attached-element struct comes back as a
        /// copy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetAttachedElementInfo([System.Runtime.InteropServices.InAttribute()] int faceId, out Melmedex.Common.Interop.VelmeLia._sAttachedElement psAttachedElements);
    }
}
