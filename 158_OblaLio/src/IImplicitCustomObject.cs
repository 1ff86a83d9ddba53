using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// A lightweight custom object of an add-in: held by a window, not by a document, and
    /// answered for by the add-in that declares its type (through the implicit custom object
    /// forwarder).
    /// </summary>
    public partial interface IImplicitCustomObject : IEvaluation
    {
        /// <summary>
        /// The lightweight custom type: the full name of the add-in's wrapper class.
        /// </summary>
        string Type { get; }

        /// <summary>
        /// The point a move of other objects up to this one ends at; false, with the point left
        /// as it is, when the add-in gives none.
        /// </summary>
        bool TryGetTransformTargetPoint(ref Point3D point);

        /// <summary>
        /// The curve a measurement of the object refers to; false when the add-in gives none.
        /// </summary>
        bool TryGetMeasurementReference(out ITrimmedCurve trimmedCurve);

        /// <summary>
        /// How hits on the object rank in selection.
        /// </summary>
        CustomObjectSelectionOrder SelectionOrder { get; set; }
    }
}
