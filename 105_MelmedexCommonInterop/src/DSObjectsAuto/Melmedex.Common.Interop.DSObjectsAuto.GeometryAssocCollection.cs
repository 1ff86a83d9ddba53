/*
 * Declares kDispId_GeometryAssocCollection, seven members with explicit consecutive values from 10
 * to 16, each distinct within the enum. The next free value after this run is 17.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    // GeometryAssocCollection enums
    public enum kDispId_GeometryAssocCollection
    {
        DISPID_GeometryAssocCollectionVisible = 10,
        DISPID_GeometryAssocCollectionReassociateSelectedItems = 11,
        DISPID_GeometryAssocCollectionEditMode = 12,
        DISPID_GeometryAssocCollectionReassociateObjects = 13,
        DISPID_GeometryAssocCollectionAnnotationDisplayType = 14,
        DISPID_GeometryAssocCollectionGeometryAssociativityStateForId = 15,
        DISPID_GeometryAssocCollectionClearGeometryAssociativityState = 16,
    }
}
