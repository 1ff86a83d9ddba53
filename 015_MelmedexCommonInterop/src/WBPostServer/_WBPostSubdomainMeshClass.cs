namespace Melmedex.Common.Interop.WBPostServer
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using Melmedex.Common.Interop.WBUnitTypes;
	
	/// <summary>
	/// Auto-generated class providing implementation C# of the WBPostSubdomainMesh COM server class.
	/// </summary>
	[ComImport]
	[TypeLibType(((short)(2)))]
	[Guid("3B8DB058-2CBC-4990-A3CE-5E79A64193CB")]
	[ClassInterface(ClassInterfaceType.None)]
	public class _WBPostSubdomainMeshClass : IWBPostSubdomainMesh, IWBPostSubdomainData
	{
		/// <summary>
		/// Auto-generated property for the WBPostSubdomainData COM class.
		/// </summary>
		public virtual extern int ID
		{
			// ID and Name come from IWBPostSubdomainData, carry no DispId and have no setter, so
			// they are read-only on the managed side.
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
			// Arrives as a bare IUnknown typed as object, so it is usable only after a cast to a
			// concrete COM interface.
			[return: MarshalAs(UnmanagedType.IUnknown)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
