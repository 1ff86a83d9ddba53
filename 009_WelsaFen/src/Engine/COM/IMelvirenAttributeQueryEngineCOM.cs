using System;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.MelvirenCoreObjects;
using Melmedex.Common.Interop.MelmedexBRep;
using WelsaFen.ReferenceManager.COM;
using Melviren.ComponentSystem.Interop;

namespace WelsaFen.Engine.COM {
	/// <summary>
	/// An interface to query attribute referenced by the attribute reference
	/// </summary>
	[ComImport(), Guid("b179fc40-71e5-4943-9211-2478125f4749"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IMelvirenAttributeQueryEngineCOM {

	  /// <summary>
		/// Gets the name of the attribute from the attribute reference of the attribute 
		/// </summary>
		/// <param name="attrReference">The attribute reference of the attibute whose name we want to retrieve</param>
		/// <returns>Name of the attribute</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetName([In, MarshalAs(UnmanagedType.Interface)] IMelvirenAttributeReferenceCOM attrReference);

		/// <summary>
		/// Gets the attribute value from the attribute reference of the attribute 
		/// </summary>
		/// <param name="attrReference">The attribute reference of the attibute whose value we want to retrieve</param>
		/// <returns>Value of the attribute</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetValue([In, MarshalAs(UnmanagedType.Interface)] IMelvirenAttributeReferenceCOM attrReference);
	}
}
