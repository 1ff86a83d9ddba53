#pragma warning disable 1591

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Melmedex.Common.Interop;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjects
{
	/// <summary>
	///The generated interface wrapper for the interface IDSConstructionPoint.
	///</summary>
	[Guid("62546CA2-7E4B-4CBF-9412-2235869D4690") ]
	[ComImport]
	[InterfaceType( ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSConstructionPoint
	{

        /// <summary>
		/// Generated access wrapper for method getName.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getName(  [MarshalAs( UnmanagedType.BStr)] ref string pVal);
        /// <summary>
		/// Generated access wrapper for method setName.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void setName(  [MarshalAs( UnmanagedType.BStr)] String newVal);
        /// <summary>
		/// Generated access wrapper for method getSystem.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getSystem(  ref int pVal);
        /// <summary>
		/// Generated access wrapper for method setSystem.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void setSystem(  int newVal);
        /// <summary>
		/// Generated access wrapper for method isSuppressed.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void isSuppressed(  ref SByte pbIsSuppressed);
    }
 }
