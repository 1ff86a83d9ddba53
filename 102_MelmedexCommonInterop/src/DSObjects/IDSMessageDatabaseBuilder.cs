/*
 * Declares an early-bound COM interface whose members, apart from the two remove calls, come in
 * pairs named Will and Was around the same verb, most taking the uint id of the object involved.
 * No member returns a value to managed code, but a failing native call still throws. The
 * idlDSLibrary using lets GenericRemoveList name IDSListWrapper unqualified.
 */
namespace Melmedex.Common.Interop.DSObjects
{
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using Melmedex;
using Melmedex.Common.Interop.idlDSLibrary;

	[ComImport()]
	[Guid("e1e542a1-4f10-4d1a-be94-94676023481c")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSMessageDatabaseBuilder
	{
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void GenericRemove(uint idObject);

		/// <summary>
		/// This pair, like WillMultiDelete and WasMultiDelete, takes no object id.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void WillLoadDatabase();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void WasLoadDatabase();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void WillClean(uint idObject);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void WasClean(uint idObject);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void WillSolve(uint idObject);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void WasSolve(uint idObject);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void WillMesh(uint idObject);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void WasMesh(uint idObject);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void WillUpdateGeometry(uint idObject);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void WasUpdateGeometry(uint idObject);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void WillPostResults(uint idObject);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void WasPostResults(uint idObject);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void WillMeshNumbered(uint idObject);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void WasMeshNumbered(uint idObject);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void WillMeshConnected(uint idObject);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void WasMeshConnected(uint idObject);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void WillMultiDelete();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void WasMultiDelete();

		/// <summary>
		/// Several objects go in as one list interface pointer rather than one id per call, and the
		/// native side receives the list through its COM interface.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void GenericRemoveList([MarshalAs(UnmanagedType.Interface)]  IDSListWrapper pList);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void WillCondense(uint idObject);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void WasCondensed(uint idObject);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void WillSolveContactTool(uint idObject);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void WasSolvedContactTool(uint idObject);
	}
}
