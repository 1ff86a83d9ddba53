/*
 * Holds one sheet metal cross break with a visibility flag, and provides the static steps that
 * build such items for a part and hit-test them. GetSheetMetalCrossBreakItems makes one item per
 * cross break child of the part, taking visibility from the parent of the break's face occurrence
 * along the component path. SelectSheetMetalCrossBreaks walks the render list's part items,
 * resolves each visible, undeleted break to its occurrence, tests it against a ray mapped into
 * master space, and maps each hit back through the part item's transform.
 */
using System;
using System.Collections.Generic;

using OblaLio.Geometry;
using OblaLio.SheetMetal;

namespace OblaLio.UserInterface
{
    public class RenderSheetMetalCrossBreakItem
    {
        private ISheetMetalCrossBreak sheetMetalCrossBreak;
        private bool visible;

        public OblaLio.SheetMetal.ISheetMetalCrossBreak SheetMetalCrossBreak => this.sheetMetalCrossBreak;
        public bool IsVisible => this.visible;

        public static SelectionHitList SelectSheetMetalCrossBreaks(RenderList renderList, ICursorRay cursorRay)
        {
            SelectionHitList selectionHitList = new SelectionHitList();
            Matrix masterTransform = Matrix.Identity;
            Matrix viewTransform = Matrix.Identity;
            IAbstractView view = null;
            Matrix projection = Matrix.Identity;
            CursorRay ray = (CursorRay)cursorRay;
            Matrix modelToXPlanMatrix = Matrix.Identity;
            // masterTransform, modelToXPlanMatrix, viewTransform, view and projection live outside
            // this loop, so values written by ComputeMasterRay for one part item carry into the
            // next.
            foreach (RenderPartItem sheetMetalCrossBreakItem in renderList.sheetMetalCrossBreakItems)
            {
                CursorRay masterRay = null;
                if (sheetMetalCrossBreakItem.sheetMetalCrossBreaks != null)
                {
                    Matrix transformFromMaster = null;
                    foreach (RenderSheetMetalCrossBreakItem sheetMetalCrossBreak in sheetMetalCrossBreakItem.sheetMetalCrossBreaks)
                    {
                        if (sheetMetalCrossBreak != null && sheetMetalCrossBreak.IsVisible)
                        {
                            ISheetMetalCrossBreak crossBreak = sheetMetalCrossBreak.sheetMetalCrossBreak;
                            if (crossBreak != null && !crossBreak.IsDeleted)
                            {
                                ISheetMetalCrossBreak equivalentOccurrence = Occurrence.GetEquivalentOccurrence<ISheetMetalCrossBreak, IComponent>(sheetMetalCrossBreakItem.path, crossBreak);
                                // The transform and master ray are computed on the first visible,
                                // undeleted break of each part item and reused for that item's
                                // remaining breaks; an item with no such break computes neither.
                                if (transformFromMaster == null)
                                    transformFromMaster = TransformOcc.GetTransformFromMaster(equivalentOccurrence);
                                if (masterRay == null)
                                    masterRay = sheetMetalCrossBreakItem.ComputeMasterRay(ray, ref masterTransform, ref modelToXPlanMatrix, ref viewTransform, ref view, ref projection);
                                // The break is tested in master space with the inverse of
                                // transformFromMaster; the point and distance found there are
                                // mapped back through the part item's transform before the hit is
                                // added.
                                if (SheetMetalCrossBreakDrawMethods.TrySelectSheetMetalCrossBreakGeometry(equivalentOccurrence, masterRay, sheetMetalCrossBreak.IsVisible, transformFromMaster.Inverse, out Point3D ptOnObj, out double distAlong))
                                    selectionHitList.Add(new SelectionHit((object)equivalentOccurrence, sheetMetalCrossBreakItem.Transform * ptOnObj, sheetMetalCrossBreakItem.Transform * distAlong));
                            }
                        }
                    }
                }
            }
            return selectionHitList;
        }

        internal static RenderSheetMetalCrossBreakItem[] GetSheetMetalCrossBreakItems(IPart part, IComponent[] path, IHasVisualOverride overrides)
        {
            ICollection<OblaLio.SheetMetal.ISheetMetalCrossBreak> children = (ICollection<OblaLio.SheetMetal.ISheetMetalCrossBreak>)((IEvaluation)part).GetChildren<OblaLio.SheetMetal.ISheetMetalCrossBreak>();
            // A part with no cross break children yields null rather than an empty array, so
            // callers must check for null.
            if (children == null || children.Count <= 0)
                return (RenderSheetMetalCrossBreakItem[])null;
            int index = 0;
            RenderSheetMetalCrossBreakItem[] breakItemArray = new RenderSheetMetalCrossBreakItem[children.Count];
            foreach (OblaLio.SheetMetal.ISheetMetalCrossBreak sheetMetalCrossBreak in (IEnumerable<OblaLio.SheetMetal.ISheetMetalCrossBreak>)children)
            {
                RenderSheetMetalCrossBreakItem breakItem = new RenderSheetMetalCrossBreakItem();
                breakItem.sheetMetalCrossBreak = sheetMetalCrossBreak;
                INominalFace masterFace = sheetMetalCrossBreak.Face;
                INominalFace equivalentOccurrence = Occurrence.GetEquivalentOccurrence<INominalFace, IComponent>(path, masterFace);
                // visible stays false when the face has no occurrence on this path or that
                // occurrence is deleted; otherwise it follows the visibility of the occurrence's
                // parent under the given overrides.
                if (equivalentOccurrence != null && !equivalentOccurrence.IsDeleted)
                    breakItem.visible = AppearanceHelper.IsVisible((IHasVisibility)equivalentOccurrence.Parent, overrides);
                // Every child gets an item, visible or not, so the array length always equals
                // children.Count.
                breakItemArray[index++] = breakItem;
            }
            return breakItemArray;
        }

    }
}
