/*
 * Declares the COM contract for reading and changing a connection group's settings on a COM
 * object, mostly through accessors for tolerance, detection, grouping and searching options.
 * Getters write into caller-owned ref variables, and setters take values by value. Prototype lists
 * and the contact-region id array travel as interface objects. The interface is IUnknown-based, so
 * the declared method order fixes the slot each call reaches, and members cannot be reordered or
 * removed without breaking calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjects
{
  /// <summary>
  /// The Guid is the interface ID checked when a COM object is cast to this interface; a mismatch
  /// makes the cast throw InvalidCastException.
  /// </summary>
  [Guid("dd80cfb7-cb5e-4fbf-9ad7-a40f2e4db1b7")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IDSConnectionGroup
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getConnectionType(ref uint puiConnectionType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setConnectionType(uint uiConnectionType);

    /// <summary>
    /// Geometry define-by, component selection, thickness scale factor and source assembly
    /// selection have getters but no setters in this interface.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getGeometryDefineBy(ref DSGeometryDefineByType eGeomDefineBy);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getComponentSelection(ref uint compSelId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getToleranceType(ref DSContactToleranceType pToleranceType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setToleranceType(DSContactToleranceType eToleranceType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getToleranceSlider(ref int pToleranceSlider);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setToleranceSlider(int iToleranceSlider);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getToleranceValue(ref double pToleranceValue);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setToleranceValue(double dToleranceValue);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getThicknessScaleFactor(ref double pThickScaleFactor);

    /// <summary>
    /// UseFaceFace travels as a one-byte sbyte flag, while face-edge and edge-edge use enum types,
    /// so the three options differ in their native signatures.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getUseFaceFace(ref sbyte bUseFaceFace);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setUseFaceFace(sbyte bUseFaceFace);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getUseFaceEdge(ref DSContactFaceEdgeOption pUseFaceEdge);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setUseFaceEdge(DSContactFaceEdgeOption eUseFaceEdge);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getUseEdgeEdge(ref DSContactEdgeEdgeOption pUseEdgeEdge);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setUseEdgeEdge(DSContactEdgeEdgeOption eUseEdgeEdge);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getFaceEdgePriority(ref DSContactFaceEdgePriority pFaceEdgePriority);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setFaceEdgePriority(DSContactFaceEdgePriority eFaceEdgePriority);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getGroupingType(ref DSContactGroupingType pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setGroupingType(DSContactGroupingType newVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getSearchingType(ref DSContactSearchingType pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setSearchingType(DSContactSearchingType newVal);

    /// <summary>
    /// Both prototype-list calls return nothing and take the list wrapper by value, so any results
    /// can only come back through the caller's list object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getAffectedProtos([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pPrototypeList);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getUnsuppressedAffectedProtos([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pPrototypeList);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getUseRange(ref int pUseRange);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setUseRange(int iUseRange);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getMinDistanceSlider(ref int pToleranceSlider);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setMinDistanceSlider(int iToleranceSlider);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getMinDistanceValue(ref double pMinDistanceValue);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setMinDistanceValue(double dMinDistanceValue);

    /// <summary>
    /// As a ref parameter, the string is marshaled as a BStr in both directions, so the caller must
    /// pass an initialized string variable.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getSourceAssemblySelection([MarshalAs(UnmanagedType.BStr)] ref string pbsSelection);

    /// <summary>
    /// The getter takes an extra bool, bReturnInDegrees, that the setter lacks, and the face-face
    /// detection tolerance pair below has the same shape.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getMeshConnectionFaceAngleTolerance(ref double pToleranceValue, bool bReturnInDegrees);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setMeshConnectionFaceAngleTolerance(double eToleranceType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getEdgeOverlapTolerance(ref double pToleranceValue);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setEdgeOverlapTolerance(double eToleranceType);

    /// <summary>
    /// setAutomatic and isAutomatic exchange the flag as an sbyte. isAutoNodeMerge has no setter
    /// here.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setAutomatic(sbyte bIsAutomatic);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void isAutomatic(ref sbyte bIsAutomatic);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void isAutoNodeMerge(ref sbyte bIsAutoNodeMerge);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setVlidChildren(uint uiChildren);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void ClearConnectionState();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getDetectCylindricalFacesType(ref DSContactDetectCylindricalFacesType pDetectCylindricalFacesType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setDetectCylindricalFacesType(DSContactDetectCylindricalFacesType eDetectCylindricalFacesType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getDetectVertexFace(ref DSContactDetectVertexFace pDetectCylindricalFacesType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setDetectVertexFace(DSContactDetectVertexFace eDetectCylindricalFacesType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getFaceFaceDetectionAngleTolerence(ref double pToleranceValue, bool bReturnInDegrees);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setFaceFaceDetectionAngleTolerence(double eToleranceType);

    /// <summary>
    /// The id list goes in as a shared uint array interface rather than a managed array, so the
    /// caller must first build that COM object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddContactRegionsToDepGraph([MarshalAs(UnmanagedType.Interface)] AnsSharedArrays.ISharedUIntArray dsidlist);
  }
}
