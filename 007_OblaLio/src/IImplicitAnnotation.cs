using System.Linq;
using OblaLio.Geometry;
using OblaLio;
using OblaLio.Annotations;

namespace OblaLio {
  /// <summary>
  /// Annotation derived from OriginalAnnotation. Updates from the original happen only while
  /// EnableUpdateByOriginal is true. After changing EnableUpdateByOriginal, set SessionUpdated to
  /// true so the change is recorded at session level. SessionUpdated is write-only.
  /// </summary>
  public interface IImplicitAnnotation : IAnnotation, IFramedEvaluation {
    #region Properties

    /// <summary>
    /// The original annotation from which this implicit annotation is derived.
    /// </summary>
    new IAnnotation OriginalAnnotation { get; }

    /// <summary>
    /// Gets whether the master data of this Evaluation is read only.
    /// </summary>
    bool IsOriginalReadOnly { get; }

    /// <summary>
    /// Gets or sets whether this Evaluation can be updated by OriginalAnnotation.
    /// </summary>
    bool EnableUpdateByOriginal { get; set; }
    #endregion

    /// <summary>
    /// Marks the EnableUpdateByOriginal has been updated in session level. Please set it to true if the EnableUpdateByOriginal has been changed.
    /// </summary>
    bool SessionUpdated { set; }
  }
}
