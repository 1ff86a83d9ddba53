using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Melmedex.Common.Interop.ProximityDetection
{
[ComImport,Guid("4e003ba9-08f9-411b-b419-3b875b369788"),ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
public class _ProximityDetectionSettingsClass : IProximityDetectionSettings
{
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(1)]
	public virtual extern int GetPropertyValue ([In] int propertyMask) ;
	
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(2)]
	public virtual extern void SetPropertyValue ([In] int propertyMask, [In] int propertyValue) ;
	
	[DispId(3)]
	public virtual extern int SelfContact
	{
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(3)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(3)][param:In]
		set;
	}
	
	[DispId(4)]
	public virtual extern _eProximityGrouping EntityGrouping
	{
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(4)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(4)][param:In]
		set;
	}
	
	[DispId(5)]
	public virtual extern int ShellThickness
	{
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(5)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(5)][param:In]
		set;
	}
	
	/// <summary>
	/// The getter's interface pointer comes back wrapped in a runtime-callable wrapper. The setter
	/// carries no MarshalAs, and an interface-typed parameter is marshalled as an interface pointer
	/// by default.
	/// </summary>
	[DispId(6)]
	public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ConfigurationId
	{
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(6)][return:MarshalAs(UnmanagedType.Interface)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(6)][param:In]
		set;
	}
	
	[DispId(7)]
	public virtual extern double FaceAngleTolerance
	{
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(7)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(7)][param:In]
		set;
	}
	
	/// <summary>
	/// This property and FaceOverlapTolerance carry no DispId, unlike the members above. Calls
	/// still reach the COM object through the IProximityDetectionSettings interface.
	/// </summary>
	public virtual extern double EdgeOverlapTolerance
	{
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime)][param:In]
		set;
	}
	
	public virtual extern double FaceOverlapTolerance
	{
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime)][param:In]
		set;
	}
}
}
