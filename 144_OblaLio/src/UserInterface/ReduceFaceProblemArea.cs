/*
 * Draws a face problem area as the outline of its faces, plus a control point grid when it is
 * selected or highlighted. The grid is a flat array in row-major order over U and V, so the point
 * at (i, j) sits at index i * numV + j. Render colors every edge of each face in the area and then
 * hands the grid to RenderControlPoints. RenderControlPoints is static and takes the grid as
 * arguments. Clone keeps the same point array and dimensions but has no parent.
 */
using System.Drawing;

using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Represents a face problem area that shows the face's control point grid when selected or highlighted.
    /// </summary>
    internal class ReduceFaceProblemArea : FaceProblemArea
    {
        /// <summary>
        /// The array is stored as passed, and it must hold at least numU * numV points or the
        /// indexing in RenderControlPoints runs past its end.
        /// </summary>
        private readonly Point3D[] controlPoints;
        private readonly int numU;
        private readonly int numV;

        public ReduceFaceProblemArea(UIObject parent, INominalFace nomFace,
            Point3D[] controlPoints, int numU, int numV, IControlProblemAreaSelection selectionController)
            : base(parent, CollectionHelper.Collection(nomFace), selectionController)
        {
            this.controlPoints = controlPoints;
            this.numU = numU;
            this.numV = numV;
        }

        /// <summary>
        /// Returns true on every path, including when rendering is not possible, the area is no
        /// longer alive or no scene is available.
        /// </summary>
        public override bool Render(IGraphics graphics, double pixelSize, bool highlight)
        {
            if (!CanRender)
            {
                return true;
            }

            if (!IsAlive)
            {
                return true;
            }

            GraphicsScene scene = GraphicsScene.GetScene(graphics);
            if (scene == null)
            {
                return true;
            }

            // The first face among the evaluations supplies the color for the control point
            // sprites; it stays null if no evaluation is a face.
            INominalFace firstNomFace = null;

            // Both the outline and the grid switch to the selected color when the area is selected
            // or only highlighted.
            Color color = (Selected || highlight)
                ? SelectedProblemColor
                : ProblemColor;

            foreach (IEvaluation eval in Evals)
            {
                INominalFace nomFace = eval as INominalFace;
                if (nomFace != null)
                {
                    if (firstNomFace == null)
                    {
                        firstNomFace = nomFace;
                    }

                    SelectionStyle style = new SelectionStyle(SelectionType.Custom, color);

                    foreach (INominalEdge nomEdge in nomFace.Edges)
                    {
                        scene.DrawObject(nomEdge, style);
                    }
                }
            }

            if (Selected || highlight)
            {
                RenderControlPoints(graphics, firstNomFace, controlPoints, numU, numV);
            }

            return true;
        }

        internal static void RenderControlPoints(IGraphics graphics, INominalFace firstNomFace,
            Point3D[] controlPoints, int numU, int numV)
        {
            GraphicsScene scene = GraphicsScene.GetScene(graphics);
            if (scene == null)
            {
                return;
            }

            Color faceColor = GraphicsHelper.GetFaceColor(firstNomFace, scene.VisualOverrides);
            Color greenColor = Color.FromArgb(70, Color.Blue);
            Color blueColor = Color.FromArgb(70, Color.Red);

            // Draw control points
            SnapAnnotation.RenderSprites(
                scene,
                "OblaLio.Resources.DiamondSmallColored.png",
                controlPoints,
                Vector.Zero,
                faceColor);

            // Draw V lines
            for (int i = 0; i < numU; i++)
            {
                // For numU = 2 and numV = 3, this joins indices 0-1, 1-2, 3-4 and 4-5, the lines
                // along V within each U row; with numV below 2 no line is drawn.
                for (int j = 0; j < numV - 1; j++)
                {
                    Point3D pointU = controlPoints[i * numV + j];
                    Point3D pointV = controlPoints[i * numV + (j + 1)];

                    graphics.DrawLine(new Point3D[] { pointU, pointV },
                        1.0f, blueColor, false);
                }
            }

            // Draw U lines
            for (int j = 0; j < numV; j++)
            {
                // For the same 2 by 3 grid, this joins 0-3, 1-4 and 2-5, the lines along U between
                // rows.
                for (int i = 0; i < numU - 1; i++)
                {
                    Point3D pointU = controlPoints[i * numV + j];
                    Point3D pointV = controlPoints[(i + 1) * numV + j];

                    graphics.DrawLine(new Point3D[] { pointU, pointV },
                        1.0f, greenColor, false);
                }
            }
        }

        /// <summary>
        /// The copy gets a null parent and only the first typed evaluation, and it shares the same
        /// control point array.
        /// </summary>
        public override IProblemArea Clone()
        {
            return new ReduceFaceProblemArea(null, CollectionHelper.GetFirstMember(TypedEvals),
                controlPoints, numU, numV,
                SelectionController);
        }
    }
}
