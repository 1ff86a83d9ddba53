using System;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <enum>
    /// Enumeration used to specify kDispId_BeamTool values. A kDispID is a Microsoft identification used during an
    /// IDispatch call as a means to identify a member or element within an object.
    /// <para>To use these as arguments, specify the controlling data type or coclass prefixed with "DSObjects.". For a list of the data types, see the API Guide.
    /// For example, to access the application using C# execute the following:</para>
    /// <example>
    /// DSObjects.System.Application.Name
    /// </example>
    /// <para>Specifying the wrong object type will result in an InvalidCast exception or an access-violation error.</para>
    /// <para>The 'Object' file attribute for this enum is as follows:</para>
    /// <example> Object = DataModelObject, Parent = BeamTool </example>
    /// Caution: Additions must be added to end of this enum to preserve DispIds, Display Order is lost when reloading projects.
    /// </enum>
    [Serializable]
    public enum kDispId_BeamTool
    {
        /// <summary>
        /// HasValidGeoSelection counts to 11. Comments is then fixed at 14, so 12 and 13 belong to
        /// no member.
        /// </summary>
        DISPID_BeamToolGeometrySelection = 10,
        DISPID_BeamToolHasValidGeoSelection,
        DISPID_BeamToolComments = 14,
        DISPID_BeamToolFigures = 15,
        DISPID_BeamToolAddFigure = 16,
        DISPID_BeamToolAddComment = 17,
        DISPID_BeamToolAddResult = 18,
        DISPID_BeamToolResults = 19,
        DISPID_BeamToolScope = 20,
        DISPID_BeamToolImages = 21,
        /// <summary>
        /// AddImage has no initializer and takes 22, one more than Images at 21.
        /// </summary>
        DISPID_BeamToolAddImage
    }
}
