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
        /// The path the add-in gives for moving the object along, where it gives one.
        /// </summary>
        bool TryGetTransformPath(out ITrimmedCurve trimmedCurve);

        /// <summary>
        /// How hits on the object rank in selection.
        /// </summary>
        CustomObjectSelectionOrder SelectionOrder { get; set; }

        /// <summary>
        /// The add-in's data stored on the object, by field name; the API's lightweight wrappers
        /// read and write it.
        /// </summary>
        System.Collections.Generic.IDictionary<string, object> Fields { get; set; }

        /// <summary>
        /// The fields stored under the named value of the object, by field name.
        /// </summary>
        System.Collections.Generic.IDictionary<string, object> GetValueFields(string valueName);

        /// <summary>
        /// Replaces the fields stored under the named value of the object.
        /// </summary>
        void SetValueFields(string valueName, System.Collections.Generic.IDictionary<string, object> fields);

        /// <summary>
        /// Deletes the object from its window, whatever holds it there.
        /// </summary>
        void ForceDelete();

        /// <summary>
        /// Brings a deleted object back into its window.
        /// </summary>
        void Restore();
    }
}
