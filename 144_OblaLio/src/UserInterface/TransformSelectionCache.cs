/*
 * Caches the selection a transform tool acts on and rebuilds it from the window's interaction
 * context on each Update. Update copies the primary selection and derives a modified selection in
 * which datum axes become their faces and a lone body may become its component. It prunes the
 * selection points to that set and computes faces, edges and parts from it. Sheet metal objects,
 * holes, pinned datums, pattern members, beams and welds are filled lazily from the modified
 * selection on first read; Reset sets them back to null. Each secondary-selection object keeps the
 * select mode the tool had when that object was added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Sketch;
using OblaLio.SheetMetal;

namespace OblaLio.UserInterface
{
    internal class TransformSelectionCache : SelectionCache
    {
        /// <summary>
        /// Select mode per secondary-selection object, fixed when the object first appears in the
        /// secondary selection and dropped when it leaves.
        /// </summary>
        private readonly Dictionary<IEvaluation, TransformSelectMode> secondarySelectionModes = new Dictionary<IEvaluation, TransformSelectMode>();

        private IInteractionContext context;
        private ICollection<IEvaluation> secondarySelection;
        /// <summary>
        /// The primary selection as read from the context, with curve groups flattened when that
        /// option is on.
        /// </summary>
        private readonly HashSet<IEvaluation> selection = new HashSet<IEvaluation>();
        /// <summary>
        /// Copy of the selection after datum-axis and single-body replacement; the face, edge and
        /// part collections and the lazy getters are built from this set.
        /// </summary>
        private readonly HashSet<IEvaluation> modifiedSelection = new HashSet<IEvaluation>();
        private List<SelectionPoint> selectionPoints;
        private ICollection<INominalFace> selectedFaces;
        private ICollection<INominalFace> secondarySelectedFaces;
        private ICollection<IPart> selectedParts;
        private ICollection<INominalEdge> selectedEdges;
        private ICollection<ISheetMetalObject> selectedSheetMetalObjects;
        private ICollection<INominalHole> selectedNomHoles;
        private ICollection<IPinnedDatum> selectedPinnedDatum;
        /// <summary>
        /// Datum axes removed from the modified selection by ReplaceImplicitDatumAxes, kept here
        /// after their faces replace them.
        /// </summary>
        private readonly HashSet<IDatumAxis> selectedDatumAxes = new HashSet<IDatumAxis>();
        private ICollection<IPatternMember> selectedPatternMembers;
        /// <summary>
        /// Set as a side effect of the non-legacy pattern-member lookup; stays unset when no
        /// pattern is found.
        /// </summary>
        private IPattern selectedPattern;
        private INominalBody nomBody;
        private ICollection<IBeam> selectedBeams;
        private ICollection<IWeldPoint> selectedWeldPoints;
        private ICollection<IWeldObject> selectedFilletWelds;

        /// <summary>
        /// Empties the retained collections and nulls the lazy ones so their next read rebuilds
        /// them; secondarySelection becomes the shared empty collection.
        /// </summary>
        private void Initialize()
        {
            selection.Clear();
            modifiedSelection.Clear();
            secondarySelection = EmptyCollection<IEvaluation>.Default;
            selectedFaces.Clear();
            secondarySelectedFaces.Clear();
            selectedEdges.Clear();
            nomBody = null;
            selectedParts.Clear();
            selectedPatternMembers = null;
            selectedBeams = null;
            selectedDatumAxes.Clear();
            selectedSheetMetalObjects = null;
            selectedNomHoles = null;
            selectedPinnedDatum = null;
            selectedFilletWelds = null;
            selectedWeldPoints = null;
        }

        public override void Reset()
        {
            base.Reset();
            Initialize();
        }

        public void ClearSecondarySelectionModes()
        {
            secondarySelectionModes.Clear();
        }

        /// <summary>
        /// The out parameter named context hides the field, so this conversion leaves
        /// SelectionContext unchanged. It returns true only if both a context and a converted
        /// object come back.
        /// </summary>
        public bool TryConvertToPreferredContext(IInteractionWindow window, IEvaluation windowObj, out IEvaluation contextObj, out IInteractionContext context)
        {
            context = NativeContextHelper.GetNativeContextAndNativeEval(window, windowObj, out contextObj);
            return context != null && contextObj != null;
        }

        /// <summary>
        /// Falls back to the secondary selection when nothing is primarily selected, and replaces a
        /// context that is only a 2D drawing sheet with the root context.
        /// </summary>
        public static IInteractionContext TryGetInteractionContext(IInteractionWindow window)
        {
            var selection = window.RootContext.Selection;
            if (selection.Count == 0)
                selection = window.RootContext.SecondarySelection;

            var context = NativeContextHelper.GetNativeContext(window.RootContext, selection);

            if (context is IDrawingSheet2DOnlyContext)
                context = window.RootContext;

            return context;
        }

        public override void Update(IInteractionWindow window)
        {
            // The updating flag stays set for the whole rebuild.
            using (new SetFlag(updating, true, true))
            {
                base.Update(window);
                context = TryGetInteractionContext(window);
                // With no context, every cached collection keeps its previous contents.
                if (context != null)
                {
                    // A fresh list, so the pruning below does not touch the context's own
                    // SelectionPoints.
                    selectionPoints = new List<SelectionPoint>(context.SelectionPoints);

                    selection.Clear();
                    // With curve groups enabled, each selected group contributes its sketch curves
                    // instead of itself.
                    if (IncubatorOptions.CurveGroups)
                    {
                        foreach (IEvaluation evaluation in context.Selection)
                        {
                            ISketchCurveGroup group = evaluation as ISketchCurveGroup;
                            if (group != null)
                                selection.AddRange(group.SketchCurves);
                            else
                                selection.Add(evaluation);
                        }
                    }
                    else
                        selection.AddRange(context.Selection);

                    modifiedSelection.Clear();
                    modifiedSelection.AddRange(selection);
                    secondarySelection = context.SecondarySelection;

                    // Axis replacement runs first, so a single picked axis has become its faces
                    // before the single-body check looks at the selection.
                    ReplaceImplicitDatumAxes(modifiedSelection);
                    ReplaceSingleBodyWithComponent(modifiedSelection);

                    // Drops points whose target left the modified selection, for example a picked
                    // datum axis that has been replaced by its faces.
                    using (CollectionModifier<SelectionPoint> modifier = selectionPoints.GetModifier())
                    {
                        foreach (SelectionPoint selectionPoint in selectionPoints)
                        {
                            if (!modifiedSelection.Contains(selectionPoint.Target))
                                modifier.Remove(selectionPoint);
                        }
                    }

                    // Faces are collected together with nomBody, which the pattern-member lookup
                    // needs later.
                    selectedFaces = ToolHelper.GetSelectedFaces(modifiedSelection, out nomBody);
                    selectedEdges = ToolHelper.GetSelectedEdges(modifiedSelection);
                    selectedParts = ToolHelper.GetSelectedParts(modifiedSelection);

                    // Secondary faces come straight from the secondary selection, with no
                    // replacement steps.
                    secondarySelectedFaces = ToolHelper.GetSelectedFaces(secondarySelection);

                    // Runs last so the select modes follow the secondary selection just read.
                    UpdateSelectionModes(window);
                }
            }
        }

        /// <summary>
        /// Locked-body handling in the base class receives the modified selection rather than the
        /// raw one.
        /// </summary>
        protected override ICollection<IEvaluation> SelectionForLockedBodies
        {
            get { return ModifiedSelection; }
        }

        /// <summary>
        /// Each axis goes into selectedDatumAxes and is swapped in the set for all its faces; the
        /// edits go through the modifier rather than directly onto the set being enumerated.
        /// </summary>
        private void ReplaceImplicitDatumAxes(ICollection<IEvaluation> selection)
        {
            selectedDatumAxes.Clear();
            using (var modifier = selection.GetModifier())
            {
                foreach (IDatumAxis datum in selection.OfType<IDatumAxis>())
                {
                    selectedDatumAxes.Add(datum);

                    modifier.Remove(datum);
                    modifier.AddRange(datum.AllFaces.Cast<IEvaluation>());
                }
            }
        }

        /// <summary>
        /// The body is replaced by its ImmediateInstance only when the option is on and exactly one
        /// object is selected. That object must be a body occurrence whose parent holds no other
        /// body, no datums, no components and no sketch curves.
        /// </summary>
        private void ReplaceSingleBodyWithComponent(ICollection<IEvaluation> selection)
        {
            if (!IncubatorOptions.MoveComponentInsteadOfBody)
                return;

            if (selection.Count != 1)
                return;

            var body = selection.GetFirstMember() as INominalBodyOcc;
            if (body == null)
                return;

            if (body.Parent.Bodies.Count > 1 || body.Parent.Datums.Count > 0 || body.Parent.Components.Count > 0)
                return;

            if (body.Parent.WalkPartSketchCurves(false).Any())
                return;

            selection.Clear();
            selection.Add(body.ImmediateInstance);
        }

        private void UpdateSelectionModes(IInteractionWindow window)
        {
            // Set difference: modes whose object left the secondary selection are removed, even
            // when no transform tool is active.
            foreach (IEvaluation primaryObject in new Set<IEvaluation>(secondarySelectionModes.Keys) - new Set<IEvaluation>(secondarySelection))
                secondarySelectionModes.Remove(primaryObject);

            var transformTool = window.ActiveTool as TransformTool;
            if (transformTool == null)
                return;

            // Only new objects get the tool's current AltSelectMode. With modes for {A, B} and
            // secondary selection {B, C}, A was dropped above, C is added now, and B keeps its
            // earlier mode.
            foreach (IEvaluation secondaryObject in new Set<IEvaluation>(secondarySelection) - new Set<IEvaluation>(secondarySelectionModes.Keys))
                secondarySelectionModes.Add(secondaryObject, transformTool.AltSelectMode);
        }

        /// <summary>
        /// Builds a new set of the secondary objects whose stored mode equals the given one; the
        /// set is empty when none match.
        /// </summary>
        public ICollection<IEvaluation> GetSecondarySelectionForMode(TransformSelectMode mode)
        {
            Set<IEvaluation> subSelection = new Set<IEvaluation>();

            foreach (IEvaluation primaryObject in secondarySelectionModes.Keys)
            {
                if (secondarySelectionModes[primaryObject] == mode)
                    subSelection.Add(primaryObject);
            }

            return subSelection;
        }

        public IDictionary<IEvaluation, TransformSelectMode> SecondarySelectionModes
        {
            get { return secondarySelectionModes; }
        }

        public IInteractionContext SelectionContext
        {
            get { return context; }
        }

        public ICollection<IEvaluation> SecondarySelection
        {
            get { return secondarySelection; }
        }

        public ICollection<IEvaluation> Selection
        {
            get { return selection; }
        }

        public ICollection<IEvaluation> ModifiedSelection
        {
            get { return modifiedSelection; }
        }

        public ICollection<SelectionPoint> SelectionPoints
        {
            get { return selectionPoints; }
        }

        public override ICollection<INominalFace> SelectedFaces
        {
            get { return selectedFaces; }
        }

        public ICollection<INominalFace> SecondarySelectedFaces
        {
            get { return secondarySelectedFaces; }
        }

        public override ICollection<IPart> SelectedParts
        {
            get { return selectedParts; }
        }

        public override ICollection<INominalEdge> SelectedEdges
        {
            get { return selectedEdges; }
        }

        public ICollection<ISheetMetalObject> SelectedSheetMetalObjects
        {
            get
            {
                // Built on first read from the modified selection and kept until Reset nulls it.
                if (selectedSheetMetalObjects == null)
                {
                    selectedSheetMetalObjects = new Set<ISheetMetalObject>();
                    foreach (ISheetMetalObject sheetMetalObject in Walk.Filter<ISheetMetalObject>(modifiedSelection))
                        selectedSheetMetalObjects.Add(sheetMetalObject);
                }

                return selectedSheetMetalObjects;
            }
        }

        public ICollection<INominalHole> SelectedNomHoles
        {
            get
            {
                if (selectedNomHoles == null)
                {
                    selectedNomHoles = new Set<INominalHole>();
                    foreach (INominalHole nomHole in Walk.Filter<INominalHole>(modifiedSelection))
                        selectedNomHoles.Add(nomHole);
                }

                return selectedNomHoles;
            }
        }

        public ICollection<IPinnedDatum> SelectedPinnedDatum
        {
            get
            {
                if (selectedPinnedDatum == null)
                {
                    selectedPinnedDatum = new Set<IPinnedDatum>();
                    foreach (IPinnedDatum pinnedDatum in Walk.Filter<IPinnedDatum>(modifiedSelection))
                    {
                        // Only datums that report Pinned are kept.
                        if (pinnedDatum.Pinned)
                            selectedPinnedDatum.Add(pinnedDatum);
                    }
                }

                return selectedPinnedDatum;
            }
        }

        public ICollection<IDatumAxis> SelectedDatumAxes
        {
            get { return selectedDatumAxes; }
        }

        public ICollection<IPatternMember> SelectedPatternMembers
        {
            get
            {
                if (selectedPatternMembers == null)
                {
                    // Legacy upselect takes the pattern members selected directly. Otherwise
                    // members are derived from nomBody's selected faces, and that lookup also sets
                    // selectedPattern.
                    if (LegacyHelper.UpselectPatternMembers)
                        selectedPatternMembers = Walk.Filter<IPatternMember>(modifiedSelection).ToArray();
                    else
                        selectedPatternMembers = GetPatternMembers(nomBody, selectedFaces, out selectedPattern);
                }

                return selectedPatternMembers;
            }
        }

        public IPattern SelectedPattern
        {
            get
            {
                // Reading SelectedPatternMembers is what fills selectedPattern; the legacy branch
                // never sets it, so there it stays as it was.
                if (selectedPatternMembers == null)
                    selectedPatternMembers = SelectedPatternMembers;

                return selectedPattern;
            }
        }

        public bool HasFaces
        {
            get { return SelectedFaces.Count != 0; }
        }

        public bool HasEdges
        {
            get { return SelectedEdges.Count != 0; }
        }

        public INominalBody NomBody
        {
            get { return nomBody; }
        }

        /// <summary>
        /// Returns null rather than reading from an empty collection.
        /// </summary>
        public INominalFace FirstSelectedFace
        {
            get { return selectedFaces.Count == 0 ? null : selectedFaces.GetFirstMember(); }
        }

        public IEvaluation FirstSelectedObject
        {
            get { return modifiedSelection.Count == 0 ? null : modifiedSelection.GetFirstMember(); }
        }

        public IEvaluation FirstSecondarySelectedObject
        {
            get { return secondarySelection.Count == 0 ? null : secondarySelection.GetFirstMember(); }
        }

        /// <summary>
        /// Computed from the modified selection on first read and kept until Reset nulls it.
        /// </summary>
        public ICollection<IBeam> SelectedBeams
        {
            get
            {
                if (selectedBeams == null)
                {
                    try
                    {
                        selectedBeams = BeamReferenceHelper.GetBeamsFromEvals(ModifiedSelection);
                    }
                    finally { }
                }
                return selectedBeams;
            }
        }

        public ICollection<IWeldPoint> SelectedWeldPoints
        {
            get
            {
                if (selectedWeldPoints == null)
                {
                    try
                    {
                        selectedWeldPoints = WeldObjectReferenceHelper.GetWeldPointsFromEvals(ModifiedSelection);
                    }
                    finally { }
                }
                return selectedWeldPoints;
            }
        }

        public ICollection<IWeldObject> SelectedFilletWelds
        {
            get
            {
                if (selectedFilletWelds == null)
                {
                    try
                    {
                        selectedFilletWelds = WeldObjectReferenceHelper.GetWeldObjectssFromEvals(ModifiedSelection);
                    }
                    finally { }
                }
                return selectedFilletWelds;
            }
        }

        /// <summary>
        /// Collects the pattern members that cover the given faces, keeping only members of the
        /// first pattern met. It returns an empty collection and a null pattern when there is no
        /// body or no face.
        /// </summary>
        private static ICollection<IPatternMember> GetPatternMembers(INominalBody nomBody, ICollection<INominalFace> nomFaces, out IPattern pattern)
        {
            pattern = null;
            if (nomBody == null || nomFaces.Count == 0)
                return EmptyCollection<IPatternMember>.Default;

            ICollection<IPatternMember> members = new List<IPatternMember>();
            var part = nomBody.GetParent<IPart>();
            // Worklist of faces still to place; each pass takes one face off.
            Set<INominalFace> processedNoms = new Set<INominalFace>(nomFaces);
            while (processedNoms.Count > 0)
            {
                var nomFace = processedNoms.GetFirstMember();
                processedNoms.Remove(nomFace);

                IPatternMember patternMember;
                int index;
                // Faces from a different part than the body's, or belonging to no pattern member,
                // are simply dropped.
                if (nomFace.GetParent<IPart>() == part && Pattern.TryGetMember(part, nomFace, out patternMember, out index))
                {
                    if (pattern == null)
                    {
                        pattern = patternMember.Parent;
                    }
                    else if (pattern != patternMember.Parent)
                    {
                        // A member of a different pattern is skipped; only that one face has left
                        // the worklist.
                        continue;
                    }

                    members.Add(patternMember);
                    // Removing all of the member's alive faces adds each member once: faces f1 and
                    // f2 of member M1 plus f3 of M2 yield [M1, M2].
                    processedNoms.RemoveRange(Pattern.GetAliveFaces(patternMember));
                }
            }

            return members;
        }
    }
}
