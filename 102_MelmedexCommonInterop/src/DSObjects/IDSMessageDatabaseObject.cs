/*
 * Declares a COM view for getting and replacing the message database of a native object and for
 * passing ids or a dispatch id into it. The database crosses as an IDispatch pointer both ways.
 */
namespace Melmedex.Common.Interop.DSObjects
{
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using Melmedex;
	[ComImport()]
	[Guid("779efc95-dcef-45a0-a9d5-7b0ca1afcfc3")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSMessageDatabaseObject
	{
		/// <summary>
		/// The argument is out only, so nothing is sent in; the caller receives a wrapper typed as
		/// object, or null for a null pointer.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void getMessageDatabase([Out,MarshalAs(UnmanagedType.IDispatch)]  out object ppMessageDatabase);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setMessageDatabase([In,MarshalAs(UnmanagedType.IDispatch)]  object pMessageDatabase);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void TransferLegacyErrors([In]  uint idAnswerSet);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void fireEvent([In]  int dispid);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void TransferLegacyErrorsForMeshControl([In]  uint idMeshControl);
	}
}
