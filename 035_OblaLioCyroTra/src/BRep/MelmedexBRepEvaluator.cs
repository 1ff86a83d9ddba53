using Melmedex.Common.Interop.MelmedexBRep;
using OblaLio.ElroNia.BRep;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;

namespace OblaLio.CyroTra.BRep
{
    /// <summary>
    /// The evaluator class provides methods to obtain measurement and mass property information on an edge or a face.
    /// </summary>
    public class MelmedexBRepEvaluator : IMelmedexBRepEvaluator, IDisposable
    {
        public IABrEvaluator EvaluatorCOM
        {
            get { return _evaluatorCOM; }
        }

        protected MelmedexBRepEvaluator(IABrEvaluator eval)
        {
            _evaluatorCOM = eval;
        }

        #region Private Members

        private IABrEvaluator _evaluatorCOM;

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Dispose the evaluator if in parasolid, otherwise no-op
        /// </summary>
        public void Dispose()
        {
            // The wrapped evaluator is disposed and released only under the Parasolid modeller;
            // otherwise it is kept and this is a no-op.
            if (_evaluatorCOM is IDisposable && DefaultModeler.IsParasolid)
            {
                (_evaluatorCOM as IDisposable).Dispose();
                _evaluatorCOM = null;
            }
        }

        #endregion
    }
}
