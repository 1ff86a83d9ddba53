#region Using directives

using System.Collections.Generic;

using OblaLio.Geometry;
using OblaLio.Annotations;

#endregion

namespace OblaLio.UserInterface
{
    /// <summary>
    /// This class represents a table object as sub item of <see cref="RenderPartItem"/>
    /// Notes and some annotations, such as tables, cannot be inserted on its own but must be inserted with its parent (a <see cref="RenderPartItem"/> object).
    /// This item will be shown only in sketch mode.
    /// </summary>
    public sealed class RenderTableSubItem : RenderAnnotationItem<ITable>
    {
        /// <summary>
        /// Only constructed within this assembly, always together with its parent part item.
        /// </summary>
        internal RenderTableSubItem(ITable child, IHasLayer hasLayer, IHasVisualOverride overrides)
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
                // False, so the table is also drawn when its part is shown inside another part.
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
            using (scene.GraphicsTextSetup) // ensure correct text states; this should really be in a derived type for Table
            {
                // Unlike the dimension presentation, the table receives the preselection and is
                // drawn with primary selection styling.
                TableDrawMethods.DrawTable(Item, scene, preselection, SelectionStyle.Primary, subItemColor);
            }
        }

        /// <summary>
        /// Visible in a section view only when the table lies on the same plane as the master
        /// sectional view plane.
        /// </summary>
        protected override bool CheckVisibleInSection(IPlane getMasterSectionalViewPlane)
        {
            return CheckPlanesCoincident(getMasterSectionalViewPlane, this.Item);
        }

        /// <summary>
        /// Pick an entity within a sub-element of this table.
        /// </summary>
        /// <param name="scene">The graphics scene.</param>
        /// <param name="partItem">the <see cref="RenderPartItem"/> that is currently being hit-tested</param>
        /// <param name="cursorRay">The <see cref="ICursorRay"/> that defines the selection space.</param>
        protected override IEnumerable<SelectionHit> SelectPreRootPartCheck(IPlane masterSectionalPlane, bool debugModelSpaceNotesIn3D, bool selectAnnotations, RenderPartItem partItem, GraphicsScene scene, ICursorRay cursorRay, bool selectSymbolInserts, bool rootPartIsPart)
        {
            if (Item.IsDeleted)
                yield break;

            // A non-empty path means the part is shown inside another part; then only tables in
            // infinite sketch space in root part space can be picked.
            if (partItem.path.Length > 0)
            {
                var iAnnotation = (IAnnotation)partItem.GetItemInRootPartSpace(Item);
                if (iAnnotation.CosmeticSpace != CosmeticSpaceType.InfiniteSketchSpace)
                    yield break;
            }

            // Whole-table hit first; an empty hit counts as a miss, so picking falls through to
            // the child entities.
            SelectionHit hit = DrawMethods.Manager.GetExtension(typeof(ITable)).GetSelectionHit(Item, cursorRay);
            if ((hit != null) && !hit.IsEmpty)
            {
                yield return hit;
                yield break;
            }

            foreach (IEvaluation eval in Item.GetChildren<IEvaluation>())
            {
                // Children with no equivalent occurrence on this part item's path are not shown
                // here, so they are not picked.
                if (Occurrence.GetEquivalentOccurrence(partItem.path, eval) == null)
                    continue;

                IDrawMethods extDrawMethods = DrawMethods.Manager.GetExtension(eval);
                if (extDrawMethods == null)
                    continue;

                hit = extDrawMethods.GetSelectionHit(eval, cursorRay);
                if ((hit != null) && !hit.IsEmpty)
                {
                    yield return hit;
                    yield break;
                }
            }

            // Handles are tested last, so the table body and its children take precedence over
            // them.
            hit = TableDrawMethods.GetSelectionHandleHit(scene, Item, cursorRay);
            if (hit != null)
            {
                yield return hit;
                yield break;
            }
        }

        protected override IEnumerable<SelectionHit> SelectPostRootPartCheck(bool debugModelSpaceNotesIn3D, bool selectAnnotations, RenderPartItem partItem, GraphicsScene scene, ICursorRay cursorRay, bool selectSymbolInserts, bool rootPartIsPart)
        {
            // All table picking is done in the pre-root check, so this check never yields a hit.
            yield break;
        }
    }
}
