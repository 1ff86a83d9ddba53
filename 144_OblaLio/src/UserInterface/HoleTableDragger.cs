/*
 * Turns a pointer drag into a command that moves the datum origin of the selected hole table
 * handles. Drag with a ray hits both the start ray and the current ray against the handle plane.
 * It passes their difference to Drag with a vector, which builds the command through the
 * overridable CreateCommand. Render draws an anchor sprite at each origin of measurement and a
 * highlight at the last point reached by a ray drag.
 */
using System.Collections.Generic;
using OblaLio;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Dragger to move hole table datum origin.
    /// </summary>
    public partial class HoleTableDragger : IVectorDragger, ICustomRender
    {
        private readonly IInteractionContext nativeContext;

        private LazyList<IHoleTableHandle> holeTableHandles;

        private readonly IPlane holeTableHandlePlane;
        private readonly ILine startRay;

        private ICollection<OblaLio.Annotations.OriginOfMeasurement> originsOfMeasurement;

        /// <summary>
        /// Keeps only entities that are IHoleTableHandle and skips the rest; a null selection adds
        /// nothing.
        /// </summary>
        private static void AddSelected(ICollection<IEvaluation> selected, ref LazyList<IHoleTableHandle> holeTableHandles)
        {
            if (selected == null) return;
            foreach (IEvaluation handle in selected)
            {
                IHoleTableHandle noteHandle = handle as IHoleTableHandle;
                if (noteHandle != null)
                    holeTableHandles.Add(noteHandle);
            }
        }

        /// <summary>
        /// Gets the selection.
        /// </summary>
        public ICollection<IEvaluation> HandledEntities
        {
            get { return holeTableHandles.ToArray(); }
        }

        /// <summary>
        /// Set only by the ray overload of Drag, and only when both rays meet the plane; Render
        /// highlights it and skips the highlight while it has no value.
        /// </summary>
        private Point3D? lastEndPoint;

        /// <summary>
        /// Drags a ray.
        /// </summary>
        public ICommand Drag(ILine ray)
        {
            Point3D origin, end;
            // If either ray misses the plane, no command is returned. The translation is measured
            // from the start ray's hit, so it counts from the start of the drag: hits at (0,0,0)
            // and (5,2,0) give (5,2,0).
            if (!holeTableHandlePlane.TryGetPointInPlane(this.startRay, out origin) || !holeTableHandlePlane.TryGetPointInPlane(ray, out end))
                return null;
            lastEndPoint = end;
            return Drag(end - origin);
        }

        /// <summary>
        /// Creates command types that derive from <see cref="ModifyHoleTableCommand"/> when overridden.
        /// </summary>
        protected virtual ModifyHoleTableCommand CreateCommand(Vector translation, double? selectionEps, ICollection<IHoleTableHandle> holeTableHandles)
        {
            return new ModifyHoleTableCommand(translation, selectionEps, holeTableHandles, originsOfMeasurement);
        }

        /// <summary>
        /// Drags a vector.
        /// </summary>
        public ICommand Drag(Vector translation)
        {
            // Stays null without a context or active graphics; otherwise the hit radius is scaled
            // by the pixel size, for example 4 × 0.5 = 2.
            double? selectionEps = null;
            if (nativeContext != null && nativeContext.ActiveGraphics != null)
            {
                selectionEps = Session.HitRadius * nativeContext.ActiveGraphics.PixelSize;
            }
            return CreateCommand(translation, selectionEps, this.holeTableHandles.List);
        }

        /// <summary>
        /// Allows multiple drag operations.
        /// </summary>
        public bool NoMultiDrag { get { return false; } }

        /// <summary>
        /// Always Use the snapping manager.
        /// </summary>
        public bool UsesSnapManager { get { return true; } }

        /// <summary>
        /// Renders the drag candidate.
        /// </summary>
        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // Returning false here means nothing is drawn, not even the end point highlight.
            if (originsOfMeasurement == null || originsOfMeasurement.Count == 0) return false;
            foreach (var originOfMeasurement in originsOfMeasurement)
            {
                // Each origin is projected onto the handle plane so the anchor sits on the same
                // plane as the dragged points.
                SnapAnnotation.RenderSprite(render, "OblaLio.Resources.NoteEditAnchor.bmp", holeTableHandlePlane.ProjectPoint(originOfMeasurement.Origin).Point);
            }
            if (lastEndPoint.HasValue)
            {
                SnapAnnotation.RenderSprite(render, "OblaLio.Resources.BallLargeColoredHighlit.png", lastEndPoint.Value);
            }
            return true;
        }
    }
}
