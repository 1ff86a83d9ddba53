/*
 * Wraps a COM object that holds one key and value pair, with the key carried as a BSTR and the
 * value as a COM VARIANT. Both are read and written through calls that the runtime forwards to the
 * COM object created from the class Guid.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsCoreObjects
{


	/// <summary>
	/// _AnsBSTRVARIANTPairClass
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("8d80aa18-409d-48da-9386-f10d8d9b903e")]
	[ComImport]
	public class _AnsBSTRVARIANTPairClass : IAnsBSTRVARIANTPair
	{

		[DispId(1)]
		public virtual extern string  Key
		{
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [DispId(1)]
			[param: In, MarshalAs (UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// MarshalAs Struct on an object parameter converts the .NET object to a COM VARIANT on
		/// each set and back again on each get.
		/// </summary>
		[DispId(2)]
		public virtual extern object  Value
		{
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [DispId(2)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [DispId(2)]
			[param: In, MarshalAs (UnmanagedType.Struct)]
			set;
		}
	}
}
