using System.Collections.Generic;
using System.Linq;

using OblaLio.Collections;

namespace OblaLio {
    /// <summary>
    /// Stored geometric tolerance definition, holding the same list of frames and settings that the
    /// evaluation exposes. MakeSameAs copies another definition's state into this one.
    /// </summary>
    public interface IGeometricTolerancePresentationDef : IDefinition, IList<FeatureControlFrame> {
    #region Properties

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
    #endregion
    #region Methods

    /// <summary>
    /// Gets the IGeometricTolerancePresentation of this GeometricToleranceDef
    /// </summary>
    new IGeometricTolerancePresentation GetEvaluation(IEvalContext context);

    /// <summary>
    /// Makes this as same as the other.
    /// </summary>
    void MakeSameAs(IGeometricTolerancePresentationDef other);
    #endregion
  }
}
