using System;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// The options used to control the geometric projection algorithm.
    /// </summary>
    /// <related type="MainClass">Modeler/ProjectionOptions/methods</related>
    /// <related>Modeler#IApiBody.Project(IEnumerable&lt;Face&gt;, Matrix, ProjectionOptions?icon=v1/20/method&amp;atomid=M:OblaLio.Api.V21.Modeler.IApiBody.Project(System.Collections.Generic.IEnumerable{OblaLio.Api.V21.Modeler.Face},OblaLio.Api.V21.Geometry.Matrix,OblaLio.Api.V21.Modeler.ProjectionOptions))</related>
    /// <related>Modeler#IMeshBody.Project(IEnumerable&lt;Face&gt;, Matrix, ProjectionOptions?icon=v1/20/method&amp;atomid=M:OblaLio.Api.V21.Modeler.IMeshBody.Project(System.Collections.Generic.IEnumerable{OblaLio.Api.V21.Modeler.Face},OblaLio.Api.V21.Geometry.Matrix,OblaLio.Api.V21.Modeler.ProjectionOptions))</related>
    /// <related>Modeler#IApiBody.Project(ICurve,  Matrix, ProjectionOptions?icon=v1/20/method&amp;atomid=M:OblaLio.Api.V21.Modeler.IApiBody.Project(OblaLio.Api.V21.Geometry.ICurve,OblaLio.Api.V21.Geometry.Matrix,OblaLio.Api.V21.Modeler.ProjectionOptions))</related>
    /// <related>Modeler#IApiBody.Project(IEnumerable&lt;ICurve&gt;, Matrix, ProjectionOptions?icon=v1/20/method&amp;atomid=M:OblaLio.Api.V21.Modeler.IApiBody.Project(System.Collections.Generic.IEnumerable{OblaLio.Api.V21.Geometry.ICurve},OblaLio.Api.V21.Geometry.Matrix,OblaLio.Api.V21.Modeler.ProjectionOptions))</related>
    /// <instancetype>immutable</instancetype>
    [Serializable]
    public class ProjectionOptions
    {
        /// <summary>
        /// The face or edge extents to consider during the projection operation.
        /// </summary>
        /// <see cref="ProjectionExtent"/>
        public ProjectionExtent Extent { get; private set; }

        /// <summary>
        /// If true, projected curves that pass over seam edges will be split into multiple edges.
        /// </summary>
        public bool WrapCurves { get; private set; }

        /// <summary>
        /// If true, projected curves will be extended to reasonable endpoints.
        /// </summary>
        public bool ExtendCurves { get; private set; }

        /// <summary>
        /// Construct an instance with default options.
        /// </summary>
        /// <related>Modeler#ProjectionOptions.Default</related>
        public ProjectionOptions()
        {
        }

        /// <summary>
        /// Construct an instance with the indicated options.
        /// </summary>
        /// <param name="extent">The face or edge extents to consider during the projection operation.</param>
        /// <param name="extendCurves">If true, projected curves will be extended to reasonable endpoints.</param>
        public ProjectionOptions(ProjectionExtent extent, bool extendCurves)
        {
            // WrapCurves is not set by this overload, so it stays false.
            Extent = extent;
            ExtendCurves = extendCurves;
        }

        /// <summary>
        /// Construct an instance with the indicated wrap curves option.
        /// </summary>
        /// <param name="wrapCurves">If true, projected curves that pass over seam edges will be split into multiple edges.</param>
        public ProjectionOptions(bool wrapCurves)
        {
            // This overload leaves Extent at AllFaces, the first enum value, and ExtendCurves at
            // false.
            WrapCurves = wrapCurves;
        }

        /// <summary>
        /// Construct an instance with the indicated options.
        /// </summary>
        /// <param name="extent">The face or edge extents to consider during the projection operation.</param>
        /// <param name="extendCurves">If true, projected curves will be extended to reasonable endpoints.</param>
        /// <param name="wrapCurves">If true, projected curves that pass over seam edges will be split into multiple edges.</param>
        public ProjectionOptions(ProjectionExtent extent, bool extendCurves, bool wrapCurves)
        {
            Extent = extent;
            ExtendCurves = extendCurves;
            WrapCurves = wrapCurves;
        }

        /// <summary>
        /// The default projection options.
        /// </summary>
        public static readonly ProjectionOptions Default = new ProjectionOptions();
    }

    internal static class ProjectionOptionsHelper
    {
        /// <summary>
        /// Turns public projection options into the internal imprint options; the second and third
        /// flags and the final 0 are always fixed here, so callers cannot change them.
        /// </summary>
        public static OblaLio.Modeler.ImprintOptionsStruct ToInternal(this ProjectionOptions options)
        {
            bool allFaces;
            // ClosestFaces is the only value that limits the search; AllFaces and any value
            // outside the enum both search all faces.
            switch (options.Extent)
            {
                case ProjectionExtent.ClosestFaces:
                    allFaces = false;
                    break;
                case ProjectionExtent.AllFaces:
                default:
                    allFaces = true;
                    break;
            }
            return new OblaLio.Modeler.ImprintOptionsStruct(allFaces, false, false, options.WrapCurves, options.ExtendCurves,0);
        }
    }

    /// <summary>
    /// The extent of faces and edges to use when searching for the element closest to the projected element.
    /// </summary>
    /// <related type="MainEnumeration">Modeler/ProjectionExtent/fields</related>
    /// <related>Modeler#ProjectionOptions</related>
    [Serializable]
    public enum ProjectionExtent
    {
        /// <summary>
        /// Use all faces and edges.
        /// </summary>
        AllFaces,

        /// <summary>
        /// Use only the faces closest to the target.
        /// </summary>
        ClosestFaces,
    }
}
