using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Melmedex.Common.Interop.ProximityDetection
{
[ComImport,Guid("9424aa25-11e2-4620-8610-1dcbb950d4b5"),ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
public class _ProximityPairClass : IProximityPair
{
	/// <summary>
	/// Strings cross as BSTRs: the setter's value is converted into a BSTR for the call, and the
	/// getter's returned BSTR is turned into a managed string.
	/// </summary>
	[DispId(1)]
	public virtual extern string Name
	{
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(1)][return:MarshalAs(UnmanagedType.BStr)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(1)][param:In,MarshalAs(UnmanagedType.BStr)]
		set;
	}
	
	[DispId(2)]
	public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl SourceReferenceIdList
	{
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(2)][return:MarshalAs(UnmanagedType.Interface)]
		get;
	}
	
	[DispId(3)]
	public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl TargetReferenceIdList
	{
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(3)][return:MarshalAs(UnmanagedType.Interface)]
		get;
	}
	
	[DispId(4)]
	public virtual extern double Distance
	{
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(4)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(4)][param:In]
		set;
	}
	
	[DispId(5)]
	public virtual extern uint SourcePartId
	{
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(5)]
		get;
	}
	
	[DispId(6)]
	public virtual extern uint TargetPartId
	{
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(6)]
		get;
	}
	
	/// <summary>
	/// Takes a part id, a reference id and a reference type, so it is a method rather than a
	/// property. iRefType is optional, and C# callers that leave it out send 0.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(7)]
	public virtual extern void set_SourceReferenceId ([In] uint iPartId, [In] uint iRefId, [In] int iRefType = 0) ;
	
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(8)]
	public virtual extern void set_TargetReferenceId ([In] uint iPartId, [In] uint iRefId, [In] int iRefType = 0) ;
	
	[DispId(9)]
	public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl SourcePartIdList
	{
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(9)][return:MarshalAs(UnmanagedType.Interface)]
		get;
	}
	
	[DispId(10)]
	public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl TargetPartIdList
	{
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(10)][return:MarshalAs(UnmanagedType.Interface)]
		get;
	}
	
	/// <summary>
	/// Despite the get_ prefix this is a method, because it needs the reference id as an argument.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(11)]
	public virtual extern int get_ReferenceType ([In] uint iRefId) ;
	
	/// <summary>
	/// Together with get_SourceReferenceIdByIndex, this reads source ids one by one as plain uints
	/// with no collection object involved. TargetReferencesCount and get_TargetReferenceIdByIndex
	/// do the same for the target side.
	/// </summary>
	[DispId(12)]
	public virtual extern uint SourceReferencesCount
	{
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(12)]
		get;
	}
	
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(13)]
	public virtual extern uint get_SourceReferenceIdByIndex ([In] uint index) ;
	
	[DispId(14)]
	public virtual extern uint TargetReferencesCount
	{
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(14)]
		get;
	}
	
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(15)]
	public virtual extern uint get_TargetReferenceIdByIndex ([In] uint index) ;
}
}
