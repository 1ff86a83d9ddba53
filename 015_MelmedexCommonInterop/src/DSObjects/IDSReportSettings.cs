/*
 * Declares a one-method COM interface that passes a BSTR of environment ids for the last report to
 * the native settings object; its GUID and single vtable slot must match the native definition.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
	[ComImport()]
	[Guid("544c55be-fa7d-44f7-8101-72ce8f967504")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]	
	public interface IDSReportSettings
	{
		#region "Methods, events and properties of IDSReportSettingsDisp"
		[MethodImpl(MethodImplOptions.InternalCall)]
		void setAllEnvIdsForLastReport(
			[MarshalAs(UnmanagedType.BStr)]
            	string pVal);
		#endregion
	}
}
