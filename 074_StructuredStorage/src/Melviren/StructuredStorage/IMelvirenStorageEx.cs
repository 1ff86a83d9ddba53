using System;
using System.Runtime.InteropServices;
using HRESULT = System.Int32;

using AStream = Melmedex.Common.Interop.ComDefinedInterfacesLib.IAnsStream;

namespace Melviren.StructuredStorage
{
	#region IMelvirenStorageEx
	/// <summary>
	///   <para>Represents storage (or folder).</para>
	/// </summary>
	[Guid("35e4ab0c-e78e-4e0e-85b4-64109bddf85e")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IMelvirenStorageEx
	{
		/// <summary>
		///   <para>Ensures that any changes made to this storage object are reflected in
		///   its parent storage.</para>
		/// </summary>
		/// <param name="option">
		///   <para>Specify <c>STGCR_UNION_TO_HEAD</c>.</para>
		/// </param>
		void Commit([In]uint option);

		/// <summary>
		///   <para>Creates and opens a new storage object nested within this storage.</para>
		/// </summary>
		/// <param name="name">
		///   <para>Name of storage</para>
		/// </param>
		/// <param name="option">
		///   <para>Specify <c>STGAP_CREATE</c>.</para>
		/// </param>
		/// <param name="stg">
		///   <para>Created storage in an object</para>
		/// </param>
		void CreateStorage([In, MarshalAs(UnmanagedType.BStr)]string name, [In]int option,
			[MarshalAs(UnmanagedType.Interface)] out IMelvirenStorageEx stg);

		/// <summary>
		///   <para>Creates and opens a new stream object with the specified name contained in
		///   this storage object. The specified stream cannot be root, it can only be created a
		///   child of the containing storage.
		///   </para>
		/// </summary>
		/// <param name="name">
		///   <para>Name of stream</para>
		/// </param>
		/// <param name="option">
		///   <para>Specify <c>STGAP_CREATE</c>.</para>
		/// </param>
		/// <param name="strm">
		///   <para>The created stream in an object, can be queried for the Melviren Stream
		///   interface or the Melviren TimeSeries interface.</para>
		/// </param>
		void CreateStream([In, MarshalAs(UnmanagedType.BStr)]string name, [In]int option,
			[MarshalAs(UnmanagedType.Interface)] out AStream strm);

		/// <summary>
		///   <para>Creates and opens a new stream object with the specified name contained in
		///   this storage object. The specified stream cannot be root, it can only be created a
		///   child of the containing storage.
		///   </para>
		/// </summary>
		/// <param name="name">
		///   <para>Name of stream</para>
		/// </param>
		/// <param name="option">
		///   <para>Specify <c>STGAP_CREATE</c>.</para>
		/// </param>
		/// <param name="strm">
		///   <para>The created stream in an object, can be queried for the Melviren Stream
		///   interface or the Melviren TimeSeries interface.</para>
		/// </param>
		void CreateStream([In, MarshalAs(UnmanagedType.BStr)]string name, [In]int option,
			[In] ANSSTGCHUNK chunkSize, [MarshalAs(UnmanagedType.Interface)] out AStream strm);

		/// <summary>
		///   <para>Opens an existing sub-storage object in this storage.</para>
		/// </summary>
		/// <param name="name">
		///   <para>Name of storage (slashes can be used to indicate the storages
		///   hierarchically)</para>
		/// </param>
		/// <param name="option">
		///   <para>Specify <c>STGAP_CREATE</c>.</para>
		/// </param>
		/// <param name="stg">
		///   <para>The opened storage in an object</para>
		/// </param>
		void OpenStorage([In, MarshalAs(UnmanagedType.BStr)]string name, [In]int option,
			[MarshalAs(UnmanagedType.Interface)] out IMelvirenStorageEx stg);

		/// <summary>
		///   <para>Opens an existing stream object for reading or writing (or for simple
		///   reading).</para>
		/// </summary>
		/// <param name="name">
		///   <para>Name of stream (slashes can be used to indicate the streams and storages
		///   hierarchically)</para>
		/// </param>
		/// <param name="option">
		///   <para>Specify <c>STGAP_OPEN</c> or <c>STGAP_OPEN_READ_ONLY</c></para>
		/// </param>
		/// <param name="strm">
		///   <para>The opened stream in an object, can be queried for the Melviren Stream interface or the Melviren TimeSeries interface.</para>
		/// </param>
		void OpenStream([In, MarshalAs(UnmanagedType.BStr)]string name, [In]int option,
			[MarshalAs(UnmanagedType.Interface)] out AStream strm);

		/// <summary>
		///   <para>Renames an element (storage or stream) within this storage object.</para>
		/// </summary>
		/// <param name="oldName">
		///   <para>Name of an element to rename (slashes can be used to indicate the streams
		///   and storages hierarchically)</para>
		/// </param>
		/// <param name="newName">
		///   <para>New name</para>
		/// </param>
		void RenameElement([In, MarshalAs(UnmanagedType.BStr)]string oldName,
			[In, MarshalAs(UnmanagedType.BStr)]string newName);

		/// <summary>
		///   <para>Removes the specified storage or stream from this storage object.</para>
		/// </summary>
		/// <param name="name">
		///   <para>Name of an element to destroy (slashes can be used to indicate the streams
		///   and storages hierarchically)</para>
		/// </param>
		void DestroyElement([In, MarshalAs(UnmanagedType.BStr)]string name);

		/// <summary>
		///   <para>Moves the specified storage or stream from this storage object to the
		///   specified destination storage.</para>
		/// </summary>
		/// <param name="name">
		///   <para>Name of an element to move (slashes can be used to indicate the streams
		///   and storages hierarchically)</para>
		/// </param>
		/// <param name="des">
		///   <para>Destination storage</para>
		/// </param>
		/// <param name="newName">
		///   <para>New name in the destination storage for moved element (slashes can be used
		///   to indicate the streams and storages hierarchically)
		///   </para>
		/// </param>
		/// <param name="option">
		///   <para>Specify <c>STGMT_SMART_COPY</c>.</para>
		/// </param>
		void MoveElementTo([In, MarshalAs(UnmanagedType.BStr)]string name, [In, MarshalAs(UnmanagedType.Interface)]IMelvirenStorageEx des,
			[In, MarshalAs(UnmanagedType.BStr)]string newName, [In]uint option);

		/// <summary>
		///   <para>Copies this storage to the specified destination storage.</para>
		/// </summary>
		/// <param name="des">
		///   <para>Destination storage</para>
		/// </param>
		void CopyTo([In, MarshalAs(UnmanagedType.Interface)]IMelvirenStorageEx des);

		/// <summary>
		///   <para>Retrieves information about this storage.</para>
		/// </summary>
		/// <param name="statStg">
		///   <para>Storage information</para>
		/// </param>
		/// <param name="option">
		///   <para>Specify <c>STATFLAG_DEFAULT</c>.</para>
		/// </param>
		void Stat(out Melviren.ComponentSystem.Interop.ANSSTATSTG statStg, [In]uint option);

		/// <summary>
		///   <para>Creates an enumerator object which can be used to enumerate the storages
		///   and streams contained in this storage.</para>
		///   <para>Below is a example in C#:
		///   using Melviren.ComponentSystem; // for IEnumerableCpp interface
		///   IMelvirenStorageEx stg = ... // get an instance of IMelvirenStorageEx;
		///   IEnumerableCpp names;
		///   stg.EnumElementNames((uint)ENUMSTAT.ENUMELM_ALL, out names);
		///   while(true) {
		///     var o = names.Next();
		///     if(o==null) break;
		///     Console.WriteLine(o as string); // conversion is needed to be string.
		///   }
		///   </para>
		/// </summary>
		/// <param name="type">
		///   <para>Enumerated types, see <c>ENUMSTAT</c></para>
		/// </param>
		/// <param name="names">
		///   <para>Enumerated IEnumerableCpp instance, which can be enumerated via
		///   IEnumerableCpp.Next() method. Each enumerated name can be converted into String,
		///   since each item is stored as a BSTR.</para>
		/// </param>
		void EnumElementNames([In]uint type,
			[MarshalAs(UnmanagedType.Interface)]out Melviren.ComponentSystem.IEnumerableCpp names);
	}
	#endregion
}
