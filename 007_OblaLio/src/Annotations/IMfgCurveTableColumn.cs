using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.Annotations
{
    /// <summary>
    /// A column of information in a <see cref="IMfgCurveTable"/>.
    /// </summary>
    public interface IMfgCurveTableColumn
    {
        /// <summary>
        /// An internal id that must be unique within a <see cref="IMfgCurveTable"/>.
        /// </summary>
        ulong Id { get; }

        /// <summary>
        /// A title suitable to labeling this properties column.
        /// </summary>
        string DefaultTitle { get; }

        /// <summary>
        /// Retrieve the title of this column custimized for a specific table.
        /// </summary>
        /// <param name="mfgCurveTable">The properties table this column is in.</param>
        /// <returns>The title for this column customized for this table.</returns>
        string Title(IMfgCurveTable mfgCurveTable);

        /// <summary>
        /// Retrieve the value of this column for an individual sketch curve.
        /// </summary>
        /// <param name="coordinateSystem">The coordinate system to use.</param>
        /// <param name="curve">The curve that this column resides in.</param>
        /// <param name="mfgCurveTable">The current mfg properties table.</param>
        /// <param name="units">Units</param>
        /// <returns>The value of this column for the sketch curve.</returns>
        string Value(ICoordinateSystem coordinateSystem, ITrimmedCurve curve, IUnits units, IMfgCurveTable mfgCurveTable);
    }
}
