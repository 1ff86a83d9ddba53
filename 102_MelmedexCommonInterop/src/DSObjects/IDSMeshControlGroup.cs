/*
 * Declares the early-bound COM view of a native mesh control group, so the Guid and member order
 * must match the native vtable. It mixes getters that return values directly with getters that
 * fill ref arguments, and adds calls that hand lists, collections or other interfaces to the
 * native object. Failing native calls throw, because signatures are not preserved.
 */
namespace Melmedex.Common.Interop.DSObjects
{
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using Melmedex;
	[ComImport()]
	[Guid("43ca575a-c7a4-4d7e-871e-e8161250bec7")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSMeshControlGroup
	{
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void getAccuracy(ref double pAccuracy);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setAccuracy(double accuracy);

		/// <summary>
		/// Both values come back at once through ref arguments, an enum and a double, and each must
		/// be assigned before the call.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void getDefeaturingParams(ref Melmedex.Common.Interop.DSObjectTypes.DSDefeatureType pType, ref double pSize);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setDefeaturingParams(Melmedex.Common.Interop.DSObjectTypes.DSDefeatureType type, double size);

		/// <summary>
		/// bool results and arguments here marshal as the 2-byte VARIANT_BOOL by default, unlike
		/// the int flags on the mesh control interface; changing a bool to int or back changes the
		/// width the native side reads.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  bool getHasMesh();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void getHasDefeaturingMeshControl(ref bool pVal);

		/// <summary>
		/// Two results share one call: the state enum and a uint error, both filled in place.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void getDefinedState(ref Melmedex.Common.Interop.DSObjectTypes.eObjectState pVal, ref uint error);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  double getElementSize();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setElementSize( [In]  double relevance);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  bool getUseAdvancedControls();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setUseAdvancedControls( [In]  bool val);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  bool getMeshingFailed();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setMeshingFailed( [In]  bool val);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  int getShapeChecking();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setShapeChecking( [In]  int iCheck);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  int getElementOrder();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setElementOrder( [In]  int iOrder);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  bool getStraightSideElement();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setStraightSideElement( [In]  bool bStraight);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  int getInitialSizeSeed();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setInitialSizeSeed( [In]  int iSeed);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  int getSolidMesher();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void setSolidMesher( [In]  int iMesher);

		/// <summary>
		/// The object is in/out as IDispatch: whatever the variable holds is passed in, and
		/// afterward it holds a wrapper for what the native method wrote, or null for a null
		/// pointer.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void GetAssemblyMesh([In, Out, MarshalAs(UnmanagedType.IDispatch)]  ref object piAssemblyMesh);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void get90ResumedState(ref Melmedex.Common.Interop.DSObjectTypes.eObjectState pObjectState);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  int getMeshingExtent();

		/// <summary>
		/// Both lists pass as COM interface pointers: a managed implementation is exposed through a
		/// COM callable wrapper, while a wrapper around a native object passes its native pointer.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void addProblem(int iPartId, [MarshalAs(UnmanagedType.Interface)]  Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper topoList, [MarshalAs(UnmanagedType.Interface)]  Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pointList);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void clearProblems();

		/// <summary>
		/// This overload takes a single collection interface in place of the two lists.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void addProblem2(int iPartId, [MarshalAs(UnmanagedType.Interface)]  Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piProblemTopos);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  double GetMinSizeUserOrCalculated();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  double GetMaxSizeUserOrCalculated();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void updateSizeValuesBasedOnCADSystem(int iOldSystem, int dwgUnit);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  double GetCalculatedMaxfaceSize();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  int getPhysicsPreference();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void condenseNodes();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  int getInflationAlgorithm();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  int getGoCartMesh();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void clearMissingTessellations();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  void invalidateRigidBodiesMeshIfRequired();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  bool IsAssemblyMeshConnected();
	}
}
