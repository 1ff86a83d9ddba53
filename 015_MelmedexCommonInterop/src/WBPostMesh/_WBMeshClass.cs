/*
 * Wraps a native COM mesh object so managed code can load a mesh, read and write its nodes,
 * elements and per-element attributes, load and average results, build a pseudo-mesh, and set
 * symmetry and cyclic expansion. Every member is extern with InternalCall, so each call is
 * forwarded through IWBMesh to the native object and no managed logic runs. All mesh state lives
 * in that object; the managed instance holds nothing of its own. Elements are addressed either by
 * an element type number plus an element number, or by a type plus an index. Data is exchanged
 * through scalars, BSTR strings, IDispatch objects and raw IntPtr buffers. Nothing in these
 * declarations enforces an order of calls.
 */
namespace Melmedex.Common.Interop.WBPostMesh {
	/// <summary>
	/// ComImport together with the Guid makes `new _WBMeshClass()` activate the COM class with that
	/// CLSID instead of building a managed object. TypeLibType value 2 is FCanCreate, and
	/// ClassInterface value 0 is ClassInterfaceType.None, so no automatic class interface is
	/// generated and callers reach the object through IWBMesh. Because the methods are InternalCall
	/// externs, a failing HRESULT from the native side surfaces as a COMException rather than a
	/// return code.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport()]
	[global::System.Runtime.InteropServices.TypeLibType(((short)(2)))]
	[global::System.Runtime.InteropServices.ClassInterface(((short)(0)))]
	[global::System.Runtime.InteropServices.Guid("c3867ef7-e715-4950-ae48-26f6b4debc34")]
	public class _WBMeshClass : IWBMesh {
		
		/// <summary>
		/// Binds this wrapper to a mesh identified by a part/body id pair. The pIMeshDisp argument
		/// is marshaled as IDispatch, so any managed object passed here must be exposable to COM
		/// through IDispatch. getMeshIDs (DispId 70) reads a part/body pair back through ref
		/// parameters.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(1)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void setMesh(int partid, int bodyid, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIMeshDisp);
		
		/// <summary>
		/// Both the getter and the setter share DispId 2, so they form a single COM property.
		/// Assigning it is a cross-boundary call, not a field store, and the native object decides
		/// what a new count does to existing node data.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(2)]
		public virtual extern int numberOfNodes {
			[global::System.Runtime.InteropServices.DispId(2)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(2)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In()]
			set;
		}
		
		/// <summary>
		/// Hidden from IntelliSense because it takes a raw pointer. The declaration fixes neither
		/// the element type nor the length of the buffer. The marshaler does not pin or copy memory
		/// behind an IntPtr, so the caller must keep that memory fixed and valid for the whole
		/// call.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(3)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual extern void setNodeList(global::System.IntPtr xyzList);
		
		/// <summary>
		/// The IntPtr is passed by value, so the callee can only write into memory the caller
		/// already supplied; no new pointer comes back. Passing IntPtr.Zero or a buffer that is too
		/// small is not checked on the managed side.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(4)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual extern void getNodeList(global::System.IntPtr xyzList);
		/// <summary>
		/// Describes one element type slot. All four values go in by value; shape and order are
		/// plain ints whose meaning is defined by the native object.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(5)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void setElementType(
					int etypeNum, 
					int etypeShape, 
					int etypeOrder, 
					int numElems);
		
		/// <summary>
		/// The etypeNum argument selects the slot, and the three ref parameters receive its values.
		/// Because they are ref rather than out, C# requires the caller to initialise them. Each
		/// value is copied in before the call and copied back after it.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(6)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void getElementType(
					int etypeNum, 
					ref int etypeShape, 
					ref int etypeOrder, 
					ref int numElems);
		
		/// <summary>
		/// ref int nodes passes only the address of one int. To send a full connectivity list, pass
		/// the first element of an array, for example `int[] c = {4,7,9,12}; setElement(t, e, id,
		/// c.Length, ref c[0]);`. The array is pinned for the duration of the call, so the callee
		/// sees all four ints in a row.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(7)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void setElement(
					int etypeNum, 
					int elemNum, 
					int elemID, 
					int numNodes, 
					ref int nodes);
		
		/// <summary>
		/// numNodes is ref, so it is both sent and read back; the node indices themselves go
		/// through the raw nodes pointer. The caller must size that buffer, because the declaration
		/// gives no length.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(8)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual extern void getElement(int etypeNum, int elemNum, ref int numNodes, global::System.IntPtr nodes);
		
		/// <summary>
		/// get_realType and set_realType share DispId 9, which makes them one COM property with two
		/// arguments. C# cannot declare such a property except as an indexer, so it appears as a
		/// pair of methods keyed by (etypeNum, elemNum). The same pattern holds for DispIds 10
		/// through 14.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(9)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int get_realType(int etypeNum, int elemNum);
		
		/// <summary>
		/// The In attribute on newVal only marks the direction; an int passed by value is never
		/// copied back anyway.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(9)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void set_realType(int etypeNum, int elemNum, [global::System.Runtime.InteropServices.In()] int newVal);
		
		/// <summary>
		/// Same (etypeNum, elemNum) addressing as realType. The value is a bare int, so any
		/// encoding of material kinds lives on the native side.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(10)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int get_materialType(int etypeNum, int elemNum);
		
		/// <summary>
		/// Writes the value read by get_materialType; the COM call goes out under the same DispId
		/// 10 as the getter.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(10)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void set_materialType(int etypeNum, int elemNum, [global::System.Runtime.InteropServices.In()] int newVal);
		
		/// <summary>
		/// Reads a per-element pseudo-shape code through the shared DispId 11 property, using the
		/// same two-number element address.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(11)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int get_pseudoShapeType(int etypeNum, int elemNum);
		/// <summary>
		/// Setter half of DispId 11. Compare set_pseudoShapeTypeByElemID (DispId 99), which
		/// addresses the same kind of value by element ID instead of by type and number.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(11)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void set_pseudoShapeType(int etypeNum, int elemNum, [global::System.Runtime.InteropServices.In()] int newVal);
		
		/// <summary>
		/// Per-element display code through the DispId 12 property, using the same two-number
		/// addressing.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(12)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int get_displayType(int etypeNum, int elemNum);
		
		/// <summary>
		/// Setter half of DispId 12; each call updates one element.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(12)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void set_displayType(int etypeNum, int elemNum, [global::System.Runtime.InteropServices.In()] int newVal);
		
		/// <summary>
		/// Reads a per-element orientation-node code through the DispId 13 property.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(13)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int get_orientationNodeType(int etypeNum, int elemNum);
		
		/// <summary>
		/// Setter half of DispId 13. The separate orientation vector data goes through
		/// set_orientationNodeData, keyed by attrNum instead.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(13)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void set_orientationNodeType(int etypeNum, int elemNum, [global::System.Runtime.InteropServices.In()] int newVal);
		
		/// <summary>
		/// Reads a per-element averaging code through the DispId 14 property, one element per call.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(14)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int get_averagingType(int etypeNum, int elemNum);
		/// <summary>
		/// Setter half of DispId 14. averageResults (DispId 28) takes its own averaging key as a
		/// separate argument.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(14)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void set_averagingType(int etypeNum, int elemNum, [global::System.Runtime.InteropServices.In()] int newVal);
		
		/// <summary>
		/// Keyed by an attribute number and a name rather than by an element. The name is marshaled
		/// as a BSTR that is allocated for the call and freed afterwards, and a null string is
		/// passed as a null BSTR.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(15)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern double get_pseudoShapeData(int attrNum, 
					[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
					string name);
		
		/// <summary>
		/// The setter half of DispId 15 takes the same (attrNum, name) key plus the new double.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(15)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void set_pseudoShapeData(int attrNum, 
					[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
					string name, [global::System.Runtime.InteropServices.In()] double newVal);
		
		/// <summary>
		/// Returns the GRDisplayData_ struct by value, so the caller gets a copy. Editing the copy
		/// changes nothing on the native side until it is passed back through set_DisplayData.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern GRDisplayData_ get_DisplayData(int attrNum);
		/// <summary>
		/// The struct goes by reference with In, so the callee receives a pointer to the caller's
		/// struct, and the marshaler is not asked to copy changes back.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void set_DisplayData(int attrNum, [global::System.Runtime.InteropServices.In()] ref GRDisplayData_ attrData);
		
		/// <summary>
		/// The getter returns a single double, while the setter takes ref double and can therefore
		/// carry several values starting at ref array[0]. Reading back more than one value is not
		/// possible through this getter.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(17)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern double get_orientationNodeData(int attrNum);
		
		/// <summary>
		/// ref double orientationVecs sends the address of the referenced double. Pass the first
		/// element of an array when the callee expects a vector, since only its address crosses the
		/// boundary.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(17)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void set_orientationNodeData(int attrNum, 
					[global::System.Runtime.InteropServices.In()] ref double orientationVecs);
		
		/// <summary>
		/// Takes no arguments, so it can work only from state already placed on the object by
		/// earlier calls. Whether it succeeded can be seen only by whether it returns or throws.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(18)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void createPseudoMesh();
		
		/// <summary>
		/// Read-only; there is no setter at DispId 19. The count changes only as a result of other
		/// calls, such as setElementType or resetElementTopology.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(19)]
		public virtual extern int numberOfElementTypes {
			[global::System.Runtime.InteropServices.DispId(19)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Read and write at DispId 25. Setting it sends the value to the native object, which
		/// interprets it; there is no managed-side range check.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(25)]
		public virtual extern int numberOfResultComponents {
			[global::System.Runtime.InteropServices.DispId(25)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(25)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In()]
			set;
		}
		
		/// <summary>
		/// Indexed by element type number, and shares DispId 26 with its setter.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(26)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int get_numberOfNodesWithResults(int etypeNum);
		/// <summary>
		/// Setter half of DispId 26, again keyed by etypeNum.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(26)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void set_numberOfNodesWithResults(int etypeNum, [global::System.Runtime.InteropServices.In()] int newVal);
		
		/// <summary>
		/// The Out attribute on a by-value IntPtr does not return a new pointer. The callee writes
		/// result values into the caller's buffer at pVal, and the buffer's size is left to the
		/// caller to get right.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(27)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual extern void get_elementalResults(int etypeNum, 
					int elemNum, [global::System.Runtime.InteropServices.Out()] global::System.IntPtr pVal);
		
		/// <summary>
		/// The values are sent as ref double with In, so the address of the first double goes
		/// across. To pass several values, pass ref array[0] of an array that holds them.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(27)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void set_elementalResults(int etypeNum, 
					int elemNum, [global::System.Runtime.InteropServices.In()] ref double newVal);
		
		/// <summary>
		/// The averaging mode is a plain int key; the declaration does not list valid keys, and an
		/// unknown key is handled only by the native side.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(28)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void averageResults(int keyAverageType);
		
		/// <summary>
		/// Read-only at DispId 29; set by the native object.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(29)]
		public virtual extern int numberOfGridPoints {
			[global::System.Runtime.InteropServices.DispId(29)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Returns a raw pointer owned by the native object with no length attached. Reading it
		/// needs Marshal.Copy or unsafe code, with a count taken from another member. Its lifetime
		/// is not tied to this managed wrapper.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(30)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual extern global::System.IntPtr gridToNodeMap {
			[global::System.Runtime.InteropServices.DispId(30)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Both arguments are caller buffers passed by value, and the callee fills them. Nothing
		/// here links their sizes to any count property, so the caller must size them.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(31)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual extern void get_averagedResults(global::System.IntPtr pVal, global::System.IntPtr pNsum);
		
		/// <summary>
		/// Takes no arguments. It acts on element topology that setElementType and setElement built
		/// up.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(32)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void resetElementTopology();
		
		/// <summary>
		/// Takes no arguments, so the mesh source must already be configured, for example through
		/// setMesh, setMeshFromResultFile or setExternalMesh.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(42)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void loadMesh();
		
		/// <summary>
		/// The answer comes back through ref int onFile rather than as a return value. The caller
		/// must initialise it first, and whatever it held before the call is overwritten by the
		/// value copied back.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(43)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void isResultOnFile(int resultType, ref int onFile);
		/// <summary>
		/// The result name is sent as a BSTR, and the component count is returned through ref int
		/// nComp.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(45)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void readResultType(
					[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string b_result, 
					ref int nComp);
		
		/// <summary>
		/// Hidden from IntelliSense because of its two raw pointers. numFaces is ref, so it is both
		/// sent and returned; the face node indices and face data are written through
		/// caller-supplied pointers.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(46)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual extern void getExteriorFaces(
					int iFaceType, 
					ref int numFaces, 
					global::System.IntPtr nodeIndices, 
					global::System.IntPtr ppFaceData);
		
		/// <summary>
		/// A raw pointer exposed as a read-only property. Its layout, length and lifetime are not
		/// described by this declaration.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(47)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual extern global::System.IntPtr boundingBox {
			[global::System.Runtime.InteropServices.DispId(47)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Both the result name and the component name are marshaled as BSTRs for the duration of
		/// the call.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(48)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void loadResult(
					[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
					string bstrName, 
					[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
					string bstrComp);
		
		/// <summary>
		/// Returns an int flag for a named result. A null name is sent as a null BSTR.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(49)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int get_resultDefined(
					[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
					string name);
		
		/// <summary>
		/// Result values are written through res, and four scalars come back through ref doubles,
		/// so the caller must initialise all four. Each double is copied in before the call and
		/// copied back after it.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(50)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual extern void getResultData(
					[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
					string bstrName, 
					[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
					string bstrComp, 
					global::System.IntPtr res, 
					ref double min, 
					ref double max, 
					ref double minV, 
					ref double maxV);
		
		/// <summary>
		/// Returns how many elements the native side holds for one type code; that code selects the
		/// type for getElementByType.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(51)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int get_numElementsByType(int type);
		/// <summary>
		/// Addresses elements by (type, index) rather than (etypeNum, elemNum). numN is ref and the
		/// node list is written through the raw pointer.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(52)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual extern void getElementByType(int type, int index, ref int numN, global::System.IntPtr nodes);
		
		/// <summary>
		/// Read and write at DispId 53. A set call goes straight to the native object with no
		/// managed validation.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(53)]
		public virtual extern int numberOfElements {
			[global::System.Runtime.InteropServices.DispId(53)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(53)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In()]
			set;
		}
		
		/// <summary>
		/// ref double res sends one address. To supply a whole result array, pass ref values[0],
		/// which pins the array for the call.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(55)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void setResultData(
					[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
					string bstrName, 
					[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
					string bstrComp, 
					ref double res);
		
		/// <summary>
		/// Returns the face count through ref int numFaces for a given number of nodes per face.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(56)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void getNumberOfExteriorFaces(int numNodesPerFace, ref int numFaces);
		
		/// <summary>
		/// Returns one pseudo element together with the type and index it came from, through ref
		/// itypeOrig and ref indexOrig. Three raw pointers take node indices, adjacency and edge
		/// flags, and the caller must size all three buffers.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(57)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual extern void getPseudoElementByType(
					int itype, 
					int index, 
					ref int numNodes, 
					global::System.IntPtr nodeIndicies, 
					ref int itypeOrig, 
					ref int indexOrig, 
					global::System.IntPtr pseudoAdjacency, 
					global::System.IntPtr pseudoEdgeFlags);
		
		/// <summary>
		/// Read-only raw pointer; as with gridToNodeMap, any count needed to read it comes from
		/// elsewhere.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(58)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual extern global::System.IntPtr gridToNodeAttributeMap {
			[global::System.Runtime.InteropServices.DispId(58)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Read-only raw pointer to node ID data, owned by the native object.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(59)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual extern global::System.IntPtr nodeIDs {
			[global::System.Runtime.InteropServices.DispId(59)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Keyed by attrNum and returns a single double.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(60)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern double get_materialData(int attrNum);
		/// <summary>
		/// ref double material passes an address, so ref array[0] can hand several values across in
		/// one call.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(60)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void set_materialData(int attrNum, [global::System.Runtime.InteropServices.In()] ref double material);
		
		/// <summary>
		/// An int rather than a bool, read and written at DispId 62. Any nonzero-versus-zero
		/// meaning is set by the native object.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(62)]
		public virtual extern int isMeshDirty {
			[global::System.Runtime.InteropServices.DispId(62)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(62)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In()]
			set;
		}
		
		/// <summary>
		/// Returns a topology code for the element at (itype, index) through ref int topo.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(63)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void getElementTopoByType(int itype, int index, ref int topo);
		
		/// <summary>
		/// Both the getter's return value and the setter's parameter are marshaled as IDispatch.
		/// The object read back is a runtime callable wrapper, not necessarily the same managed
		/// instance that was assigned.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(64)]
		public virtual extern object Reader {
			[global::System.Runtime.InteropServices.DispId(64)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(64)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In()]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			set;
		}
		
		/// <summary>
		/// The WBMeshInfoType enum is marshaled as its underlying integer, so an undefined enum
		/// value still reaches the native side unchecked.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(65)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int get_Info([global::System.Runtime.InteropServices.In()] WBMeshInfoType type);
		
		/// <summary>
		/// The setter half of DispId 65 takes the same enum key and an int value.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(65)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void set_Info(
					[global::System.Runtime.InteropServices.In()] WBMeshInfoType type, 
					[global::System.Runtime.InteropServices.In()] int newVal);
		
		/// <summary>
		/// An IDispatch-typed object property, marshaled the same way as Reader.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(66)]
		public virtual extern object Material {
			[global::System.Runtime.InteropServices.DispId(66)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(66)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In()]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			set;
		}
		
		/// <summary>
		/// The list wrapper is marshaled as its COM interface pointer, not as IDispatch. Passing
		/// null sends a null interface pointer.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(68)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void setElementSelectSet(
					[global::System.Runtime.InteropServices.In()] 
					[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
					global::Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pIDSListLong_elementIDRangeList);
		
		/// <summary>
		/// Maps a (dsType, dsIndex) pair to the (etypeNum, elemNum) form that the per-element
		/// accessors take. Because the outputs are out parameters, the caller need not initialise
		/// them, and they are read back after the call returns.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(69)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void getElementTypeByDSType([global::System.Runtime.InteropServices.In()] int dsType, 
					[global::System.Runtime.InteropServices.In()] int dsIndex, 
					out int etypeNum, out int elemNum);
		
		/// <summary>
		/// Both ids are ref, so they are copied in and then overwritten with the values the native
		/// side returns.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(70)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void getMeshIDs(ref int partid, ref int bodyid);
		
		/// <summary>
		/// Has the same signature and ref behaviour as getElementType, but at DispId 71. Callers
		/// must not swap the two assuming they return the same data.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(71)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void getElementTypeOriginal(
					int etypeNum, 
					ref int etypeShape, 
					ref int etypeOrder, 
					ref int numElems);
		
		/// <summary>
		/// Every scalar goes by ref with In, so the callee receives addresses of the caller's
		/// variables, and the In attribute means no copy-back is requested. The coordinate system
		/// goes through a raw pointer the caller supplies.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(72)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual extern void setExpansion(
					[global::System.Runtime.InteropServices.In()] ref int pNRepeat, 
					[global::System.Runtime.InteropServices.In()] 
					ref global::Melmedex.Common.Interop.DSObjectTypes.DSSymmetryExpansionType pType, 
					[global::System.Runtime.InteropServices.In()] ref int pMethod, 
					[global::System.Runtime.InteropServices.In()] ref double pDelX, 
					[global::System.Runtime.InteropServices.In()] ref double pDelY, 
					[global::System.Runtime.InteropServices.In()] ref double pDelZ, 
					[global::System.Runtime.InteropServices.In()] global::System.IntPtr ppCoordSystem);
		
		/// <summary>
		/// SizeConst = 1 fixes the native array length at one element, so only the first slot of
		/// functionDataPerComp takes part. The caller must pass an array allocated beforehand. The
		/// other outputs are out parameters, and the coordinate system is written through the
		/// caller's pointer.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(73)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual extern void getExpansion(
					out int pNRepeat, 
					
					[global::System.Runtime.InteropServices.Out()] 
					[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 1)] 
					global::Melmedex.Common.Interop.DSObjectTypes.DSSymmetryExpansionType[] functionDataPerComp, 
					out int pMethod, 
					out double pDelX, 
					out double pDelY, 
					out double pDelZ, 
					[global::System.Runtime.InteropServices.Out()] global::System.IntPtr ppCoordSystem);
		
		/// <summary>
		/// The on/off and phase flags are plain ints. The coordinate system goes as ref uint with
		/// In, which passes the address of that single uint.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(74)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void setCyclicExpansion(
					[global::System.Runtime.InteropServices.In()] int keyOnOff, 
					[global::System.Runtime.InteropServices.In()] int numExpansions, 
					[global::System.Runtime.InteropServices.In()] int cyclicPhaseIsMeaningful, 
					[global::System.Runtime.InteropServices.In()] int cyclicOneSector, 
					[global::System.Runtime.InteropServices.In()] double phaseAngle, 
					[global::System.Runtime.InteropServices.In()] 
					ref uint pCoordSystem);
		
		/// <summary>
		/// Mirrors setCyclicExpansion with out parameters, so no initialisation is needed. The
		/// coordinate system is written into memory at the caller's pointer rather than being
		/// returned.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(75)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual extern void getCyclicExpansion(
					out int keyOnOff, 
					out int numExpansions, 
					out int cyclicPhaseIsMeaningful, 
					out int cyclicOneSector, 
					out double phaseAngle, 
					[global::System.Runtime.InteropServices.Out()] global::System.IntPtr ppCoordSystem);
		/// <summary>
		/// The region topology is passed as ref uint, so only its address crosses. To send more
		/// than one value, pass the first element of an array.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(76)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void setMesh_ASIM(
					[global::System.Runtime.InteropServices.In()] int regionID, 
					[global::System.Runtime.InteropServices.In()] 
					ref uint pMeshRegionTopology);
		
		/// <summary>
		/// The three bool flags have no MarshalAs, so default COM bool marshaling applies. numNodes
		/// is sent by value together with them.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(77)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void allocNodeShellInformation(
					[global::System.Runtime.InteropServices.In()] int numNodes, 
					[global::System.Runtime.InteropServices.In()] bool bHasThickness, 
					[global::System.Runtime.InteropServices.In()] bool bHasOffsetType, 
					[global::System.Runtime.InteropServices.In()] bool bHasMembraneOffset);
		
		/// <summary>
		/// The count comes back as an out int. The three arrays are written through caller-supplied
		/// pointers, whose sizes the caller must match to what the callee writes.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(78)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual extern void getNodeShellInformation(
					out int numNodes, 
					[global::System.Runtime.InteropServices.Out()] global::System.IntPtr ppThickness, 
					[global::System.Runtime.InteropServices.Out()] global::System.IntPtr ppOffsetType, 
					[global::System.Runtime.InteropServices.Out()] global::System.IntPtr ppMembraneOffset);
		
		/// <summary>
		/// Takes no arguments and acts on node shell data already set on the object.
		/// getPseudoShapeNodeShellInformation reads the pseudo-shape side.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(79)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void delegateNodeShellInformationToPseudoShape();
		
		/// <summary>
		/// Has the same parameter shape as getNodeShellInformation, but reads the pseudo-shape
		/// copy; the same rules apply to the caller's three buffers.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(80)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual extern void getPseudoShapeNodeShellInformation(
					out int numNodes, 
					[global::System.Runtime.InteropServices.Out()] global::System.IntPtr ppThickness, 
					[global::System.Runtime.InteropServices.Out()] global::System.IntPtr ppOffsetType, 
					[global::System.Runtime.InteropServices.Out()] global::System.IntPtr ppMembraneOffset);
		
		/// <summary>
		/// Four ref int parameters, each sending the address of its first value. For nNodes
		/// entries, pass ref arr[0] of four arrays, each holding the values for every node.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(81)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void setCyclicNodeMaps_BodyMeshIndices(
					int nNodes, 
					ref int pNodeIdx1, 
					ref int pNodeIdx2, 
					ref int pPartRefIds, 
					ref int pBodyRefIds);
		
		/// <summary>
		/// A start sector and a count, both plain ints with no managed range check.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(82)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void setCyclicSectorDisplayRange(int iSectorBegin, int nSize);
		
		/// <summary>
		/// The cyclic post-processing method is a bare int code interpreted by the native object.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(83)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void setCyclicPostMethod(int iMethod);
		
		/// <summary>
		/// Looks up an element ID by (etypeNum, elemNum) and returns it through ref int elemID,
		/// which the caller must initialise first.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(84)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void getElementId(int etypeNum, int elemNum, ref int elemID);
		
		/// <summary>
		/// The counts go by value, and the per-node data goes as ref int. Pass ref data[0] so the
		/// whole array is reachable from that address.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(85)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void allocNodeSumInformation(
					[global::System.Runtime.InteropServices.In()] int numNodes, 
					[global::System.Runtime.InteropServices.In()] ref int pNodeSumInformation);
		
		/// <summary>
		/// The count is an out int, and the data is written through the caller's pointer; the
		/// caller sizes the buffer.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(86)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual extern void getNodeSumInformation(
					out int numNodes, 
					[global::System.Runtime.InteropServices.Out()] global::System.IntPtr ppNodeSumInformation);
		
		/// <summary>
		/// Has the same shape as getNodeSumInformation but at DispId 87. The two are separate
		/// native calls and may return different data.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(87)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual extern void getNodeSumInformationUser(
					out int numNodes, 
					[global::System.Runtime.InteropServices.Out()] global::System.IntPtr ppNodeSumInformation);
		
		/// <summary>
		/// Addressed by element ID rather than by type and number, and the flag comes back through
		/// ref int isSelected.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(88)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void isElementSelected(int elemID, ref int isSelected);
		
		/// <summary>
		/// Takes no arguments and depends on state set by earlier calls. The name puts it before
		/// buildPseudoMesh, but nothing here enforces that order.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(89)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void preparePseudoMesh();
		
		/// <summary>
		/// Takes no arguments; like createPseudoMesh, success is observable only as the absence of
		/// a COMException.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(90)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void buildPseudoMesh();
		
		/// <summary>
		/// Two list wrappers marshaled as COM interface pointers, carrying element IDs and layer
		/// numbers. Keeping the two lists aligned is left to the caller and the native side.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(91)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void setElementLayerNumbers(
					[global::System.Runtime.InteropServices.In()] 
					[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
					global::Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pIDSListInt_elementIDs, 
					[global::System.Runtime.InteropServices.In()] 
					[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
					global::Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pIDSListInt_layerNumbers);
		
		/// <summary>
		/// The result-file info struct goes by reference with In, so the callee reads it in place
		/// and no copy-back is requested.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(92)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void setMeshFromResultFile([global::System.Runtime.InteropServices.In()] ref GRMeshResultFileInfo_ pGRMeshResultFileInfo);
		
		/// <summary>
		/// Four step and index ints sent by value with In markers, which change nothing for
		/// by-value ints.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(93)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void setCurrentCyclicMSupStep(
					[global::System.Runtime.InteropServices.In()] int iResultStep, 
					[global::System.Runtime.InteropServices.In()] int iMSup1, 
					[global::System.Runtime.InteropServices.In()] int iMSup2, 
					[global::System.Runtime.InteropServices.In()] int iMSupCur);
		
		/// <summary>
		/// The beam section is passed as an IMeshBeamSection interface pointer, not as IDispatch.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(94)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void setBeamSection([global::System.Runtime.InteropServices.In()] 
					[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
					IMeshBeamSection pIMeshBeamSection);
		
		/// <summary>
		/// numData travels with a raw pointer to the data. The caller must make sure the buffer
		/// holds what numData describes, since no managed check ties the two together.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(95)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual extern void setSectionData(
					[global::System.Runtime.InteropServices.In()] int attrID, 
					[global::System.Runtime.InteropServices.In()] int numData, 
					[global::System.Runtime.InteropServices.In()] global::System.IntPtr ppData);
		
		/// <summary>
		/// Returns nothing, so the only outcome a caller can observe is whether the call completes
		/// or throws a COMException from a failing HRESULT.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(96)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void canLoadMeshFromData();
		
		/// <summary>
		/// The external mesh is passed as an IWBExtMesh interface pointer; a null reference sends a
		/// null pointer.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(97)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void setExternalMesh([global::System.Runtime.InteropServices.In()] 
					[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
					IWBExtMesh pExtMesh);
		
		/// <summary>
		/// The selection string is sent as a BSTR, and a null string is sent as a null BSTR.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(98)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void setSubScopingIDSelection(
					[global::System.Runtime.InteropServices.In()] 
					[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
					string bsSubScopingIDSelection);
		
		/// <summary>
		/// Reads a pseudo-shape code by element ID. get_pseudoShapeType addresses the same kind of
		/// value by type and number.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(99)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int get_pseudoShapeTypeByElemID(int elemID);
		
		/// <summary>
		/// Setter half of DispId 99, keyed by element ID.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(99)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void set_pseudoShapeTypeByElemID(int elemID, [global::System.Runtime.InteropServices.In()] int newVal);
		
		/// <summary>
		/// Takes no arguments and clears section data on the native object that setSectionData had
		/// supplied.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(100)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void clearSectionData();
	}
}
