using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// A custom object of an add-in in a document: an evaluation whose behaviour the add-in that
    /// declares its type supplies (through the custom object forwarder).
    /// </summary>
    public partial interface ICustomObject : IEvaluation, IHasLayer
    {
        /// <summary>
        /// The custom type: the full name of the add-in's wrapper class.
        /// </summary>
        string Type { get; }

        /// <summary>
        /// The frame a transform of the object is relative to, and the transformations it allows;
        /// false when the add-in gives none.
        /// </summary>
        bool TryGetTransformFrame(out IFrame frame, out Transformations transformations);

        /// <summary>
        /// The path the add-in gives for moving the object along, where it gives one.
        /// </summary>
        bool TryGetTransformPath(out ITrimmedCurve trimmedCurve);

        /// <summary>
        /// The origin the add-in gives for positioning the object; the point is left as it is
        /// when the add-in gives none.
        /// </summary>
        bool TryGetPositionOrigin(ref Point3D origin);

        /// <summary>
        /// How hits on the object rank in selection.
        /// </summary>
        CustomObjectSelectionOrder SelectionOrder { get; set; }

        /// <summary>
        /// The name and value pairs the add-in gives for checking the object; null or empty when
        /// it gives none.
        /// </summary>
        System.Collections.Generic.IDictionary<string, object> ValidationData { get; }

        /// <summary>
        /// Whether the add-in that declares the object's type accepts the value recorded under the
        /// name for the object (the custom object forwarder's Validate); false when no add-in does.
        /// </summary>
        bool Validate(string name, object value);

        /// <summary>
        /// The pick box filters the object shows up under, as a bit mask of PickBoxFilter values;
        /// -1 when the add-in gives none.
        /// </summary>
        int PickboxFilter { get; }

        /// <summary>
        /// The index, in the images of the type's decoration, of the image the design tree shows
        /// while the object is visible.
        /// </summary>
        int ImageWhenVisible { get; set; }

        /// <summary>
        /// The index, in the images of the type's decoration, of the image the design tree shows
        /// while the object is hidden.
        /// </summary>
        int ImageWhenHidden { get; set; }
    }
}
