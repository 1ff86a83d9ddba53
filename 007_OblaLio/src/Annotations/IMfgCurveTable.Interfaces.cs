using OblaLio.Geometry;
using OblaLio.Sketch;
using System.Collections.Generic;

namespace OblaLio.Annotations
{
    /// <summary>
    /// A mfg curve table.
    /// </summary>
    public interface IMfgCurveTable : IEvaluation, IHasMoniker<IMfgCurveTable>, IHasLayer, IHasVisibility
    {
        /// <summary>
        /// Gets the <see cref="OblaLio.IMoniker`1"/> for this mfg legacy properties table.
        /// </summary>
        new IMoniker<IMfgCurveTable> Moniker { get; }

        /// <summary>
        /// Retrieve a moniker that references the same target from a different context.
        /// </summary>
        /// <param name="sourceContext">The eval context of the source IMfgCurveTable.</param>
        /// <returns>An IMoniker that is updated to the new context.</returns>
        new IMoniker<IMfgCurveTable> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// Gets the definition for this evaluation.
        /// </summary>
        new IMfgCurveTableDef Definition { get; }

        /// <summary>
        /// Gets or sets the parent evaluation for this mfg properties table.
        /// </summary>
        new IEvaluation Parent { get; set; }

        /// <summary>
        /// Gets the <see cref="OblaLio.Sketch.ISketchCurve"/>s included in this <see cref="IMfgCurveTable"/>.
        /// </summary>
        IEnumerable<ISketchCurve> Curves { get; }

        /// <summary>
        /// Gets the coordinate system for this mfg legacy properties table.
        /// </summary>
        ICoordinateSystem MfgCurveTableCoordinateSystem { get; }

        /// <summary>
        /// Gets the columns in this <see cref="IMfgCurveTable"/>.
        /// </summary>
        IEnumerable<IMfgCurveTableColumn> Columns { get; }

        /// <summary>
        /// Gets a value indicating whether this mfg properties table is degenerate.
        /// </summary>
        bool IsDegenerate { get; }

        /// <summary>
        /// Gets a value indicating whether this mfg properties table has an origin.
        /// </summary>
        bool HasOrigin { get; }

        /// <summary>
        /// Gets the x, y, z location of origin and directions of the axes of the mfg curve table.
        /// </summary>
        IMfgCurveTableRectangularCoordinateOrigin MfgCurveTableRectangularCoordinateOrigin { get; }

        /// <summary>
        /// Gets a value indicating whether the order of the sketch curves was selected by the user.
        /// </summary>
        bool UserSelectedOrder { get; }

        /// <summary>
        /// Gets a value indicating whether this table is visible.
        /// </summary>
        bool CreateTableForMfg { get; }

        /// <summary>
        /// Inidcates the we are creating a turning center axis, rather than a diameter about 0.0, 0.0, 0.0.
        /// </summary>
        bool UseDiamAboutAxis { get; }

        /// <summary>
        /// Gets a value indicating whether the user wants the IJK coordinates written for arc center.
        /// </summary>
        bool UseIJKForArcCenter { get; }

        /// <summary>
        /// Gets a value indicating whether the user wants the absolute values written for the IJK coordinates.
        /// </summary>
        bool UseAbsIJKForArcCenter { get; }

        /// <summary>
        /// Gets the turning axis (X = 0, Y=1 or Z=2).
        /// </summary>
        ExtensibleEnum<MfgCurveTableTurningAxis> TurningAxis { get; }
    }

    /// <summary>
    /// Represents label or callout for sketch curves in a mfg properties table where the
    /// leader lines are automatically created and updated.
    /// </summary>
    /// <remarks>A MfgCurveTableLabel always displays its leader line arrowhead at
    /// the center of its associated Mfg Curve.</remarks>
    public interface IMfgCurveTableLabel
    {
        /// <summary>
        /// Gets the parent mfg properties table.
        /// </summary>
        IMfgCurveTable Parent { get; }

        /// <summary>
        /// Gets the internal id for this mfg properties table label.
        /// </summary>
        ulong Id { get; }

        /// <summary>
        /// Gets the text object associated with this label.
        /// </summary>
        IText Label { get; }

        /// <summary>
        /// Gets a modifiable list of monikers representing one or more features that are grouped into a single properties label.
        /// </summary>
        IList<IMoniker<IEvaluation>> FeatureMonikers { get; }

        /// <summary>
        /// Gets the evaluations represented by the FeatureMonikers.
        /// </summary>
        IEnumerable<IEvaluation> FeatureEvaluations { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the label was customized.
        /// </summary>
        bool LabelWasCustomized { get; set; }

        /// <summary>
        /// Gets or sets the direction vector from the Mfg Curve to the CurveLeg end.
        /// </summary>
        Direction Direction { get; set; }

        /// <summary>
        /// Gets or sets the distance of the CurveLeg from the center of the Mfg Curve.
        /// </summary>
        double Distance { get; set; }
    }

    /// <summary>
    /// An occurrence of a mfg curve table.
    /// </summary>
    public interface IMfgCurveTableOcc : IMfgCurveTable, IOccurrence<IMfgCurveTable>
    {
        /// <summary>
        /// Gets the original mfg curve table.
        /// </summary>
        new IMfgCurveTable Original { get; }

        /// <summary>
        /// Gets the master mfg curve table.
        /// </summary>
        new IMfgCurveTable Master { get; }
    }
}
