using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ACTWB1
{
    /// <summary>The optional Interop interface for a Load object in an Active Simulation
    /// ModelingEntity must be implemented for any Load ModelingEntity</summary>
    [ComImport]
    [Guid("5CB16DCE-72D4-4CF8-83FB-E18B1E14B958")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IMechanicalLoadInterop : IMechanicalEntityInterop
    {
        /// <summary>Checks if the supplied ModelingEntity may accept this object as a child.</summary>
        /// <param name="parent">The parent object that wants to take on the as yet unknown child.</param>
        /// <returns>True if the supplied object can accept this object as a child.</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsValidParent([In, MarshalAs(UnmanagedType.IUnknown)] object parent);
        /// <summary>Called after a change in the simulation type activations. This notification can be
        /// used to clear up changed objects after a simulation type activation, including any renamings
        /// appropriate to the new simulation type activations.</summary>
        /// <param name="previousTypeEnum">The flags representing the old simulation type status</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateAfterSimulationTypeChange([In] ref int previousTypeEnum);
        /// <summary>Checks to see if the underlying CAE object is still valid.</summary>
        /// <returns>Returns true if the core object is still valid.</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsObjectValid();
        /// <summary>Validates and commits any properties exposed to the users.</summary>
        /// <param name="prop">The TreeViewControlProperty that encapsulates the ModelingEntityProperty to be validated.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ValidatePropertyAndNotifyChange([In, MarshalAs(UnmanagedType.IDispatch)] object prop);
        /// <summary>Determines if the property options in the associated ModelingEntityProperties
        /// are evaluated on demand. If false (default) all property options
        /// are collected at the time of properties update.</summary>
        /// <returns>Returns true if the property options are lazy.</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool ArePropertyOptionsLazy();
        /// <summary>Called to provide body view data.</summary>
        /// <param name="showBodyView">Indicates wheter or not to show body view.</param>
        /// <param name="bodyToBody">Specifies whether reference-to-mobile input is body-to-body. This parameter is valid when showBodyView is true.</param>
        /// <param name="referenceName">If defined, provides the reference's display name. This parameter is valid when showBodyView is true.</param>
        /// <param name="refTypesReference">The reference's element types (Faces, Edges or Vertices). Valid when showBodyView is true.
        /// 0 - DS_REF_INVALID: Invalid reference type
        /// 1 - DS_REF_FACE: Faces.
        /// 2 - DS_REF_EDGE: Edges.
        /// 3 - DS_REF_VERTEX: Vertices.
        /// 4 - DS_REF_OTHER: Other than (1), (2) and (3)
        /// 5 - DS_REF_ANY: Any of the above types.
        /// 6 - DS_REF_SVERTEX: Vertices of selection.
        /// 7 - DS_REF_SEDGE: Edges of selection.
        /// 8 - DS_REF_SFACE: Faces of selection.
        /// 9 - DS_REF_CRACKFRONT: Crack Front
        /// </param>
        /// <param name="referenceIds">The reference's objects ids, which will be mapped to the body's geometry unless a job has already run and the model's cache is populated.</param>
        /// <param name="referenceSecondaryIds">The reference's objects secondary ids, which will be mapped to the body's geometry unless a job has already run and the model's cache is populated.</param>
        /// <param name="referenceParts">The reference's body/part ids, which will be mapped to the body's geometry unless a job has already run and the model's cache is populated.</param>
        /// <param name="mobileName">If defined, provides the mobile's display name. This parameter is valid when showBodyView is true.</param>
        /// <param name="refTypesMobile">The mobiles's element types (Faces, Edges or Vertices). Valid when showBodyView is true.
        /// 0 - DS_REF_INVALID: Invalid reference type
        /// 1 - DS_REF_FACE: Faces.
        /// 2 - DS_REF_EDGE: Edges.
        /// 3 - DS_REF_VERTEX: Vertices.
        /// 4 - DS_REF_OTHER: Other than (1), (2) and (3)
        /// 5 - DS_REF_ANY: Any of the above types.
        /// 6 - DS_REF_SVERTEX: Vertices of selection.
        /// 7 - DS_REF_SEDGE: Edges of selection.
        /// 8 - DS_REF_SFACE: Faces of selection.
        /// </param>
        /// <param name="mobileIds">The mobile's objects ids, which will be mapped to the body's geometry unless a job has already run and the model's cache is populated.</param>
        /// <param name="mobileSecondaryIds">The mobile's objects secondary ids, which will be mapped to the body's geometry unless a job has already run and the model's cache is populated.</param>
        /// <param name="mobileParts">The mobile's body/part ids, which will be mapped to the body's geometry unless a job has already run and the model's cache is populated.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetBodyViewData(
            [Out] out bool showBodyView,
            [Out] out bool bodyToBody,
            [Out, MarshalAs(UnmanagedType.BStr)] out String referenceName,
            [Out] out idlDSLibrary.DSRefType refTypesReference,
            [Out, MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl referenceIds,
            [Out, MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl referenceSecondaryIds,
            [Out, MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl referenceParts,
            [Out, MarshalAs(UnmanagedType.BStr)] out String mobileName,
            [Out] out idlDSLibrary.DSRefType refTypesMobile,
            [Out, MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl mobileIds,
            [Out, MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl mobileSecondaryIds,
            [Out, MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl mobileParts);
        /// <summary>Called to check if the load would like to show the body view.</summary>
        /// <param name="wantsToShowBodyView">True if the load wants to re-launch the body view</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetWantsToShowBodyView(
            [Out] out bool wantsToShowBodyView);


    }
}
