using OblaLio.Core;
using System;
using System.Collections.Generic;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Reusable part of a HoleTable.
    /// </summary>
    public interface IHoleTableDef : IDefinition, ICloneable, IAnnotationDef, IHasLayerDef, IHasMasterColorDef, IHasModifiableMasterVisibilityDef, IHasMasterVisibilityDef, IHasVisibilityDef, IHasLockingDef, IHasLineWeightDef, IEvaluationProvider<IHoleTable>, IEvaluationProvider,
        IHasTextsDef, IHasTexts
    {
        /// <summary>
        /// Gets the evaluation of this definition.
        /// </summary>
        /// <param name="context">The evaluation context.</param>
        /// <returns>The hole table evaluation.</returns>
        new IHoleTable GetEvaluation(IEvalContext context);

        /// <summary>
        /// Gets a collection that represents the monikers for the faces that make up the coordinate plane.
        /// </summary>
        IEnumerable<IMoniker<INominalFace>> Faces { get; }
        /// <summary>
        /// Gets or sets the moniker for the primary face of the coordinate plane.
        /// </summary>
        IMoniker<INominalFace> FaceX { get; set; }
        /// <summary>
        /// Gets or sets the moniker for the secondary face of the coordinate plane.
        /// </summary>
        IMoniker<INominalFace> FaceY { get; set; }

        /// <summary>
        /// Gets and sets the moniker for the selected circular pattern.
        /// </summary>
        IMoniker<IPattern> CircularPattern { get; set; }

        /// <summary>
        /// Gets and sets the monikers for datum features.
        /// </summary>
        IList<IMoniker<IDatumFeature>> DatumFeatures { get; set; }

        /// <summary>
        /// Gets the x, y, z location of origin and directions of the axes of the hole table.
        /// </summary>
        IRectangularCoordinateOrigin RectangularCoordinateOrigin { get; }

        /// <summary>
        /// Gets a collection of all labels.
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
        /// Gets the next unique internal id that will be used for an IHoleTableLabel created by the hole table.
        /// </summary>
        ulong NextId { get; }
    }
}
