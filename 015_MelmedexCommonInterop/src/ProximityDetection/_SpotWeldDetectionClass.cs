using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.ComponentModel;

namespace Melmedex.Common.Interop.ProximityDetection
{
[ComImport,Guid("95c30a70-63c6-46c7-8973-1a4b88a6c1dd"),ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
public class _SpotWeldDetectionClass : ISpotWeldDetection
{
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(1)]
	public virtual extern void SetPartManager ([In] uint iAssemblyId, [In,MarshalAs(UnmanagedType.IDispatch)] object iPartManger) ;
	
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(2)]
	public virtual extern void SetAnsInformationColl ([In,MarshalAs(UnmanagedType.IUnknown)] object piInformation) ;
	
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(3)]
	public virtual extern void SetWeldDetectRadius ([In] double iWeldRadius) ;
	
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(4)]
	public virtual extern void AddWeldPIDToPmPartId ([In] uint iWeldPartPID, [In] uint iPmPartId) ;
	
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(5)]
	public virtual extern void InitializeLookup () ;
	
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(6)]
	public virtual extern SpotWeldControlPair LookupDataByLocation ([In] Location3D pt) ;
	
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(10)]
	public virtual extern void DetectSpotWeldControls ([In,MarshalAs(UnmanagedType.BStr)] string iWeldFileName, [In] double iScalingFactor) ;
	
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(11)]
	public virtual extern uint GetNumberOfWeldPairs () ;
	
	/// <summary>
	/// Hidden from IntelliSense. The IntPtr is passed by value, so [Out] cannot hand a new pointer
	/// back; any result reaches the caller only through memory at the address the caller supplies.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(12)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public virtual extern void GetWeldControlPair ([Out] IntPtr pWeldControl) ;
	
	/// <summary>
	/// The pair is passed by ref, so the COM side works on the caller's struct and any changes it
	/// makes are visible to the caller after the call.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(13)]
	public virtual extern void FreeMemory ([In] ref SpotWeldControlPair pWeldControl) ;
	
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(14)]
	public virtual extern void Clear () ;
}
}
