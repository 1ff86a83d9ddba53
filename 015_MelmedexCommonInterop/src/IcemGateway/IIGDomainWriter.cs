/*
 * Declares a second dual COM interface under its own GUID, whose members the runtime forwards to a
 * native object. Its calls create and delete a mesh, add vertex and element data, and write files.
 * As with IIGAssemblyMesh, the native object holds all state, member order fixes the vtable slots,
 * and failing HRESULTs become exceptions.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;


namespace Melmedex.Common.Interop.IcemGateway {

	[ComImport]
	[Guid("dd268348-00bc-4404-8a13-da1a3f4f77dd") ]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IIGDomainWriter {
		#region "IIGDomainWriter"
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void NewMesh ();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void DeleteMesh ();

		/// <summary>
		/// nodes and dims are single ref values, and num is the only count passed with them.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void AddVertex (ref double nodes, int num, ref short dims);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void AddElements (eIcemElemTypes type, int num, ref int nodeIds, uint topoId);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Edit ();

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Commit ();

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void WriteFile ([MarshalAs(UnmanagedType.BStr)] string filename);

		/// <summary>
		/// name is one byte passed by reference with no length, so the callee gets only its
		/// address. WriteFBCFile takes its file name the same way, while WriteFile uses a BSTR.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void AddGroup (ref byte name, int famId);

		/// <summary>
		/// These signatures match IIGAssemblyMesh, but here the DispIds are 9 and 10, because
		/// DispIds and slots belong to each interface separately.
		/// </summary>
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void ASOElemTypeToIcem (int asoType, ref eIcemElemTypes icemType);

		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void IcemElemTypeToASO (eIcemElemTypes icemType, ref int asoType);

		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void RemoveUnconnectedVertices ();

		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void WriteFBCFile (ref byte fbcfilename);
		
		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetFilterDuplicateFaces(int filter_duplicate_faces);
		#endregion
	}
}
