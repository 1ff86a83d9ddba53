/*
 * Declares a COM interface for a script object: its text, property-provider text, execution scope
 * name and two bool states are each read and written in get/set pairs. Getters fill a ref
 * argument, setters take the new value, and the members must keep their declared order to match
 * the native vtable.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
	[ComImport()]
	[Guid("457aaa36-0292-42fe-8fb8-cc9e68a6f4c8")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]	
	public interface IDSPythonCode
	{
		#region "Methods, events and properties of IDSPythonCodeDisp"
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getText(
			[MarshalAs(UnmanagedType.BStr)]
			ref string pHiddentText);

		/// <summary>
		/// The string setters pass a BSTR that the marshaler builds for the call and frees
		/// afterwards, so the native object gets its own copy of the text.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void setText(
			[MarshalAs(UnmanagedType.BStr)]
            	string text);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getPropertyProviderText(
			[MarshalAs(UnmanagedType.BStr)]
			ref string pPropTet);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setPropertyProviderText(
			[MarshalAs(UnmanagedType.BStr)]
            	string propText);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getScriptExecutionScope(
			[MarshalAs(UnmanagedType.BStr)]
			ref string pScopeName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setScriptExecutionScope(
			[MarshalAs(UnmanagedType.BStr)]
            	string scopeName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getConnected(
			ref bool pRegistered);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setConnected(
			bool registered);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getIsEventBased(
			ref bool pIsEventBased);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setIsEventBased(
			bool isEventBased);
		#endregion
	}
}
