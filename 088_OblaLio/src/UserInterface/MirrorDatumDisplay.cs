/*
 * Tracks which plane datums and faces one graphics window should show as mirror counterparts of
 * the current selection or preselection. A selection change rebuilds both sets through
 * UpdateMirrorDatums: it collects the part of each selected item and hands the mirror
 * relationships of that part's master to FindMirrorsHelper. It then drops the selected items
 * themselves and maps what remains back to occurrences in that part. A preselection change only
 * refreshes the face set, through UpdateMirrorFaces. Both paths depend on a cached mirror-enabled
 * flag, which is recomputed whenever the session update state differs from the last one seen.
 */
namespace OblaLio.UserInterface
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using OblaLio.Collections;
    using OblaLio.SessionCore;
    using OblaLio.Sketch;

    /// <summary>
    /// Holds the two result sets as shared state; callers read them through MirrorDatums and
    /// MirrorFaces, or change them through SetDatumDisplayVisibility and ClearMirrorFaces.
    /// </summary>
    public class MirrorDatumDisplay : DisposableWithNotify, IMirrorDatumDisplay
    {
        /// <summary>
        /// Supplies the selection, preselection, modification options and the mirror-tool flag that
        /// every update reads.
        /// </summary>
        private readonly GraphicsWindow window;
        /// <summary>
        /// Used only by the debug check; when null, the check does nothing.
        /// </summary>
        private Predicate<IEvaluation> validateEvaluation;
        private SessionUpdateState lastSessionUpdateState;
        /// <summary>
        /// Null means the flag must be recomputed on the next read of IsMirrorEnabled.
        /// </summary>
        private bool? isMirrorEnabled;
        /// <summary>
        /// Clears only the cached flag; the datum and face sets are left as they are.
        /// </summary>
        private void Update()
        {
            this.isMirrorEnabled = default(bool?);
        }

        private void CheckUpdate()
        {
            // Any change of session update state invalidates the flag, because the window's part
            // may have gained or lost mirror relationships.
            SessionUpdateState state = Session.Current.CurrentSessionUpdateState;
            if (state != this.lastSessionUpdateState)
            {
                this.Update();
                this.lastSessionUpdateState = state;
            }
        }

        /// <summary>
        /// Both sets hold occurrences produced by GetEquivalentOccurrence(s), not masters, which is
        /// why IsMirrorInDisplay compares through GetMasters.
        /// </summary>
        private Set<IDatum> mirrorDatums = new Set<IDatum>();
        private Set<INominalFace> mirrorFaces = new Set<INominalFace>();
        public MirrorDatumDisplay(GraphicsWindow window, Predicate<IEvaluation> validateEvaluation)
        {
            this.window = window;
            this.validateEvaluation = validateEvaluation;
        }

        /// <summary>
        /// When mirroring is disabled, both sets are emptied so that no stale counterparts stay
        /// displayed.
        /// </summary>
        public void UpdateDueToSelectionChanged()
        {
            if (this.IsMirrorEnabled)
            {
                this.UpdateMirrorDatums();
            }
            else
            {
                this.mirrorDatums.Clear();
                this.mirrorFaces.Clear();
            }
        }

        /// <summary>
        /// Unlike a selection change, this touches only faces, and it leaves both sets untouched
        /// when mirroring is disabled.
        /// </summary>
        public void UpdateDueToPreselectionChanged()
        {
            if (this.IsMirrorEnabled)
            {
                this.UpdateMirrorFaces();
            }
        }

        /// <summary>
        /// Returns the live set itself, so callers see later updates and can modify it through the
        /// interface.
        /// </summary>
        public ICollection<IDatum> MirrorDatums
        {
            get
            {
                return this.mirrorDatums;
            }
        }

        /// <summary>
        /// Lazily chains the datums and then the faces, viewed as evaluations, for the debug check.
        /// </summary>
        private IEnumerable<IEvaluation> WalkMirrorDatumsAndFaces
        {
            get
            {
                return Walk.Over(
                    Walk.Convert<IDatum, IEvaluation>(this.mirrorDatums),
                    Walk.Convert<INominalFace, IEvaluation>(this.mirrorFaces));
            }
        }

        /// <summary>
        /// Because of the Conditional attribute, calls to this method are dropped from builds
        /// without DEBUG.
        /// </summary>
        [Conditional("DEBUG")]
        private void AssertValid(bool assertOnDeletedEval)
        {
            if (this.window == null || this.window.IsDisposed || this.IsDisposed)
            {
                return;
            }

            if (this.validateEvaluation == null)
            {
                return;
            }

            foreach (IEvaluation evaluation in this.WalkMirrorDatumsAndFaces)
            {
                if (evaluation == null)
                {
                    continue;
                }

                if (evaluation.IsDeleted)
                {
                    if (!assertOnDeletedEval)
                    {
                        continue;
                    }
                }
                else
                {
                    // Only non-deleted evaluations are passed to the validation predicate.
                    this.validateEvaluation(evaluation);
                }
            }
        }

        /// <summary>
        /// Rebuilds both sets from the whole current selection. While the window is in the mirror
        /// tool, the sets keep their previous contents.
        /// </summary>
        public void UpdateMirrorDatums()
        {
            if (this.window.InMirrorTool)
            {
                return;
            }

            this.mirrorDatums.Clear();
            this.mirrorFaces.Clear();

            Set<IDatum> datums = new Set<IDatum>();
            Set<INominalFace> faces = new Set<INominalFace>();
            // Works on masters of the selection. Edges are then replaced by their faces, so a
            // selected edge shared by two faces becomes those two faces.
            Set<IEvaluation> selectedEvaluations = new Set<IEvaluation>(this.window.WindowContext.Selection.GetMasters());
            Set<INominalFace> edgeFaces = new Set<INominalFace>();
            // Removals go through the modifier because the set is being enumerated at the same
            // time.
            using (var modifier = selectedEvaluations.GetModifier())
            {
                foreach (INominalEdge edge in selectedEvaluations.Filter<INominalEdge>())
                {
                    modifier.Remove(edge);
                    edgeFaces.AddRange(edge.Faces);
                }
            }

            selectedEvaluations.AddRange(edgeFaces);

            // One entry per part, mapping the part to the mirror relationships of its master; the
            // ContainsKey checks keep a part from being added twice.
            IDictionary<IPart, IList<IMirrorRelationship>> partsAndMirrors = new Dictionary<IPart, IList<IMirrorRelationship>>();
            // Iterates the selection itself, not its masters, so each key is the occurrence part
            // that results are mapped back into.
            foreach (IEvaluation selectionItem in this.window.WindowContext.Selection)
            {
                INominalBody body = selectionItem as INominalBody;
                INominalFace face = selectionItem as INominalFace;
                if (body != null)
                {
                    if (!partsAndMirrors.ContainsKey(body.GetParent<IPart>()))
                    {
                        IPart master = body.GetParent<IPart>().GetMaster();

                        partsAndMirrors.Add(body.GetParent<IPart>(), master.GetChildren<IMirrorRelationship>());
                    }
                }
                else
                {
                    // Section curves and edges count through a face, so they contribute that
                    // face's part.
                    if (face == null)
                    {
                        ISectionCurve sectionCurve = selectionItem as ISectionCurve;
                        if (sectionCurve != null)
                        {
                            face = sectionCurve.Face;
                        }
                        else
                        {
                            INominalEdge edge = selectionItem as INominalEdge;
                            if (edge != null)
                            {
                                // choose the first face just to find the mirror faces for this edge. 
                                face = edge.Faces.GetFirstMember();
                            }
                        }
                    }

                    if (face != null && !partsAndMirrors.ContainsKey(face.GetParent<IPart>()))
                    {
                        IPart master = face.GetParent<IPart>().GetMaster();
                        partsAndMirrors.Add(face.GetParent<IPart>(), master.GetChildren<IMirrorRelationship>());
                    }
                }

                // Only non-deleted plane datums become candidates; other datum types never reach
                // mirrorDatums from this method.
                IDatum datum = selectionItem as IDatum;
                if (datum != null && !datum.IsDeleted && datum.Type == DatumType.Plane)
                {
                    datums.Add(datum);
                }
            }

            foreach (KeyValuePair<IPart, IList<IMirrorRelationship>> pair in partsAndMirrors)
            {
                // The same master-level selection set is searched once per part, and matching
                // datums and faces accumulate into datums and faces.
                FindMirrorsHelper.FindMirrorsForSelection(pair.Value, selectedEvaluations, datums, faces);
                // Removes from the found faces any face that is itself selected or belongs to a
                // selected body. For example, selecting both faces of a mirrored pair leaves
                // nothing to show for that pair.
                foreach (IEvaluation evaluation in selectedEvaluations)
                {
                    INominalFace evaluationFace = ((evaluation as INominalFace).GetMaster()) as
                        INominalFace;
                    INominalBody evaluationBody = (evaluation as INominalBody).GetMaster() as
                        INominalBody;
                    if (evaluationBody != null)
                    {
                        using (CollectionModifier<INominalFace> modifier = faces.GetModifier())
                        {
                            foreach (INominalFace face in faces)
                            {
                                if (evaluationBody.Faces.Contains(face))
                                {
                                    modifier.Remove(face);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (evaluationFace == null)
                        {
                            ISectionCurve sectionCurve = evaluation as ISectionCurve;
                            if (sectionCurve != null)
                            {
                                // A selected section curve excludes the master of the face it lies
                                // on.
                                evaluationFace = ((sectionCurve.Face as INominalFace).GetMaster()) as INominalFace;
                            }
                        }

                        if (evaluationFace != null && faces.Contains(evaluationFace))
                        {
                            faces.Remove(evaluationFace);
                        }
                    }
                }

                // Maps the results into occurrences of this part, then clears the working sets so
                // that the next part starts empty.
                this.mirrorDatums.AddRange(pair.Key.GetEquivalentOccurrences(datums));
                datums.Clear();

                this.mirrorFaces.AddRange(pair.Key.GetEquivalentOccurrences(faces));
                faces.Clear();
            }
        }

        /// <summary>
        /// Refreshes only the face set for the preselection; it does nothing while the window is in
        /// the mirror tool.
        /// </summary>
        public void UpdateMirrorFaces()
        {
            if (this.window.InMirrorTool)
            {
                return;
            }

            // Early out if the preselection is not a face and no mirror faces are displayed.
            IEvaluation preselection = this.window.RootContext.Preselection;
            // A section curve counts as a face here, because its face is used further on.
            bool isPreSelectionFaceObject = preselection as INominalFace != null ||
                preselection as ISectionCurve != null;
            bool faceDisplayHasFaces = this.mirrorFaces.Count != 0;

            // Returns when there is nothing to add and nothing on display to clear.
            if (!isPreSelectionFaceObject && !faceDisplayHasFaces)  
            {
                return;
            }

            Set<INominalFace> resultsSet = new Set<INominalFace>();
            IPart mirrorsPart = null;
            // With nothing selected, the preselection drives the result. The set is cleared first,
            // so it stays empty if the maintain-mirror option is off or no face is preselected.
            if (this.window.WindowContext.Selection.Count == 0)
            {
                this.mirrorFaces.Clear();
                bool shouldMaintainMirrorRelationships =
                    this.window.ModificationOptions.MaintainMirrorRelationships;
                if (shouldMaintainMirrorRelationships)
                {
                    INominalFace eval = preselection as INominalFace;
                    if (eval == null)
                    {
                        ISectionCurve sectionCurve = preselection as ISectionCurve;

                        if (sectionCurve != null)
                        {
                            eval = sectionCurve.Face as INominalFace;
                        }
                    }

                    if (eval != null)
                    {
                        mirrorsPart = eval.GetParent<IPart>();
                        INominalFace face = (eval.GetMaster()) as INominalFace;
                        MirrorRelationshipHelper.FindOtherMirrorFaces(face, resultsSet);
                        // The preselected face is removed from its own results, so only its
                        // counterparts are shown.
                        resultsSet.Remove(face);
                    }
                }
            }
            else if (this.mirrorFaces.Count == 0 && this.window.ModificationOptions.MaintainMirrorRelationships)
            {
                // Runs only when no mirror faces are shown yet. It collects the counterparts of
                // every selected face's master, and mirrorsPart becomes the part of the last face
                // whose lookup returned true.
                foreach (IEvaluation eval in this.window.WindowContext.Selection)
                {
                    INominalFace face = eval as INominalFace;
                    if (face == null)
                    {
                        ISectionCurve sectionCurve = eval as ISectionCurve;
                        if (sectionCurve != null)
                        {
                            face = sectionCurve.Face as INominalFace;
                        }
                    }
                    INominalFace master = (face.GetMaster()) as INominalFace;
                    if (master != null && !master.IsDeleted)
                    {
                        IPart masterPart = master.GetParent<IPart>();
                        if (masterPart != null && !masterPart.IsDeleted &&
                            MirrorRelationshipHelper.FindOtherMirrorFaces(master, resultsSet))
                        {
                            mirrorsPart = face.GetParent<IPart>();
                        }
                    }
                }

                // A second pass removes the selected faces themselves, so a face selected together
                // with its counterpart is not shown as a mirror.
                foreach (IEvaluation eval in this.window.WindowContext.Selection)
                {
                    INominalFace face = (eval as INominalFace).GetMaster() as INominalFace;
                    if (face == null)
                    {
                        ISectionCurve sectionCurve = eval as ISectionCurve;
                        if (sectionCurve != null)
                        {
                            face = (sectionCurve.Face as INominalFace).GetMaster() as INominalFace;
                        }
                    }
                    if (face != null && resultsSet.Contains(face))
                    {
                        resultsSet.Remove(face);
                    }
                }
            }

            // Maps each master result into mirrorsPart. When a selection exists and faces were
            // already shown, resultsSet stays empty and mirrorFaces is left unchanged.
            foreach (INominalFace face in resultsSet)
            {
                INominalFace ret = mirrorsPart.GetEquivalentOccurrence(face);
                this.mirrorFaces.Add(ret);
            }
        }

        /// <summary>
        /// Empties only the faces; mirror datums stay displayed.
        /// </summary>
        public void ClearMirrorFaces()
        {
            this.mirrorFaces.Clear();
        }

        /// <summary>
        /// Returns true if the datum is a planar datum that is currently
        /// a mirror datum in the display.
        /// </summary>
        /// <param name="datum">The datum to check.</param>
        /// <returns>True if datum is currently a mirror datum in the display, False otherwise.
        /// </returns>
        public bool IsMirrorInDisplay(IDatumBase datum)
        {
            IDatum planarDatum = datum as IDatum;

            if (planarDatum == null)
            {
                return false;
            }

            // Compares against the masters of the displayed datums, so any occurrence of the same
            // plane datum matches.
            return
                (planarDatum.Type == DatumType.Plane &&
                this.mirrorDatums.GetMasters().Contains(planarDatum));
        }

        /// <summary>
        /// Adds the datum as given, without the plane-type or deleted checks that
        /// UpdateMirrorDatums applies.
        /// </summary>
        public void SetDatumDisplayVisibility(IDatum datum)
        {
            this.mirrorDatums.Add(datum);
        }

        /// <summary>
        /// Mirroring counts as enabled only when the window's object is an IPart that is not
        /// deleted and has mirror relationships; a null window gives false.
        /// </summary>
        public static bool IsMirrorEnabledInWindow(IInteractionWindow window)
        {
            if(window == null)
            {
                return false;
            }

            IPart windowPart = (window as IHostWindow).Object as IPart;

            return
                windowPart != null &&
                !windowPart.IsDeleted && 
                windowPart.HasMirrorRelationships;
        }

        /// <summary>
        /// Computes the flag lazily and caches it until the session update state changes.
        /// </summary>
        private bool IsMirrorEnabled
        {
            get
            {
                // CheckUpdate must run first, so that a cached value from an older session state
                // is discarded before it is read.
                this.CheckUpdate();
                if (!this.isMirrorEnabled.HasValue)
                {
                    this.isMirrorEnabled = IsMirrorEnabledInWindow(this.window);
                }
                return this.isMirrorEnabled.Value;
            }
        }

        /// <summary>
        /// Returns the live face set, which UpdateMirrorDatums and UpdateMirrorFaces replace or
        /// extend in place.
        /// </summary>
        public ICollection<INominalFace> MirrorFaces
        {
            get
            {
                return this.mirrorFaces;
            }
        }
    }
}
