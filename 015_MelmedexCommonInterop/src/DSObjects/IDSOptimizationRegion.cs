/*
 * Declares a COM interface for an optimization region. The region holds a component selection and
 * an exclusion selection, each set by id and each with its own DSGeometryDefineByType mode.
 * Exclusions can be filled in bulk from loads, supports or both for a coupled environment id. The
 * resulting node and element sets are read as IAnsIntColl collections. Methods with a return type
 * rely on PreserveSig being off: the runtime maps the native trailing out parameter to the return
 * value and throws on a failing HRESULT.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport()]
    [Guid("5838bcf9-dec3-4236-8238-8df3b0e348b6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSOptimizationRegion
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getComponentSelection(ref uint ComponentSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setComponentSelection(uint ComponentSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getGeometryDefineBy(ref DSObjectTypes.DSGeometryDefineByType peGeometryDefineBy);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setGeometryDefineBy(DSObjectTypes.DSGeometryDefineByType peGeometryDefineBy);

        /// <summary>
        /// Despite the parameter name, this reads the define-by mode of the exclusion selection,
        /// not of the geometry selection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getExclusionDefineBy(ref DSObjectTypes.DSGeometryDefineByType peGeometryDefineBy);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setExclusionDefineBy(DSObjectTypes.DSGeometryDefineByType peGeometryDefineBy);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setGeometrySelectionAllBodies();

        /// <summary>
        /// The three setAll...ToExclusion methods differ only in whether loads, supports or both
        /// contribute geometry, and each takes the same unsigned coupled environment id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setAllLoadsAttachedGeoToExclusion(uint uiCoupledEnvId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setAllLoadsAndSupportsAttachedGeoToExclusion(uint uiCoupledEnvId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getExclusionComponentSelection(ref uint ComponentSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setExclusionComponentSelection(uint ComponentSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);

        /// <summary>
        /// Returns the collection as the call's result, unlike
        /// getExclusionScopesAsReferencesForGraphics, which fills caller-supplied lists.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AnsCoreObjects.IAnsIntColl getExclusionScopedToBCs();

        /// <summary>
        /// The caller passes in all three list wrappers, which receive geometry, element and node
        /// references respectively; the method itself returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getExclusionScopesAsReferencesForGraphics([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pGeomRefList, [MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pElementRefList, [MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pNodeRefList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AnsCoreObjects.IAnsIntColl getExclusionScopedToExclusionRegions();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setAllSupportsAttachedGeoToExclusion(uint uiCoupledEnvId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AnsCoreObjects.IAnsIntColl getOptimizationElements();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AnsCoreObjects.IAnsIntColl getNodesAttachedToExclusion();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AnsCoreObjects.IAnsIntColl getDesignElements();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AnsCoreObjects.IAnsIntColl getNodesAttachedToBCs();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AnsCoreObjects.IAnsIntColl getNodesAttachedToBC([In()][MarshalAs(UnmanagedType.BStr)] string bcIdentifier);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AnsCoreObjects.IAnsBSTRColl getBCsIdentifiers();
    }
}
