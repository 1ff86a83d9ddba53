/*
 * Undo action that makes the replay context rebind two evaluations to object ids.
 */
namespace OblaLio
{
    public class EvalSwapAction : IUndoAction
    {
        readonly IEvaluation _oldEval;
        readonly IEvaluation _newEval;
        readonly ObjectId _oldId;
        readonly ObjectId _newId;
        readonly IReplayEvalContext _context;
        
        public EvalSwapAction(IEvaluation oldEval, IEvaluation newEval, ObjectId oldId, ObjectId newId, IReplayEvalContext context)
        {
            _oldEval = oldEval;
            _newEval = newEval;
            _newId = newId;
            _oldId = oldId;
            _context = context;
        }

        public IUndoAction GetRedoAction()
        {
            // Swaps the evaluations but not the ids: Apply binds old to oldId and new to newId,
            // while the redo binds new to oldId and old to newId.
            return new EvalSwapAction(_newEval, _oldEval, _oldId, _newId, _context);
        }

        public void Apply()
        {
            _context.ForceUpdateEvaluation(_oldEval, _oldId);
            _context.ForceUpdateEvaluation(_newEval, _newId);
        }
    }
}
