/*
 * Exposes another creatable COM class whose single member, an integer property, is forwarded
 * through IDSModalSettingsAuto. Constructing it creates the unmanaged object registered under the
 * Guid below.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
	[global::System.Runtime.InteropServices.Guid("1752fdbb-b770-460f-9d2f-3c3d853f9181")]
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	public class _DSModalSettingsAutoClass : IDSModalSettingsAuto
	{
		/// <summary>
		/// DispId 21 must match the id in IDSModalSettingsAuto. The value travels as a 32-bit int
		/// in both directions, and this class adds no range check.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(21)]
		public extern virtual int NumberOfModesToExtract
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(21)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(21)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}
	}
}
