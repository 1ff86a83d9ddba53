using System;
using System.Runtime.InteropServices;
using HRESULT = System.Int32; // this is convenience; may be different from AfxResult.HRESULT

namespace Melviren.StructuredStorage
{
	#region IH5Object
	/// <summary>
	///   <para>IH5Object is a new interface that can be implemented by IMelvirenDataObject in
	///   this release and future releases.</para>
	/// </summary>
	[Guid("b79fb076-48bb-4ceb-a7cf-f42df5540e82")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IH5Object
	{
		/// <summary>
		///   <para>Gets the HDF5's H5Id associated with this storage object</para>
		/// </summary>
		/// <param name="id">
		///   <para>HDF5's H5Id</para>
		/// </param>
		void GetH5Id([Out] out Int64 id);
	}
	#endregion

	#region IStgAttrCpp
	/// <summary>
	///   <para>IStgAttrCpp provides similar APIs to IMelvirenStorage interface. The difference
	///   is that it can be used in C++ (both managed and native) directly without casting
	///   since it does not require any management layer. This interface is defined in C#,
	///   but since it is interop-visible via COM, it can be implemented via C++
	///   applications.</para>
	/// </summary>
	[Guid("d6509b7b-bcc3-4db6-91f6-e2d10957bc18")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IStgAttrCpp
	{
		/// <summary>
		///   <para>Gets the name of an attribute.</para>
		/// </summary>
		/// <returns>
		///   <para>Name of an attribute</para>
		/// </returns>
		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		string GetName();

		/// <summary>
		///   <para>Gets the datatype of an attribute.</para>
		/// </summary>
		/// <returns>
		///   <para>Attribute datatype</para>
		/// </returns>
		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		IStgDatatypeCpp GetDatatype();

		/// <summary>
		///   <para>Gets the rank of an attribute.</para>
		/// </summary>
		/// <returns>
		///   <para>rank</para>
		/// </returns>
		ushort GetRank();

		/// <summary>
		///   <para>Gets the dimensions of an attribute.</para>
		/// </summary>
		/// <returns>
		///   <para>Pointer to an array containing the values of current dimensions</para>
		/// </returns>
		IntPtr GetDimensions();

		/// <summary>
		///   <para>Reads the attribute from the file.</para>
		/// </summary>
		/// <param name="buffer">
		///   <para>Pointer to buffer in which data should be saved</para>
		/// </param>
		void Read([In]IntPtr buffer);

		/// <summary>
		///   <para>Write the attribute to the file.</para>
		/// </summary>
		/// <param name="buffer">
		///   <para>Pointer to data</para>
		/// </param>
		void Write([In]IntPtr buffer);

		/// <summary>
		///   <para>Closes an opened attribute.</para>
		/// </summary>
		void Close();
	}
	#endregion

	#region IStgAttributeListCpp
	/// <summary>
	///   <para>IStgAttributeListCpp provides similar APIs to IMelvirenStorage interface. The difference
	///   is that it can be used in C++ (both managed and native) directly without casting
	///   since it does not require any management layer. This interface is defined in C#,
	///   but since it is interop-visible via COM, it can be implemented via C++
	///   applications.</para>
	/// </summary>
	[Guid("f963290a-fcb2-4cb2-950d-869f22dcbbb9")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IStgAttributeListCpp
	{
		/// <summary>
		///   <para>Gets the length of a list.</para>
		/// </summary>
		uint Length { get; }

		/// <summary>
		///   <para>Gets a element in a list.</para>
		/// </summary>
		/// <param name="index">
		///   <para>Index of a list</para>
		/// </param>
		/// <returns>
		///   <para>Attribute in a list</para>
		/// </returns>
		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		IStgAttrCpp GetItem([In] uint index);
	}
	#endregion

	#region IStgAttributesCpp
	/// <summary>
	///   <para>IStgAttributesCpp provides APIs for attributes.</para>
	/// </summary>
	[Guid("5708aea3-074e-4acc-97df-f48b76a40ec9")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IStgAttributesCpp
	{
		/// <summary>
		///   <para>Adds an attribute.</para>
		/// </summary>
		/// <param name="name">
		///   <para>Name of an attribute</para>
		/// </param>
		/// <param name="type">
		///   <para>Datatype of an attribute</para>
		/// </param>
		/// <param name="rank">
		///   <para>Rank of an array, 0 for single value</para>
		/// </param>
		/// <param name="dims">
		///   <para>Pointer to an array containing the values of dimensions, 0 for single value</para>
		/// </param>
		/// <returns>
		///   <para>Pointer to an attribute in a generated point</para>
		/// </returns>
		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		IStgAttrCpp AddAttribute([In, MarshalAs(UnmanagedType.BStr)] string name,
			[In, MarshalAs(UnmanagedType.Interface)] IStgDatatypeCpp type,
			[In]ushort rank, IntPtr dims);

		/// <summary>
		///   <para>Gets a attribute.</para>
		/// </summary>
		/// <param name="name">
		///   <para>Name of an attribute</para>
		/// </param>
		/// <returns>
		///   <para>Pointer to an attribute</para>
		/// </returns>
		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		IStgAttrCpp GetAttribute([In, MarshalAs(UnmanagedType.BStr)] string name);

		/// <summary>
		/// Hidden from IntelliSense, but it still takes its place in the vtable. Removing or moving
		/// it would shift every later method slot, including GetAttributeList.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		void EnumAttributes();

		/// <summary>
		///   <para>Gets a list of attributes.</para>
		/// </summary>
		/// <returns>
		///   <para>Pointer to a list containing attributes</para>
		/// </returns>
		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		IStgAttributeListCpp GetAttributeList();
	}
	#endregion

	#region IStgDatasetCpp
	/// <summary>
	///   <para>IStgDatasetCpp provides similar APIs to IMelvirenStorage interface. The
	///   difference is that it can be used in C++ (both managed and native) directly
	///   without casting since it does not require any management layer. This interface
	///   is defined in C#, but since it is interop-visible via COM, it can be implemented
	///   via C++ applications.</para>
	/// </summary>
	[Guid("f1449b4e-d1ff-4514-b3b8-5a2a6c64ad3c")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IStgDatasetCpp
	{
		/// <summary>
		///   <para>Gets the datatype of a dataset.</para>
		/// </summary>
		/// <returns>
		///   <para>Dataset datatype</para>
		/// </returns>
		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		IStgDatatypeCpp GetDatatype();

		/// <summary>
		///   <para>Gets the rank of a dataset.</para>
		/// </summary>
		/// <returns>
		///   <para>rank</para>
		/// </returns>
		ushort GetRank();

		/// <summary>
		///   <para>Gets the dimensions of a dataset.</para>
		/// </summary>
		/// <returns>
		///   <para>Pointer to an array containing the values of current dimensions</para>
		/// </returns>
		IntPtr GetDimensions();

		/// <summary>
		///   <para>Extends a chunked dataset to the sizes specified.</para>
		/// </summary>
		/// <param name="dims">
		///   <para>Pointer to an array containing the values of new dimensions</para>
		/// </param>
		void Extend(IntPtr dims);

		/// <summary>
		///   <para>Gets the number of element in a dataset.</para>
		/// </summary>
		/// <returns>
		///   <para>Number of elements</para>
		/// </returns>
		ulong GetSize();

		/// <summary>
		///   <para>Resets the selection region to exclude all elements in the dataset.</para>
		/// </summary>
		void SelectNone();

		/// <summary>
		///   <para>Selects the entire extent of the dataspace.</para>
		/// </summary>
		void SelectAll();

		/// <summary>
		///   <para>Starting with the current selection, applies an operator to the hyperslab
		///   given.</para>
		/// </summary>
		/// <param name="op">
		///   <para>Selection operator</para>
		/// </param>
		/// <param name="start">
		///   <para>Pointer to an array containing the coordinates of hyperslab start</para>
		/// </param>
		/// <param name="block">
		///   <para>Pointer to an array containing the block sizes of hyperslab</para>
		/// </param>
		/// <param name="stride">
		///   <para>Pointer to an array containing the strides sizes of hyperslab</para>
		/// </param>
		/// <param name="count">
		///   <para>Pointer to an array containing the block counts of hyperslab</para>
		/// </param>
		void Select([In] _ANSSTGSL op, IntPtr start, IntPtr block, IntPtr stride, IntPtr count);

		/// <summary>
		///   <para>Gets the number of elements in the current selection.</para>
		/// </summary>
		/// <returns>
		///   <para>Number of elements in the current selection</para>
		/// </returns>
		ulong GetSelectionSize();

		/// <summary>
		///   <para>Reads the dataset from the file.</para>
		/// </summary>
		/// <param name="buffer">
		///   <para>Pointer to buffer in which data should be saved</para>
		/// </param>
		void Read([In]IntPtr buffer);

		/// <summary>
		///   <para>Writes the dataset to the file.</para>
		/// </summary>
		/// <param name="buffer">
		///   <para>Pointer to data</para>
		/// </param>
		void Write([In]IntPtr buffer);

		/// <summary>
		///   <para>Moves a dataset to another location in the file.</para>
		/// </summary>
		/// <param name="des">
		///   <para>Destination location storage to which this dataset will move</para>
		/// </param>
		void MoveTo([In, MarshalAs(UnmanagedType.Interface)] IStgGroupCpp des);

		/// <summary>
		///   <para>Gets the offset of a dataset from the beginning of the file.</para>
		/// </summary>
		/// <returns>
		///   <para>Dataset offset</para>
		/// </returns>
		ulong GetAddress();

		/// <summary>
		///   <para>Closes an opened dataset.</para>
		/// </summary>
		void Close();

		/// <summary>
		///   <para>Reclaims variable length memory by calling HDF5's H5Dvlen_reclaim
		///   function.</para>
		///   <para>This method will reclaim all variable length memory identified by the
		///   provided buffer and this dataset's datatype (which must have variable length
		///   components). This method traverses the datatype and the selection in the same order
		///   as the read or write that filled the buffer, recursively free nested vlen memory
		///   allocations in the correct order.</para>
		///   <para>The reclaim method can safely be called on a partially filled memory
		///   buffer, as long as any unused buffer locations are initialized to all zeros (which
		///   is the default value for HDF5 dynamic memory allocation).</para>
		/// </summary>
		/// <param name="buffer">
		///   <para>Pointer to a buffer containing variable length memory to reclaim</para>
		/// </param>
		void Reclaim([In]IntPtr buffer);
	}
	#endregion

	#region IStgDatasetListCpp
	/// <summary>
	///   <para>IStgDatasetListCpp provides similar APIs to IMelvirenStorage interface. The
	///   difference is that it can be used in C++ (both managed and native) directly
	///   without casting since it does not require any management layer. This interface
	///   is defined in C#, but since it is interop-visible via COM, it can be implemented
	///   via C++ applications.</para>
	/// </summary>
	[Guid("597b58bd-f9f6-4150-94c6-b986feb348b8")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IStgDatasetListCpp
	{
		/// <summary>
		///   <para>Gets the length of a list.</para>
		/// </summary>
		uint Length { get; }

		/// <summary>
		///   <para>Gets a element in a list.</para>
		/// </summary>
		/// <param name="index">
		///   <para>Index of a list</para>
		/// </param>
		/// <returns>
		///   <para>Dataset in a list</para>
		/// </returns>
		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		IStgDatasetCpp GetItem([In] uint index);
	}
	#endregion

	#region IStgDatatypeCpp
	/// <summary>
	///   <para>IStgDatatypeCpp provides similar APIs to IMelvirenStorage interface. The
	///   difference is that it can be used in C++ (both managed and native) directly
	///   without casting since it does not require any management layer. This interface
	///   is defined in C#, but since it is interop-visible via COM, it can be implemented
	///   via C++ applications.</para>
	/// </summary>
	[Guid("cdd50991-ec0c-4b45-9791-4a5fd693fe3b")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IStgDatatypeCpp
	{
		/// <summary>
		///   <para>Defines dataset's datatype class. Use this form to
		///   explicitly define a specific type.</para>
		/// </summary>
		/// <param name="dt">
		///   <para>Datatype</para>
		/// </param>
		void SetTypeClass([In] _ANSSTGDT dt);

		/// <summary>
		///   <para>Determines the class of the dataset's datatype. Use this
		///   form to check the type of a dataset.</para>
		/// </summary>
		/// <param name="dt">
		///   <para>Datatype</para>
		/// </param>
		/// <returns>
		///   <para>Specific class of the datatype or STGDT_ERROR on failure</para>
		/// </returns>
		int GetTypeClass(out _ANSSTGDT dt);

		/// <summary>
		///   <para>Defines dataset's datatype by defining array class. Types defined
		///   in array should be defined according to STGDTT enumerator.</para>
		/// </summary>
		/// <param name="dt">
		///   <para>Datatype</para>
		/// </param>
		void SetArrayTypeClass([In] _ANSSTGDT dt);

		/// <summary>
		///   <para>Gets the datatype of elements in array datatypes.</para>
		/// </summary>
		/// <returns>
		///   <para>Class of the datatype or STGDT_ERROR on failure</para>
		/// </returns>
		_ANSSTGDT GetArrayTypeClass();

		/// <summary>
		///   <para>Defines the dimensionality of array.</para>
		/// </summary>
		/// <param name="rank">
		///   <para>Rank of the array datatype</para>
		/// </param>
		/// <param name="dims">
		///   <para>Pointer to an array containing the values of dimensions</para>
		/// </param>
		void SetArrayTypeDim([In]ushort rank, IntPtr dims);

		/// <summary>
		///   <para>Gets the dimensions of an array datatype object.</para>
		/// </summary>
		/// <param name="rank">
		///   <para>Rank of the array datatype</para>
		/// </param>
		/// <returns>
		///   <para>Pointer to an array containing the values of dimensions</para>
		/// </returns>
		IntPtr GetArrayTypeDim(out ushort rank);

		/// <summary>
		///   <para>Sets the datatype to be STGDT_STRING and type of this is null-terminated
		///   string.</para>
		/// </summary>
		/// <param name="sStr">
		///   <para>String metadata.</para>
		/// </param>
		/// <param name="cStr">
		///   <para>Buffer containing a string.</para>
		/// </param>
		void SetStringToStorageA([In] ref _ANSSTGST sStr, [In] ref sbyte cStr);

		/// <summary>
		///   <para>Sets the datatype to be STGDT_STRING and type of this is null-terminated
		///   string.</para>
		/// </summary>
		/// <param name="sStr">
		///   <para>String metadata.</para>
		/// </param>
		/// <param name="wStr">
		///   <para>Buffer containing a string.</para>
		/// </param>
		void SetStringToStorageW([In] ref _ANSSTGST sStr, [In] ref UInt16 wStr);

		/// <summary>
		/// Hidden from IntelliSense but kept, so that the vtable order of the methods after it
		/// stays fixed. The caller supplies cStr as a raw buffer, so the buffer must be large
		/// enough for the length recorded in sStr.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		void GetStringFromStorageA([In] ref _ANSSTGST sStr, IntPtr cStr);

		/// <summary>
		/// Same as the narrow-string form, but the buffer holds UTF-16 code units. Keep it in place
		/// to preserve the vtable order of SetBaseTypeClass and the methods after it.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		void GetStringFromStorageW([In] ref _ANSSTGST sStr, IntPtr wStr);

		/// <summary>
		///   <para>Defines the datatype to be STGDT_COMP which consists of STGDT_INT32,
		///   STGDT_INT64, STGDT_FLOAT, STGDT_DOUBLE, STGDT_U_INT, STGDT_STRING. A name
		///   should be set before a base type defined (without STGDT_COMP).</para>
		/// </summary>
		/// <param name="dt"> Datatype. </param>
		void SetBaseTypeClass([In] _ANSSTGDT dt);

		/// <summary>
		///   <para>Checks the datatype of a base type.</para>
		/// </summary>
		/// <returns>
		///   <para>Class of the datatype or STGDT_ERROR on failure</para>
		/// </returns>
		_ANSSTGDT GetBaseTypeClass();

		/// <summary>
		///   <para>Customizes the size of the datatype.</para>
		/// </summary>
		/// <param name="size">
		///   <para>Size of a datatype</para>
		/// </param>
		void SetSize(ulong size);

		/// <summary>
		///   <para>Checks the size of a datatype.</para>
		/// </summary>
		/// <returns>
		///   <para>Datatype size in bytes</para>
		/// </returns>
		ulong GetSize();

		/// <summary>
		///   <para>Closes an opened datatype.</para>
		/// </summary>
		void Close();
	}
	#endregion
}
