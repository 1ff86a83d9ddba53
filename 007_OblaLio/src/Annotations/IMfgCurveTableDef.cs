using OblaLio.Geometry;
using OblaLio.Numeric;
using System;
using System.Collections.Generic;
using OblaLio.Sketch;
using OblaLio.Core;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Represents details about a collection of sketch curves at certain points along the curve.
    /// </summary>
    public interface IMfgCurveTableDef : IDefinition, ICloneable, IHasLayerDef, IEvaluationProvider<IMfgCurveTable>, IEvaluationProvider,
        IHasTextsDef, IHasTexts
    {
        /// <summary>
        /// Gets the evaluation of this definition.
        /// </summary>
        /// <param name="context">The evaluation context.</param>
        /// <returns>The table evaluation.</returns>
        new IMfgCurveTable GetEvaluation(IEvalContext context);

        /// <summary>
        /// Gets the monikers for the <see cref="ISketchCurve"/>s included in this <see cref="IMfgCurveTable"/>.
        /// </summary>
        IEnumerable<IMoniker<ISketchCurve>> Curves { get; }

        /// <summary>
        /// Gets the coordinate system for this mfg properties table.
        /// </summary>
        IMoniker<ICoordinateSystem> MfgCurveTableCoordinateSystem { get; }

        /// <summary>
        /// Gets the x, y, z location of origin and directions of the axes of the table.
        /// </summary>
        IMfgCurveTableRectangularCoordinateOrigin MfgCurveTableRectangularCoordinateOrigin { get; }

        /// <summary>
        /// Gets the columns in this <see cref="IMfgCurveTable"/>.
        /// </summary>
        IEnumerable<IMfgCurveTableColumn> Columns { get; }

        /// <summary>
        /// Add a column to this <see cref="IMfgCurveTable"/>.
        /// </summary>
        /// <param name="mfgCurveTableColumn">The column to add.</param>
        /// <returns>True if the column was added.</returns>
        /// <remarks>
        /// All columns must have a unique id and default title.  If they are not then adding fails.
        /// </remarks>
        bool AddColumn(IMfgCurveTableColumn mfgCurveTableColumn);

        /// <summary>
        /// Remove a column to this <see cref="IMfgCurveTable"/>.
        /// </summary>
        /// <param name="mfgCurveTableColumn">The column to remove.</param>
        /// <returns>True if the column was removed.</returns>
        bool RemoveColumn(IMfgCurveTableColumn mfgCurveTableColumn);

        /// <summary>
        /// Determine whether the user selected the order of the selection.
        /// </summary>
        bool UserSelectedOrder { get; set; }

        /// <summary>
        /// Determine whether a table is visible or not.
        /// </summary>
        bool CreateTableForMfg { get; }

        /// <summary>
        /// Determines if the program is to output the diameter about the axis.
        /// </summary>
        bool UseDiamAboutAxis { get; }

        /// <summary>
        /// Determines wether the program is to use the IJK abs for the arc center.
        /// </summary>
        bool UseIJKForArcCenter { get; }

        /// <summary>
        /// Determines whether the program is to use the absolute values of the IJK for the arc center.
        /// </summary>
        bool UseAbsIJKForArcCenter { get; }

        /// <summary>
        /// Determines which axis is the program to rotate a certain curve.
        /// </summary>
        ExtensibleEnum<MfgCurveTableTurningAxis> TurningAxis { get; }

        /// <summary>
        /// Gets the release in which this table was created.
        /// </summary>
        int? CreatedInRelease { get; }
    }
}
