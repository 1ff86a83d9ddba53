/*
 * Draws and hit-tests a dimension presentation that belongs to a parent dimension item. Drawing
 * runs inside a text-state scope. The item counts as visible in a section only when its plane
 * matches the master sectional plane. Selection happens in two passes. The pre-root-part pass
 * tests note selection handles and stops at the first hit. The post-root-part pass walks notes and
 * then several kinds of dimension handle, giving at most one hit per kind plus any note-child
 * hits.
 */
#region Using directives

using System.Collections.Generic;

using OblaLio.Geometry;
using OblaLio.Annotations;

#endregion

namespace OblaLio.UserInterface
{
    /// <summary>
    /// This class represents a single entity that cannot be inserted on its own
    /// but must be inserted with its parent (<see cref="RenderDimensionItem"/> object.
    /// This item is actually a <see cref="DimensionPresentation"/> object.
    /// </summary>
    public sealed class RenderDimensionPresentationSubItem : RenderAnnotationItem<IDimensionPresentation>
    {
        /// <summary>
        /// Construction is internal, so only code in this assembly can build the item, passing the
        /// parent's layer and visual-override sources to the base class.
        /// </summary>
        internal RenderDimensionPresentationSubItem(IDimensionPresentation child, IHasLayer hasLayer, IHasVisualOverride overrides)
          : base(child, hasLayer, overrides)
        {
        }

        /// <summary>
        /// Gets if the item will be shown at root context level only.
        /// </summary>
        public override bool DrawOnlyInRootPart
        {
            get
            {
                // Returning false lets the item draw at any part-context depth, not just in the
                // root part.
                return false;
            }
        }

        /// <summary>
        /// Perform the actual drawing for the specified <see cref="GraphicsScene"/> and preselection state.
        /// </summary>
        /// <param name="scene">The <see cref="GraphicsScene"/> to draw this item into.</param>
        /// <param name="preselection">The present preselection state to use while drawing the item.</param>
        /// <param name="subItemColor">Indicates if the item color needs to be overriden.</param>
        /// <param name="dim">Indicates if the item state is "dimmed" or not.</param>
        protected override void DrawImpl(GraphicsScene scene, RenderPartItem partItem, IEvaluation preselection, System.Drawing.Color subItemColor, bool dim)
        {
            // The using scope disposes the returned setup object when drawing ends, so its text
            // states cover only this one draw call.
            using (scene.GraphicsTextSetup) // ensure correct text states; this should really be in a derived type for DimensionPresentation
            {
                // The presentation is always drawn with SelectionStyle.None, and its colour comes
                // only from subItemColor.
                DimensionPresentationDrawMethods.DrawDimensionPresentation(Item, scene, SelectionStyle.None, subItemColor);
            }
        }

        /// <summary>
        /// The item shows in a sectional view only when its plane and the master sectional plane
        /// coincide, as judged by the base helper.
        /// </summary>
        protected override bool CheckVisibleInSection(IPlane getMasterSectionalViewPlane)
        {
            return CheckPlanesCoincident(getMasterSectionalViewPlane, this.Item);
        }

        /// <summary>
        /// Pick the item in the root editing part.
        /// </summary>
        /// <param name="scene">The graphics scene.</param>
        /// <param name="cursorRay">The <see cref="ICursorRay"/> that defines the selection space.</param>
        protected override IEnumerable<SelectionHit> SelectPreRootPartCheck(IPlane masterSectionalPlane, bool debugModelSpaceNotesIn3D, bool selectAnnotations, RenderPartItem partItem, GraphicsScene scene, ICursorRay cursorRay, bool selectSymbolInserts, bool rootPartIsPart)
        {
            // A deleted presentation offers nothing to pick, and the iterator ends empty.
            if (Item.IsDeleted)
                yield break;

            foreach (INote note in Item.Notes)
            {
                // Deleted notes are skipped, so they cannot swallow a pick meant for a later note.
                if (note.IsDeleted)
                    continue;

                SelectionHit hit = NoteDrawMethods.GetSelectionHandleHit(scene, note, cursorRay);
                if (hit != null)
                {
                    // The first note handle that is hit is the only result of this pass; yield
                    // break ends the whole sequence.
                    yield return hit;
                    yield break;
                }
            }
        }

        protected override IEnumerable<SelectionHit> SelectPostRootPartCheck(bool debugModelSpaceNotesIn3D, bool selectAnnotations, RenderPartItem partItem, GraphicsScene scene, ICursorRay cursorRay, bool selectSymbolInserts, bool rootPartIsPart)
        {
            // This pass tests IsValid rather than IsDeleted, so an invalid presentation yields no
            // hits here even if it was pickable in the pre pass.
            if (!Item.IsValid)
                yield break;

            foreach (INote note in Item.Notes)
            {
                // Notes with no registered draw extension are skipped, along with their children.
                IDrawMethods drawMethod = DrawMethods.Manager.GetExtension(note);
                if (drawMethod != null)
                {
                    SelectionHit hit = drawMethod.GetSelectionHit(note, cursorRay);
                    if (hit != null)
                    {
                        yield return hit;
                        // Break only leaves the notes loop, so the handle groups below are still
                        // tested. A caller may therefore get one note hit plus one hit from each
                        // handle group.
                        break;
                    }

                    // Children are tested only when the note itself was missed. Every child hit is
                    // yielded, not just the first.
                    foreach (IEvaluation child in note.GetChildren<IEvaluation>())
                    {
                        IDrawMethods childDrawMethod = DrawMethods.Manager.GetExtension(child);
                        if (childDrawMethod == null)
                            continue;

                        SelectionHit childHit = childDrawMethod.GetSelectionHit(child, cursorRay);
                        if (childHit != null)
                            yield return childHit;
                    }
                }
            }

            // Leader points, jog handles, zig-zag handles and extension line handles come from
            // DimensionGraphics. In each group, the first hit ends that group's loop.
            foreach (IDimensionLeaderPoint leaderPoint in Item.DimensionGraphics.GetChildren<IDimensionLeaderPoint>())
            {
                IDrawMethods drawMethod = DrawMethods.Manager.GetExtension(leaderPoint);
                if (drawMethod != null)
                {
                    SelectionHit hit = drawMethod.GetSelectionHit(leaderPoint, cursorRay);
                    if (hit != null)
                    {
                        yield return hit;
                        break;
                    }
                }
            }

            foreach (IDimensionExtensionLineJogHandle jogHandle in Item.DimensionGraphics.GetChildren<IDimensionExtensionLineJogHandle>())
            {
                IDrawMethods drawMethod = DrawMethods.Manager.GetExtension(jogHandle);
                if (drawMethod != null)
                {
                    SelectionHit hit = drawMethod.GetSelectionHit(jogHandle, cursorRay);
                    if (hit != null)
                    {
                        yield return hit;
                        break;
                    }
                }
            }

            foreach (IDimensionBreakZigZagHandle zigZag in Item.DimensionGraphics.GetChildren<IDimensionBreakZigZagHandle>())
            {
                IDrawMethods drawMethod = DrawMethods.Manager.GetExtension(zigZag);
                if (drawMethod != null)
                {
                    SelectionHit hit = drawMethod.GetSelectionHit(zigZag, cursorRay);
                    if (hit != null)
                    {
                        yield return hit;
                        break;
                    }
                }
            }

            // Curve handles are taken from the presentation itself, not from DimensionGraphics.
            foreach (IDimensionCurveHandle curveHandle in Item.GetChildren<IDimensionCurveHandle>())
            {
                IDrawMethods drawMethod = DrawMethods.Manager.GetExtension(curveHandle);
                if (drawMethod != null)
                {
                    SelectionHit hit = drawMethod.GetSelectionHit(curveHandle, cursorRay);
                    if (hit != null)
                    {
                        yield return hit;
                        break;
                    }
                }
            }

            foreach (IDimensionExtensionLineHandle extLine in Item.DimensionGraphics.GetChildren<IDimensionExtensionLineHandle>())
            {
                IDrawMethods drawMethod = DrawMethods.Manager.GetExtension(extLine);
                if (drawMethod != null)
                {
                    SelectionHit hit = drawMethod.GetSelectionHit(extLine, cursorRay);
                    if (hit != null)
                    {
                        yield return hit;
                        break;
                    }
                }
            }

            // Extension curve handles are tested only when the host window's custom selection
            // allows the line/curve/face mask. The explicit == true comparison means a false
            // result skips this group.
            if (scene.HostWindow.CustomSelection.IsSelectionAllowed(CustomSelectionType.LineCurveFaceMask) == true)
            {
                foreach (IDimensionExtensionCurveHandle extLine in Item.DimensionGraphics.GetChildren<IDimensionExtensionCurveHandle>())
                {
                    IDrawMethods drawMethod = DrawMethods.Manager.GetExtension(extLine);
                    if (drawMethod != null)
                    {
                        SelectionHit hit = drawMethod.GetSelectionHit(extLine, cursorRay);
                        if (hit != null)
                        {
                            yield return hit;
                            break;
                        }
                    }
                }
            }
        }
    }
}
