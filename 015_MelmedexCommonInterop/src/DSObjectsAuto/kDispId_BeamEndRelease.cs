using System;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <enum>
    /// Enumeration used to specify kDispId_BeamEndRelease values. A kDispID is a Microsoft identification used during an
    /// IDispatch call as a means to identify a member or element within an object.
    /// <para>To use these as arguments, specify the controlling data type or coclass prefixed with "DSObjects.". For a list of the data types, see the API Guide.
    /// For example, to access the application using C# execute the following:</para>
    /// <example>
    /// DSObjects.System.Application.Name
    /// </example>
    /// <para>Specifying the wrong object type will result in an InvalidCast exception or an access-violation error.</para>
    /// <para>The 'Object' file attribute for this enum is as follows:</para>
    /// <example> Object = DataModelObject, Parent = BeamEndRelease </example>
    ///  Caution: Additions must be added to end of this enum to preserve DispIds, Display Order is lost when reloading projects.
    /// </enum>
    [Serializable]
    public enum kDispId_BeamEndRelease
    {
        /// <summary>
        /// Counting from 10 gives EdgeGeometrySelection 11, TranslationX 16, RotationZ 21 and
        /// IndependentEdges 24. Inserting a member in this run would move all of these.
        /// </summary>
        DISPID_BeamEndReleaseGeometryDefineBy = 10,
        DISPID_BeamEndReleaseEdgeGeometrySelection,
        DISPID_BeamEndReleaseVertexGeometrySelection,
        DISPID_BeamEndReleaseEdgeComponentSelection,
        DISPID_BeamEndReleaseVertexComponentSelection,
        DISPID_BeamEndReleaseCoordinateSystemSelection,
        DISPID_BeamEndReleaseTranslationX,
        DISPID_BeamEndReleaseTranslationY,
        DISPID_BeamEndReleaseTranslationZ,
        DISPID_BeamEndReleaseRotationX,
        DISPID_BeamEndReleaseRotationY,
        DISPID_BeamEndReleaseRotationZ,
        DISPID_BeamEndReleaseConnectionBehavior,
        DISPID_BeamEndReleaseSuppressed,
        DISPID_BeamEndReleaseIndependentEdges,
        /// <summary>
        /// The explicit 25 equals the counted value. It still fixes NumEdges if a line above is
        /// inserted or removed.
        /// </summary>
        DISPID_BeamEndReleaseNumEdges = 25,
        /// <summary>
        /// Comment restarts at 50, so 26 through 49 are unassigned. Figure through
        /// BeamCoordinateSystemId count on from 51 to 57.
        /// </summary>
        DISPID_BeamEndReleaseComment = 50,
        DISPID_BeamEndReleaseFigure,
        DISPID_BeamEndReleaseImages,
        DISPID_BeamEndReleaseAddComment,
        DISPID_BeamEndReleaseAddFigure,
        DISPID_BeamEndReleaseAddImage,
        DISPID_BeamEndReleaseDeletionInMesh,
        /// <summary>
        /// The enum's own caution asks for new members at the end. A new member placed after this
        /// line would get 58.
        /// </summary>
        DISPID_BeamEndReleaseBeamCoordinateSystemId
    }
}
