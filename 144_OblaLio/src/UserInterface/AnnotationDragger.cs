/*
 * Builds the command that drags selected annotations, either by a given vector or by the move of a
 * cursor ray across an annotation plane. The constructor keeps only the selected evaluations that
 * are annotations and, when the selection is not empty, looks up a native interaction context from
 * them. Drag(ILine) projects the start ray and the current ray onto the plane, adds an optional
 * snap offset, and passes the difference to Drag(Vector). Drag(Vector) turns the context's pixel
 * size into a hit radius and builds the command through the overridable CreateCommand.
 */
#region Using directives

using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio.Geometry;

#endregion

namespace OblaLio.UserInterface
{
    public partial class AnnotationDragger : IVectorDragger, IDragger
    {
        private readonly IInteractionContext nativeContext;

        private LazyList<IAnnotation> handled;

        private readonly IPlane annotationPlane;

        private readonly ILine startRay;

        private AnnotationSnapper noteSnapper;

        /// <summary>
        /// The plane and the start ray may be null when the caller drags only by a vector.
        /// </summary>
        public AnnotationDragger(IInteractionWindow window, ICollection<IEvaluation> selected, IPlane annotationPlane = null, ILine startRay = null)
        {
            this.annotationPlane = annotationPlane;
            this.startRay = startRay;
            // Evaluations that are not annotations are skipped, so HandledEntities may be shorter
            // than the selection.
            AddSelected(selected, ref handled);
            // With a null or empty selection, nativeContext stays null and Drag(Vector) later
            // passes a null hit radius.
            if (selected != null && selected.Count > 0)
            {
                nativeContext = NativeContextHelper.GetContext<INativeSpaceInteractionContext, IEvaluation>(window.RootContext, selected);
            }
        }

        public static AnnotationDragger Create(IInteractionWindow window, IAnnotationSelectionHandle handle, ICollection<IEvaluation> evaluations, ILine cursorRay)
        {
            // Only base-line handles get a dragger; any other handle type yields null.
            if (handle.Type == AnnotationSelectionHandleType.BaseLine)
            {
                // The plane passes through the parent frame's origin with the frame's Z direction
                // as its normal, so drags stay in the annotation's own plane.
                IPlane plane = new Plane(((IHasOrigin)handle.Parent.Frame).Origin, handle.Parent.Frame.DirZ);
                return new AnnotationDragger(window, evaluations, plane, cursorRay);
            }

            return null;
        }

        private static void AddSelected(ICollection<IEvaluation> selected, ref LazyList<IAnnotation> handled)
        {
            if (selected == null)
            {
                return;
            }

            foreach (IEvaluation evaluation in selected)
            {
                IAnnotation annotation = evaluation as IAnnotation;
                if (annotation != null)
                {
                    handled.Add(annotation);
                }
            }
        }

        public ICollection<IEvaluation> HandledEntities => handled.ToArray();

        /// <summary>
        /// Dragging along a line.
        /// </summary>
        /// <param name="ray">The Ray onto which the drag is projected.</param>
        /// <returns>An ICommand.</returns>
        public ICommand Drag(ILine ray)
        {
            // This overload needs both the plane and the start ray given at construction; if
            // either ray misses the plane, no command is made.
            if (!annotationPlane.TryGetPointInPlane(startRay, out Point3D startPoint) || !annotationPlane.TryGetPointInPlane(ray, out Point3D endPoint))
            {
                return null;
            }

            // For example, a start point of (0,0,0) and an end point of (5,2,0) give a translation
            // of (5,2,0); a snap offset of (0,1,0) makes it (5,3,0).
            if (IncubatorOptions.TrumpfMark && NoteSnapper != null)
            {
                Vector adjustment = NoteSnapper.GetSnapOffset(nativeContext, endPoint);
                return Drag(endPoint - startPoint + adjustment);
            }
            return Drag(endPoint - startPoint);
        }

        protected virtual DragAnnotationCommand CreateCommand(Vector translation, double? selectionEps, ICollection<IAnnotation> annotations)
        {
            return new DragAnnotationCommand(translation, selectionEps, annotations);
        }

        public ICommand Drag(Vector translation)
        {
            double? hitRadius = null;
            if (nativeContext != null && nativeContext.ActiveGraphics != null)
            {
                // The hit radius is in pixels, and the pixel size converts it to model length: 4
                // pixels at a pixel size of 0.5 gives 2.
                hitRadius = Session.HitRadius * nativeContext.ActiveGraphics.PixelSize;
            }

            return CreateCommand(translation, hitRadius, handled.List);
        }

        public bool NoMultiDrag => false;

        /// <summary>
        /// Gets or sets a value indicating whether the note snapper is applied while dragging.
        /// </summary>
        public bool UsesSnapManager { get; set; }

        #region Properties
        private AnnotationSnapper NoteSnapper
        {
            get
            {
                // The snapper is used only while UsesSnapManager is set; otherwise the getter
                // returns null and Drag(ILine) skips the snap offset.
                if (UsesSnapManager)
                {
                    return noteSnapper;
                }
                return null;
            }
            set => noteSnapper = value;
        }
        #endregion
    }
}
