using System;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <enum>
    /// Enumeration used to specify kDispId_BodyGroup values. A kDispID is a Microsoft identification used during an
    /// IDispatch call as a means to identify a member or element within an object.
    /// <para>To use these as arguments, specify the controlling data type or coclass prefixed with "DSObjects.". For a list of the data types, see the API Guide.
    /// For example, to access the application using C# execute the following:</para>
    /// <example>
    /// DSObjects.System.Application.Name
    /// </example>
    /// <para>Specifying the wrong object type will result in an InvalidCast exception or an access-violation error.</para>
    /// <para>The 'Object' file attribute for this enum is as follows:</para>
    /// <example> Object = DataModelObject, Parent = BodyGroup </example>
    /// </enum>
    [Serializable]
    public enum kDispId_BodyGroup
    {
        /// <summary>
        /// Counting from 10 gives Comments 21, Nodes 24, Images 28, MassCentroidX 29 and
        /// GeometryType 35. Inserting a member in this run would move every id after it up to 59.
        /// </summary>
        DISPID_BodyGroupPrototypes = 10,
        DISPID_BodyGroupSuppressed,
        DISPID_BodyGroupHidden,
        DISPID_BodyGroupMaterialIndex,
        DISPID_BodyGroupMaterialName,
        DISPID_BodyGroupMaterial,
        DISPID_BodyGroupBoundingBoxLengthX,
        DISPID_BodyGroupBoundingBoxLengthY,
        DISPID_BodyGroupBoundingBoxLengthZ,
        DISPID_BodyGroupVolume,
        DISPID_BodyGroupMass,
        DISPID_BodyGroupComments,
        DISPID_BodyGroupFigures,
        DISPID_BodyGroupSheetSurfaceArea,
        DISPID_BodyGroupNodes,
        DISPID_BodyGroupElements,
        DISPID_BodyGroupPart,
        DISPID_BodyGroupCoordinateSystemSelection,
        DISPID_BodyGroupImages,
        DISPID_BodyGroupMassCentroidX,
        DISPID_BodyGroupMassCentroidY,
        DISPID_BodyGroupMassCentroidZ,
        DISPID_BodyGroupMassMomentOfInertiaP1,
        DISPID_BodyGroupMassMomentOfInertiaP2,
        DISPID_BodyGroupMassMomentOfInertiaP3,
        DISPID_BodyGroupGeometryType,
        /// <summary>
        /// AddComment restarts at 60, so 36 through 59 are unassigned. The members after it count
        /// on to ExtraMeshId at 79.
        /// </summary>
        DISPID_BodyGroupAddComment = 60,
        DISPID_BodyGroupAddFigure,
        /// <summary>
        /// The member name begins with "DSIPID". Callers reach it by that exact spelling, and its
        /// value is 62.
        /// </summary>
        DSIPID_BodyGroupEverHadGenBodies,
        DISPID_BodyGroupMaterialFromEDA,
        DISPID_BodyGroupRemoveMaterialIfNotUsed,
        DISPID_BodyGroupAddImage,
        DISPID_BodyGroupMeshMetric,
        DISPID_BodyGroupMeshMetricMin,
        DISPID_BodyGroupMeshMetricMax,
        DISPID_BodyGroupMeshMetricAverage,
        DISPID_BodyGroupMeshMetricSTDV,
        DISPID_BodyGroupAddVirtualBody,
        DISPID_BodyGroupVirtualBody,
        DISPID_BodyGroupMeshReadOnly,
        /// <summary>
        /// UnitTypeByDispid is 74 and ParamNameByDispid is 76. These are not the values that
        /// members with the same names have in the other enums.
        /// </summary>
        DISPID_BodyGroupeUnitTypeByDispid,
        DISPID_BodyGroupUnitStringByDispid,
        DISPID_BodyGroupParamNameByDispid,
        DISPID_BodyGroupCanParameterize,
        DISPID_BodyGroupExtraMeshConfigId,
        /// <summary>
        /// A member appended after this line would take 80.
        /// </summary>
        DISPID_BodyGroupExtraMeshId
    }
}
