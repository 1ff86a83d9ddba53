using OblaLio.Geometry;
using System.Collections;
using System.Collections.Generic;

namespace OblaLio.Annotations
{
    /// <summary>
    /// A hole table.
    /// </summary>
    public interface IHoleTable : IAnnotation, IEvaluation, IHasMoniker<IHoleTable>, IFramedEvaluation, IBounded, IDeleteParent
    {
        /// <summary>
        /// Gets the <see cref="OblaLio.IMoniker`1"/> for this annotaion.
        /// </summary>
        new IMoniker<IHoleTable> Moniker { get; }

        /// <summary>
        /// Retrieve a moniker that references the same target from a different context.
        /// </summary>
        /// <param name="sourceContext">The eval context of the source IHoleTable.</param>
        /// <returns>An IMoniker that is updated to the new context.</returns>
        new IMoniker<IHoleTable> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// Gets the definition for this evaluation.
        /// </summary>
        new IHoleTableDef Definition { get; }

        /// <summary>
        /// Gets or sets the parent evaluation for this hole table.
        /// </summary>
        new IEvaluation Parent { get; set; }

        /// <summary>
        /// Gets the faces that make up the coordinate plane.
        /// </summary>
        IEnumerable<INominalFace> Faces { get; }

        /// <summary>
        /// Gets the first face of the two faces that make the coordinate plane.
        /// </summary>
        INominalFace FirstFace { get; }

        /// <summary>
        /// Gets or sets the primary face of the coordinate plane.
        /// </summary>
        INominalFace FaceX { get; set; }

        /// <summary>
        /// Gets or sets the secondary face of the coordinate plane.
        /// </summary>
        INominalFace FaceY { get; set; }

        /// <summary>
        /// Gets or sets the selected circular pattern.
        /// </summary>
        IPattern CircularPattern { get; set; }

        /// <summary>
        /// Gets or sets the datum features.
        /// </summary>
        IList<IDatumFeature> DatumFeatures { get; set; }

        /// <summary>
        /// Gets the <see cref="IFrame"/> in the space of the <see cref="FaceX"/>'s <see cref="IFace"/>.
        /// </summary>
        IFrame FrameInPartSpace { get; }

        /// <summary>
        /// Gets a value indicating whether this hole table is degenerate.
        /// </summary>
        bool IsDegenerate { get; }

        /// <summary>
        /// Gets a value indicating whether this hole table has an origin.
        /// </summary>
        bool HasOrigin { get; }

        /// <summary>
        /// Gets the x, y, z location of origin and directions of the axes of the hole table.
        /// </summary>
        IRectangularCoordinateOrigin RectangularCoordinateOrigin { get; }

        /// <summary>
        /// Gets a collection of all similarly shaped features that are part of this hole table.
        /// </summary>
        IList<ISimilarlyShapedFeatures> HoleChart { get; }

        /// <summary>
        /// Gets a collection of all labels for this hole table.
        /// </summary>
        IList<IHoleTableLabel> Labels { get; }

        /// <summary>
        /// Gets the columns in this <see cref="IHoleTable"/>.
        /// </summary>
        IEnumerable<IHoleTableColumn> Columns { get; }

        /// <summary>
        /// Add a column to this <see cref="IHoleTable"/>.
        /// </summary>
        /// <param name="holeTableColumn">The column to add.</param>
        /// <returns>True if the column was added.</returns>
        /// <remarks>
        /// All columns must have a unique id and default title.  If they are not then adding fails.
        /// </remarks>
        bool AddColumn(IHoleTableColumn holeTableColumn);

        /// <summary>
        /// Remove a column to this <see cref="IHoleTable"/>.
        /// </summary>
        /// <param name="holeTableColumn">The column to remove.</param>
        /// <returns>True if the column was removed.</returns>
        bool RemoveColumn(IHoleTableColumn holeTableColumn);

        /// <summary>
        /// Gets the <see cref="IHoleTableColumn"/>s in the order of the columns in the hole chart.
        /// </summary>
        IEnumerable<IHoleTableColumn> HoleChartColumns { get; }

        /// <summary>
        /// Adds a column of the table to the hole chart.
        /// </summary>
        /// <param name="holeTableColumn">The column to add.</param>
        /// <returns>True if the column was added.</returns>
        /// <remarks>
        /// All columns must have a unique id and default title to the table.
        /// The column must already be part of the table to succeed.
        /// </remarks>
        bool AddHoleChartColumn(IHoleTableColumn holeTableColumn);

        /// <summary>
        /// Removes a column from the hole chart without deleting it from the hole table.
        /// </summary>
        /// <param name="holeTableColumn">The column to remove.</param>
        /// <returns>True if the column was removed.</returns>
        bool RemoveHoleChartColumn(IHoleTableColumn holeTableColumn);

        /// <summary>
        /// Gets the note with leader line for this hole table.
        /// </summary>
        IHoleTableNote Note { get; }

        /// <summary>
        /// Gets the x-axis direction in this hole table's coordinate system.
        /// </summary>
        Direction AxisX { get; }

        /// <summary>
        /// Gets the y-axis direction in this hole table's coordinate system.  Derived from the secondary plane face.
        /// </summary>
        Direction AxisY { get; }
    }

    /// <summary>
    /// Provides hole properties needed by hole tables.
    /// </summary>
    /// <remarks>
    /// Facilitates passing hole properties without requiring the presence
    /// of an actual IHole.
    /// </remarks>
    public interface IHoleTableFeature
    {
        /// <summary>
        /// Gets a modifiable list of monikers representing one or more similar features that are grouped together into a single hole label.
        /// </summary>
        IList<IMoniker<IEvaluation>> FeatureMonikers { get; }

        /// <summary>
        /// Gets the evaluations represented by the FeatureMonikers.
        /// </summary>
        IEnumerable<IEvaluation> FeatureEvaluations { get; }

        /// <summary>
        /// Gets the hole center in the target evaluation's space.
        /// Intended only as an optimization, should in general be obtainable from Feature(s).
        /// </summary>
        Point3D Origin { get; }

        /// <summary>
        /// Gets or sets the hole radius in the target evaluation's space.
        /// Intended only as an optimization, should in general be obtainable from Feature(s).
        /// </summary>
        double Radius { get; set; }

        /// <summary>
        /// Gets the hole center in the space of FeatureEvaluations' PartEvaluation
        /// or to the space of FeatureMonikers' PartDefinition.
        /// </summary>
        Point3D OriginInPartSpace { get; }

        /// <summary>
        /// Gets the hole radius in the space of FeatureEvaluations' PartEvaluation
        /// or to the space of FeatureMonikers' PartDefinition.
        /// </summary>
        double RadiusInPartSpace { get; }

        /// <summary>
        /// Gets the nominal hole associated with the features.
        /// This might be null for hand derived features.
        /// </summary>
        INominalHole GetNominalHole { get; }
    }

    /// <summary>
    /// Represents a label or callout for holes in a properties table where the
    /// leader lines are automatically created and updated.
    /// </summary>
    /// <remarks>A HoleTableLabel always displays its leader line arrowhead at
    /// the center of its associated hole even when its label is moved, aligned
    /// or repositioned.</remarks>
    public interface IHoleTableLabel
    {
        /// <summary>
        /// Gets the parent hole table.
        /// </summary>
        IHoleTable Parent { get; }

        /// <summary>
        /// Gets the internal id for this hole table label.
        /// </summary>
        ulong Id { get; }

        /// <summary>
        /// Gets the text object associated with this label.
        /// </summary>
        IText Label { get; }

        /// <summary>
        /// Gets a modifiable list of monikers representing one or more similar features that are grouped together into a single hole label.
        /// </summary>
        IList<IMoniker<IEvaluation>> FeatureMonikers { get; }

        /// <summary>
        /// Gets the evaluations represented by the FeatureMonikers.
        /// </summary>
        IEnumerable<IEvaluation> FeatureEvaluations { get; }

        /// <summary>
        /// Returns 'true' if this hole table label was created by the passed-in feature.
        /// </summary>
        /// <returns>'true', if the passed-in feature was the hole table label's original feature, or was
        /// an instance that was combined into the hole table label; otherwise, 'false'.</returns>
        /// <param name="holeTableFeature">The hole table feature to be tested.</param>
        bool CreatedFrom(IHoleTableFeature holeTableFeature);

        /// <summary>
        /// Gets or sets a value indicating whether the label was customized.
        /// </summary>
        bool LabelWasCustomized { get; set; }

        /// <summary>
        /// Gets or sets the direction vector from the hole face to the curveleg end.
        /// </summary>
        Direction Direction { get; set; }

        /// <summary>
        /// Gets or sets the distance of the curveleg from the circumference of the hole face.
        /// </summary>
        double Distance { get; set; }
    }

    /// <summary>
    /// interface for a specified text run.
    /// </summary>
    public interface ILineBreakTextRun : ITextRun
    {
        /// <summary>
        /// This is read-only here, so this interface cannot change it.
        /// </summary>
        bool Permanent { get; }
    }
}
