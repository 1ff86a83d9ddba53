/*
 * Presents a script smart variable as a design face for scripting. Face is the first selected item
 * cast to IDesignFace. The other members delegate to that face, to its trimmed Shape, or to the
 * untrimmed Shape.Geometry. The cylinder wrapper derives from this class.
 */
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Private;
using OblaLio.Api.V23.Scripting.Extensions;
using OblaLio.Api.V23.Unsupported;
using System;
using System.Linq;

namespace OblaLio.Api.V23.Scripting.Selection
{
    public class FaceSmartVariableWrapper : SelectionSmartVariableWrapper, IFaceItem
    {
        /// <summary>
        /// Only the first item is checked, so a selection that starts with a non-face gives null
        /// here, and members then throw NullReferenceException.
        /// </summary>
        public IDesignFace Face { get => this.Items.FirstOrDefault() as IDesignFace; }
        public ITrimmedSurface Shape { get => this.Face.Shape; }
        public double Area { get => this.Face.Area; }

        public SurfaceEvaluation ProjectPointToFace(Point point)
        {
            return this.Face.Shape.ProjectPoint(point);
        }

        /// <summary>
        /// Projects onto the whole untrimmed surface, so the result can fall outside the face
        /// boundary that ProjectPointToFace respects.
        /// </summary>
        public SurfaceEvaluation ProjectPointToSurface(Point point)
        {
            return this.Face.Shape.Geometry.ProjectPoint(point);
        }

        public IFaceItem Master { get => new FaceItem(this.Face.Master); }

        public Matrix TransformToMaster { get => this.Face.TransformToMaster; }

        public BoxUV BoxUV { get => this.Face.Shape.BoxUV; }

        public IBodyItem Parent { get => new BodyItem(this.Face.Parent); }

        public double Perimeter { get => this.Face.Shape.Perimeter; }

        public ILoopSelection Loops { get => this.ConvertToLoops(); }

        public IEdgeSelection Edges { get => this.ConvertToEdges(); }

        public Box BoundingBox { get => this.Face.Shape.GetBoundingBox(Matrix.Identity); }

        public Box GetBoundingBox(Matrix trans)
        {
            return this.Face.Shape.GetBoundingBox(trans);
        }

        /// <summary>
        /// The parameters go to the untrimmed geometry as a PointUV, whereas EvalProportion takes
        /// proportions through the face.
        /// </summary>
        public SurfaceEvaluation Evaluate(double u, double v)
        {
            return this.Face.Shape.Geometry.Evaluate(PointUV.Create(u, v));
        }
        public SurfaceEvaluation EvalProportion(double proportionU, double proportionV)
        {
            return this.Face.EvalProportion(proportionU, proportionV);
        }

        public IDocObject Object { get => this.Face; }

        internal FaceSmartVariableWrapper(IScriptSmartVariable smartVariable) : base(smartVariable)
        {
        }
    }
}
