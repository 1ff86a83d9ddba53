using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Object on which notes are placed (a drawing sheet, a datum plane, a symbol); Master is its
    /// master form. The barcodes, tables and symbols of the earlier versions are not read
    /// through it in V23.
    /// </summary>
    public interface IAnnotationParent : IDesignCurveParent, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        IAnnotationParentMaster Master { get; }

        /// <summary>
        /// Plane in which block annotations are laid out (as V13's).
        /// </summary>
        Plane AnnotationPlane { get; }

        ICollection<INote> Notes { get; }
    }
}
