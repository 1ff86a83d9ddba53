using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Represents the evaluation of the information about the feature represented by the parent part.
    /// </summary>
    public interface IDatumFeature : IEvaluation, IHasMoniker<IDatumFeature>, IHasLayer, IHasVisibility
    {

        #region Base

        /// <summary>Gets the object's moniker</summary>
        /// 
        /// <returns>The moniker</returns>
        /// 
        /// <since>5.1</since>
        new IMoniker<IDatumFeature> Moniker { get; }

        /// <summary>Retrieves a moniker designating the object in a different context</summary>
        /// 
        /// <param name="sourceContext">An evaluation context in which monikers are valid</param>
        /// <returns>The target moniker</returns>
        /// 
        /// <since>5.1</since>
        new IMoniker<IDatumFeature> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>Gets the evaluation's persistent definition</summary>
        /// 
        /// <since>5.1</since>
        new IDatumFeatureDef Definition { get; }

        #endregion

        /// <summary>Gets or sets the parent part.</summary>
        /// <since>5.1</since>
        IPart Parent { get; set; }

        /// <summary>Gets or sets the label.</summary>
        /// <since>5.1</since>
        string Label { get; set; }

        /// <summary>Gets the feature associated with this datum feature.</summary>
        /// <since>5.1</since>
        IFeature Feature { get; }

        /// <summary>Gets the nominal faces this datum feature applies to.</summary>
        /// <since>0.01</since>
        ICollection<INominalFace> Determinants { get; }

        /// <summary>
        /// Tries to get a pattern instance of the datum feature.
        /// </summary>
        /// <remarks>
        /// The output is a drawing object to allow adding the pattern to a design view.
        /// </remarks>
        /// <param name="pattern">The pattern instance to retrieve.</param>
        /// <returns>True if the pattern instance exists.</returns>
        /// <since>5.1</since>
        bool TryGetPattern(out IPattern pattern);

        /// <summary>
        /// Tries to get the datum.
        /// </summary>
        /// <remarks>
        /// The output is a drawing object to allow adding the pattern to a design view.
        /// </remarks>
        /// <param name="geometry">The resulting datum.</param>
        /// <returns>True if the datum is successful.</returns>
        /// <since>5.1</since>
        bool TryGetSimulatedDatum(out IGeometry geometry);

        /// <summary>Gets the geometry(ies) of all supporting datums for this feature.</summary>
        /// <since>6.0.2</since>
        IEnumerable<IGeometry> SimulatedDatums { get; }

        /// <summary>Tries to get the datum axis.</summary>
        /// <since>6.0.2</since>
        bool TryGetDatumAxis(out IDatumAxis datumAxis);

        /// <summary>
        /// Gets whether the datum feature is valid.
        /// </summary>
        /// <remarks>
        /// A datum feature is valid if the determinant nominal faces are valid, have no errors, and reduce to a single nominal face.
        /// Partial axis will evaluate but be invalid.
        /// </remarks>
        /// <since>6.1.1</since>
        bool IsValid { get; }

        /// <summary>
        /// Gets the Geomentric Dimensioning &amp; Tolerancing standard the datum feature was created with.
        /// </summary>
        /// <since>6.1.1</since>
        GDTStandard Standard { get; }

    }
}
