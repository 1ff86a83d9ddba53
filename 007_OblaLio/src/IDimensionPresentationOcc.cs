using OblaLio.Geometry;

using OblaLio.Annotations;
using OblaLio;

namespace OblaLio {
    /// <summary>
    /// Occurrence of a dimension presentation inside an instance. Original is the evaluation of the
    /// definition, and Master is the occurrence in the instance master. Both are redeclared with
    /// "new" so that they return IDimensionPresentation rather than the base occurrence types.
    /// </summary>
    public interface IDimensionPresentationOcc : IDimensionPresentation, IOccurrence<IDimensionPresentation>, ITransformOcc,
        IOccurrence<IAnnotationBase>, IOccurrence<IHasLayer>, IOccurrence<IEvaluationWithDimensionCurve> {

    /// <summary>
    /// Evaluation of definition that this occurs.
    /// </summary>
    new IDimensionPresentation Original { get; }

    /// <summary>
    /// Occurence in the instance master.
    /// </summary>
    new IDimensionPresentation Master { get; }
  }
}
