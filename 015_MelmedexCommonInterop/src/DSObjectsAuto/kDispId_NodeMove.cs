/*
 * Gives named int codes for node move members, numbered without gaps from 10 to 37. For example,
 * casting DISPID_NodeMoveMoveNode to int yields 10, whatever its position in the list.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    public enum kDispId_NodeMove : int
    {
        DISPID_NodeMoveMoveNode = 10,
        DISPID_NodeMoveCount = 11,
        DISPID_NodeMoveNodeId = 12,
        DISPID_NodeMoveOldLocationX = 13,
        DISPID_NodeMoveOldLocationY = 14,
        DISPID_NodeMoveOldLocationZ = 15,
        DISPID_NodeMoveNewLocationX = 16,
        DISPID_NodeMoveNewLocationY = 17,
        DISPID_NodeMoveNewLocationZ = 18,
        DISPID_NodeMoveUndoLast = 19,
        DISPID_NodeMoveUndoAll = 20,
        /// <summary>
        /// Lacks the NodeMove prefix the neighbouring members share, so a search on that prefix
        /// misses value 21.
        /// </summary>
        DISPID_NodeNumberOfNodesMoved = 21,
        DISPID_NodeMoveF4Key = 22,
        DISPID_NodeMoveMoveNodeById = 23,
        DISPID_NodeMoveComments = 24,
        DISPID_NodeMoveFigures = 25,
        DISPID_NodeMoveAddComment = 26,
        DISPID_NodeMoveAddFigure = 27,
        DISPID_NodeMoveImages = 28,
        DISPID_NodeMoveAddImage = 29,
        DISPID_NodeMoveDirectInput = 30,
        /// <summary>
        /// The batch forms 31 and 32 sit far from the single-node forms 10 and 23, so any pairing
        /// of the two goes by value, not by position.
        /// </summary>
        DISPID_NodeMoveBatchMoveNode = 31,
        DISPID_NodeMoveBatchMoveNodeById = 32,
        DISPID_NodeMoveType = 33,
        DISPID_NodeMoveGeometryDefineBy = 34,
        DISPID_NodeMoveGeometrySelection = 35,
        DISPID_NodeMoveDisplacementFile = 36,
        DISPID_NodeMoveMorphNodes = 37,
    }
}
