using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The control points a window shows on one face (ControlPointDrawMethods draws them), as they
    /// are picked: the face's body visibility under the window's overrides, and the window's section
    /// plane while the section is shown.
    /// </summary>
    public class FaceControlPointDisplay
    {
        readonly INominalFace face;
        readonly IHasVisualOverride visualOverrides;
        readonly IPlane sectionPlane;

        public FaceControlPointDisplay(INominalFace face, IHasVisualOverride visualOverrides, IPlane sectionPlane)
        {
            this.face = face;
            this.visualOverrides = visualOverrides;
            this.sectionPlane = sectionPlane;
        }

        public INominalFace Face
        {
            get { return face; }
        }

        /// <summary>
        /// The hits on the face's control points under the cursor. checkVisible leaves out the points of a
        /// hidden body; checkSection keeps only the points on the section plane while it is shown.
        /// </summary>
        public IEnumerable<SelectionHit> Select(ICursorRay cursorRay, bool checkVisible, bool checkSection,
            ICustomSelection customSelection, double crossSize)
        {
            if (checkVisible && !AppearanceHelper.IsVisible(face.GetParentOrSelf<INominalBody>(), visualOverrides))
                return EmptyCollection<SelectionHit>.Default;
            return ControlPointDrawMethods.Instance.GetSelectionHits(face, cursorRay, checkSection ? sectionPlane : null);
        }
    }
}
