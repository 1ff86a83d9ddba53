/*
 * Declares a .NET wrapper class for an existing COM class, through which managed code builds and
 * queries a body made of nodes, elements, attributes and meshes. The class holds no managed state.
 * Each member is a virtual extern stub with no body, and the runtime forwards each call to the
 * native object created from the class's Guid. Nodes go in through AddNode, and elements through
 * either the fixed-arity AddElement* calls or the generic AddElement. The remaining members
 * translate between ids and positions, read counts and coordinates, and manage attribute and shape
 * keys. Any call order the object needs, such as whether Init must come before other calls, is
 * enforced by the native object and not by these declarations.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    #pragma warning disable CS1591

    /// <summary>
    /// ComImport with this Guid makes new _FEBodyClass() ask COM to create the object registered
    /// under that CLSID; if creation fails, for example because the class is not registered, the
    /// constructor throws. ClassInterface 0 is ClassInterfaceType.None, so no separate class
    /// interface is exposed and callers go through IFEBody. TypeLibType 2 is
    /// TypeLibTypeFlags.FCanCreate.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((System.Int16)(2))]
    [System.Runtime.InteropServices.ClassInterface((System.Int16)(0))]
    [System.Runtime.InteropServices.Guid("7397df1f-ac3a-4c8d-82c2-7727926b5c11")]
    public class _FEBodyClass : Melmedex.Common.Interop.FEControllerObjects.IFEBody
    {
        /// <summary>
        /// Because the member is extern with InternalCall, the value comes wholly from the native
        /// object, and a failing HRESULT returned from there is thrown as an exception rather than
        /// returned. DispId 1 is the number that late-bound callers dispatch on, so changing it
        /// sends those callers to a different native member.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern System.Int32 FEBodyType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            get;
        }
        
        /// <summary>
        /// Only a getter is declared, so code that assigns NodeOffset does not compile. It has no
        /// MarshalAs, but an Int32 return crosses as a four-byte integer either way.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern System.Int32 NodeOffset
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            get;
        }
        
        /// <summary>
        /// A read-only Int32 declared the same way as NodeOffset. Its value is whatever the native
        /// object reports, because nothing in managed code computes or caches it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern System.Int32 ElemOffset
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            get;
        }
        
        /// <summary>
        /// Each AddElement* method takes an element id and then exactly as many node ids as its
        /// signature lists: one here, twenty for Hex20. C# rejects a call with the wrong count at
        /// build time. Whether the node ids must first exist through AddNode is up to the native
        /// object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern void AddElementPoint1(System.Int32 eid, System.Int32 nid);
        
        /// <summary>
        /// Node ids cross in declaration order, so calling with n1 and n2 swapped gives the native
        /// object the same two nodes in the reverse order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern void AddElementLine2(System.Int32 eid, System.Int32 n1, System.Int32 n2);
        
        /// <summary>
        /// Three node ids in the order given. Only the separate DispId, 6, sets this call apart
        /// from the other three-node adds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern void AddElementLine3(System.Int32 eid, System.Int32 n1, System.Int32 n2, System.Int32 n3);
        
        /// <summary>
        /// AddElementTri3 and AddElementTriShell3 have identical parameter lists. Which element
        /// kind is requested depends only on which method is called, that is on DispId 7 or 8.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern void AddElementTri3(System.Int32 eid, System.Int32 n1, System.Int32 n2, System.Int32 n3);
        
        /// <summary>
        /// Same arguments as AddElementTri3. Calling this one instead sends DispId 8, so the two
        /// methods cannot be swapped without changing what the native object is asked to add.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern void AddElementTriShell3(System.Int32 eid, System.Int32 n1, System.Int32 n2, System.Int32 n3);
        
        /// <summary>
        /// Four node ids after eid. This method and AddElementQuadShell4 differ only in DispId, 9
        /// against 10.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern void AddElementQuad4(System.Int32 eid, System.Int32 n1, System.Int32 n2, System.Int32 n3, System.Int32 n4);
        
        /// <summary>
        /// Identical in shape to AddElementQuad4. The DispId alone carries the difference between
        /// the two requests.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern void AddElementQuadShell4(System.Int32 eid, System.Int32 n1, System.Int32 n2, System.Int32 n3, System.Int32 n4);
        
        /// <summary>
        /// Here the parameters are named node1 to node6 instead of n1 to n3. Names have no effect
        /// on marshaling, but callers that use C# named arguments depend on them, so renaming a
        /// parameter breaks those callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern void AddElementTri6(System.Int32 eid, System.Int32 node1, System.Int32 node2, System.Int32 node3, System.Int32 node4, System.Int32 node5, System.Int32 node6);
        
        /// <summary>
        /// Six node ids, the same signature as AddElementTri6, told apart by DispId 12.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern void AddElementTriShell6(System.Int32 eid, System.Int32 node1, System.Int32 node2, System.Int32 node3, System.Int32 node4, System.Int32 node5, System.Int32 node6);
        
        /// <summary>
        /// Eight node ids after eid; nine Int32 values cross in total.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(13)]
        public virtual extern void AddElementQuad8(System.Int32 eid, System.Int32 node1, System.Int32 node2, System.Int32 node3, System.Int32 node4, System.Int32 node5, System.Int32 node6, System.Int32 node7, System.Int32 node8);
        
        /// <summary>
        /// Same nine-Int32 signature as AddElementQuad8, sent under DispId 14.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(14)]
        public virtual extern void AddElementQuadShell8(System.Int32 eid, System.Int32 node1, System.Int32 node2, System.Int32 node3, System.Int32 node4, System.Int32 node5, System.Int32 node6, System.Int32 node7, System.Int32 node8);
        
        /// <summary>
        /// Also eight node ids, the same count as AddElementQuad8. The native object tells the two
        /// requests apart by DispId only, 15 against 13.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(15)]
        public virtual extern void AddElementHex8(System.Int32 eid, System.Int32 node1, System.Int32 node2, System.Int32 node3, System.Int32 node4, System.Int32 node5, System.Int32 node6, System.Int32 node7, System.Int32 node8);
        
        /// <summary>
        /// Twenty node ids after eid, so each call marshals 21 Int32 values in declaration order. A
        /// transposed argument here is easy to miss because every parameter has the same type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16)]
        public virtual extern void AddElementHex20(System.Int32 eid, System.Int32 node1, System.Int32 node2, System.Int32 node3, System.Int32 node4, System.Int32 node5, System.Int32 node6, System.Int32 node7, System.Int32 node8, System.Int32 node9, System.Int32 node10, System.Int32 node11, System.Int32 node12, System.Int32 node13, System.Int32 node14, System.Int32 node15, System.Int32 node16, System.Int32 node17, System.Int32 node18, System.Int32 node19, System.Int32 node20);
        
        /// <summary>
        /// Four node ids after eid.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17)]
        public virtual extern void AddElementTet4(System.Int32 eid, System.Int32 node1, System.Int32 node2, System.Int32 node3, System.Int32 node4);
        
        /// <summary>
        /// Ten node ids after eid; eleven Int32 values in all.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(18)]
        public virtual extern void AddElementTet10(System.Int32 eid, System.Int32 node1, System.Int32 node2, System.Int32 node3, System.Int32 node4, System.Int32 node5, System.Int32 node6, System.Int32 node7, System.Int32 node8, System.Int32 node9, System.Int32 node10);
        
        /// <summary>
        /// Six node ids, the same count as AddElementTri6 and AddElementTriShell6. The DispId, 19,
        /// is what sets this request apart.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(19)]
        public virtual extern void AddElementWedge6(System.Int32 eid, System.Int32 node1, System.Int32 node2, System.Int32 node3, System.Int32 node4, System.Int32 node5, System.Int32 node6);
        
        /// <summary>
        /// Fifteen node ids after eid; sixteen Int32 values cross per call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(20)]
        public virtual extern void AddElementWedge15(System.Int32 eid, System.Int32 node1, System.Int32 node2, System.Int32 node3, System.Int32 node4, System.Int32 node5, System.Int32 node6, System.Int32 node7, System.Int32 node8, System.Int32 node9, System.Int32 node10, System.Int32 node11, System.Int32 node12, System.Int32 node13, System.Int32 node14, System.Int32 node15);
        
        /// <summary>
        /// Five node ids after eid.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(21)]
        public virtual extern void AddElementPyramid5(System.Int32 eid, System.Int32 node1, System.Int32 node2, System.Int32 node3, System.Int32 node4, System.Int32 node5);
        
        /// <summary>
        /// Thirteen node ids after eid; fourteen Int32 values cross per call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(22)]
        public virtual extern void AddElementPyramid13(System.Int32 eid, System.Int32 node1, System.Int32 node2, System.Int32 node3, System.Int32 node4, System.Int32 node5, System.Int32 node6, System.Int32 node7, System.Int32 node8, System.Int32 node9, System.Int32 node10, System.Int32 node11, System.Int32 node12, System.Int32 node13);
        
        /// <summary>
        /// The mesh comes back as an IDispatch pointer typed only as object. The caller must cast
        /// it to a known interface or use dynamic before calling anything on it. A null pointer
        /// from native code arrives as null.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        public virtual extern System.Object AssemblyMesh
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(23)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// The getter and setter share DispId 24, as a COM property does. The explicit I4 fixes the
        /// value at a 32-bit signed integer in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(24)]
        public virtual extern System.Int32 BodyId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(24)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
            // The setter's [In] means the value only travels into the native object; nothing is
            // copied back to the caller.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(24)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            set;
        }
        
        /// <summary>
        /// Like AssemblyMesh, this returns a late-bound IDispatch object with no static members,
        /// and callers must cast it or use dynamic.
        /// </summary>
        [System.Runtime.InteropServices.DispId(25)]
        public virtual extern System.Object BodyMesh
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(25)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// A read-write Int32 whose getter and setter share DispId 26. The stored value lives only
        /// in the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        public virtual extern System.Int32 Id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(26)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(26)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            set;
        }
        
        /// <summary>
        /// get_IdFor and set_IdFor both use DispId 27, which is how a parameterized COM property
        /// appears in C#, as two plain methods. The _eAttribute key crosses as its underlying I4
        /// value, so any Int32 cast to the enum is passed unchanged, including values the enum does
        /// not name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(27)]
        public virtual extern System.Int32 get_IdFor([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] Melmedex.Common.Interop.FEControllerObjects._eAttribute eAttribute);
        
        /// <summary>
        /// The key comes first and the new Int32 last, which follows the COM property-put layout
        /// where the assigned value is the final argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(27)]
        public virtual extern void set_IdFor([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] Melmedex.Common.Interop.FEControllerObjects._eAttribute eAttribute, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 lIdForKey);
        
        /// <summary>
        /// Model has only a setter, so code can hand an IFEModel to the body but cannot read it
        /// back through this class. The argument is marshaled as a COM interface pointer, not as
        /// IDispatch.
        /// </summary>
        [System.Runtime.InteropServices.DispId(28)]
        public virtual extern Melmedex.Common.Interop.FEControllerObjects.IFEModel Model
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(28)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// A read-write Int32 whose getter and setter share DispId 29.
        /// </summary>
        [System.Runtime.InteropServices.DispId(29)]
        public virtual extern System.Int32 PartId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(29)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(29)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            set;
        }
        
        /// <summary>
        /// Another IDispatch result typed as object, with the same casting needs as AssemblyMesh
        /// and BodyMesh.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30)]
        public virtual extern System.Object PartMesh
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(30)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// BStr marshaling converts between a .NET string and a COM BSTR on every call, so each
        /// read returns a new managed string built from the native value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(31)]
        public virtual extern string PartName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(31)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(31)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// get_ShapeFor and set_ShapeFor share DispId 32 and form a property keyed by _eShape, in
        /// the same way that IdFor is keyed by _eAttribute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(32)]
        public virtual extern System.Int32 get_ShapeFor([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] Melmedex.Common.Interop.FEControllerObjects._eShape eShape);
        
        /// <summary>
        /// The _eShape key comes first and the Int32 value last, the same put layout as set_IdFor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(32)]
        public virtual extern void set_ShapeFor([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] Melmedex.Common.Interop.FEControllerObjects._eShape eShape, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 lShapeForKey);
        
        /// <summary>
        /// This maps a node position to its id, and get_NodeIndexForId maps the other way. This
        /// declaration does not fix whether positions start at 0 or 1, so check with the native
        /// object before looping up to NumNodes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(33)]
        public virtual extern System.Int32 get_NodeIdForIndex([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 lNodeIndex);
        
        /// <summary>
        /// Takes a part-relative index, a separate index space from lNodeIndex in
        /// get_NodeIdForIndex. The two kinds of index cannot be swapped for each other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(34)]
        public virtual extern System.Int32 get_NodeIdForPartIndex([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 lPartNodeIndex);
        
        /// <summary>
        /// The three coordinates are ref doubles marked In and Out. C# requires them to be assigned
        /// before the call, and the native values are written back into them. For example, with
        /// double x = 0, y = 0, z = 0, the call get_NodeXYZById(7, ref x, ref y, ref z) replaces
        /// all three with node 7's coordinates.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(35)]
        public virtual extern void get_NodeXYZById([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 lNodeId, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] ref System.Double pdX, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] ref System.Double pdY, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] ref System.Double pdZ);
        
        /// <summary>
        /// Same as get_NodeXYZById, but the node is chosen by its position instead of its id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(36)]
        public virtual extern void get_NodeXYZByIndex([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 lNodeIndex, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] ref System.Double pdX, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] ref System.Double pdY, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] ref System.Double pdZ);
        
        /// <summary>
        /// A read-only count with an explicit I4 return. It is read from the native object on every
        /// access and not cached.
        /// </summary>
        [System.Runtime.InteropServices.DispId(37)]
        public virtual extern System.Int32 NumNodes
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(37)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
        }
        
        /// <summary>
        /// A read-only Int32 count, declared separately from NumNodes and read from the native
        /// object on each access.
        /// </summary>
        [System.Runtime.InteropServices.DispId(38)]
        public virtual extern System.Int32 NumNodesOnPart
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(38)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
        }
        
        /// <summary>
        /// vbCreateIfNotFound is marshaled as VARIANT_BOOL, so true crosses as -1 and false as 0.
        /// The result is an IFEElementAttributes interface pointer wrapped for managed use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(39)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.FEControllerObjects.IFEElementAttributes get_ElementAttributes([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 lElemId, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] System.Boolean vbCreateIfNotFound);
        
        /// <summary>
        /// Passes an IFEElementAttributes as a COM interface pointer together with the element id
        /// it belongs to.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(40)]
        public virtual extern void put_ElementAttributes([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 lElemId, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.FEControllerObjects.IFEElementAttributes pIFEElementAttributes);
        
        /// <summary>
        /// EditorBrowsable(Never) hides this method from IntelliSense, but it can still be called.
        /// plNumNodes is written back as an out value, while pplNodeIndices crosses as a raw
        /// pointer-sized IntPtr, so no managed array is built for the node indices.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(41)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void get_ElementByIndex([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 lElemIndex, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 lType, out System.Int32 plNumNodes, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SysInt)] System.IntPtr pplNodeIndices);
        
        /// <summary>
        /// plNodeList is a ref Int32, so only the address of one integer crosses. Passing ref
        /// arr[0] hands over the address of an array's first element, with the later elements lying
        /// contiguous after it. The signature carries no length.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(42)]
        public virtual extern System.Int32 get_ElementFaceIndex([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 lElemId, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref System.Int32 plNodeList, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 lElemType);
        
        /// <summary>
        /// Hidden from IntelliSense like get_ElementByIndex, and it returns its node list the same
        /// way: an out count plus a raw pointer-sized IntPtr in place of a managed array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(43)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void get_ElementFaceNodes([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 lElemId, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 lFaceIndex, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 lElemType, out System.Int32 plNumNodes, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SysInt)] System.IntPtr pplNodeList);
        
        /// <summary>
        /// The lookup takes both a position and an element type. The same lElemIndex can therefore
        /// map to different ids when paired with different lElemType values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(44)]
        public virtual extern System.Int32 get_ElementIdForIndex([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 lElemIndex, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 lElemType);
        
        /// <summary>
        /// Returns the position and writes the element's type into plElemType. Because the
        /// parameter is out, the caller does not need to initialize it first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(45)]
        public virtual extern System.Int32 get_ElementIndexForId([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 lElemId, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] out System.Int32 plElemType);
        
        /// <summary>
        /// A read-only total count with an explicit I4 return, read from the native object on each
        /// access.
        /// </summary>
        [System.Runtime.InteropServices.DispId(46)]
        public virtual extern System.Int32 NumElements
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(46)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
        }
        
        /// <summary>
        /// Counts elements for one Int32 element type, the same kind of value that
        /// get_ElementIdForIndex takes as lElemType.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(47)]
        public virtual extern System.Int32 get_NumElementsByShape([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 lElemType);
        
        /// <summary>
        /// Like get_NumElementsByShape, but the type is given as an IFEElementType interface
        /// pointer instead of an Int32 code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(48)]
        public virtual extern System.Int32 get_NumElementsByType([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.FEControllerObjects.IFEElementType pIFEElementType);
        
        /// <summary>
        /// Hidden from IntelliSense. It writes the element count back through plNumElements and
        /// passes pplElementIds as a pointer-sized IntPtr marked In and Out, not as a managed
        /// array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(49)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void GetElementsAttachedToNode([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 lNodeId, out System.Int32 plNumElements, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SysInt)] System.IntPtr pplElementIds);
        
        /// <summary>
        /// Looks up an element from exactly three node ids; the signature has no way to pass a
        /// fourth node.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(50)]
        public virtual extern System.Int32 GetElementIdFromNodeList([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 lNodeId1, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 lNodeId2, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 lNodeId3);
        
        /// <summary>
        /// The generic counterpart of the AddElement* methods: the element kind is the Int32
        /// lElemType, and the nodes go through a ref Int32. Passing ref arr[0] gives the native
        /// object the address of a contiguous array of node ids, and no count travels with it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(51)]
        public virtual extern void AddElement([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 lElemId, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 lElemType, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref System.Int32 plNodeList);
        
        /// <summary>
        /// Coordinates are marshaled as R8, that is 64-bit doubles. The node id is an Int32, the
        /// same type used by the AddElement* node arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(52)]
        public virtual extern void AddNode([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 lNodeId, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] System.Double dX, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] System.Double dY, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] System.Double dZ);
        
        /// <summary>
        /// The argument is marshaled as IDispatch, so it must expose IDispatch. A managed object
        /// passed here is exposed to native code through a COM callable wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(53)]
        public virtual extern void Init([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispatch);
        
        /// <summary>
        /// Takes no arguments and returns nothing. Any effect shows only in later reads from the
        /// native object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(54)]
        public virtual extern void Clear();
        
        /// <summary>
        /// ulAppliedFilter is an unsigned 32-bit value. An Int32 has to be cast to pass it, and an
        /// unchecked cast of -1 gives 4294967295, with all bits set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(55)]
        public virtual extern void Commit([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)] System.UInt32 ulAppliedFilter);
        
        /// <summary>
        /// Takes no arguments and returns nothing; its results can be seen only through later
        /// queries on the object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(56)]
        public virtual extern void GenerateExteriorFaces();
        
        /// <summary>
        /// Takes no arguments, and no managed memory is touched by the declaration itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(57)]
        public virtual extern void ReturnFunctionMemory();
        
        /// <summary>
        /// The node id here is UInt32, while the other node methods take Int32, so Int32 ids need a
        /// cast. The three angles are out parameters that the native object assigns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(58)]
        public virtual extern void GetNodeRotations([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)] System.UInt32 ulId, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] out System.Double pdA1, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] out System.Double pdA2, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] out System.Double pdA3);
        
        /// <summary>
        /// Uses the same UInt32 id as GetNodeRotations, with the three doubles passed in by value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(59)]
        public virtual extern void SetNodeRotations([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)] System.UInt32 ulId, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] System.Double dA1, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] System.Double dA2, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] System.Double dA3);
        
        /// <summary>
        /// Passes new coordinates for an existing Int32 node id. The doubles cross by value, so
        /// nothing is written back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(60)]
        public virtual extern void UpdateNode([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 lNodeId, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] System.Double dNewX, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] System.Double dNewY, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] System.Double dNewZ);
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(61)]
        public virtual extern void UpdateMetrics();
        
        /// <summary>
        /// Takes no arguments and returns nothing; which attributes count as duplicates is decided
        /// in native code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(62)]
        public virtual extern void CompressOutDuplicateAttributes();
        
        /// <summary>
        /// Counts elements that carry one attribute id under a given _eAttribute kind. The enum
        /// crosses as its I4 value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(63)]
        public virtual extern System.Int32 get_NumElementsForAttributeId([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] Melmedex.Common.Interop.FEControllerObjects._eAttribute eAttribute, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 lId);
        
        /// <summary>
        /// Takes only the attribute kind, with no id, and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(64)]
        public virtual extern void GenerateCountsForAttribute([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] Melmedex.Common.Interop.FEControllerObjects._eAttribute eAttribute);
        
        /// <summary>
        /// put_PseudoData and get_PseudoData use different DispIds, 65 and 66, unlike the IdFor
        /// pair. Late-bound callers therefore see them as two methods, not one property. The Int32
        /// iVal selects the slot, and dVal is the double stored in it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(65)]
        public virtual extern void put_PseudoData([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 iVal, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] System.Double dVal);
        
        /// <summary>
        /// The Int32 argument, named newVal, is the key being read, not a value to store. The
        /// double result comes back as the return value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(66)]
        public virtual extern System.Double get_PseudoData([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 newVal);
        
        /// <summary>
        /// A read-write Int32 whose getter and setter share DispId 67.
        /// </summary>
        [System.Runtime.InteropServices.DispId(67)]
        public virtual extern System.Int32 CrossSectionAlignDataCount
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(67)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(67)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            set;
        }
        
        /// <summary>
        /// SizeConst=9 tells the marshaler the orientation array has nine doubles. newVal selects
        /// the entry, and topoid is an unsigned 32-bit value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(68)]
        public virtual extern void SetCrossSectionAlignData([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 newVal, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)] System.UInt32 topoid, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=9)] System.Double[] orientation);
        
        /// <summary>
        /// orientation is marked In and Out with SizeConst=9. The caller must allocate an array of
        /// at least nine doubles, which the native side fills. topoid comes back as an out UInt32.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(69)]
        public virtual extern void GetCrossSectionAlignData([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 newVal, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)] out System.UInt32 topoid, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=9)] System.Double[] orientation);
        
        /// <summary>
        /// Takes another IFEBody as a COM interface pointer and returns a Boolean decided by the
        /// native object, not by managed reference equality.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(70)]
        public virtual extern System.Boolean get_IsEqualTo([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.FEControllerObjects.IFEBody pIFEBody);
        
        /// <summary>
        /// A BStr string converted on each call, the same way as PartName.
        /// </summary>
        [System.Runtime.InteropServices.DispId(71)]
        public virtual extern string BodyName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(71)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(71)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The inverse of get_NodeIdForIndex, mapping a node id back to its position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(72)]
        public virtual extern System.Int32 get_NodeIndexForId([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 lNodeId);
        
        /// <summary>
        /// Returns an _sIdList struct by value. FreeMemory takes an _sIdList by reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(73)]
        public virtual extern Melmedex.Common.Interop.FEControllerObjects._sIdList GetElementsForAttributeId([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] Melmedex.Common.Interop.FEControllerObjects._eAttribute eAttribute, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 lId);
        
        /// <summary>
        /// Takes the _sIdList by ref with [In]. Its effect on the struct depends on the native
        /// object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(74)]
        public virtual extern void FreeMemory([System.Runtime.InteropServices.In()] ref Melmedex.Common.Interop.FEControllerObjects._sIdList psIdList);
        
        /// <summary>
        /// Returns an IDispatch object typed as object for the same kind and id that
        /// GetElementsForAttributeId takes. Callers must cast it or use dynamic.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(75)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object GetElementsCollForAttributeId([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] Melmedex.Common.Interop.FEControllerObjects._eAttribute eAttribute, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 lId);
        
        /// <summary>
        /// Takes only the element id and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(77)]
        public virtual extern void RemoveElementAttributes([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 lElemId);
        
        /// <summary>
        /// A read-write BStr string converted on each get and set.
        /// </summary>
        [System.Runtime.InteropServices.DispId(78)]
        public virtual extern string MatDataTransferId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(78)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(78)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Both _sIdList results are out parameters assigned by the native object, one for element
        /// ids and one for attribute ids, for a single _eAttribute kind.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(79)]
        public virtual extern void GetElementsForAttributeType([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] Melmedex.Common.Interop.FEControllerObjects._eAttribute eAttribute, out Melmedex.Common.Interop.FEControllerObjects._sIdList pElementIds, out Melmedex.Common.Interop.FEControllerObjects._sIdList pAttributeIds);
        
        /// <summary>
        /// Takes no arguments and returns a Boolean from the native object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(80)]
        public virtual extern System.Boolean HasNodeRotations();
        
        /// <summary>
        /// The node ids pass through a ref Int32 with no count, as in AddElement. Passing ref
        /// arr[0] hands over the address of a contiguous array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(82)]
        public virtual extern void UpdateElementNodes([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] System.Int32 iElemId, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref System.Int32 pNodeIds);
    }

    #pragma warning restore CS1591
}
