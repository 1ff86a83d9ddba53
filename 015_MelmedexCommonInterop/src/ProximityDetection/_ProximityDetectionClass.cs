using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Melmedex.Common.Interop.ProximityDetection
{
/// <summary>
/// ComImport binds the class to the COM class id in Guid. Such a class may declare only extern
/// members, which the runtime implements.
/// </summary>
[ComImport,Guid("a002085d-581a-4e50-b471-f45c9d72404b"),ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
public class _ProximityDetectionClass : IProximityDetection
{
	/// <summary>
	/// Takes two arguments, so it is declared as a plain method: C# properties other than indexers
	/// cannot take parameters.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(1)]
	public virtual extern void set_ProximityOptions ([In] int lFlag, [In] int status) ;
	
	/// <summary>
	/// Has a setter only, so the value can be assigned but not read back through this wrapper. The
	/// same holds for every property in this class.
	/// </summary>
	[DispId(2)]
	public virtual extern _eProximityGrouping ProximityGroupingType
	{
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(2)][param:In]
		set;
	}
	
	[DispId(3)]
	public virtual extern bool UseSheetThickness
	{
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(3)][param:In]
		set;
	}
	
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(4)]
	public virtual extern void set_EntitySheetThickness ([In] uint id, [In] double thickness) ;
	
	[DispId(5)]
	public virtual extern double PerpendicularFaceAngleTolerance
	{
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(5)][param:In]
		set;
	}
	
	[DispId(6)]
	public virtual extern double EdgeOverlapTolerance
	{
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(6)][param:In]
		set;
	}
	
	[DispId(7)]
	public virtual extern double FaceOverlapTolerance
	{
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(7)][param:In]
		set;
	}
	
	[DispId(8)]
	public virtual extern double PerpendicularFaceFaceAngleTolerance
	{
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(8)][param:In]
		set;
	}
	
	/// <summary>
	/// Hands over a whole settings object as an interface pointer. An instance of
	/// _ProximityDetectionSettingsClass qualifies, since it implements IProximityDetectionSettings.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(9)]
	public virtual extern void SetProximitySetting ([In,MarshalAs(UnmanagedType.Interface)] IProximityDetectionSettings pSettings) ;
	
	/// <summary>
	/// The setter marshals the assigned object as an IDispatch pointer, so the value must be a COM
	/// object or a managed object the runtime can expose through IDispatch.
	/// </summary>
	[DispId(10)]
	public virtual extern object PartManager
	{
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(10)][param:In,MarshalAs(UnmanagedType.IDispatch)]
		set;
	}
	
	[DispId(11)]
	public virtual extern object WBConfigManager
	{
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(11)][param:In,MarshalAs(UnmanagedType.IDispatch)]
		set;
	}
	
	[DispId(12)]
	public virtual extern object Progress
	{
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(12)][param:In,MarshalAs(UnmanagedType.IDispatch)]
		set;
	}
	
	[DispId(13)]
	public virtual extern object TranslationService
	{
		[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(13)][param:In,MarshalAs(UnmanagedType.IUnknown)]
		set;
	}
	
	/// <summary>
	/// The struct is copied by value into the call, and its IntPtr fields travel as raw addresses.
	/// The memory they point to must therefore be valid while the call runs; the same applies to
	/// Detect and ExecuteProximityDetection.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(20)]
	public virtual extern void InitializeProximityData ([In] _ProximityDetectionInput pDetectInput) ;
	
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(21)]
	public virtual extern void InitializeMeshRegionInputData ([In,MarshalAs(UnmanagedType.Interface)] IMeshRegionInput iMeshRegionInput) ;
	
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(22)]
	public virtual extern void Detect ([In] _ProximityDetectionInput proximityDetectIn) ;
	
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(23)]
	public virtual extern void ExecuteProximityDetection ([In] _ProximityDetectionInput pDetectInput) ;
	
	/// <summary>
	/// pConfigCompColl goes as IDispatch and the two suppression collections go as interface
	/// pointers. dDistanceMax and dDistanceMin are ref, so the caller's values are sent in and
	/// whatever the COM side writes back replaces them; C# requires both to be assigned before the
	/// call.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(24)]
	[return:MarshalAs(UnmanagedType.Interface)]
	public virtual extern IProximityPairColl DetectProximity ([In,MarshalAs(UnmanagedType.IDispatch)] object pConfigCompColl, [In,MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piSuppressedCompColl, [In,MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piSuppressedRefColl, [In] double dPercentDistance, [In,Out] ref double dDistanceMax, [In,Out] ref double dDistanceMin) ;
	
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(25)]
	public virtual extern void SetInterrupted ([In] bool newVal) ;
	
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(26)]
	public virtual extern void AddSelfProximityPairs ([In] double dDistanceMax) ;
	
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(30)]
	public virtual extern double GetProximityTolerance () ;
	
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(31)]
	public virtual extern uint GetNumberOfConnectionPairs () ;
	
	/// <summary>
	/// The four ids are out parameters and need no initial value, but dDistance is ref, so the
	/// caller must assign it before calling.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(32)]
	public virtual extern void GetProximityPair (out uint iPartId1, out uint iRefIdList1, out uint iPartId2, out uint iRefIdList2, ref double dDistance) ;
	
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(33)]
	[return:MarshalAs(UnmanagedType.Interface)]
	public virtual extern IProximityPair GetProximityPair2 () ;
	
	/// <summary>
	/// The file name is marshalled as a BSTR that the runtime allocates for the call and frees
	/// afterwards. LoadInputFile does the same.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(40)]
	public virtual extern void SaveInputFile ([In,MarshalAs(UnmanagedType.BStr)] string iFileName) ;
	
	[MethodImpl(MethodImplOptions.InternalCall,MethodCodeType=MethodCodeType.Runtime),DispId(41)]
	public virtual extern void LoadInputFile ([In,MarshalAs(UnmanagedType.BStr)] string iFileName) ;
}
}
