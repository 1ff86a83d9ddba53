using System.Collections.Generic;
using System.Linq;

using OblaLio.Collections;
using OblaLio.Geometry;

using OblaLio.Annotations;
using OblaLio;

namespace OblaLio {
  /// <summary>
  /// Evaluated geometric tolerance: a list of FeatureControlFrame entries plus frame-wide settings.
  /// Between is null when no bound text is set. FormatForAutoCAD and FormatFromAutoCAD convert the
  /// whole frame list to and from AutoCAD text, and FormatFromAutoCAD applies the parsed result to
  /// this tolerance.
  /// </summary>
  public interface IGeometricTolerancePresentation : IValidEvaluation, IHasMoniker<IGeometricTolerancePresentation>, IList<FeatureControlFrame> {
    #region Properties

    /// <summary>
    /// Moniker of this IGeometricTolerancePresentation
    /// </summary>
    IMoniker<IGeometricTolerancePresentation> Moniker { get; }

    /// <summary>
    /// Get the target moniker to edit this.
    /// </summary>
    IMoniker<IGeometricTolerancePresentation> GetTargetMoniker(IEvalContext sourceContext);

    /// <summary>
    /// The Definition of this Evaluation
    /// </summary>
    IGeometricTolerancePresentationDef Definition { get; }

    /// <summary>
    /// Gets or sets if the frame is composite.
    /// </summary>
    bool CompositeFrame { get; set; }

    /// <summary>
    /// Gets or sets the projected tolerance zone.
    /// </summary>
    ProjectedToleranceZone? ProjectedToleranceZone { get; set; }

    /// <summary>
    /// Gets/Sets the text between two bounds. Multiple FeatureControlFrames are seperated by <Between.First, Between.Second> 
    /// </summary>
    Pair<string, string>? Between { get; set; }

    /// <summary>
    /// Gets whether this frame has been modified.
    /// </summary>
    bool IsChanged { get; }

    /// <summary>
    /// Formats the whole text in frames for AutoCAD
    /// </summary>
    string FormatForAutoCAD();

    /// <summary>
    /// Parses the text from AutoCAD and applies it to the Geometric Tolerance
    /// </summary>
    void FormatFromAutoCAD(string text);
    #endregion
  }
}
