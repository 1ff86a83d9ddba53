/*
 * Turns a drag on a text block's radius handle into a radius-change command for the selected
 * annotations. Create builds the changer only for a radius handle and uses the plane of the
 * handle's parent frame. The constructor keeps the annotations from the selection and the ray
 * where the drag began. Each Drag call meets both rays with that plane and passes their difference
 * to CreateCommand, along with a pick tolerance taken from the native context.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using Point3D = OblaLio.Geometry.Point3D;
using Vector = OblaLio.Geometry.Vector;

namespace OblaLio.UserInterface
{
    public partial class AnnotationRadiusChanger : IVectorDragger
    {
        /// <summary>
        /// Set only when the selection is non-empty; when it stays null, Drag passes a null
        /// tolerance.
        /// </summary>
        private readonly IInteractionContext nativeContext;
        private LazyList<IAnnotation> handled;
        private readonly IPlane annotationPlane;
        private readonly ILine startRay;

        public AnnotationRadiusChanger(IInteractionWindow window, ICollection<IEvaluation> selected, IPlane annotationPlane, ILine startRay)
        {
            this.annotationPlane = annotationPlane;
            this.startRay = startRay;
            // Passed by ref so that Add updates the field itself; entries that are not IAnnotation
            // are skipped.
            AddSelected(selected, ref handled);
            if (selected != null && selected.Count > 0)
            {
                nativeContext = NativeContextHelper.GetContext<INativeSpaceInteractionContext, IEvaluation>(window.RootContext, selected);
            }
        }

        public static AnnotationRadiusChanger Create(IInteractionWindow window, IAnnotationSelectionHandle handle, ICollection<IEvaluation> evaluations, ILine cursorRay)
        {
            // Any other handle type gets no changer, so callers must handle null.
            if (handle.Type == AnnotationSelectionHandleType.TextBlockRadiusHandle)
            {
                // The plane passes through the parent frame's origin, with the frame's Z axis as
                // its normal.
                var plane = new Plane(handle.Parent.Frame.Origin, handle.Parent.Frame.DirZ);
                return new AnnotationRadiusChanger(window, evaluations, plane, cursorRay);
            }
            return null;
        }

        private static void AddSelected(ICollection<IEvaluation> selected, ref LazyList<IAnnotation> handled)
        {
            if (selected == null) return;
            foreach (var evaluation in selected)
            {
                var annotation = evaluation as IAnnotation;
                if (annotation != null) handled.Add(annotation);
            }
        }

        public ICollection<IEvaluation> HandledEntities => handled.ToArray();

        public ICommand Drag(ILine ray)
        {
            Point3D startPt, currPt;
            // If either ray does not meet the plane, no command is made and null is returned.
            if (!annotationPlane.TryGetPointInPlane(startRay, out startPt) ||
                !annotationPlane.TryGetPointInPlane(ray, out currPt))
                return null;
            // The translation is measured from where the drag began, not from the previous move,
            // so each call gives the full offset.
            return Drag(currPt - startPt);
        }

        /// <summary>
        /// Virtual so that a subclass can supply its own command type.
        /// </summary>
        protected virtual ChangeAnnotationRadiusCommand CreateCommand(Vector translation, double? selectionEps, ICollection<IAnnotation> annotations)
        {
            return new ChangeAnnotationRadiusCommand(translation, selectionEps, annotations);
        }

        public ICommand Drag(Vector translation)
        {
            double? eps = null;
            
            // Tolerance is the session hit radius scaled by pixel size, for example 5 × 0.2 = 1.0.
            if (nativeContext != null && nativeContext.ActiveGraphics != null)
                eps = (Session.HitRadius * nativeContext.ActiveGraphics.PixelSize);

            return CreateCommand(translation, eps, handled.List);
        }

        public bool NoMultiDrag => false;

        public bool UsesSnapManager => true;
    }
}
