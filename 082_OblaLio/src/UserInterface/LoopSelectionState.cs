/*
 * Holds the selection state that carries over between clicks during loop and range selection: the
 * single-click selection, which side or chain of a loop is current and where that loop started,
 * the first planar edge loop, the range start and a cursor into stored selections. Reset decides
 * whether loop state survives a new preselection point. AdvanceCurrentSelectionLoop steps the
 * current loop kind through a cycle chosen by the advance order and by legacy checks.
 * TryGetStoredSelection reads stored selections for an object from the design's root part and uses
 * CurrentStoredSelection to cycle through them, keeping per bucket only entries that are visible
 * and in the design's context.
 */
#pragma warning disable 1591
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    public class LoopSelectionState
    {
        public enum AdvanceOrder
        {
            Normal = 0,
            LaminarEdge = 1,
            /// <summary>
            /// LinearEdgesFirst has the same value as LaminarEdge, so AdvanceCurrentSelectionLoop
            /// treats both through one case.
            /// </summary>
            LinearEdgesFirst = LaminarEdge
        }  

        public IEnumerable<SelectionPoint> CurrentSingleClickSelection
        {
            // Entries with no target are kept, while every non-null target is cast to
            // IDeleteStateProvider and dropped once deleted. The getter filters on each read, so a
            // target deleted after assignment is left out the next time the property is read.
            get => Walk.Filter(this.currentSingleClickSelection,
                p => p.Target == null || !((IDeleteStateProvider)p.Target).IsDeleted);
            set => this.currentSingleClickSelection = value;
        }
        public IEnumerable<SelectionPoint> currentSingleClickSelection = EmptyCollection<SelectionPoint>.Default;
        
        private SelectionLoop currentSelectionLoop;
        public SelectionLoop CurrentSelectionLoop
        {
            get => this.currentSelectionLoop;
            set => this.currentSelectionLoop = value;
        }

        public void AdvanceCurrentSelectionLoop(AdvanceOrder advanceOrder)
        {
            // When LegacyBehavior.IsLegacy(1.209) holds, advanceOrder is ignored and the plain
            // stepping of the Normal case is used.
            if (LegacyBehavior.IsLegacy(1.209))
            {
                this.currentSelectionLoop += 1;
                this.currentSelectionLoop = (int)this.currentSelectionLoop > 2 ? SelectionLoop.SideOne : this.currentSelectionLoop;
                return;
            }

            switch (advanceOrder)
            {
                case AdvanceOrder.Normal:
                    // Steps to the next enum value and wraps any value whose integer form exceeds
                    // 2 back to SideOne.
                    this.currentSelectionLoop += 1;
                    this.currentSelectionLoop = (int)this.currentSelectionLoop > 2
                                                    ? SelectionLoop.SideOne
                                                    : this.currentSelectionLoop;
                    return;
                case AdvanceOrder.LaminarEdge:
                    // Feature 1.314. This is different and better, but with enough legacy behavior protection to make it opt-in.
                    // It starts SideOne -> SideTwo -> Tangent -> SideOne instead of SideOne -> Tangent -> SideTwo.
                    if (LegacyBehavior.IsLegacy(1.314))
                    {
                        switch (this.currentSelectionLoop)
                        {
                            default:
                                return;
                            case SelectionLoop.SideOne:
                                this.currentSelectionLoop = SelectionLoop.TangentChain;
                                return;
                            case SelectionLoop.SideTwo:
                                this.currentSelectionLoop = SelectionLoop.SideOne;
                                return;
                            case SelectionLoop.TangentChain:
                                this.currentSelectionLoop = SelectionLoop.SideTwo;
                                return;
                        }
                    }

                    // A current value other than SideOne, SideTwo or TangentChain is left
                    // unchanged, here and in the legacy switch above.
                    switch (this.currentSelectionLoop)
                    {
                        default:
                            return;
                        case SelectionLoop.SideOne:
                            this.currentSelectionLoop = SelectionLoop.SideTwo;
                            return;
                        case SelectionLoop.SideTwo:
                            this.currentSelectionLoop = SelectionLoop.TangentChain;
                            return;
                        case SelectionLoop.TangentChain:
                            this.currentSelectionLoop = SelectionLoop.SideOne;
                            return;
                    }
                    break;
            }
        }

        private IEvaluation currentLoopStart;
        public IEvaluation CurrentLoopStart
        {
            get => this.currentLoopStart;
            set => this.currentLoopStart = value;
        }

        private ICollection<INominalEdge> firstSelectedPlanarEdgeLoop;
        public ICollection<INominalEdge> FirstSelectedPlanarEdgeLoop
        {
            get => this.firstSelectedPlanarEdgeLoop;
            set => this.firstSelectedPlanarEdgeLoop = value;
        }

        public  ICollection<IEvaluation> SelectedLoopedPlanarEdges;

        /// <summary>
        /// currentLoopStart is still null at this point, so Reset takes its clearing branch and the
        /// loop starts at SideTwo.
        /// </summary>
        public LoopSelectionState() => this.Reset(SelectionPoint.Empty);

        public SelectionPoint RangeSelectionStart;

        public void Reset(SelectionPoint preselectionPoint)
        {
            // Loop state survives only when the new preselection target is the same loop start and
            // that start is not deleted. A null start, a deleted start or any other target resets
            // the loop to SideTwo and drops the start and the looped planar edges;
            // FirstSelectedPlanarEdgeLoop is not touched.
            if (this.currentLoopStart is null || ((IDeleteStateProvider)this.currentLoopStart).IsDeleted ||
                preselectionPoint.Target != this.currentLoopStart)
            {
                this.currentSelectionLoop = SelectionLoop.SideTwo;
                this.currentLoopStart = null;
                this.SelectedLoopedPlanarEdges = null;
            }

            // Sketch curve group proxies never become the range start, so the earlier range start
            // is kept when one is preselected.
            if (!(preselectionPoint.Target is ISketchCurveGroupProxy))
            {
                this.RangeSelectionStart = preselectionPoint;
            }

            // With -1 stored, the next TryGetStoredSelection picks index 0, since (-1 + 1) % Count
            // is 0.
            this.CurrentStoredSelection = -1;
        }

        public int CurrentStoredSelection;
        public bool TryGetStoredSelection(IHasVisualOverride visualOverrider, IEvaluation obj,
                                          bool moveToNext,
                                          out ICollection<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>> selections)
        {
            var design = Design.GetDesign(obj);
            var storedSelectionTable = StoredSelectionHelper.GetStoredSelectionTable((IEvalSpace)design.RootPart);
            if (storedSelectionTable is null)
            {
                return TryGetHelper.FailedCollection(out selections);
            }

            IInstance outerInstance = null;
            var stored = storedSelectionTable.GetSelections(obj);
            // If the object has no stored selections of its own but is an occurrence, its
            // original's selections are used, and the root instance is kept so each result can be
            // mapped back into that occurrence below.
            if (stored.Count == 0 && obj is IOccurrence occ)
            {
                stored = storedSelectionTable.GetSelections(occ.Original);
                outerInstance = occ.RootInstance;
            }

            if (stored.Count == 0)
            {
                return TryGetHelper.FailedCollection(out selections);
            }

            // The option after the current one is chosen cyclically, but the cursor moves only
            // when moveToNext is set, so a call without it previews what the next moving call
            // returns. For example, with CurrentStoredSelection = 2 and three stored options,
            // index (2 + 1) % 3 = 0 is used.
            var optionIndex = (this.CurrentStoredSelection + 1) % stored.Count;
            var option = stored[optionIndex];
            if (moveToNext)
            {
                this.CurrentStoredSelection = optionIndex;
            }

            var instancePath = Occurrence.GetPathToMaster(obj);
            selections = new List<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>>();
            foreach (var bucket in SelectionBucket.SelectionBuckets)
            {
                ICollection<IEvaluation> select = new List<IEvaluation>();
                foreach (var sel in option.GetSelectionSurvivors(bucket))
                {
                    var selMaster = Occurrence.GetMaster<IEvaluation>(sel);
                    // A survivor is kept only if its master is in the design's context, its layer,
                    // when it has one, is visible under visualOverrider, and every instance on the
                    // path from obj to its master has a source in that same context.
                    if (selMaster.Context == ((IEvaluation)design).Context)
                    {
                        var selLayer = selMaster.GetParentOrSelf<IHasLayer>();
                        if (selLayer is null ||
                            AppearanceHelper.IsVisible((IHasVisibility)selLayer, visualOverrider))
                        {
                            var skip = false;
                            foreach (var outerInst in Walk.InReverse(instancePath))
                            {
                                if (((IEvaluation)outerInst.Source).Context != selMaster.Context)
                                {
                                    skip = true;
                                    break;
                                }
                            }

                            if (skip)
                            {
                                continue;
                            }

                            if (!(outerInstance is null))
                            {
                                select.Add(outerInstance.GetOccurrence<IEvaluation>(sel));
                            }
                            else
                            {
                                select.Add(sel);
                            }
                        }
                    }
                }

                // Buckets left empty after filtering are omitted, and the method still returns
                // true even if every bucket ended up empty.
                if (select.Count > 0)
                {
                    selections.Add(
                        new KeyValuePair<SelectionBucket, ICollection<IEvaluation>>(bucket,
                            select));
                }
            }

            return true;
        }
    }
}
