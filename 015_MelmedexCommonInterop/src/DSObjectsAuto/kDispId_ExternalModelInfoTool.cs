/*
 * Assigns a fixed int to each of 20 named members of one enum, numbered in one unbroken run from
 * 10 to 29 with no gaps or duplicates.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// Because the run has no gaps, a member added at the end without an initializer would get 30.
    /// Zero matches no member, so default values of this type are unnamed.
    /// </summary>
    public enum kDispId_ExternalModelInfoTool
    {
        DISPID_ExternalModelInfoToolAddComment = 10,
        DISPID_ExternalModelInfoToolComments = 11,
        DISPID_ExternalModelTotalNumNodes = 12,
        DISPID_ExternalModelTotalNumElements = 13,
        DISPID_ExternalModelNumberBodies = 14,
        DISPID_ExternalModelBodyName = 15,
        DISPID_ExternalModelBodyNodes = 16,
        DISPID_ExternalModelBodyElements = 17,
        DISPID_ExternalModelBodyType = 18,
        DISPID_ExternalModelNumberProcessedCommands = 19,
        DISPID_ExternalModelNumberUnprocessedCommands = 20,
        DISPID_ExternalModelProcessedCommands = 21,
        DISPID_ExternalModelUnprocessedCommands = 22,
        DISPID_ExternalModelProcessedCommandCount = 23,
        DISPID_ExternalModelUnprocessedCommandCount = 24,
        DISPID_ExternalModelFigures = 25,
        DISPID_ExternalModelAddFigure = 26,
        DISPID_ExternalModelImages = 27,
        DISPID_ExternalModelAddImage = 28,
        DISPID_ExternalModelModelType = 29,
    }
}
