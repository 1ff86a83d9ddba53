/*
 * Evaluated wrapper around a geometric frame tied to a parent evaluation. EvaluatedObject reads
 * the frame for a given parent, and CopyAndSetForm yields another wrapper built from a supplied
 * frame.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;
namespace OblaLio{
    public partial interface IEvaluatedFrame<TEvaluation> : IEvaluatedObject<TEvaluation>, ICopyRemappable<IEvaluatedFrame<TEvaluation>> where TEvaluation : class, IEvaluation {
        OblaLio.Geometry.IFrame EvaluatedObject(TEvaluation parent);
        /// <summary>
        /// selectionEps is a nullable double, so a caller may pass null instead of a selection
        /// tolerance.
        /// </summary>
        IEvaluatedFrame<TEvaluation> CopyAndSetForm(OblaLio.Geometry.IFrame frame, TEvaluation parent, double? selectionEps);
    }
}
