using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Melmedex.Common.Interop.ProximityDetection
{
[ComImport,Guid("9fb9e9ad-e431-419e-b39d-ebc6693982e9"),ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
public class _ProximityPairCollClass : IProximityPairColl
{
	public virtual extern uint Count
	{
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime)]
		get;
	}
	
	/// <summary>
	/// Declared as an indexer, so callers write coll[i]. The item comes back as an IProximityPair
	/// interface.
	/// </summary>
	public virtual extern IProximityPair this[[In] uint lNum]
	{
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime)][return:MarshalAs(UnmanagedType.Interface)]
		get;
	}
	
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime)]
	public virtual extern void Add ([In,MarshalAs(UnmanagedType.Interface)] IProximityPair dNewVal) ;
	
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime)][return:MarshalAs(UnmanagedType.Interface)]
	public virtual extern IProximityPair Find ([In,MarshalAs(UnmanagedType.BStr)] string bsSelName) ;
}
}
