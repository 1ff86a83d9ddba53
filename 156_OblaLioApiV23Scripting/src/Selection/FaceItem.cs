/*
 * Wraps one design face as a single-member selection and forwards its queries to the face, to its
 * trimmed shape, or to the shape's untrimmed surface geometry. FaceSelectionPoint pairs a face
 * with optional u and v parameters and evaluates the surface at them each time it is asked.
 */
using System.Collections.Generic;
using OblaLio.Api.V23.Scripting.Extensions;

namespace OblaLio.Api.V23.Scripting.Selection
{
    public class FaceItem : Selection, IFaceItem
    {
        /// <summary>
        /// The face goes to the base as a one-element list, so the item acts as a selection of
        /// exactly that face.
        /// </summary>
        internal FaceItem(IDesignFace face) : base(new List<IDocObject> {face}) { this.Face = face; }

        public IDesignFace Face { get; }

        public Geometry.ITrimmedSurface Shape => Face.Shape;

        public double Area => Face.Area;

        /// <summary>
        /// Projects onto the trimmed shape, whereas ProjectPointToSurface projects onto the
        /// untrimmed surface beneath it.
        /// </summary>
        public Geometry.SurfaceEvaluation ProjectPointToFace(Geometry.Point point)
        {
            return Face.Shape.ProjectPoint(point);
        }

        public Geometry.SurfaceEvaluation ProjectPointToSurface(Geometry.Point point)
        {
            return Face.Shape.Geometry.ProjectPoint(point);
        }

        /// <summary>
        /// Master and Parent build a new wrapper on every access rather than caching one.
        /// </summary>
        public IFaceItem Master => new FaceItem(Face.Master);
        public Geometry.Matrix TransformToMaster => Face.TransformToMaster;
        public Geometry.BoxUV BoxUV => Face.Shape.BoxUV;
        public IBodyItem Parent => new BodyItem(Face.Parent);

        public double Perimeter => Face.Shape.Perimeter;

        public ILoopSelection Loops => ConvertToLoops();

        public IEdgeSelection Edges => ConvertToEdges();

        public Geometry.Box BoundingBox => Face.Shape.GetBoundingBox(Geometry.Matrix.Identity);

        public Geometry.Box GetBoundingBox(Geometry.Matrix trans) => Face.Shape.GetBoundingBox(trans);

        /// <summary>
        /// u and v are raw surface parameters given to the untrimmed geometry; EvalProportion takes
        /// proportions and leaves their mapping to the face.
        /// </summary>
        public Geometry.SurfaceEvaluation Evaluate(double u, double v)
        {
            return Face.Shape.Geometry.Evaluate(Geometry.PointUV.Create(u,v));
        }

        public Geometry.SurfaceEvaluation EvalProportion(double proportionU, double proportionV)
        {
            return Face.EvalProportion(proportionU, proportionV);
        }
        
        public IDocObject Object => Face;
    }

    public class FaceSelectionPoint : SelectionPoint
    {
        private readonly IDesignFace _face;
        private readonly double? _u, _v;

        internal FaceSelectionPoint(IDesignFace face, double? u, double? v) : base(face, new double?[] { u, v })
        {
            _face = face;
            _u = u;
            _v = v;
        }

        /// <summary>
        /// When either parameter is missing, Point is a default Point and Evaluation is null;
        /// otherwise both evaluate the untrimmed surface afresh on each access.
        /// </summary>
        public override Geometry.Point Point => !_u.HasValue || !_v.HasValue ? new Geometry.Point() : _face.Shape.Geometry.Evaluate(Geometry.PointUV.Create(_u.Value, _v.Value)).Point;

        public Geometry.SurfaceEvaluation Evaluation => !_u.HasValue || !_v.HasValue ? null : _face.Shape.Geometry.Evaluate(Geometry.PointUV.Create(_u.Value, _v.Value));
    }
}
