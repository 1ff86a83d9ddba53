/*
 * Declares the COM dual interface through which managed code drives a native library object
 * holding materials, convections, load variations and beam sections, plus shared settings such as
 * the unit system and default items. Every member is a runtime-supplied COM call. Casting a
 * runtime callable wrapper to this interface queries for the GUID below, and each call then goes
 * through a vtable slot, or through IDispatch by its DispId for late-bound clients. Each item
 * family has add, get-by-name, name-uniqueness, match and Read/Write members, and convections
 * reuse the ILoadVariation types.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ValteFen
{
	/// <summary>
	/// This GUID is the IID passed to QueryInterface, so it must equal the one the native object
	/// implements; if it differs, the cast to ILibrary throws InvalidCastException.
	/// </summary>
	[Guid("FC46F558-873E-4F4C-87A3-CCE905572A8C")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ILibrary
	{
		/// <summary>
		/// A getter and its setter share one DispId, and IDispatch::Invoke tells them apart by its
		/// property-get or property-put flag, so each DispId must stay unique per member and match
		/// the native side.
		/// </summary>
		[DispId(1)]
		bool Dirty
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			set;
		}

		[DispId(2)]
		string EDDBLocation
		{
			// Strings cross as BSTRs; the marshaler allocates and frees them, so callers deal only
			// with managed strings.
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			set;
		}

		/// <summary>
		/// Typed as object but marshaled as an IDispatch pointer, so callers receive a wrapper and
		/// must cast it or use late binding to reach its members.
		/// </summary>
		[DispId(3)]
		object ParameterManager
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			set;
		}

		/// <summary>
		/// No member uses PreserveSig, so the runtime turns a failing HRESULT into an exception,
		/// and a declared return value is the native method's out-retval.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void removeItem([MarshalAs(UnmanagedType.IDispatch)][In] object pDisp);

		[DispId(5)]
		Melmedex.Common.Interop.WBUtils.IWBStringTable StringTable
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			get;
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			set;
		}

		[DispId(6)]
		int UnitSystemID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			set;
		}

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Clear();

		/// <summary>
		/// Both identifiers pass as plain 32-bit values, unsigned first and signed second; the
		/// result comes back wrapped as an IDispatch object.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object getVariableByID([In] uint _BIDL_NAME_0000, [In] int _BIDL_NAME_0001);

		/// <summary>
		/// A bool on a COM interface marshals by default as VARIANT_BOOL, so the native side sees
		/// -1 for true and 0 for false.
		/// </summary>
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsObjectInUse([MarshalAs(UnmanagedType.IDispatch)][In] object _BIDL_NAME_0000, [MarshalAs(UnmanagedType.BStr)][In] string bsQueryingApplet);

		/// <summary>
		/// The enum argument passes as its underlying integer, so its member values must match
		/// those the native side expects.
		/// </summary>
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UpdateLibrary([MarshalAs(UnmanagedType.IDispatch)][In] object _BIDL_NAME_0000, [In] kEDEventType eEventType);

		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SourceValidation();

		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveMaterials();

		[DispId(13)]
		IMaterial DefaultFieldMaterial
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			get;
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			set;
		}

		[DispId(14)]
		IMaterial DefaultMaterial
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(14)]
			get;
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(14)]
			set;
		}

		/// <summary>
		/// Getter only, so it takes a single vtable slot and assigning it does not compile.
		/// </summary>
		[DispId(15)]
		IMaterials Materials
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(15)]
			get;
		}

		/// <summary>
		/// vMaterial is marshaled as a VARIANT; bForceMaterial is a 32-bit int here, unlike the
		/// bool force flags of addConvection and the later add methods, so callers pass a number
		/// rather than true or false.
		/// </summary>
		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IMaterial addMaterial([MarshalAs(UnmanagedType.Struct)][In] object vMaterial, [In] int bForceMaterial);

		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IMaterial getMaterial([MarshalAs(UnmanagedType.BStr)][In] string bstrMatName);

		[DispId(18)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsMaterialNameUnique([MarshalAs(UnmanagedType.BStr)][In] string _BIDL_NAME_0000);

		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IMaterial matchMaterial([MarshalAs(UnmanagedType.Interface)][In] IMaterial pIMatl);

		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OpenMaterialForRead([MarshalAs(UnmanagedType.BStr)] string bstrPath);

		[DispId(21)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ReadMaterials([MarshalAs(UnmanagedType.Struct)][In] object vXML);

		[DispId(22)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void removeMaterial([MarshalAs(UnmanagedType.Interface)][In] IMaterial pVal);

		[DispId(23)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void WriteMaterials([MarshalAs(UnmanagedType.Struct)] object vXML);

		[DispId(24)]
		ILoadVariations Convections
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(24)]
			get;
		}

		[DispId(25)]
		ILoadVariation DefaultConvection
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(25)]
			get;
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(25)]
			set;
		}

		/// <summary>
		/// Returns the same ILoadVariation type as the load-variation members; the bool flag
		/// travels as VARIANT_BOOL.
		/// </summary>
		[DispId(26)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ILoadVariation addConvection([MarshalAs(UnmanagedType.Struct)][In] object vConvection, [In] bool bForceMaterial);

		[DispId(27)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ILoadVariation getConvection([MarshalAs(UnmanagedType.BStr)][In] string bstrMatName);

		[DispId(28)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsConvectionNameUnique([MarshalAs(UnmanagedType.BStr)][In] string newName);

		[DispId(29)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ILoadVariation matchConvection([MarshalAs(UnmanagedType.Interface)][In] ILoadVariation pIMatl);

		[DispId(30)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OpenConvectionForRead([MarshalAs(UnmanagedType.BStr)] string bstrPath);

		[DispId(31)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ReadConvections([MarshalAs(UnmanagedType.Struct)][In] object vXML);

		[DispId(32)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void removeConvection([MarshalAs(UnmanagedType.Interface)][In] ILoadVariation pVal);

		[DispId(33)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void WriteConvections([MarshalAs(UnmanagedType.Struct)] object vXML);

		[DispId(34)]
		ILoadVariations LoadVariations
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(34)]
			get;
		}

		[DispId(35)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ILoadVariation addLoadVariation([MarshalAs(UnmanagedType.Struct)][In] object vLoadVariation, [In] bool bForce);

		[DispId(36)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ILoadVariation getLoadVariation([MarshalAs(UnmanagedType.BStr)][In] string bstrName);

		[DispId(37)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsLoadVariationNameUnique([MarshalAs(UnmanagedType.BStr)][In] string _BIDL_NAME_0000);

		[DispId(38)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ILoadVariation matchLoadVariation([MarshalAs(UnmanagedType.Interface)][In] ILoadVariation pIMatl);

		[DispId(39)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ReadLoadVariations([MarshalAs(UnmanagedType.Struct)][In] object vXML);

		[DispId(40)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void WriteLoadVariations([MarshalAs(UnmanagedType.Struct)] object vXML);

		/// <summary>
		/// This parameter has no [In] attribute, but by-value parameters marshal in only by
		/// default, so it behaves like the [In] ones.
		/// </summary>
		[DispId(41)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetApplet([MarshalAs(UnmanagedType.IDispatch)] object _BIDL_NAME_0000);

		[DispId(42)]
		IBeamSections BeamSections
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(42)]
			get;
		}

		[DispId(43)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IBeamSection addBeamSection([MarshalAs(UnmanagedType.Struct)][In] object vItem, [In] bool vbForce);

		[DispId(44)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IBeamSection getBeamSection([MarshalAs(UnmanagedType.BStr)][In] string bsName);

		[DispId(45)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsBeamNameUnique([MarshalAs(UnmanagedType.BStr)][In] string _BIDL_NAME_0000);

		[DispId(46)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IBeamSection matchBeamSection([MarshalAs(UnmanagedType.Interface)][In] IBeamSection pIBeamSection);

		[DispId(47)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ReadBeamSections([MarshalAs(UnmanagedType.Struct)][In] object vXML);

		[DispId(48)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void WriteBeamSections([MarshalAs(UnmanagedType.Struct)] object vXML);

		[DispId(49)]
		int CurrentUniqueSet
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(49)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(49)]
			set;
		}

		/// <summary>
		/// This read-only property is the last declared member and holds the final vtable slot, so
		/// new members must go after it to keep existing slots unchanged.
		/// </summary>
		[DispId(50)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnNotifyChange
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(50)]
			get;
		}
	}
}
