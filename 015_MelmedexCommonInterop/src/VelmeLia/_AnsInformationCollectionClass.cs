/*
 * Exposes a COM class to .NET: because of ComImport and the Guid, constructing it with new asks
 * COM to create the object registered under that CLSID. None of the extern members has a managed
 * body, so each call is forwarded to the COM object through the IAnsInformationCollection
 * interface. Items and other collections cross the boundary as COM interface pointers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.VelmeLia
{
	/// <summary>
	/// ComImport requires the class to have no managed implementation, so new members must also be
	/// extern and carry matching attributes.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("1208b826-a8f2-4b83-983f-a59a7166ba4c")]
	public class _AnsInformationCollectionClass : IAnsInformationCollection
	{
		/// <summary>
		/// Each dispatch id from 1 to 14 is used by exactly one member, and each property getter
		/// repeats its property's id.
		/// </summary>
		[DispId(1)]
		public virtual extern int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

	    /// <summary>
	    /// The returned pointer is wrapped in a runtime callable wrapper for IAnsInformation.
	    /// </summary>
	    [MethodImpl(MethodImplOptions.InternalCall)]
	    [DispId(2)]
	    [return: MarshalAs(UnmanagedType.Interface)]
	    public virtual extern IAnsInformation get_Item([In] int lNum);

	    [MethodImpl(MethodImplOptions.InternalCall)]
	    [DispId(3)]
	    public virtual extern void Add([In] [MarshalAs(UnmanagedType.Interface)] IAnsInformation piMesh);

	    [MethodImpl(MethodImplOptions.InternalCall)]
	    [DispId(4)]
	    public virtual extern void Remove([In] int lNum);

	    [MethodImpl(MethodImplOptions.InternalCall)]
	    [DispId(5)]
	    public virtual extern void Clear();

	    [MethodImpl(MethodImplOptions.InternalCall)]
	    [DispId(6)]
	    [return: MarshalAs(UnmanagedType.Interface)]
	    public virtual extern IAnsInformation Create();

	    /// <summary>
	    /// EditorBrowsable Never only hides Save and Resume from editor completion; they stay
	    /// callable.
	    /// </summary>
	    [MethodImpl(MethodImplOptions.InternalCall)]
	    [DispId(7)]
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    public virtual extern void Save();

	    [MethodImpl(MethodImplOptions.InternalCall)]
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    [DispId(8)]
	    public virtual extern void Resume();

	    [MethodImpl(MethodImplOptions.InternalCall)]
	    [DispId(9)]
	    public virtual extern void Copy([In] [MarshalAs(UnmanagedType.Interface)] IAnsInformationCollection piSource);

	    [MethodImpl(MethodImplOptions.InternalCall)]
	    [DispId(10)]
	    public virtual extern void Append([In] [MarshalAs(UnmanagedType.Interface)] IAnsInformationCollection piSource);

		[DispId(11)]
		public virtual extern uint CalculateMemoryUsage
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			get;
		}

	    [MethodImpl(MethodImplOptions.InternalCall)]
	    [DispId(12)]
	    public virtual extern void ClearByPart(int iPartId);

	    [MethodImpl(MethodImplOptions.InternalCall)]
	    [DispId(13)]
	    public virtual extern void Save2([In] [MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream piStream);

	    [DispId(14)]
	    [MethodImpl(MethodImplOptions.InternalCall)]
	    public virtual extern void Resume2([In] [MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream piStream);
	}
}
