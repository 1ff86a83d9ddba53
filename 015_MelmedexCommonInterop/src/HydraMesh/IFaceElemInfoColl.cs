/*
 * Declares a native COM collection of face-element info records keyed by 64-bit id. The hidden
 * members write a record through a raw address, while InfoAtIndex and InfoById return the record
 * marshaled as a struct.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Melmedex.Common.Interop.HydraMesh;

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
[Guid("7EEBC694-7929-4299-A0A6-49D9AEA17F09")]
public interface IFaceElemInfoColl : IBaseInfoColl
{
   #region Methods

   /// <summary>
   /// Without PreserveSig, a failing HRESULT is thrown as an exception and this return value is the
   /// native method's trailing out argument.
   /// </summary>
   [DispId(1)]
	ulong Count();

	[DispId(2)]
	void Remove(
		/* [In] */ ulong id);

	[DispId(3)]
	void Clear();

	[DispId(4)]
	void IterReset();

	[DispId(5)]
	void IterNext();

	[DispId(6)]
	void IsIterValid([Out] out int isValid);

	[DispId(7)]
	void IdList(
		/* [Out] */ [MarshalAs(UnmanagedType.Interface)] 
		out IAnsMINTColl idList);

   /// <summary>
   /// The nint is passed by value as a raw address that the callee writes through, so the caller
   /// must own valid memory at that address for the whole call.
   /// </summary>
   [DispId(10)]
	[EditorBrowsable(EditorBrowsableState.Never)]
   void InitInstance(
		/* [In]  */ ulong id,
		/* [Out] */ [Out] nint ppElementInfo);

	[DispId(11)]
	void Insert(
		/* [In]  */ ref FaceElementInfo pElementInfo);

	[DispId(12)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	void ItemById(
		/* [In]  */ ulong id,
		/* [Out] */ [Out] nint ppElementInfo);

	[DispId(13)]
	[EditorBrowsable(EditorBrowsableState.Never)]
   void CurrentItem(
		/* [Out] */ [Out] nint ppElementInfo);

	[DispId(14)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	void ItemAtIndex(
		/* [In]  */ ulong index,
		/* [Out] */ [Out] nint ppElementInfo);

	[DispId(15)]
   FaceElementInfo InfoAtIndex(
		/* [In]  */ ulong index);

	[DispId(16)]
   FaceElementInfo InfoById(
		/* [In]  */ ulong id);

	#endregion Methods

} // end interface IFaceElemInfoColl
