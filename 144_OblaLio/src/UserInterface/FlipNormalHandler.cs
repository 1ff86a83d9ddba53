/*
 * Tool handler that draws an arrow along the normal of each face picked out by the current
 * preselection and, on a click, runs a command named from the resources. A preselected face yields
 * just that face, and a preselected edge yields the faces listed by that edge. GetSelectedFaces is
 * called again by Render and StartClick each time, so both always follow the current preselection.
 * The preselection event is attached and detached only through IsEnabled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal class FlipNormalHandler : BaseToolHandler
    {
        public FlipNormalHandler(IInteractionWindow window  )
            : base(window)
        {
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Returning early when the state does not change keeps subscription balanced:
                // enabling twice would otherwise attach the handler twice, and it would then fire
                // twice per change.
                if (value == IsEnabled)
                    return;

                base.IsEnabled = value;
                if (value)
                {
                    Window.PreselectionChanged += Window_PreselectionChanged;
                }
                else
                {
                    Window.PreselectionChanged -= Window_PreselectionChanged;
                }
            }
        }

        private void Window_PreselectionChanged(object sender, EventArgs e)
        {
        }

        public override void StartClick(ILine cursorRay)
        {
            if (GetSelectedFaces().Any())
            {
                Session.Current.ExecuteCommand(Resources.FlipFaceNormalsCommandName, new Task(() =>
                {
                }));
            }
        }
        
        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            // Only faces and edges are accepted, because those are the two preselection kinds
            // GetSelectedFaces can turn into faces; null and any other evaluation are rejected
            // whatever the flags say.
            if (target == null)
                return false;

            if (target is INominalFace || target is INominalEdge)
                return true;
            return false;
        }

        public override string Hint
        {
            get { return null; }
        }

        public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            base.Render(graphics, pixelSize, highLight);

            // Each call to GetSelectedFaces builds a fresh collection, so the check and the
            // drawing each query the preselection.
            if (GetSelectedFaces().Any())
            {
                DrawNormals(graphics, pixelSize, GetSelectedFaces());
            }

            return true;
        }

        private ICollection<INominalFace> GetSelectedFaces()
        {
            LazyList<INominalFace> list = new LazyList<INominalFace>();
            // The face case is tested first, so an object that is a face never reaches the edge
            // branch.
            INominalFace face = this.CurrentContext.Preselection as INominalFace;
            if (face != null)
            {
                list.Add(face);
                return list.List;
            }
            INominalEdge edge = this.CurrentContext.Preselection as INominalEdge;
            if (edge != null)
            {
                list.AddRange(edge.Faces);
                return list.List;
            }
            // With no face or edge preselected, the shared empty collection is returned instead of
            // allocating a list.
            return EmptyCollection<INominalFace>.Default;
        }

        private void DrawNormals(IGraphics graphics, double pixelSize, IEnumerable<INominalFace> nomFaces)
        {

            // Sizes are multiples of pixelSize so the arrow keeps a constant size on screen. For
            // example, pixelSize 0.5 puts the shaft end 10 units from the face and the tip 20
            // units away.
            double length = 20 * pixelSize;
            double radius = 2 * pixelSize;
            double coneLength = 5 * pixelSize;
            Color color = Color.FromArgb(255, 100, 100, 255);

            foreach (INominalFace nomFace in nomFaces)
            {
                ILine normal = FaceGeometry.NormalLine(nomFace.ModelerFace);
                Point3D start = normal.Origin;
                // The shaft covers the first 20 pixels along the normal and the cone the next 20,
                // so the arrow spans 40 pixels from the normal line's origin.
                Point3D middle = normal.Origin + length * normal.Direction;
                Point3D end = middle + length * normal.Direction;
                graphics.DrawCylinder(start, middle, radius, color, DepthBuffer.None, true, true, false);
                graphics.DrawCone(middle, end, coneLength, 0, color, DepthBuffer.None, true, true, false);
            }
        }
    }
}
