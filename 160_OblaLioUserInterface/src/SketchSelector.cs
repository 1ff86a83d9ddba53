/*
 * Picks sketch geometry inside a pick box, in a 2D plane-section view or in the 3D view. Select2D
 * and Select3D gather hits from several sources into one list: the part's sketches, the
 * paper-space sketch of a drawing sheet, datum sketches, and the block instance being edited. When
 * curve groups are enabled, SelectCurveGroups then applies a second pass. In that pass a hit on a
 * grouped curve becomes either the group's whole curve set or the group object itself.
 * TrySelectSketchesFromEditedBlockInstance is shared by both paths and reports through its return
 * value whether an edited block instance exists.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    public class SketchSelector : AbstractPickBoxSelector
    {
        public override ICollection<IEvaluation> Select2D(PickBoxInfo pickBoxInfo)
        {
            // Only plane section mode produces 2D hits. Every other mode returns the shared empty
            // collection.
            if (pickBoxInfo.Window.SectionMode == SectionMode.Plane)
            {
                LazyList<IEvaluation> newSelection = new LazyList<IEvaluation>();
                // IsSelectionAllowed yields a nullable bool, and `?? false` treats an unknown
                // answer as not allowing sketch points, so endpoints are then left out.
                bool includeEndpoints = (pickBoxInfo.Window.CustomSelection.IsSelectionAllowed(CustomSelectionType.SketchPoint)) ?? false;
                newSelection.AddRange(PickBoxHelper.SelectSketchCurvesOrPoints2D(pickBoxInfo, pickBoxInfo.Context, 
                    pickBoxInfo.Part, pickBoxInfo.Filter, pickBoxInfo.AllSketchesInPlane, true, includeEndpoints));

                // The edited block instance is searched separately from the part's sketches, so
                // its curves are added even though the part walk above does not reach them.
                IList<IEvaluation> blockSelection;
                if (TrySelectSketchesFromEditedBlockInstance(pickBoxInfo, out blockSelection))
                {
                    newSelection.AddRange(blockSelection);
                }

                // Grouping runs after every source has been added, so a group can be matched
                // against hits coming from any of them.
                if (IncubatorOptions.CurveGroups)
                {
                    return SelectCurveGroups(newSelection.List, pickBoxInfo);
                }

                return newSelection.List;
            }

            return EmptyCollection<IEvaluation>.Default;
        }

        /// <summary>
        /// Works only on the ISketchCurve items of the selection, and any other item is not carried
        /// into the returned list. Each curve that belongs to a group is mapped to that group, and
        /// each group is then settled once. With partial select, any hit member selects the group.
        /// Without it, only a fully covered group is selected, and a partly covered group drops out
        /// entirely. Example: group G holds curves A, B and C and the box hits A and B. Partial
        /// select gives A, B and C (distinct mode) or G itself. Non-partial select removes A and B
        /// and adds nothing for G.
        /// </summary>
        private ICollection<IEvaluation> SelectCurveGroups(IEnumerable<IEvaluation> newSelection, PickBoxInfo pickBoxInfo)
        {
            // In distinct mode the result lists the group's member curves one by one, not the
            // group object.
            if (IncubatorOptions.CurveGroupsDistinct)
            {
                var curves = newSelection.OfType<ISketchCurve>().ToList();
                var groupSelection = new List<ISketchCurve>();

                // Get mapping of curve to curve group
                var curveToGroup = new MultiValueDictionary<ISketchCurveGroup, ISketchCurve>();
                // Curves with no group are left as they are and pass straight through into the
                // result.
                foreach(var curve in curves)
                {
                    var group = SketchCurveGroup.GetSketchCurveGroup(curve);
                    if(group != null)
                    {
                        curveToGroup.Add(group, curve);
                    }
                }

                // The keys of curveToGroup are distinct groups, so each group is added at most
                // once even when several of its curves were hit.
                foreach (var groupToCurve in curveToGroup)
                {
                    var group = groupToCurve.Key;

                    if(pickBoxInfo.PartialSelect)
                    {
                        if (CollectionHelper.ContainsAny(curves, group.SketchCurves))
                        {
                            groupSelection.AddRange(group.SketchCurves);
                            // The group's curves are removed from the loose list so they are not
                            // listed twice, once loose and once as group members.
                            CollectionHelper.RemoveRange(curves, group.SketchCurves);
                        }
                    }
                    else
                    {
                        if (CollectionHelper.ContainsAll(curves, group.SketchCurves))
                        {
                            groupSelection.AddRange(group.SketchCurves);
                            CollectionHelper.RemoveRange(curves, group.SketchCurves);
                        }
                        else if (CollectionHelper.ContainsAny(curves, group.SketchCurves))
                        {
                            // A partly covered group is dropped in non-partial mode, so a box
                            // never selects a fragment of a group.
                            CollectionHelper.RemoveRange(curves, group.SketchCurves);
                        }
                    }
                }

                // Ungrouped curves come first, followed by the curves of the selected groups.
                return curves.Concat(groupSelection).Cast<IEvaluation>().ToList();
            }
            else
            {
                var curves = newSelection.OfType<ISketchCurve>().ToList();
                var groupSelection = new List<ISketchCurveGroup>();

                // Get mapping of curve to curve group
                var curveToGroup = new MultiValueDictionary<ISketchCurveGroup, ISketchCurve>();
                foreach (var curve in curves)
                {
                    var group = SketchCurveGroup.GetSketchCurveGroup(curve);
                    if (group != null)
                    {
                        curveToGroup.Add(group, curve);
                    }
                }

                foreach (var groupToCurve in curveToGroup)
                {
                    var group = groupToCurve.Key;

                    if (pickBoxInfo.PartialSelect)
                    {
                        if (CollectionHelper.ContainsAny(curves, group.SketchCurves))
                        {
                            groupSelection.Add(group);
                            CollectionHelper.RemoveRange(curves, group.SketchCurves);
                        }
                    }
                    else
                    {
                        if (CollectionHelper.ContainsAll(curves, group.SketchCurves))
                        {
                            groupSelection.Add(group);
                            CollectionHelper.RemoveRange(curves, group.SketchCurves);
                        }
                        else if (CollectionHelper.ContainsAny(curves, group.SketchCurves))
                        {
                            CollectionHelper.RemoveRange(curves, group.SketchCurves);
                        }
                    }
                }

                // The selected groups are ISketchCurveGroup objects and are appended after the
                // remaining ungrouped curves.
                return curves.Cast<IEvaluation>().Concat<IEvaluation>(groupSelection).Cast<IEvaluation>().ToList();
            }
        }

        /// <summary>
        /// Sets the out list to the shared empty list first, so callers get a usable value even
        /// when false is returned. When an edited block instance occurrence exists, only the curves
        /// of its block occurrence are picked, with no section plane passed. The return value is
        /// true in that case even if no curve was hit.
        /// </summary>
        private static bool TrySelectSketchesFromEditedBlockInstance(PickBoxInfo pickBoxInfo, out IList<IEvaluation> newSelection)
        {
            newSelection = EmptyList<IEvaluation>.Default;

            // The loop for finding a block instance to edit in the part is different from the loop containing this method.
            // This is meant to enable selecting of block instances which don't have bodies.

            var blockInstance = RenderBlockInstanceSubItem.GetEditedBlockInstanceOccurrence(pickBoxInfo.Context);
            if (blockInstance != null)
            {
                // When editing a block instance with sketch curves, the curves in the block definition cannot hide or steal
                // the curves in the block instance, nor can two curves in the same block instance hide or steal each other.

                newSelection = new List<IEvaluation>(PickBoxHelper.SelectSketchCurves(pickBoxInfo, Walk.Over<ISketchCurveContainer>((ISketchCurveContainer)blockInstance.BlockOccurrence), null));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Edge hits come from the part's sketch containers (clipped by the area section plane),
        /// the drawing sheet's paper-space sketch, and the edited block instance. Datum hits come
        /// from the sketch of each visible datum, with the edited block instance tried again there.
        /// Either group is searched only when its filter allows it.
        /// </summary>
        public override ICollection<IEvaluation> Select3D(PickBoxInfo pickBoxInfo)
        {
            LazyList<IEvaluation> newSelection = new LazyList<IEvaluation>();
            // This flag keeps the block instance's curves from being added twice when both the
            // edge filter and the datum filter are allowed.
            bool editedBlockInstanceSelectionFound = false;
            if (AbstractPickBoxSelector.IsAllowed(pickBoxInfo.Filter, PickBoxFilter.Edges))
            {
                if (pickBoxInfo.Part != null)
                {
                    IEnumerable<ISketchCurveContainer> curveContainers = pickBoxInfo.Part.WalkChildren<ISketchCurveContainer>(pickBoxInfo.Part);

                    newSelection.AddRange(PickBoxHelper.SelectSketchCurves(pickBoxInfo, curveContainers, pickBoxInfo.AreaSectionPlane));
                }

                // A drawing sheet context adds its paper-space sketch, which the part walk does
                // not cover. That sketch is picked without a section plane.
                IDrawingSheetContext drawingSheetContext = pickBoxInfo.Context as IDrawingSheetContext;
                if (drawingSheetContext != null)
                {
                    IDrawingSheet sheet = drawingSheetContext.Object as IDrawingSheet;
                    if (sheet != null)
                    {
                        newSelection.AddRange(PickBoxHelper.SelectSketchCurves(pickBoxInfo, Walk.Over<ISketchCurveContainer>((ISketchCurveContainer)sheet.PaperSpaceSketch), null));
                    }
                }

                IList<IEvaluation> blockSelection;
                if (TrySelectSketchesFromEditedBlockInstance(pickBoxInfo, out blockSelection))
                {
                    newSelection.AddRange(blockSelection);
                    editedBlockInstanceSelectionFound = true;
                }
            }

            if (AbstractPickBoxSelector.IsAllowed(pickBoxInfo.Filter, PickBoxFilter.Datums))
            {
                if (pickBoxInfo.Part != null)
                {
                    foreach (IDatum datum in pickBoxInfo.Part.WalkChildren<IDatum>(pickBoxInfo.Part))
                    {
                        // A datum is skipped only when it is not visible and its visible override
                        // compares equal to false.
                        if (!datum.IsVisible(PickBoxHelper.GetVisualOverride(pickBoxInfo.Window)) && datum.GetVisibleOverride() == false)
                        {
                            continue;
                        }

                        ISketch sketch = datum.GetSketch();
                        if (sketch != null)
                        {
                            newSelection.AddRange(PickBoxHelper.SelectSketchCurves(pickBoxInfo, Walk.Over<ISketchCurveContainer>((ISketchCurveContainer)sketch), null));
                        }
                    }
                }

                // The loop for finding a block instance to edit in the part is different from the loop containing this method.
                // This is meant to enable selecting of block instances which don't have bodies.

                IList<IEvaluation> blockSelection;
                // The block instance is tried here only when the edge branch did not already add
                // it.
                if (!editedBlockInstanceSelectionFound && TrySelectSketchesFromEditedBlockInstance(pickBoxInfo, out blockSelection))
                {
                    // When editing a block instance with sketch curves, the curves in the block definition cannot hide or steal
                    // the curves in the block instance, nor can two curves in the same block instance hide or steal each other.
                    newSelection.AddRange(blockSelection);
                }
            }

            if (IncubatorOptions.CurveGroups)
            {
                return SelectCurveGroups(newSelection.List, pickBoxInfo);
            }

            return newSelection.List;
        }
    }
}
