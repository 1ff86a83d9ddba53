namespace Melmedex.Common.Interop.WBPostServer
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using Melmedex.Common.Interop.WBUnitTypes;
	
	/// <summary>
	/// Auto-generated class providing implementation C# of the WBPostSubdomain COM server class.
	/// </summary>
	[ComImport]
	[TypeLibType(((short)(2)))]
	[Guid("E687920A-EA03-43EA-AFCB-1A60D303D99F")]
	[ClassInterface(ClassInterfaceType.None)]
	public class _WBPostSubdomainClass : IWBPostSubdomain
	{
		/// <summary>
		/// Auto-generated property for the WBPostSubdomain COM class.
		/// </summary>
		[DispId(((int)(1)))]
		public virtual extern IWBPostSubdomainMesh Mesh
		{
			// Read-only: the mesh view comes from the server as an interface pointer and cannot be
			// replaced through this class.
			[DispId(((int)(1)))]
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Auto-generated property for the WBPostSubdomain COM class.
		/// </summary>
		[DispId(((int)(2)))]
		public virtual extern IWBPostSubdomainGeometry Geometry
		{
			// Id 2 must stay distinct from Mesh's id 1 so that late-bound callers reach the right
			// view.
			[DispId(((int)(2)))]
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
