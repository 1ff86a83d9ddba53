/*
 * Keeps its own copy of a set of trimmed curves and draws them as blue polylines, thicker and more
 * opaque when highlighted or selected. Cursor-ray picking returns the first curve whose
 * tessellated polyline the ray hits. Box picking accepts the object if any curve passes for a
 * partial box, or only if every curve passes for a full box. The selectable flag is fixed at
 * construction and turns off both kinds of picking, but not drawing. Mouse handling does nothing:
 * it reports no operation and no movement, and ignores drags.
 */
namespace OblaLio.UserInterface
{
    using Geometry;
    using OblaLio.Geometry;
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// Maintains a collection of curves.
    /// </summary>
    internal abstract class AbstractCurvePreviewUIObject : UIObject
    {
        private readonly List<ITrimmedCurve> trimmedCurves;
        private readonly bool selectable;
        private bool selected;

        public AbstractCurvePreviewUIObject(UIObject parent, ICollection<ITrimmedCurve> trimmedCurves, bool selectable)
          : base(parent)
        {
            // The list is copied, so later additions to or removals from the caller's collection
            // do not change what is drawn or picked here.
            this.trimmedCurves = new List<ITrimmedCurve>(trimmedCurves);
            this.selectable = selectable;

            // A null parent leaves the object unattached; otherwise it adds itself to the parent.
            if (parent != null)
            {
                parent.Add(this);
            }
        }

        public bool Selected
        {
            get
            {
                return this.selected;
            }
            set
            {
                this.selected = value;
            }
        }

        /// <summary>
        /// Returns false for an unselectable object. With an empty curve list, a partial box gives
        /// false, while a full box gives true because no curve fails.
        /// </summary>
        public bool IsBoxSelected(PickBoxInfo pickBoxInfo)
        {
            while (true)
            {
                if (!this.selectable)
                {
                    return false;
                }

                // A partial box returns true at the first curve that passes. A full box returns
                // false at the first curve that fails.
                if (pickBoxInfo.PartialSelect)
                {
                    foreach (var curve in this.trimmedCurves)
                    {
                        if (PickBoxHelper.SelectTrimmedCurve(pickBoxInfo, curve))
                        {
                            return true;
                        }
                    }

                    return false;
                }

                foreach (var curve in this.trimmedCurves)
                {
                    if (!PickBoxHelper.SelectTrimmedCurve(pickBoxInfo, curve))
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        protected List<ITrimmedCurve> TrimmedCurves
        {
            get { return this.trimmedCurves; }
        }

        public override SelectionHit GetFirstHit(IGraphics graphics, ICursorRay cursorRay)
        {
            if (this.selectable)
            {
                foreach (var trimmedCurve in this.trimmedCurves)
                {
                    Point3D hit;
                    // Each curve is tessellated at the scene quality on every call, in list order.
                    // The first hit returns at once, and later curves are not tested.
                    if (CursorRay.IsSelectPolyline(cursorRay, trimmedCurve.GetPolyline(GraphicsSceneContext.TessellationQuality), out hit))
                    {
                        return new SelectionHit(this, hit, cursorRay.Ray);
                    }
                }
            }
            // An unselectable object, or a ray that misses every curve, yields SelectionHit.Empty.
            return SelectionHit.Empty;
        }

        public override bool Render(IGraphics graphics, double pixelSize, bool highlight)
        {
            // Passing the stored selected flag makes a selected object draw thick and opaque even
            // without hover highlight.
            RenderCurves(this.trimmedCurves, graphics, pixelSize, highlight, this.selected);
            return true;
        }

        protected static void RenderCurves(
          ICollection<ITrimmedCurve> trimmedCurves,
          IGraphics graphics,
          double pixelSize,
          bool highlight,
          bool selected,
          double alphaProportion = 1)
        {
            // Highlight and selection look the same. With alphaProportion 0.5, the alpha is
            // (int)127.5 = 127 when emphasised and 100 otherwise.
            var colour = highlight || selected
              ? Color.FromArgb((int)(255 * alphaProportion), Color.Blue)
              : Color.FromArgb((int)(200 * alphaProportion), Color.Blue);

            // Thicker line for highlight
            var weight = (highlight || selected) ? 3.0f : 1.0f;

            foreach (var curve in trimmedCurves)
            {
                graphics.DrawLine(
                  curve.GetPolyline(GraphicsSceneContext.TessellationQuality),
                  weight,
                  colour,
                  false);
            }
        }

        /// <summary>
        /// The object starts no mouse operation, so there is nothing to abort.
        /// </summary>
        public override bool AbortMouseOperation()
        {
            return false;
        }

        public override MouseOperation MouseOperation
        {
            get { return MouseOperation.None; }
        }

        public override void MouseDown(ILine cursorRay) {}

        public override bool MouseMoved(ILine cursorRay)
        {
            return false;
        }

        public override void EndDrag(ILine cursorRay) {}
    }
}
