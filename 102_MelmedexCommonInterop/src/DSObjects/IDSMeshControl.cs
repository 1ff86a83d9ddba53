/*
 * Declares the early-bound COM view of a native mesh control object, so managed code can read and
 * change its settings through the runtime callable wrapper around a native pointer. Calls go
 * through the interface's vtable rather than through IDispatch, so the native object must lay out
 * these methods in exactly this order. Getters come in two styles: some return the value directly,
 * others fill a ref argument. Because PreserveSig is not set, a failing native HRESULT surfaces as
 * an exception in both styles.
 */
namespace Melmedex.Common.Interop.DSObjects
{
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using Melmedex;
	/// <summary>
	/// The Guid is the interface ID the runtime asks for when a native object is cast to this type,
	/// so it must match the native declaration; on a mismatch the cast throws InvalidCastException.
	/// With InterfaceIsIUnknown, slots start right after QueryInterface, AddRef and Release, so
	/// inserting, removing or reordering members shifts every later call onto the wrong native
	/// method.
	/// </summary>
	[ComImport()]
	[Guid("7f710609-563e-4462-a220-10903987cd42")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSMeshControl
	{
		/// <summary>
		/// InternalCall leaves the body to the runtime, which routes the call through a COM interop
		/// stub; the value returned here is the native [out, retval] argument.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  uint getType();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setType( [In]  uint ulType);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  double getRelevance();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setRelevance( [In]  double relevance);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  int getRefinementSetting();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setRefinementSetting( [In]  int setting);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  uint getMethod();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setMethod( [In]  uint ulMethod);

		/// <summary>
		/// The marshaler copies the returned BSTR into a managed string and frees the BSTR, and a
		/// null BSTR comes back as null.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  [return: MarshalAs(UnmanagedType.BStr)] string getName();

		/// <summary>
		/// The enum crosses the boundary as its underlying integer, so a native value with no named
		/// member still arrives, as an unnamed enum value, without failing.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  Melmedex.Common.Interop.DSObjectTypes.DSMeshControlEnabledType getEnabledType();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setEnabledType( [In]  Melmedex.Common.Interop.DSObjectTypes.DSMeshControlEnabledType type);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  uint getMappedMeshingType();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setMappedMeshingType( [In]  uint ulMeshType);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setIsIgnored( [In]  uint ignored);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  uint getIsIgnored();

		/// <summary>
		/// This getter fills a ref argument: the variable's current value is sent in too, so C#
		/// requires it to be assigned before the call, and whatever the native method writes is in
		/// the variable afterward.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void getSubType(ref uint pulType);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setSubType(uint ulType);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setESize(double dSize);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void getESize(ref double pdSize);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setNDiv(int lNDiv);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void getNDiv(ref int plNDiv);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setCurvProx(double dSize);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void getCurvProx(ref double pdSize);

		/// <summary>
		/// The result comes back as an IDispatch pointer in a wrapper typed as object; casting it
		/// to a concrete interface makes the runtime query that wrapper.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  [return: MarshalAs(UnmanagedType.IDispatch)] object getAssembly();

		/// <summary>
		/// The interface ID goes in as a pointer to a GUID, and the result is a raw IntPtr, so no
		/// wrapper tracks it; the caller must handle any reference it carries through the Marshal
		/// methods.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void QueryInterface2([In]  ref System.Guid iid, out IntPtr ppv);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void UpdateTopology();

		/// <summary>
		/// The string is copied into a BSTR that lasts only for the call, and a null string passes
		/// a null BSTR.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setControlMessage([MarshalAs(UnmanagedType.BStr)]  string s, int iFeedBackCode);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void getComponentSelection(ref uint ComponentSelectionID);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setSphereCenter(int lCenter);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void getSphereCenter(ref int plCenter);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setSphereCenterX(double dCenter);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void getSphereCenterX(ref double pdCenter);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setSphereCenterY(double dCenter);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void getSphereCenterY(ref double pdCenter);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setSphereCenterZ(double dCenter);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void getSphereCenterZ(ref double pdCenter);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setSphereInnerRadius(double dRad);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void getSphereInnerRadius(ref double pdRad);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setSphereOuterRadius(double dRad);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void getSphereOuterRadius(ref double pdRad);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void getDoProximity(ref int plProx);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setDoProximity(int lProx);

		/// <summary>
		/// bViaDelete is an int, so it passes as 4 bytes; declaring it bool would switch it to the
		/// 2-byte VARIANT_BOOL that COM interfaces use by default and no longer match the native
		/// signature.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void updateControlBasedOnCoordinateSystem(int iPosition, int bViaDelete);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setSectorZAxis(int lCenter);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void getSectorZAxis(ref int plCenter);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setSectorZCenterX(double dCenter);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void getSectorZCenterX(ref double pdCenter);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setSectorZCenterY(double dCenter);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void getSectorZCenterY(ref double pdCenter);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setSectorZCenterZ(double dCenter);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void getSectorZCenterZ(ref double pdCenter);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void getContactRegion(ref int plVal);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setContactRegion(int lVal);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void getRelativeContactSize(ref double pdVal);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setRelativeContactSize(double dVal);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void getAbsoluteContactSize(ref double pdVal);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setAbsoluteContactSize(double dVal);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void updateControlBasedOnContactRegion(_eUpdateCause eCause);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void updateControlBasedOnCADSystem(int iOldSystem, int dwgUnit);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void getContactEnabled(ref int pbVal);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void getContactActingDisabled(ref int pbVal);

		/// <summary>
		/// The part id goes in by value and the answer comes back through the ref int, which must
		/// be assigned before the call.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void isOnPart(uint ulPartId, ref int pbOnPart);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  int isourceortarg();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void getcollectMethodMaxSize(ref double pdSize);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void getcollectMethodMinSize(ref double pdSize);
	}
}
