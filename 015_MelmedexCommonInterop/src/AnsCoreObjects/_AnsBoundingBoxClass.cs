/*
 * Wraps a COM box described by two corner points, Min and Max. Each point is an IAnsXYZ interface
 * pointer that is read and set through calls forwarded to the COM object created from the class
 * Guid.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsCoreObjects
{


	/// <summary>
	/// _AnsBoundingBoxClass
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("830ae22a-94be-4d9d-9365-3327669ae448")]
	[ComImport]
	public class _AnsBoundingBoxClass : IAnsBoundingBox
	{

		[DispId(1)]
		public virtual extern IAnsXYZ  Min
		{
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [DispId(1)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [DispId(1)]
			[param: In, MarshalAs (UnmanagedType.Interface)]
			set;
		}

		/// <summary>
		/// Nothing here ties Max to Min, and each setter passes its point straight to the COM
		/// object.
		/// </summary>
		[DispId(2)]
		public virtual extern IAnsXYZ  Max
		{
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [DispId(2)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [DispId(2)]
			[param: In, MarshalAs (UnmanagedType.Interface)]
			set;
		}
	}
}
