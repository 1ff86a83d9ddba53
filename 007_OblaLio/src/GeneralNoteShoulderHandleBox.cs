using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// The handle at one shoulder (left or right) of a dimension's note, made by the note as its
    /// NoteHandleBox is: no state of its own, its identity is the note's and the side's. The
    /// shoulder points are PlanarDimensionDisplayHelper.GetShoulderPoints's; an expansion moves a
    /// location outward along the shoulder, away from the other side.
    /// </summary>
    public class GeneralNoteShoulderHandleBox : ImplicitEvaluation<IGeneralNoteShoulderHandleBox>, IGeneralNoteShoulderHandleBox
    {
        private readonly DimensionShoulderPosition positionSide;

        public GeneralNoteShoulderHandleBox(IAnnotation parent, DimensionShoulderPosition positionSide)
            : base(parent)
        {
            this.positionSide = positionSide;
        }

        public IAnnotation Parent
        {
            get { return (IAnnotation)base.Parent; }
            // The parent is fixed at construction.
            set { throw ImplicitEvaluationBase.ErrorNotSupported; }
        }

        public DimensionShoulderPosition PositionSide => positionSide;

        public INote Note => Parent as INote;

        public IDimensionPresentation DimensionPresentation => Parent?.Parent as IDimensionPresentation;

        public Point3D GetLocation(double expansion)
        {
            return GetLocation(positionSide == DimensionShoulderPosition.Right, expansion);
        }

        public Point3D GetOppositeLocation(double expansion)
        {
            return GetLocation(positionSide != DimensionShoulderPosition.Right, expansion);
        }

        private Point3D GetLocation(bool right, double expansion)
        {
            PlanarDimensionDisplayHelper.GetShoulderPoints(Note, out Point3D? left, out Point3D? center, out Point3D? rightPoint);
            Point3D location = (right ? rightPoint : left) ?? Parent.Frame.Origin;
            Point3D other = (right ? left : rightPoint) ?? location;
            Vector outward = location - other;
            if (expansion == 0 || outward.Magnitude == 0)
                return location;
            return location + outward.Direction * expansion;
        }

        /// <summary>
        /// How far the handle sits beyond the shoulder point: one pick radius, so the handle's pick
        /// circle meets the shoulder point without covering the text.
        /// </summary>
        public static double GetShoulderPointOffset(IGeneralNoteShoulderHandleBox box, double hitRadius)
        {
            return hitRadius;
        }

        /// <summary>
        /// The left and right boxes of a note that a dimension presentation holds (none for other
        /// notes), each made once and kept in its weak cache as NoteHandleBox's is. The cast throws
        /// if T is not implemented by the box.
        /// </summary>
        public static IList<T> GetAnnotationHandleBoxes<T>(IAnnotation annotation,
            WeakReference<IGeneralNoteShoulderHandleBox> leftCache, WeakReference<IGeneralNoteShoulderHandleBox> rightCache)
            where T : class
        {
            if (!(annotation is INote) || !(annotation.Parent is IDimensionPresentation))
                return EmptyList<T>.Default;

            var result = new List<T>(2);
            result.Add((T)GetBox(annotation, leftCache, DimensionShoulderPosition.Left));
            result.Add((T)GetBox(annotation, rightCache, DimensionShoulderPosition.Right));
            return result;
        }

        private static IGeneralNoteShoulderHandleBox GetBox(IAnnotation annotation, WeakReference<IGeneralNoteShoulderHandleBox> cache, DimensionShoulderPosition side)
        {
            IGeneralNoteShoulderHandleBox box = cache.Target;
            if (box == null)
            {
                box = new GeneralNoteShoulderHandleBox(annotation, side);
                cache.Target = box;
            }
            return box;
        }

        public override sealed IOccurrence CreateOccurrence(IInstance instance)
        {
            return new GeneralNoteShoulderHandleBoxOcc((ITransformInstance)instance, this);
        }

        public override bool Equals(object obj)
        {
            // Boxes built separately for the same side of the same note compare equal, so a new
            // box can stand in for a collected cached one.
            return obj is GeneralNoteShoulderHandleBox other && other.Parent == Parent && other.positionSide == positionSide;
        }

        public override int GetHashCode()
        {
            return Parent.GetHashCode() ^ (int)positionSide;
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new GeneralNoteShoulderHandleBoxMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext), positionSide);
        }
    }
}
