/*
 * Declares the COM dual interface of a mesh that extends IBaseMesh and holds nodes, elements and
 * attributes. Two access styles sit side by side. The EZ members read nodes and elements using at
 * most an element type. GetNode, GetElement and their count, collection and add partners instead
 * take an applied filter and two filter words, which go to the server unchanged. Commit, Clear and
 * Copy also take an applied filter, and exterior faces come back as an IExteriorFaceCollection.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.VelmeLia
{
	/// <summary>
	/// In a ComImport interface, vtable slots come from declaration order, so these members must
	/// keep their sequence. The DispId values separately fix the late-bound numbering.
	/// </summary>
	[Guid("9dbbd421-a15d-4b92-8a06-baea395da930")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IIndependentMesh : IBaseMesh
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		INode get_NodeEZ([In] int id);

		[DispId(2)]
		int NumNodesEZ { [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)] get; }

		[DispId(3)]
		INodeCollection NodesEZ {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IElement get_ElementEZ([In] int id);

		/// <summary>
		/// This member takes an argument, so it is a method rather than a property. C# cannot
		/// declare properties with parameters, which is why get_ prefixes appear on members like
		/// this one.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		int get_NumElementsEZ([In] int iElementType);

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IElementCollection get_ElementsEZ([In] int iElementType);

		/// <summary>
		/// The three uint arguments are marshalled as 32-bit unsigned values and reach the server
		/// exactly as given. The same triple recurs in get_NumNodes, GetNodes, GetElement,
		/// get_NumElements and GetElements.
		/// </summary>
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		INode GetNode([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1);

		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddNode([In] [MarshalAs(UnmanagedType.Interface)] INode piNode);

		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int get_NumNodes([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1);

		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		INodeCollection GetNodes([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		void AddNodes([In] [MarshalAs(UnmanagedType.Interface)] INodeCollection piNodes);

		[DispId(12)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IElement GetElement([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		void AddElement([In] [MarshalAs(UnmanagedType.Interface)] IElement piElement);

		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int get_NumElements([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType);

		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IElementCollection GetElements([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType);

		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddElements([In] [MarshalAs(UnmanagedType.Interface)] IElementCollection piElements);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAttribute GetAttribute([In] int id);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		void AddAttribute([In] [MarshalAs(UnmanagedType.Interface)] IAttribute piAttribute);

		[DispId(19)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IAttribute get_AttributeByDescription([In] [MarshalAs(UnmanagedType.BStr)] string szDescription);

		[DispId(20)]
		IAttributeCollection Attributes { [MethodImpl(MethodImplOptions.InternalCall)][DispId(20)][return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(21)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Commit(uint ulAppliedFilter);

		[DispId(22)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Clear([In] uint ulAppliedFilter, [In] uint ulFilter);

		/// <summary>
		/// piOther is marshalled as an IDispatch pointer, so whatever is passed must expose
		/// IDispatch. Because the parameter is typed object, nothing at compile time ties it to a
		/// mesh interface.
		/// </summary>
		[DispId(23)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Copy([In] [MarshalAs(UnmanagedType.IDispatch)] object piOther, [In] uint ulAppliedFilter, [In] uint ulFilter);

		[DispId(24)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DeleteNode([In] int id);

		[DispId(25)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DeleteElement([In] int id);

		[DispId(26)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveAttribute([In] int id);

		/// <summary>
		/// writeMode here and ulAppliedFilter in WriteReport are optional. A caller that omits them
		/// passes 0, and that default is filled in at the call site rather than by the server.
		/// </summary>
		[DispId(27)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OpenLogFile([In] [MarshalAs(UnmanagedType.BStr)] string szFileName, [In] int writeMode = 0);

		[DispId(28)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void CloseLogFile();

		[DispId(29)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void WriteReport([In] [MarshalAs(UnmanagedType.BStr)] string szFileName, [In] uint ulAppliedFilter = 0U);

		[DispId(30)]
		int Type { [MethodImpl(MethodImplOptions.InternalCall)][DispId(30)] get; }

		/// <summary>
		/// piGfxStream is marshalled as IUnknown, so any COM-visible object is passed as its
		/// IUnknown pointer.
		/// </summary>
		[DispId(31)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Draw([In] [MarshalAs(UnmanagedType.IUnknown)] object piGfxStream, [In] uint ulFlags);

		[DispId(32)]
		int NumElementsAll { [DispId(32)][MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(33)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IExteriorFaceCollection get_ExteriorFacesEZ([In] uint pid, [In] int iExteriorFaceType);

		[DispId(34)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int get_NodeIndexFromId([In] int id);

		/// <summary>
		/// This property carries no DispId, unlike every other member of this interface. It still
		/// takes its vtable slot from its position after get_NodeIndexFromId.
		/// </summary>
		IAssemblyMesh Assembly {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
