using System;
using OblaLio.Geometry;
using OblaLio;
using OblaLio.Annotations;

namespace OblaLio {
  /// <summary>
  /// One implicit annotation container. Index is its position in the parent and matches
  /// GetImplicitAnnotationContainer(index) on the parent.
  /// </summary>
  public interface IImplicitAnnotationContainer : IAnnotation, IFramedEvaluation {
    #region Properties

    /// <summary>
    /// Gets the moniker of this container.
    /// </summary>
    IMoniker<IImplicitAnnotationContainer> Moniker { get; }

    /// <summary>
    /// The index of this implicit annotation in the container.
    /// </summary>
    int Index { get; }
    #endregion

    /// <summary>
    /// Get the target moniker to edit this.
    /// </summary>
    IMoniker<IImplicitAnnotationContainer> GetTargetMoniker(IEvalContext sourceContext);
  }
}
