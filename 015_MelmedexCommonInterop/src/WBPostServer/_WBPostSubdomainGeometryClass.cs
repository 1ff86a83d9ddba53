namespace Melmedex.Common.Interop.WBPostServer
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using Melmedex.Common.Interop.WBUnitTypes;
	
	/// <summary>
	/// Auto-generated class providing implementation C# of the WBPostSubdomainGeometry COM server class.
	/// </summary>
	[ComImport]
	[TypeLibType(((short)(2)))]
	[Guid("227183F8-503E-4430-ADC1-F1EEF14D4B94")]
	[ClassInterface(ClassInterfaceType.None)]
	public class _WBPostSubdomainGeometryClass : IWBPostSubdomainGeometry, IWBPostSubdomainData
	{
		/// <summary>
		/// Auto-generated property for the WBPostSubdomainData COM class.
		/// </summary>
		public virtual extern int ID
		{
			// These IWBPostSubdomainData members have no DispId and no setter, so ID and Name can
			// only be read from managed code.
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Auto-generated property for the WBPostSubdomainData COM class.
		/// </summary>
		public virtual extern string Name
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Auto-generated property for the WBPostSubdomainData COM class.
		/// </summary>
		public virtual extern object Internals
		{
			// Marshalled as IUnknown and typed as object, so callers must cast or query for a
			// specific interface before using it.
			[return: MarshalAs(UnmanagedType.IUnknown)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
