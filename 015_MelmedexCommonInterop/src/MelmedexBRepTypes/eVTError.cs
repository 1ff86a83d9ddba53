/*
 * Error codes where NoError is 0 and the others fall into numbered runs, each continuing by
 * implicit increment from its explicit start value.
 */
namespace Melmedex.Common.Interop.MelmedexBRepTypes
{
    public enum eVTError
    {
        kABrVTErr_NoError,
        kABrVTErr_GenSelection = 10,
        /// <summary>
        /// Continues from 10, so this run covers 11 to 19, ending with FacetOpFailed at 19.
        /// </summary>
        kABrVTErr_VCellInVCell,
        kABrVTErr_WrongEntity,
        kABrVTErr_OldDatabase,
        kABrVTErr_VCellOnWires,
        kABrVTErr_IncorrectHost,
        kABrVTErr_UnexpectedInput,
        kABrVTErr_OperationNotPossible,
        kABrVTErr_TopoChangeInUpdate,
        kABrVTErr_FacetOpFailed,
        kABrVTErr_NeedTwoFaces = 41,
        /// <summary>
        /// Continues from 41, so OnlyOneVFace is 42 and the run ends with SplitEdgeOnBndry at 49.
        /// </summary>
        kABrVTErr_OnlyOneVFace,
        kABrVTErr_FacesInSameShell,
        kABrVTErr_FacesConnected,
        kABrVTErr_FaceNormalError,
        kABrVTErr_VarianceTooGreat,
        kABrVTErr_CorruptTopo,
        kABrVTErr_SharedFaces,
        kABrVTErr_SplitEdgeOnBndry,
        kABrVTErr_NeedTwoEdges = 71,
        /// <summary>
        /// Continues from 71, so OnlyOneVEdege is 72 and EdgeTopoError is 76, before the jump to
        /// 81.
        /// </summary>
        kABrVTErr_OnlyOneVEdege,
        kABrVTErr_EdgesInSameLoop,
        kABrVTErr_EdgesInSingleChain,
        kABrVTErr_EdgeCurveError,
        kABrVTErr_EdgeTopoError,
        kABrVTErr_VertexNotOnFace = 81
    }
}
