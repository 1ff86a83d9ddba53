/*
 * Declares IBodyMesh, the dual COM interface through which managed code reads and edits a native
 * body mesh. Through it, callers count and fetch nodes, elements and attributes, with or without
 * filter words. They also add and delete items, commit or clear filtered data, manage exterior and
 * hanging-node faces, and write logs, reports and drawings. Each call goes straight to the native
 * object through its vtable or IDispatch, and no managed state is kept. Every member carries a
 * DispId for late binding, and declaration order fixes the early-bound slots, so both must stay as
 * they are.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	/// <summary>
	/// ComImport with this GUID means that casting a runtime-callable wrapper to IBodyMesh makes
	/// the runtime QueryInterface the native object for it, and the cast throws
	/// InvalidCastException if the object does not implement it.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.Guid("7e27a9db-bd36-4378-9928-ef535e85fe38")]
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	public interface IBodyMesh : Melmedex.Common.Interop.VelmeLia.IBaseMesh
	{
		/// <summary>
		/// A getter that takes an argument, so it is declared as a method and C# callers write
		/// get_NodeEZ(id); the returned pointer is wrapped as an INode runtime-callable wrapper.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		Melmedex.Common.Interop.VelmeLia.INode get_NodeEZ([System.Runtime.InteropServices.In()] int id);
		
		/// <summary>
		/// Only a getter is declared, so assigning NumNodesEZ does not compile; the DispId repeats
		/// on the accessor so the property get maps to the same dispatch id.
		/// </summary>
		[System.Runtime.InteropServices.DispId(2)]
		int NumNodesEZ
		{
			[System.Runtime.InteropServices.DispId(2)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		[System.Runtime.InteropServices.DispId(3)]
		Melmedex.Common.Interop.VelmeLia.INodeCollection NodesEZ
		{
			[System.Runtime.InteropServices.DispId(3)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		[System.Runtime.InteropServices.DispId(4)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		Melmedex.Common.Interop.VelmeLia.IElement get_ElementEZ([System.Runtime.InteropServices.In()] int id);
		
		/// <summary>
		/// The int selects which element type is counted and is passed through as-is; the shown
		/// code places no range check on it.
		/// </summary>
		[System.Runtime.InteropServices.DispId(5)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		int get_NumElementsEZ([System.Runtime.InteropServices.In()] int iElementType);
		
		[System.Runtime.InteropServices.DispId(6)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		Melmedex.Common.Interop.VelmeLia.IElementCollection get_ElementsEZ([System.Runtime.InteropServices.In()] int iElementType);
		
		/// <summary>
		/// The three uint filter words go to native code untouched; GetNode, get_NumNodes and
		/// GetNodes take them in the same order, so callers can reuse one set of values across all
		/// three.
		/// </summary>
		[System.Runtime.InteropServices.DispId(7)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		Melmedex.Common.Interop.VelmeLia.INode GetNode(
					[System.Runtime.InteropServices.In()] int id, 
					[System.Runtime.InteropServices.In()] uint ulAppliedFilter, 
					[System.Runtime.InteropServices.In()] uint ulFilter0, 
					[System.Runtime.InteropServices.In()] uint ulFilter1);
		
		/// <summary>
		/// Adds one node per call; AddNodes takes a whole INodeCollection in a single call, saving
		/// one cross-boundary call per node.
		/// </summary>
		[System.Runtime.InteropServices.DispId(8)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void AddNode([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.INode piNode);
		
		[System.Runtime.InteropServices.DispId(9)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		int get_NumNodes(
					[System.Runtime.InteropServices.In()] uint ulAppliedFilter, 
					[System.Runtime.InteropServices.In()] uint ulFilter0, 
					[System.Runtime.InteropServices.In()] uint ulFilter1);
		
		[System.Runtime.InteropServices.DispId(10)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		Melmedex.Common.Interop.VelmeLia.INodeCollection GetNodes(
					[System.Runtime.InteropServices.In()] uint ulAppliedFilter, 
					[System.Runtime.InteropServices.In()] uint ulFilter0, 
					[System.Runtime.InteropServices.In()] uint ulFilter1);
		
		[System.Runtime.InteropServices.DispId(11)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void AddNodes([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.INodeCollection piNodes);
		
		/// <summary>
		/// Like GetNode but with the element type as a fifth argument placed last; positional C#
		/// calls must keep that order because the native signature defines it.
		/// </summary>
		[System.Runtime.InteropServices.DispId(12)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		Melmedex.Common.Interop.VelmeLia.IElement GetElement(
					[System.Runtime.InteropServices.In()] int id, 
					[System.Runtime.InteropServices.In()] uint ulAppliedFilter, 
					[System.Runtime.InteropServices.In()] uint ulFilter0, 
					[System.Runtime.InteropServices.In()] uint ulFilter1, 
					[System.Runtime.InteropServices.In()] int iElementType);
		
		[System.Runtime.InteropServices.DispId(13)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void AddElement([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.IElement piElement);
		
		/// <summary>
		/// Here the filter words come first and the element type last, whereas get_NumElementsEZ
		/// takes the type as its only argument.
		/// </summary>
		[System.Runtime.InteropServices.DispId(14)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		int get_NumElements(
					[System.Runtime.InteropServices.In()] uint ulAppliedFilter, 
					[System.Runtime.InteropServices.In()] uint ulFilter0, 
					[System.Runtime.InteropServices.In()] uint ulFilter1, 
					[System.Runtime.InteropServices.In()] int iElementType);
		
		[System.Runtime.InteropServices.DispId(15)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		Melmedex.Common.Interop.VelmeLia.IElementCollection GetElements(
					[System.Runtime.InteropServices.In()] uint ulAppliedFilter, 
					[System.Runtime.InteropServices.In()] uint ulFilter0, 
					[System.Runtime.InteropServices.In()] uint ulFilter1, 
					[System.Runtime.InteropServices.In()] int iElementType);
		
		[System.Runtime.InteropServices.DispId(16)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void AddElements([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.IElementCollection piElements);
		
		[System.Runtime.InteropServices.DispId(17)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		Melmedex.Common.Interop.VelmeLia.IAttribute GetAttribute([System.Runtime.InteropServices.In()] int id);
		
		[System.Runtime.InteropServices.DispId(18)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void AddAttribute([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.IAttribute piAttribute);
		
		/// <summary>
		/// The description is marshaled as a BSTR that the marshaler allocates for the call and
		/// frees afterwards; a null string goes across as a null BSTR.
		/// </summary>
		[System.Runtime.InteropServices.DispId(19)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		Melmedex.Common.Interop.VelmeLia.IAttribute get_AttributeByDescription([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string szDescription);
		
		[System.Runtime.InteropServices.DispId(20)]
		Melmedex.Common.Interop.VelmeLia.IAttributeCollection Attributes
		{
			[System.Runtime.InteropServices.DispId(20)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Commit takes one applied-filter word and Clear takes that plus a second filter; both
		/// pass them on unchanged.
		/// </summary>
		[System.Runtime.InteropServices.DispId(21)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Commit([System.Runtime.InteropServices.In()] uint ulAppliedFilter);
		
		[System.Runtime.InteropServices.DispId(22)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Clear(
					[System.Runtime.InteropServices.In()] uint ulAppliedFilter, 
					[System.Runtime.InteropServices.In()] uint ulFilter);
		
		/// <summary>
		/// piOther is typed object but marshaled as an IDispatch pointer, so any object compiles
		/// here but it must support IDispatch at run time.
		/// </summary>
		[System.Runtime.InteropServices.DispId(23)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Copy(
					[System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piOther, 
					[System.Runtime.InteropServices.In()] uint ulAppliedFilter, 
					[System.Runtime.InteropServices.In()] uint ulFilter);
		
		/// <summary>
		/// DeleteNode and DeleteElement take an id; get_NodeIndexFromId is the only member shown
		/// that maps a node id to an index.
		/// </summary>
		[System.Runtime.InteropServices.DispId(24)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void DeleteNode([System.Runtime.InteropServices.In()] int id);
		
		[System.Runtime.InteropServices.DispId(25)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void DeleteElement([System.Runtime.InteropServices.In()] int id);
		
		[System.Runtime.InteropServices.DispId(26)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void RemoveAttribute([System.Runtime.InteropServices.In()] int id);
		
		/// <summary>
		/// writeMode defaults to 0; C# compiles the default into each call site, so changing it
		/// here reaches existing callers only after they are rebuilt.
		/// </summary>
		[System.Runtime.InteropServices.DispId(27)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void OpenLogFile(
					[System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string szFileName, 
					[System.Runtime.InteropServices.In()] int writeMode = 0);
		
		[System.Runtime.InteropServices.DispId(28)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void CloseLogFile();
		
		/// <summary>
		/// The ulAppliedFilter default of 0u is likewise baked into callers at compile time, and
		/// szFileName crosses as a BSTR.
		/// </summary>
		[System.Runtime.InteropServices.DispId(29)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void WriteReport(
					[System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string szFileName, 
					[System.Runtime.InteropServices.In()] uint ulAppliedFilter = 0u);
		
		[System.Runtime.InteropServices.DispId(30)]
		int Type
		{
			[System.Runtime.InteropServices.DispId(30)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// piGfxStream is passed as a plain IUnknown pointer, so the marshaler accepts any COM
		/// object; ulFlags passes through unchanged.
		/// </summary>
		[System.Runtime.InteropServices.DispId(31)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Draw(
					[System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piGfxStream, 
					[System.Runtime.InteropServices.In()] uint ulFlags);
		
		/// <summary>
		/// Takes no element type, unlike get_NumElementsEZ and get_NumElements, which count by
		/// type.
		/// </summary>
		[System.Runtime.InteropServices.DispId(32)]
		int NumElementsAll
		{
			[System.Runtime.InteropServices.DispId(32)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// pid is a uint while ids elsewhere here are int, so an int must be converted; an
		/// unchecked cast wraps negatives, for example -1 becomes 4294967295.
		/// </summary>
		[System.Runtime.InteropServices.DispId(33)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		Melmedex.Common.Interop.VelmeLia.IExteriorFaceCollection get_ExteriorFacesEZ(
					[System.Runtime.InteropServices.In()] uint pid, 
					[System.Runtime.InteropServices.In()] int iExteriorFaceType);

		[System.Runtime.InteropServices.DispId(34)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		int get_NodeIndexFromId([System.Runtime.InteropServices.In()] int id);

		/// <summary>
		/// Both accessors share DispId 35; IDispatch tells them apart by the property-get versus
		/// property-put flag, and [In] on the setter marks its value as going only into native
		/// code.
		/// </summary>
		[System.Runtime.InteropServices.DispId(35)]
		int Id
		{
			[System.Runtime.InteropServices.DispId(35)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			
			[System.Runtime.InteropServices.DispId(35)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		
		/// <summary>
		/// Suppressed is an int, not a bool, so the interface itself does not restrict it to 0 or
		/// 1.
		/// </summary>
		[System.Runtime.InteropServices.DispId(36)]
		int Suppressed
		{
			[System.Runtime.InteropServices.DispId(36)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			
			[System.Runtime.InteropServices.DispId(36)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		
		/// <summary>
		/// AddExteriorFaceWithTopology, AddHangingNodeFace and UpdateExteriorFaceWithTopology share
		/// one signature: a face shape, the face, its topology and its attached elements, none of
		/// them passed by ref.
		/// </summary>
		[System.Runtime.InteropServices.DispId(37)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void AddExteriorFaceWithTopology(
					[System.Runtime.InteropServices.In()] int iFaceShape, 
					[System.Runtime.InteropServices.In()] Melmedex.Common.Interop.VelmeLia._sExteriorFace sFace, 
					[System.Runtime.InteropServices.In()] Melmedex.Common.Interop.idlDSLibrary.DSRefData sTopology, 
					[System.Runtime.InteropServices.In()] Melmedex.Common.Interop.VelmeLia._sAttachedElement sAttachedElements);
		
		[System.Runtime.InteropServices.DispId(38)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void AddHangingNodeFace(
					[System.Runtime.InteropServices.In()] int iFaceShape, 
					[System.Runtime.InteropServices.In()] Melmedex.Common.Interop.VelmeLia._sExteriorFace sFace, 
					[System.Runtime.InteropServices.In()] Melmedex.Common.Interop.idlDSLibrary.DSRefData sTopology, 
					[System.Runtime.InteropServices.In()] Melmedex.Common.Interop.VelmeLia._sAttachedElement sAttachedElements);
		
		/// <summary>
		/// Counts hanging-node faces with the same three filter words as the node and element
		/// getters, plus a face shape.
		/// </summary>
		[System.Runtime.InteropServices.DispId(39)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		int GetNumHangingNodeFaces(
					[System.Runtime.InteropServices.In()] uint ulAppliedFilter, 
					[System.Runtime.InteropServices.In()] uint ulFilter0, 
					[System.Runtime.InteropServices.In()] uint ulFilter1, 
					[System.Runtime.InteropServices.In()] int iFaceShape);
		
		/// <summary>
		/// Hidden from IntelliSense; the counts return in piNumFaces and piNumNodes, while the
		/// three IntPtr arguments are addresses handed to native code unchanged, so the caller must
		/// prepare and read the memory behind them with Marshal.
		/// </summary>
		[System.Runtime.InteropServices.DispId(40)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		void GetHangingNodeFaces(
					[System.Runtime.InteropServices.In()] uint ulAppliedFilter, 
					[System.Runtime.InteropServices.In()] uint ulFilter0, 
					[System.Runtime.InteropServices.In()] uint ulFilter1, 
					[System.Runtime.InteropServices.In()] int iFaceShape, 
					out int piNumFaces, 
					out int piNumNodes, 
					[System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Out()] System.IntPtr ppsFaces, 
					[System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Out()] System.IntPtr ppsTopology, 
					[System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Out()] System.IntPtr ppiAttachedElements);
		
		/// <summary>
		/// Returns _sMetricsCachedData directly, keyed by an int; with default marshaling a failed
		/// HRESULT throws instead of returning a value.
		/// </summary>
		[System.Runtime.InteropServices.DispId(41)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		Melmedex.Common.Interop.VelmeLia._sMetricsCachedData GetBodyMetricsCacheByType([System.Runtime.InteropServices.In()] int metrickey);
		
		/// <summary>
		/// Read-only link to an IPartMesh, returned as an interface pointer wrapped in its own
		/// runtime-callable wrapper.
		/// </summary>
		[System.Runtime.InteropServices.DispId(42)]
		Melmedex.Common.Interop.VelmeLia.IPartMesh Part
		{
			[System.Runtime.InteropServices.DispId(42)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// ClearExteriorFaces and CommitExteriorFaces take no filter words, unlike Clear and
		/// Commit.
		/// </summary>
		[System.Runtime.InteropServices.DispId(43)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void ClearExteriorFaces();
		
		[System.Runtime.InteropServices.DispId(44)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void CommitExteriorFaces();
		
		/// <summary>
		/// Returns a bare IDispatch object; casting it to a concrete interface runs QueryInterface
		/// and throws InvalidCastException if the interface is unsupported.
		/// </summary>
		[System.Runtime.InteropServices.DispId(45)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		object GetPrincipalRegionMesh();
		
		/// <summary>
		/// Same argument layout as AddExteriorFaceWithTopology, so the same face, topology and
		/// attached-element values can be passed to either.
		/// </summary>
		[System.Runtime.InteropServices.DispId(46)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void UpdateExteriorFaceWithTopology(
					[System.Runtime.InteropServices.In()] int iFaceShape, 
					[System.Runtime.InteropServices.In()] Melmedex.Common.Interop.VelmeLia._sExteriorFace sFace, 
					[System.Runtime.InteropServices.In()] Melmedex.Common.Interop.idlDSLibrary.DSRefData sTopology, 
					[System.Runtime.InteropServices.In()] Melmedex.Common.Interop.VelmeLia._sAttachedElement sAttachedElements);
	}
}
