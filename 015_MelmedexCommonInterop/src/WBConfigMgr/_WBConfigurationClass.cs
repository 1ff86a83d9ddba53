/*
 * Declares a COM import class whose members have no managed bodies: each extern member marked
 * InternalCall is routed by the runtime to the underlying COM object. DispId gives each member's
 * dispatch id, and the MarshalAs attributes set how BSTR strings, interface pointers and IDispatch
 * objects cross the boundary. Components, collections and coordinate systems come back as
 * interface references to COM objects, so behaviour, validation and any needed call order are
 * decided by the COM server rather than here. The two using aliases take precedence over the
 * namespace imports, so IProximityDetectionSettings and IProximityPairColl always resolve to the
 * ProximityDetection types.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSPartMgr;
using Melmedex.Common.Interop.ProximityDetection;
using IProximityDetectionSettings = Melmedex.Common.Interop.ProximityDetection.IProximityDetectionSettings;
using IProximityPairColl = Melmedex.Common.Interop.ProximityDetection.IProximityPairColl;

namespace Melmedex.Common.Interop.WBConfigMgr
{
	/// <summary>
	/// ClassInterface value 0 is ClassInterfaceType.None, so no automatic class interface is
	/// generated and clients see only IWBConfiguration. TypeLibType value 2 is
	/// TypeLibTypeFlags.FCanCreate. With ComImport, the Guid is the class id the runtime uses to
	/// create the COM object when this class is constructed with new.
	/// </summary>
	[ClassInterface((short)0)]
	[ComImport]
	[Guid("a77fdd62-3b07-4a5a-824f-1a292b1fcddb")]
	[TypeLibType((short)2)]
	public class _WBConfigurationClass : IWBConfiguration
	{
		/// <summary>
		/// Only a getter is declared, so the collection reference cannot be assigned from managed
		/// code.
		/// </summary>
		[DispId(2)]
		public virtual extern IWBConfigurationComponentColl ConfigurationComponents
		{
			// DispId is repeated on the accessor so the getter maps to the same dispatch member as
			// the property; every property in this class follows that pattern.
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// A null argument reaches the COM server as a null interface pointer, and a failure
		/// HRESULT from any member here surfaces as a managed exception.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveComponent([In][MarshalAs(UnmanagedType.Interface)] IWBConfigurationComponent piComp);

		[DispId(6)]
		public virtual extern IAnsBSTRColl SourceNames
		{
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(7)]
		public virtual extern IAnsUINTColl SourceIds
		{
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Both accessors use DispId 8, so reading and writing Name address one dispatch member,
		/// with the string marshalled as a BSTR in each direction.
		/// </summary>
		[DispId(8)]
		public virtual extern string Name
		{
			[DispId(8)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(8)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// No MarshalAs is needed because uint is blittable and passes unchanged.
		/// </summary>
		[DispId(9)]
		public virtual extern uint Id
		{
			[DispId(9)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Both names are marshalled as BSTRs, and the component is returned as an interface
		/// reference created on the COM side.
		/// </summary>
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IWBConfigurationComponent AddAssembly([In][MarshalAs(UnmanagedType.BStr)] string bsGPIName, [In][MarshalAs(UnmanagedType.BStr)] string bsDocName);

		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RebuildDefaultConfiguration();

		[DispId(12)]
		public virtual extern IWBConfigurationMgr ConfigurationMgr
		{
			[DispId(12)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// This is a method rather than a property because C# properties other than indexers cannot
		/// take parameters. The two flags are plain 32-bit ints rather than marshalled booleans, so
		/// callers pass numeric values.
		/// </summary>
		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsXYZColl get_BoundingBox([In] int transform, [In] int useVisibility);

		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Clear();

		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsCoordinateSystem AddCoordinateSystem();

		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveCoordinateSystem([In][MarshalAs(UnmanagedType.Interface)] IAnsCoordinateSystem piCSys);

		[DispId(18)]
		public virtual extern IAnsCoordinateSystemColl CoordinateSystems
		{
			[DispId(18)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Uses the same int flag arguments as get_BoundingBox, but also takes an explicit
		/// component collection passed as an interface pointer.
		/// </summary>
		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsXYZColl GetBoundingBox([In][MarshalAs(UnmanagedType.Interface)] IWBConfigurationComponentColl piColl, [In] int transform, [In] int UseVisibility);

		/// <summary>
		/// The default value is stored in the signature and applied at each call site, so a caller
		/// that omits the argument passes kUpdateFromCAD; changing the default affects only code
		/// recompiled against it.
		/// </summary>
		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateGeometricSource([In] uint ulSourceId, [In] eParamUpdateMethod bPassCurrPs = eParamUpdateMethod.kUpdateFromCAD);

		/// <summary>
		/// pInputMeshInfo is marshalled as IDispatch, so the managed object passed must be
		/// exposable to COM through IDispatch; AddMesh has the same requirement.
		/// </summary>
		[DispId(21)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateMeshSource([In] uint ulSourceId, [In][MarshalAs(UnmanagedType.IDispatch)] object pInputMeshInfo);

		[DispId(22)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateRegionCatalogSource([In] uint ulSourceId, [In][MarshalAs(UnmanagedType.Interface)] IRegionCatalogData pNewRcData);

		/// <summary>
		/// Like UpdateGeometricSource, omitting the argument passes kUpdateFromCAD.
		/// </summary>
		[DispId(23)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateAllSources([In] eParamUpdateMethod bPassCurrPs = eParamUpdateMethod.kUpdateFromCAD);

		[DispId(24)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateCoordinateSystems();

		[DispId(25)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PushState();

		[DispId(26)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PushOriginalState();

		/// <summary>
		/// Returns an IAnsDelegate object rather than a .NET event, so managed += syntax does not
		/// apply to it.
		/// </summary>
		[DispId(27)]
		public virtual extern IAnsDelegate OnStatePushed
		{
			[DispId(27)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Without MarshalAs, bool uses the runtime's default COM marshalling as VARIANT_BOOL in
		/// both accessors.
		/// </summary>
		[DispId(28)]
		public virtual extern bool IsMarked
		{
			[DispId(28)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(28)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(29)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Revert();

		[DispId(30)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void MakeCurrentTransformOriginal();

		[DispId(31)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IWBConfigurationComponent get_ConfigurationComponent([In] uint ulId);

		[DispId(32)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern uint get_PartId([In] uint ulId);

		[DispId(33)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern uint get_ComponentId([In] uint ulPartId);

		[DispId(34)]
		public virtual extern IWBCMParameterColl Parameters
		{
			[DispId(34)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Read-only, unlike DefaultUnitSystem below, which also has a setter.
		/// </summary>
		[DispId(35)]
		public virtual extern eUnitType LengthUnit
		{
			[DispId(35)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// eUnitType is an enum and passes by value as its underlying integer, so it needs no
		/// MarshalAs.
		/// </summary>
		[DispId(36)]
		public virtual extern eUnitType DefaultUnitSystem
		{
			[DispId(36)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(36)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// bAllowMixed is an int flag, not a bool, like the flags on the bounding-box methods.
		/// </summary>
		[DispId(41)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICMSelectionSetColl get_SelectionSets([In] int bAllowMixed);

		[DispId(42)]
		public virtual extern ICMAttributeColl MaterialDefinitions
		{
			[DispId(42)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(43)]
		public virtual extern ICMAttributeColl CoordinateSystemDefinitions
		{
			[DispId(43)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(44)]
		public virtual extern ICMAttributeColl SheetThicknesses
		{
			[DispId(44)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(45)]
		public virtual extern ICMAttributeColl CrossSectionDefinitions
		{
			[DispId(45)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// The get_Root methods take a uint rootId and return the same collection types as the
		/// unscoped properties above, such as ICMSelectionSetColl, ICMAttributeColl and
		/// IWBCMParameterColl.
		/// </summary>
		[DispId(51)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICMSelectionSetColl get_RootSelectionSets([In] int bAllowMixed, [In] uint rootId);

		[DispId(52)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICMAttributeColl get_RootMaterialDefinitions([In] uint rootId);

		[DispId(53)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICMAttributeColl get_RootCoordinateSystemDefinitions([In] uint rootId);

		[DispId(54)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICMAttributeColl get_RootCrossSectionDefinitions([In] uint rootId);

		[DispId(55)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IWBCMParameterColl get_RootParameters([In] uint rootId);

		/// <summary>
		/// Has no unscoped property counterpart in this class and returns ICMPlaneColl.
		/// </summary>
		[DispId(56)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICMPlaneColl get_RootPlaneDefinitions([In] uint rootId);

		/// <summary>
		/// The returned BSTR is converted to a managed string, and a null BSTR comes back as null.
		/// </summary>
		[DispId(91)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_CADSource([In] uint sourceId);

		[DispId(101)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IWBConfigurationComponent get_SourceRootComponent([In] uint sourceId);

		/// <summary>
		/// The file name goes to the COM server as a BSTR; no result is returned.
		/// </summary>
		[DispId(102)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetSourceCADFileName([In] uint sourceId, [In][MarshalAs(UnmanagedType.BStr)] string CADFileName);

		[DispId(103)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IWBConfigurationComponent AddExistingAssembly([In][MarshalAs(UnmanagedType.BStr)] string assemblyName);

		/// <summary>
		/// Takes both the assembly and the parent component as interface pointers, unlike
		/// AddExistingAssembly, which takes only a name string.
		/// </summary>
		[DispId(104)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IWBConfigurationComponent AddExistingAssemblyToParent([In][MarshalAs(UnmanagedType.Interface)] IPmAssembly piAsm, [In][MarshalAs(UnmanagedType.Interface)] IWBConfigurationComponent piParentComponent);

		[DispId(105)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ReParentComponent([In][MarshalAs(UnmanagedType.Interface)] IWBConfigurationComponent piComp, [In][MarshalAs(UnmanagedType.Interface)] IWBConfigurationComponent piNewParent);

		/// <summary>
		/// The unit is passed as its enum integer, and both name strings are marshalled as BSTRs.
		/// </summary>
		[DispId(106)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IWBConfigurationComponent CreateEmptyPartComponent([In][MarshalAs(UnmanagedType.Interface)] IWBConfigurationComponent piParentComponent, [In] eUnitType lengthUnit, [In][MarshalAs(UnmanagedType.BStr)] string internalName, [In][MarshalAs(UnmanagedType.BStr)] string displayName);

		[DispId(107)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IWBConfigurationComponent CreateEmptyAssemblyComponent([In][MarshalAs(UnmanagedType.Interface)] IWBConfigurationComponent piParentComponent);

		[DispId(108)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IWBConfigurationComponent FindSourceRootComponentByName([In][MarshalAs(UnmanagedType.BStr)] string name);

		/// <summary>
		/// dDistanceMax and dDistanceMin are passed in and out by reference. The caller's values go
		/// to the COM server, and whatever it writes back replaces them after the call, so both
		/// variables must be assigned before the call, as C# ref requires.
		/// </summary>
		[DispId(202)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IProximityPairColl DetectProximity([In][MarshalAs(UnmanagedType.Interface)] IProximityDetectionSettings pSettings, [In][MarshalAs(UnmanagedType.Interface)] IWBConfigurationComponentColl pComponents, [In] double dPercentDistance, [In][Out] ref double dDistanceMax, [In][Out] ref double dDistanceMin);

		/// <summary>
		/// Adds two IAnsUINTColl arguments ahead of the percentage. The two distance values follow
		/// the same in and out by-reference rule as in DetectProximity.
		/// </summary>
		[DispId(203)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IProximityPairColl DetectProximity2([In][MarshalAs(UnmanagedType.Interface)] IProximityDetectionSettings pSettings, [In][MarshalAs(UnmanagedType.Interface)] IWBConfigurationComponentColl pComponents, [In][MarshalAs(UnmanagedType.Interface)] IAnsUINTColl piSuppressedComponentColl, [In][MarshalAs(UnmanagedType.Interface)] IAnsUINTColl piSuppressedTopoColl, [In] double dPercentDistance, [In][Out] ref double dDistanceMax, [In][Out] ref double dDistanceMin);

		[DispId(301)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IWBConfigurationComponent AddMesh([In][MarshalAs(UnmanagedType.IDispatch)] object pInputMeshInfo);

		/// <summary>
		/// Takes a uint collection of component ids; as in UpdateAllSources, omitting the last
		/// argument passes kUpdateFromCAD.
		/// </summary>
		[DispId(302)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SelectiveUpdate([In][MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pCompIdColl, [In] eParamUpdateMethod bPassCurrPs = eParamUpdateMethod.kUpdateFromCAD);

		/// <summary>
		/// Returns a component collection, unlike the other Add methods, which each return a single
		/// component.
		/// </summary>
		[DispId(303)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IWBConfigurationComponentColl AddPmdb([In][MarshalAs(UnmanagedType.BStr)] string pmdbFileName);

		/// <summary>
		/// Exchanged as a raw IntPtr with no marshalling, so the runtime neither reference-counts
		/// nor releases whatever it points to, in either accessor.
		/// </summary>
		[DispId(304)]
		public virtual extern IntPtr MeshDataContainer
		{
			[DispId(304)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(304)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(305)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_RegionName([In] uint regionId);

		/// <summary>
		/// Takes a root component id and returns a uint id; the name is used as it stands.
		/// </summary>
		[DispId(306)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern uint get_ACMOMeshId([In] uint rootComponentId);

		/// <summary>
		/// Returns an IWBConfigureControlMgr interface reference through a getter only, so it
		/// cannot be assigned from managed code.
		/// </summary>
		[DispId(307)]
		public virtual extern IWBConfigureControlMgr ControlManager
		{
			[DispId(307)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
