using System;

using OblaLio.Geometry;
using OblaLio;
using OblaLio.Annotations;

namespace OblaLio {
  /// <summary>
  /// Parent holding implicit annotation containers and returning one by index.
  /// </summary>
  public interface IImplicitAnnotationContainerParent : IEvaluation {
    /// <summary>
    /// Gets a container.
    /// </summary>
    /// <param name="index">Index of IImplicitAnnotationContainer.</param>
    /// <returns>IImplicitAnnotationContainer</returns>
    IImplicitAnnotationContainer GetImplicitAnnotationContainer(int index);

    /// <summary>
    /// Get the target moniker to edit this.
    /// </summary>
    IMoniker<IImplicitAnnotationContainerParent> GetTargetMoniker(IEvalContext sourceContext);
  }
}
