/*
 * Declares an IUnknown-based COM interface. Its first call takes a triangle mesh as counts and as
 * node, id, face and field arrays passed by reference to their first elements, plus a
 * direction-field type. It also has a parameterless Execute and a call that returns a quad mesh.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Melmedex.Common.Interop.DSMesher
{
	[ComImport]
	[Guid("dd06f6b3-fa76-428e-8cae-96053821fcb7")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IQMorphService
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void InitializeTriangleMesh(int numNodes,
																ref double pdNodes,
																ref int piIdsNodes,
																int numFaces,
																ref uint piFaces,
																ref double pdField,
																DIRECTIONFIELD_TYPE iDirectionFieldType);
	 
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Execute();
	 
		/// <summary>
		/// numNodes, numTriangles and numQuads come back through ref, while the three buffers are
		/// raw addresses passed by value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getQuadMesh(ref int numNodes,
										 IntPtr pdNodes,
										 IntPtr piIdsNodes,
										 ref int numTriangles,
										 ref int numQuads,
										 IntPtr piFaces);
	}
}
