/*
 * Evaluated wrapper around a matrix tied to a parent evaluation. EvaluatedObject reads the matrix
 * for a given parent, and CopyAndSetForm yields another wrapper built from a supplied matrix.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;
namespace OblaLio{
    public partial interface IEvaluatedMatrix<TEvaluation> : IEvaluatedObject<TEvaluation>, ICopyRemappable<IEvaluatedMatrix<TEvaluation>> where TEvaluation : class, IEvaluation {
        OblaLio.Geometry.Matrix EvaluatedObject(TEvaluation parent);
        /// <summary>
        /// selectionEps is a nullable double, so a caller may pass null instead of a selection
        /// tolerance.
        /// </summary>
        IEvaluatedMatrix<TEvaluation> CopyAndSetForm(OblaLio.Geometry.Matrix matrix, TEvaluation parent, double? selectionEps);
    }
}
