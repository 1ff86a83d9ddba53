/*
 * Declares the managed view of a native COM configuration object so .NET code can call it through
 * a runtime callable wrapper. The interface only describes calls: each member is carried out by
 * the native object behind the wrapper, and the runtime converts strings, interface pointers and
 * failure codes at each crossing. Callers reach components, sources, coordinate systems, attribute
 * collections, parameters and selection sets through the interfaces its members return, and those
 * returned objects are wrapped in turn. Because the interface is dual, the same members can be
 * reached by vtable slot or by the dispatch IDs in the attributes.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Melmedex.Common.Interop.WBConfigMgr
{
	/// <summary>
	/// ComImport marks the interface as defined in native code, so it has no managed
	/// implementation, and casting a COM object to it makes the runtime query the native object for
	/// the GUID below.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("c332634b-4f57-4914-8ae4-3c5e1383d139")]
	public interface IWBConfiguration
	{
		/// <summary>
		/// The getter returns a native interface pointer that the marshaler wraps; no setter is
		/// declared, so the collection itself cannot be replaced from managed code.
		/// </summary>
		[DispId(2)]
		IWBConfigurationComponentColl ConfigurationComponents
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// The argument crosses as an interface pointer, so it has to be a COM object that
		/// implements IWBConfigurationComponent.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void RemoveComponent([In][MarshalAs(UnmanagedType.Interface)] IWBConfigurationComponent piComp);

		[DispId(6)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl SourceNames
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(7)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl SourceIds
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Getter and setter share DispId 8 as a property pair. A string is converted to a BSTR on
		/// the way in and back to a string on the way out, and a null string crosses as a null
		/// BSTR.
		/// </summary>
		[DispId(8)]
		string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Only a getter is declared, so the 32-bit unsigned id can be read but not assigned from
		/// managed code.
		/// </summary>
		[DispId(9)]
		uint Id
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(9)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IWBConfigurationComponent AddAssembly([In][MarshalAs(UnmanagedType.BStr)] string bsGPIName, [In][MarshalAs(UnmanagedType.BStr)] string bsDocName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		void RebuildDefaultConfiguration();

		[DispId(12)]
		IWBConfigurationMgr ConfigurationMgr
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(12)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Members named get_ that take arguments are declared as methods because C# cannot declare
		/// named properties with parameters. Both int arguments cross as plain 32-bit values with
		/// no bool conversion, so callers pass the integers themselves.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZColl get_BoundingBox([In] int transform, [In] int useVisibility);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		void Clear();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsCoordinateSystem AddCoordinateSystem();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		void RemoveCoordinateSystem([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsCoordinateSystem piCSys);

		[DispId(18)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsCoordinateSystemColl CoordinateSystems
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(18)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Unlike get_BoundingBox, this takes a component collection as its first argument; the two
		/// int flags cross unchanged in the same way.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZColl GetBoundingBox([In][MarshalAs(UnmanagedType.Interface)] IWBConfigurationComponentColl piColl, [In] int transform, [In] int UseVisibility);

		/// <summary>
		/// The default is a C# optional parameter, and the compiler copies it into each calling
		/// site, so a change here reaches callers only once they are recompiled.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		void UpdateGeometricSource([In] uint ulSourceId, [In] Melmedex.Common.Interop.DSPartMgr.eParamUpdateMethod bPassCurrPs = Melmedex.Common.Interop.DSPartMgr.eParamUpdateMethod.kUpdateFromCAD);

		/// <summary>
		/// pInputMeshInfo is marshaled as an IDispatch pointer, so the object passed must expose
		/// IDispatch; AddMesh has the same requirement.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		void UpdateMeshSource([In] uint ulSourceId, [In][MarshalAs(UnmanagedType.IDispatch)] object pInputMeshInfo);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		void UpdateRegionCatalogSource([In] uint ulSourceId, [In][MarshalAs(UnmanagedType.Interface)] IRegionCatalogData pNewRcData);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		void UpdateAllSources([In] Melmedex.Common.Interop.DSPartMgr.eParamUpdateMethod bPassCurrPs = Melmedex.Common.Interop.DSPartMgr.eParamUpdateMethod.kUpdateFromCAD);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		void UpdateCoordinateSystems();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		void PushState();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(26)]
		void PushOriginalState();

		/// <summary>
		/// The property returns an IAnsDelegate interface object rather than declaring a .NET
		/// event, so any subscription goes through that object's own members and not through +=.
		/// </summary>
		[DispId(27)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnStatePushed
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(27)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// With no MarshalAs attribute, a bool on a COM interface member crosses as a VARIANT_BOOL,
		/// where true is -1 and false is 0.
		/// </summary>
		[DispId(28)]
		bool IsMarked
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(28)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(28)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(29)]
		void Revert();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30)]
		void MakeCurrentTransformOriginal();

		/// <summary>
		/// These id lookups take and return 32-bit unsigned ids. The native code decides how an
		/// unknown id is reported, and a failing HRESULT becomes an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IWBConfigurationComponent get_ConfigurationComponent([In] uint ulId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(32)]
		uint get_PartId([In] uint ulId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(33)]
		uint get_ComponentId([In] uint ulPartId);

		[DispId(34)]
		IWBCMParameterColl Parameters
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(34)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(35)]
		Melmedex.Common.Interop.DSPartMgr.eUnitType LengthUnit
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(35)]
			get;
		}

		[DispId(36)]
		Melmedex.Common.Interop.DSPartMgr.eUnitType DefaultUnitSystem
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(36)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(36)]
			[param: In]
			set;
		}

		/// <summary>
		/// bAllowMixed is a plain int rather than a bool, so the caller chooses the integer value
		/// passed; get_RootSelectionSets takes the same flag plus a root id.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(41)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICMSelectionSetColl get_SelectionSets([In] int bAllowMixed);

		[DispId(42)]
		ICMAttributeColl MaterialDefinitions
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(42)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(43)]
		ICMAttributeColl CoordinateSystemDefinitions
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(43)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(44)]
		ICMAttributeColl SheetThicknesses
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(44)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(45)]
		ICMAttributeColl CrossSectionDefinitions
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(45)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(51)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICMSelectionSetColl get_RootSelectionSets([In] int bAllowMixed, [In] uint rootId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(52)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICMAttributeColl get_RootMaterialDefinitions([In] uint rootId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(53)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICMAttributeColl get_RootCoordinateSystemDefinitions([In] uint rootId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(54)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICMAttributeColl get_RootCrossSectionDefinitions([In] uint rootId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(55)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IWBCMParameterColl get_RootParameters([In] uint rootId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(56)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICMPlaneColl get_RootPlaneDefinitions([In] uint rootId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(91)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_CADSource([In] uint sourceId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(101)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IWBConfigurationComponent get_SourceRootComponent([In] uint sourceId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(102)]
		void SetSourceCADFileName([In] uint sourceId, [In][MarshalAs(UnmanagedType.BStr)] string CADFileName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(103)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IWBConfigurationComponent AddExistingAssembly([In][MarshalAs(UnmanagedType.BStr)] string assemblyName);

		/// <summary>
		/// The assembly and parent both cross as interface pointers, so each must be a COM object
		/// that implements the declared interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(104)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IWBConfigurationComponent AddExistingAssemblyToParent([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSPartMgr.IPmAssembly piAsm, [In][MarshalAs(UnmanagedType.Interface)] IWBConfigurationComponent piParentComponent);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(105)]
		void ReParentComponent([In][MarshalAs(UnmanagedType.Interface)] IWBConfigurationComponent piComp, [In][MarshalAs(UnmanagedType.Interface)] IWBConfigurationComponent piNewParent);

		/// <summary>
		/// Both name arguments are converted to BSTRs, and the length unit enum is passed by value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(106)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IWBConfigurationComponent CreateEmptyPartComponent([In][MarshalAs(UnmanagedType.Interface)] IWBConfigurationComponent piParentComponent, [In] Melmedex.Common.Interop.DSPartMgr.eUnitType lengthUnit, [In][MarshalAs(UnmanagedType.BStr)] string internalName, [In][MarshalAs(UnmanagedType.BStr)] string displayName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(107)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IWBConfigurationComponent CreateEmptyAssemblyComponent([In][MarshalAs(UnmanagedType.Interface)] IWBConfigurationComponent piParentComponent);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(108)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IWBConfigurationComponent FindSourceRootComponentByName([In][MarshalAs(UnmanagedType.BStr)] string name);

		/// <summary>
		/// dDistanceMax and dDistanceMin are ref doubles marshaled in and out, so C# requires each
		/// to be assigned before the call, and each may hold a different value afterwards.
		/// DetectProximity2 adds two IAnsUINTColl arguments ahead of the same distance parameters.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(202)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Melmedex.Common.Interop.ProximityDetection.IProximityPairColl DetectProximity([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.ProximityDetection.IProximityDetectionSettings pSettings, [In][MarshalAs(UnmanagedType.Interface)] IWBConfigurationComponentColl pComponents, [In] double dPercentDistance, [In][Out] ref double dDistanceMax, [In][Out] ref double dDistanceMin);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(203)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Melmedex.Common.Interop.ProximityDetection.IProximityPairColl DetectProximity2([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.ProximityDetection.IProximityDetectionSettings pSettings, [In][MarshalAs(UnmanagedType.Interface)] IWBConfigurationComponentColl pComponents, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piSuppressedComponentColl, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piSuppressedTopoColl, [In] double dPercentDistance, [In][Out] ref double dDistanceMax, [In][Out] ref double dDistanceMin);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(301)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IWBConfigurationComponent AddMesh([In][MarshalAs(UnmanagedType.IDispatch)] object pInputMeshInfo);

		/// <summary>
		/// As with UpdateGeometricSource and UpdateAllSources, the update method defaults to
		/// kUpdateFromCAD when the caller omits it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(302)]
		void SelectiveUpdate([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pCompIdColl, [In] Melmedex.Common.Interop.DSPartMgr.eParamUpdateMethod bPassCurrPs = Melmedex.Common.Interop.DSPartMgr.eParamUpdateMethod.kUpdateFromCAD);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(303)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IWBConfigurationComponentColl AddPmdb([In][MarshalAs(UnmanagedType.BStr)] string pmdbFileName);

		/// <summary>
		/// An IntPtr crosses as a raw pointer with no marshaling, so the runtime neither tracks nor
		/// releases what it points to; the native side and its callers own its meaning and
		/// lifetime.
		/// </summary>
		[DispId(304)]
		IntPtr MeshDataContainer
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(304)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(304)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(305)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_RegionName([In] uint regionId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(306)]
		uint get_ACMOMeshId([In] uint rootComponentId);

		/// <summary>
		/// The getter is read-only and returns an interface pointer that the marshaler wraps, like
		/// the other object-valued getters here.
		/// </summary>
		[DispId(307)]
		IWBConfigureControlMgr ControlManager
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(307)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
