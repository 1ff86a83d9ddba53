/*
 * Declares kDispId_Figure with three members valued 10, 11 and 12.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    // Figure enums
    public enum kDispId_Figure
    {
        DISPID_FigureText = 10,
        DISPID_FigureAddComment = 11,
        DISPID_FigureGroupComments = 12,
    }
}
