using OblaLio.UserInterface;

namespace OblaLio.Sketch
{
    /// <summary>
    /// Undo/redo action which controls if DCMModel should be re-solved after reading the document from the end user perspective
    /// </summary>
    public class DCMEvaluateUndoAction : IUndoAction
    {
        private IDatum _datum;
        private bool _direction;

        public DCMEvaluateUndoAction(IDatum datum, bool direction)
        {
            _datum = datum;
            _direction = direction;
        }

        public IUndoAction GetRedoAction()
        {
            return new DCMEvaluateUndoAction(_datum, !_direction);
        }

        /// <summary>
        /// Only the undo direction (false) re-solves. The redo action flips the flag, so an
        /// undo/redo pair re-solves at most once. It also skips a datum that is no longer alive.
        /// </summary>
        public void Apply()
        {
            if (_direction)
                return;
            if (!NominalHelper.IsAlive(_datum))
                return;
            IDCMProviderProxy hsDataControl = DCMProviderManager.Instance.GetDcmProvider(_datum);
            // The solver is run only when the provider reports pending changes. A missing provider
            // is skipped without error.
            if (hsDataControl != null && hsDataControl.NeedsSolve)
                hsDataControl.Evaluate();
        }
    }
}
