using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsWindow
    {
        /// <summary>
        /// A display for each face whose control points the active view shows, with the face as its
        /// parent, as DemandSweepSketchDisplays pairs its displays with their evaluations.
        /// </summary>
        public MultiValueDictionary<FaceControlPointDisplay, IEvaluation> DemandFaceControlPointDisplays()
        {
            var displays = new MultiValueDictionary<FaceControlPointDisplay, IEvaluation>();
            GraphicsScene view = this.ActiveView;
            if (view == null)
                return displays;
            IPlane sectionPlane = this.ShowSection ? this.SectionPlane : null;
            foreach (INominalFace face in DemandFaceControlPoints(view))
                displays.Add(new FaceControlPointDisplay(face, this.VisualOverrides, sectionPlane), face);
            return displays;
        }
    }
}
