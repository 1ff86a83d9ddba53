using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Squares up sheet metal edges: the end face at each straight edge (the face with no
    /// thickness partner) is given the plane through the edge square to the sheet face, so the
    /// end of the sheet meets its faces at right angles. hardEdge and create2DCorners are the
    /// options the callers pass (the hard edge path of the pull tool, the 2D corner setting).
    /// </summary>
    public class CheckAngleSheetMetalCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<INominalEdge> edges;
        private readonly bool hardEdge;
        private readonly bool create2DCorners;

        public CheckAngleSheetMetalCommand(IInteractionWindow window, ICollection<INominalEdge> edges, bool hardEdge, bool create2DCorners)
        {
            Argument.IsNotNull("edges", edges);
            this.window = window;
            this.edges = edges;
            this.hardEdge = hardEdge;
            this.create2DCorners = create2DCorners;
        }

        public string Name
        {
            get { return "Square Up Sheet Metal Edges"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            bool any = false;
            foreach (INominalEdge nomEdge in edges)
            {
                if (nomEdge == null || nomEdge.IsDeleted)
                    continue;
                INominalEdge edge = nomEdge.GetMaster();
                INominalFace sheetFace = SheetMetalGeometry.GetSheetFace(edge);
                INominalFace endFace = SheetMetalGeometry.GetEndFace(edge);
                if (sheetFace == null || endFace == null || endFace.IsDeleted)
                    continue;
                ILine line = edge.ModelerEdge.GetGeometry<ILine>();
                IPlane sheetPlane = sheetFace.ModelerFace.GetGeometry<IPlane>();
                if (line == null || sheetPlane == null)
                    continue;
                if (SquareUp(endFace, line, sheetPlane.Frame.DirZ))
                    any = true;
            }
            if (!any)
                throw CommandException.Create(Name);
        }

        /// <summary>
        /// Gives the end face the plane through the line spanned by the sheet normal and the line,
        /// keeping the face's side. False when the line runs along the sheet normal or the modeler
        /// fails.
        /// </summary>
        private static bool SquareUp(INominalFace endFace, ILine line, Direction sheetNormal)
        {
            if (line.Direction.IsParallelTo(sheetNormal))
                return false;
            IPlane square = new Plane(line.Origin, sheetNormal, line.Direction);
            IFace face = endFace.ModelerFace;
            bool reversed = Accuracy.LengthIsNegative(Vector.Dot(face.EvalProportion(0.5, 0.5).Normal, square.Frame.DirZ)) ^ face.Geometry.IsReversed;

            INominalBody nomBody = endFace.Parent;
            BodyTracker tracker = new BodyTracker(nomBody);
            ModelerStatus status = new ModelerStatus(false);
            return nomBody.Form.Body.ReplaceFaceGeometry(CollectionHelper.Create(new IFaceGeometry[] { new FaceGeometry(face, square, reversed) }),
                EmptyCollection<IEdgeGeometry>.Default, null, null, null, tracker, status);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
