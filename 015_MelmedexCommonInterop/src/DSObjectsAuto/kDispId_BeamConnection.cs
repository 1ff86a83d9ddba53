using System;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <enum>
    /// Enumeration used to specify kDispId_BeamConnection values. A kDispID is a Microsoft identification used during an
    /// IDispatch call as a means to identify a member or element within an object.
    /// <para>To use these as arguments, specify the controlling data type or coclass prefixed with "DSObjects.". For a list of the data types, see the API Guide.
    /// For example, to access the application using C# execute the following:</para>
    /// <example>
    /// DSObjects.System.Application.Name
    /// </example>
    /// <para>Specifying the wrong object type will result in an InvalidCast exception or an access-violation error.</para>
    /// <para>The 'Object' file attribute for this enum is as follows:</para>
    /// <example> Object = DataModelObject, Parent = BeamConnection </example>
    /// </enum>
    [Serializable]
    public enum kDispId_BeamConnection
    {
        /// <summary>
        /// Members without an initializer take the previous value plus one. Inserting or removing a
        /// line therefore shifts every id that follows it, up to the next explicit value. For
        /// example, ReferenceGeometryDefineBy is 11 and ReferencePinballSize is 34.
        /// </summary>
        DISPID_BeamConnectionScopingType = 10,
        DISPID_BeamConnectionReferenceGeometryDefineBy,
        DISPID_BeamConnectionMobileGeometryDefineBy,
        DISPID_BeamConnectionReferenceRemotePointSelection,
        DISPID_BeamConnectionMobileRemotePointSelection,
        DISPID_BeamConnectionReferenceBehavior,
        DISPID_BeamConnectionMobileBehavior,
        DISPID_BeamConnectionReferenceCoordinateSystemSelection,
        DISPID_BeamConnectionMobileCoordinateSystemSelection,
        DISPID_BeamConnectionSuppressed,
        DISPID_BeamConnectionReferenceSet,
        DISPID_BeamConnectionMobileSet,
        DISPID_BeamConnectionReferenceBodyName,
        DISPID_BeamConnectionMobileBodyName,
        DISPID_BeamConnectionReferenceComponent,
        DISPID_BeamConnectionMobileComponent,
        DISPID_BeamConnectionReferenceLocationX,
        DISPID_BeamConnectionReferenceLocationY,
        DISPID_BeamConnectionReferenceLocationZ,
        DISPID_BeamConnectionMobileLocationX,
        DISPID_BeamConnectionMobileLocationY,
        DISPID_BeamConnectionMobileLocationZ,
        DISPID_BeamConnectionReferenceLocationSelection,
        DISPID_BeamConnectionMobileLocationSelection,
        DISPID_BeamConnectionReferencePinballSize,
        /// <summary>
        /// The explicit 36 skips 35, which no member uses. CrossSectionType through CommandEditors
        /// then count on from 37 to 42.
        /// </summary>
        DISPID_BeamConnectionMobilePinballSize = 36,
        DISPID_BeamConnectionCrossSectionType,
        DISPID_BeamConnectionRadius,
        DISPID_BeamConnectionComments,
        DISPID_BeamConnectionFigures,
        DISPID_BeamConnectionImages,
        DISPID_BeamConnectionCommandEditors,
        /// <summary>
        /// The explicit 43 equals what counting would give after 42. It pins AddComment so that
        /// AddComment through Hidden stay at 43 to 48 even if a line above is changed.
        /// </summary>
        DISPID_BeamConnectionAddComment = 43,
        DISPID_BeamConnectionAddFigure,
        DISPID_BeamConnectionAddImage,
        DISPID_BeamConnectionAddCommandEditor,
        DISPID_BeamConnectionMaterialName,
        DISPID_BeamConnectionHidden,
        /// <summary>
        /// The explicit 51 leaves 49 and 50 unused. Counting from here gives SuppressedForSolve 52,
        /// NumReference 53 and ElementName 68.
        /// </summary>
        DISPID_BeamConnectionPrototypes = 51,
        DISPID_BeamConnectionSuppressedForSolve,
        DISPID_BeamConnectionNumReference,
        DISPID_BeamConnectionNumMobile,
        DISPID_BeamConnectionPrototypesForSubset,
        DISPID_BeamConnectionEDAMaterialTransferId,
        DISPID_BeamConnectionReferenceAppliedBy,
        DISPID_BeamConnectionMobileAppliedBy,
        DISPID_BeamConnectionReferenceBeamMaterialName,
        DISPID_BeamConnectionReferenceBeamRadius,
        DISPID_BeamConnectionMobileBeamMaterialName,
        DISPID_BeamConnectionMobileBeamRadius,
        DISPID_BeamConnectionUncheckRemotePointRelatedParameters,
        DISPID_BeamConnectionUnitTypeByDispid,
        DISPID_BeamConnectionUnitStringByDispid,
        DISPID_BeamConnectionParamNameByDispid,
        /// <summary>
        /// Length is 67. The value comes only from its position after ParamNameByDispid at 66.
        /// </summary>
        DISPID_BeamConnectionLength,
        /// <summary>
        /// New members appended here would continue from 69. Inserting one higher up would move
        /// ElementName and every member after the insertion point.
        /// </summary>
        DISPID_BeamConnectionElementName
    }
}
