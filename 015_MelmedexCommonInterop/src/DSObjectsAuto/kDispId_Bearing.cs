using System;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <enum>
    /// Enumeration used to specify kDispId_Bearing values. A kDispID is a Microsoft identification used during an
    /// IDispatch call as a means to identify a member or element within an object.
    /// <para>To use these as arguments, specify the controlling data type or coclass prefixed with "DSObjects.". For a list of the data types, see the API Guide.
    /// For example, to access the application using C# execute the following:</para>
    /// <example>
    /// DSObjects.System.Application.Name
    /// </example>
    /// <para>Specifying the wrong object type will result in an InvalidCast exception or an access-violation error.</para>
    /// <para>The 'Object' file attribute for this enum is as follows:</para>
    /// <example> Object = DataModelObject, Parent = Bearing </example>
    /// </enum>
    [Serializable]
    public enum kDispId_Bearing
    {
        /// <summary>
        /// Counting from 10 gives StiffnessK11 11, K22 12, K12 13 and K21 14, then DampingC11 to
        /// C21 at 15 to 18. The numbers in these names do not match their ids. For example, K12 is
        /// 13.
        /// </summary>
        DISPID_BearingScopingType = 10,
        DISPID_BearingStiffnessK11,
        DISPID_BearingStiffnessK22,
        DISPID_BearingStiffnessK12,
        DISPID_BearingStiffnessK21,
        DISPID_BearingDampingC11,
        DISPID_BearingDampingC22,
        DISPID_BearingDampingC12,
        DISPID_BearingDampingC21,
        DISPID_BearingSuppressed,
        DISPID_BearingRefGeometryDefineBy,
        DISPID_BearingReferenceSet,
        DISPID_BearingReferenceComponent,
        DISPID_BearingRefRemotePointSelection,
        DISPID_BearingReferenceBodyName,
        DISPID_BearingRefCoordSystemSelection,
        DISPID_BearingReferenceBehavior,
        DISPID_BearingReferencePinballSize,
        DISPID_BearingReferenceLocationX,
        DISPID_BearingReferenceLocationY,
        /// <summary>
        /// Counting reaches 30 with ReferenceLocationZ. The explicit 40 after it leaves 31 through
        /// 39 unused.
        /// </summary>
        DISPID_BearingReferenceLocationZ,
        DISPID_BearingMobGeometryDefineBy = 40,
        DISPID_BearingMobileSet,
        DISPID_BearingMobileComponent,
        DISPID_BearingMobRemotePointSelection,
        DISPID_BearingMobileBodyName,
        DISPID_BearingMobileBehavior,
        DISPID_BearingMobilePinballSize,
        DISPID_BearingMobCoordSystemSelection,
        /// <summary>
        /// UnitTypeByDispid, UnitStringByDispid and ParamNameByDispid fall at 48, 49 and 50. That
        /// places them between MobCoordSystemSelection at 47 and MobileLocationX at 51.
        /// </summary>
        DISPID_BearingUnitTypeByDispid,
        DISPID_BearingUnitStringByDispid,
        DISPID_BearingParamNameByDispid,
        DISPID_BearingMobileLocationX,
        DISPID_BearingMobileLocationY,
        DISPID_BearingMobileLocationZ,
        /// <summary>
        /// Prototypes is fixed at 60, which leaves 54 to 59 unused after MobileLocationZ at 53.
        /// Comments restarts at 70 and AddComment at 80. Each of these fixed starts keeps the ids
        /// after it stable when an earlier group grows.
        /// </summary>
        DISPID_BearingPrototypes = 60,
        DISPID_BearingFlipReferenceMobileSurfaces,
        DISPID_BearingHidden,
        DISPID_BearingComments = 70,
        DISPID_BearingFigures,
        DISPID_BearingImages,
        DISPID_BearingAddComment = 80,
        DISPID_BearingAddFigure,
        DISPID_BearingAddImage,
        DISPID_BearingAddCommandEditor,
        /// <summary>
        /// ReferenceRotationPlane counts to 84. The explicit 87 on the next member leaves 85 and 86
        /// unused.
        /// </summary>
        DISPID_BearingReferenceRotationPlane,
        DISPID_BearingMelvirenBCType =  87,
        DISPID_BearingLoadVariation = 88,
        DISPID_BearingDataViewType = 89,
        DISPID_BearingReferenceBeamMaterialName = 90,
        DISPID_BearingReferenceBeamRadius = 91,
        DISPID_BearingMobileBeamMaterialName = 92,
        DISPID_BearingMobileBeamRadius = 93,
        DISPID_BearingUncheckRemotePointRelatedParameters = 94
    }
}
