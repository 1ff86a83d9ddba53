/*
 * Draws the dimension presentations of a part and of the masters of its untransformed components,
 * looking up a draw extension for each presentation. RootParts yields the part first and then
 * those masters, and both Draw and WalkDrawMethods walk presentations over these roots through
 * AnnotationHelper. WalkDrawMethods uses only the part itself and packages each extension,
 * presentation and the shared style into a DrawMethod that can be redrawn on its own later. The
 * selection members return fixed results: no hit list and an empty updated hit.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Annotations;

namespace OblaLio.UserInterface
{
    using OblaLio.Annotations;

    public class AnnotationDisplay : ISelectable
    {
        /// <summary>
        /// Creates a <see cref="AnnotationDisplay"/> for the specified part.
        /// </summary>
        public AnnotationDisplay(IPart part)
        {
            this.part = part;
        }

        /// <summary>
        /// Always false, so this display never reports itself as stale.
        /// </summary>
        public bool IsOutOfDate
        {
            get { return false; }
        }


        /// <summary>
        /// Enumerates all root parts, including indirect roots
        /// </summary>
        private IEnumerable<IPart> RootParts
        {
            get
            {
                // The part itself is always yielded first, even when it has no components.
                yield return part;

                foreach (IComponent component in part.Components)
                {

                    IPart slavePart = component.SourceOccurrence;
                    // A component without a source occurrence contributes nothing.
                    if (slavePart == null)
                        continue;
                    IPart masterPart = slavePart.GetMaster<IPart>();

                    // Only components placed with an identity transform yield their master,
                    // because Draw passes no transform and a moved or rotated master's annotations
                    // would otherwise be drawn in the wrong place.
                    if (!component.Transform.IsIdentity)
                        continue;
                    yield return masterPart;
                }
            }
        }

        /// <summary>
        /// Draws a part's display to the specified GraphicsScene.
        /// </summary>
        public void Draw(GraphicsScene view)
        {
            foreach (IPart scanPart in RootParts)
            {
                foreach (IDimensionPresentation dimensionPresentation in OblaLio.Annotations.AnnotationHelper.WalkDimensionPresentations(scanPart))
                {
                    // A presentation with no registered draw extension is skipped without drawing.
                    IDrawMethods drawMethods = DrawMethods.Manager.GetExtension(dimensionPresentation);
                    if (drawMethods != null)
                        drawMethods.Draw(new DrawMethodsParams(dimensionPresentation, view, noStyle, false));
                }
            }
        }

        /// <summary>
        /// Returns a list of draw methods for the dimension presentations of this part.
        /// </summary>
        public List<DrawMethod> WalkDrawMethods()
        {
            List<DrawMethod> drawMethods = new List<DrawMethod>();
            foreach (IPart scanPart in RootParts)
            {
                // Only the part given to the constructor contributes here; any root that is not
                // the same reference is skipped, unlike in Draw.
                if (scanPart != part)
                    continue;
                foreach (IDimensionPresentation dimensionPresentation in OblaLio.Annotations.AnnotationHelper.WalkDimensionPresentations(scanPart))
                {
                    IDrawMethods drawMethod = DrawMethods.Manager.GetExtension(dimensionPresentation);
                    if (drawMethod != null)
                        drawMethods.Add(
                            new DrawMethod(drawMethod, dimensionPresentation, noStyle));
                }
            }
            return drawMethods;
        }

        SelectionHit ISelectable.GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            // GetHitListOrNull always returns null here, so that null is what
            // SelectionHitList.GetFirstHit receives.
            return SelectionHitList.GetFirstHit(GetHitListOrNull(renderer, cursorRay));
        }
        SelectionHit ISelectable.UpdateHit(IGraphics renderer, SelectionHit hit, ICursorRay cursorRay)
        {
            return SelectionHit.Empty;
        }
        public SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay cursorRay)
        {
            return null;
        }
        public SelectionHitList GetHitList(IGraphics renderer, ICursorRay cursorRay)
        {
            return new SelectionHitList();
        }

        IPart part;
        /// <summary>
        /// One default-constructed style is shared by every Draw call and captured by every
        /// DrawMethod built from this display.
        /// </summary>
        SelectionStyle noStyle = new SelectionStyle();

        /// <summary>
        /// Bundles a draw extension with its presentation and style, so a single presentation can
        /// be redrawn later without repeating the extension lookup.
        /// </summary>
        public class DrawMethod
        {
            internal DrawMethod(IDrawMethods drawmethod, IDimensionPresentation dimPresent,
                SelectionStyle selectionstyle)
            {
                this.drawMethod = drawmethod;
                this.dimPresent = dimPresent;
                this.selectionStyle = selectionstyle;
            }

            public IDimensionPresentation DimensionPresentation { get { return dimPresent; } }

            /// <summary>
            /// Redraw this drawmethod.
            /// </summary>
            public void Draw(GraphicsScene view)
            {
                // Passes false as the last DrawMethodsParams argument, the same as
                // AnnotationDisplay.Draw does.
                drawMethod.Draw(new DrawMethodsParams(dimPresent, view, selectionStyle, false));
            }

            IDrawMethods drawMethod;
            IDimensionPresentation dimPresent;
            SelectionStyle selectionStyle;
        }
    }
}
