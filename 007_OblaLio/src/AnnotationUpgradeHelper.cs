/*
 * Restructures annotations in a loaded document along two paths. The first moves notes that sit
 * under dimension presentation definitions onto the dimension each presentation refers to. It
 * records their data in the presentation's versioned local data table under an implicit note
 * moniker, then redirects external leader points that referred to the moved notes. The second
 * finds leaders under an annotation that is itself under a presentation and that have a
 * parent-terminal point; it replaces that point with an external terminal pointing at the
 * annotation and moves the leader up to the presentation's parent. A thread-static flag marks when
 * a note move is running.
 */
namespace OblaLio
{
    using System;
    using System.Collections.Generic;

    using OblaLio.Annotations;
    using OblaLio.Collections;
    using OblaLio.Geometry;

    /// <summary>
    /// Provides methods for fixing potentially inaccurate dimension and note objects in legacy files.
    /// </summary>
    public class AnnotationUpgradeHelper
    {
        #region Private Fields

        /// <summary>
        /// Thread-static, so a value set during a move is seen only on the moving thread; other
        /// threads read false.
        /// </summary>
        [ThreadStatic]
        private static Boolean isTryChangeNoteChildrenInProgress;

        #endregion

        #region Public Methods

        /// <summary>
        /// Reports whether a single note move is currently running on the calling thread.
        /// </summary>
        public static Boolean IsTryChangeNoteChildrenInProgress()
        {
            return isTryChangeNoteChildrenInProgress;
        }

        public static void TryMoveNotesFromDimensionPresentationToDimension(
            IDictionary<Guid, Int32> highestSavedFromReleaseVersionTableOriginal,
            IDocument doc,
            DocumentObsoleteFields obsoleteFields,
            IDocPackage docPackage,
            Boolean isLightweight,
            BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            // Returns without doing anything for a null or lightweight document, or when the
            // incubator option is off. Otherwise the document and all its definitions go to the
            // overload below.
            if (doc == null)
            {
                return;
            }

            if (isLightweight)
            {
                return;
            }

            if (!IncubatorOptions.Default.CreateImplicitNotesForDimensionsImmediately)
            {
                return;
            }

            TryMoveNotesFromDimensionPresentationToDimension(highestSavedFromReleaseVersionTableOriginal, doc, doc.Definitions);
        }

        public static void TryMoveNotesFromDimensionPresentationToDimension(
            IDictionary<Guid, Int32> highestSavedFromReleaseVersionTableOriginal,
            IDocument doc,
            IEnumerable<IDefinition> defs)
        {
            if (doc == null || defs == null)
            {
                return;
            }

            // gather a list of all implicit notes in the document (implicit notes now live under DimensionPresentationDefs)
            var notesToMove = new Dictionary<IMoniker<IAnnotation>, IMoniker<IAnnotation>>();
            // The loop runs over a copy of defs because each successful move gives a note a new
            // parent while the loop is running.
            foreach (IDefinition definition in new List<IDefinition>(defs))
            {
                var note = definition as INoteDef;
                if (note != null)
                {
                    // Each moved note is keyed by a moniker of its old definition and mapped to
                    // its new implicit-note moniker, so later references can be swapped.
                    if (TryMoveNoteFromDimensionPresentationToDimension(note, out var newNoteMoniker))
                    {
                        if (newNoteMoniker != null)
                        {
                            IMoniker<IAnnotation> originalNoteMoniker = new BasicMoniker<IAnnotation>(note);
                            notesToMove[originalNoteMoniker] = newNoteMoniker;
                        }
                    }
                }
            }

            if (notesToMove.Count < 1)
            {
                return;
            }

            // This pass scans every definition in the document, not only defs, for external leader
            // points derived from an annotation. A match needs the point's annotation moniker to
            // equal a stored key.
            foreach (IDefinition definition in doc.Definitions)
            {
                var externalTerminal = definition as IExternalTerminalLeaderPointDef;
                if (externalTerminal != null)
                {
                    var externalDerived = externalTerminal.PointReference as IDerivedPointOnAnnotation;
                    if (externalDerived != null)
                    {
                        IMoniker<IAnnotation> originalNoteMoniker = externalDerived.AnnotationMoniker;
                        if (originalNoteMoniker != null)
                        {
                            if (notesToMove.TryGetValue(originalNoteMoniker, out var newNoteMoniker))
                            {
                                if (newNoteMoniker != null)
                                {
                                    // The replacement point keeps the old connect tag and changes
                                    // only which annotation it refers to.
                                    IDerivedPointGeometry newDerived = new PointOnAnnotation(newNoteMoniker, externalDerived.ConnectTag);
                                    externalTerminal.PointReference = newDerived;
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        private static Boolean TryMoveNoteFromDimensionPresentationToDimension(
            INoteDef noteDefinition,
            out IMoniker<IAnnotation> newMoniker)
        {
            newMoniker = null;
            try
            {
                // The flag is set inside try so the finally block clears it on every exit,
                // including the early returns and exceptions.
                isTryChangeNoteChildrenInProgress = true;

                var dimensionPresentationDefinition = noteDefinition.GetParent<IDimensionPresentationDef>();
                if (dimensionPresentationDefinition == null)
                {
                    return false;
                }

                // Only a BasicMoniker carries the Id used to find the dimension; with any other
                // moniker kind the note stays where it is.
                var dimensionBasicMoniker = dimensionPresentationDefinition.DimensionMoniker as BasicMoniker;
                if (dimensionBasicMoniker == null)
                {
                    return false;
                }

                IDocument doc = noteDefinition.Document;

                ObjectId dimensionObjectId = doc.GetObjectId(dimensionBasicMoniker.Id);
                if (dimensionObjectId.IsEmpty)
                {
                    return false;
                }

                IDefinition targetDefinition = doc.GetDefinition(dimensionObjectId);
                if (targetDefinition == null)
                {
                    return false;
                }

                // The new parent is assigned before the frame check below. A note without a
                // dimension curve frame is therefore re-parented but still reported as false.
                noteDefinition.Parent = targetDefinition;

                var evaluatedFrame = noteDefinition.EvaluatedFrame as IDimensionCurveNoteFrame;
                if (evaluatedFrame == null)
                {
                    return false;
                }

                var noteFrameClone = evaluatedFrame.Clone();

                // The same note-definition moniker serves as the table key and is wrapped inside
                // the implicit moniker that pairs the presentation with the note.
                var noteDefinitionMoniker = new BasicMoniker<INote>(noteDefinition);
                IMoniker<INote> noteMoniker = new ImplicitNoteMoniker<INote>(new BasicMoniker<IDimensionPresentation>(dimensionPresentationDefinition), noteDefinitionMoniker);

                INoteLocalData localData = new NoteLocalData(noteFrameClone, noteDefinition.NoteText, dimensionPresentationDefinition, noteMoniker);

                dimensionPresentationDefinition.VersionedLocalDataTable[noteDefinitionMoniker] = localData;
                // Typed as IAnnotation so the caller can match it against the annotation monikers
                // of leader points.
                newMoniker = new ImplicitNoteMoniker<IAnnotation>(new BasicMoniker<IDimensionPresentation>(dimensionPresentationDefinition), noteDefinitionMoniker);
            }
            finally
            {
                isTryChangeNoteChildrenInProgress = false;
            }

            return true; // always return true to catch the case where the incoming note definition is corrupt
            // a return of false can leave other potentially valid notes un-migrated
        }

        #region Leader point rewiring to fix 20.5.1-era corruption

        public static void TryChangeLeaderChildrenOfEntireDocument(
            IDictionary<Guid, Int32> highestSavedFromReleaseVersionTableOriginal,
            IDocument doc,
            DocumentObsoleteFields obsoleteFields,
            IDocPackage docPackage,
            Boolean isLightweight,
            BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            // Unlike the note move, this pass does not check the incubator option.
            if (doc == null)
            {
                return;
            }

            if (isLightweight)
            {
                return;
            }

            // Don't change the definition's children list while iterating over it.
            LazyList<ILeaderDef> badLeaderList = new LazyList<ILeaderDef>();

            foreach (IDefinition definition in doc.Definitions)
            {
                var leaderDef = definition as ILeaderDef;
                if (leaderDef != null)
                {
                    if (LeaderNeedsRepairing(leaderDef))
                    {
                        badLeaderList.Add(leaderDef);
                    }
                }
            }

            foreach (ILeaderDef leader in badLeaderList)
            {
                TryChangeLeaderChildren(leader);
            }
        }

        /// <summary>
        /// Checks to see if a leader def has the 20.5.1 problem with its children.
        /// </summary>
        public static Boolean LeaderNeedsRepairing(ILeaderDef leaderDef)
        {
            // The leader must sit under an annotation, and that annotation must sit under a
            // dimension presentation.
            var annotationDef = leaderDef.GetParent<IAnnotationDef>();
            if (annotationDef == null)
            {
                return false;
            }

            var dimensionPresentationDef = annotationDef.GetParent<IDimensionPresentationDef>();
            if (dimensionPresentationDef == null)
            {
                return false;
            }

            var presentationParent = dimensionPresentationDef.Parent;

            IParentTerminalLeaderPointDef parentPoint = null;
            // The first child that is a parent-terminal leader point is enough to flag the leader.
            foreach (IDefinition child in leaderDef.GetChildren<IDefinition>())
            {
                if (child is IParentTerminalLeaderPointDef)
                {
                    parentPoint = child as IParentTerminalLeaderPointDef;
                    break;
                }
            }

            if (parentPoint == null)
            {
                return false;
            }


            return true;
        }

        public static Boolean TryChangeLeaderChildren(ILeaderDef leaderDef)
        {
            var annotationDef = leaderDef.GetParent<IAnnotationDef>();
            if (annotationDef == null)
            {
                return false;
            }

            var dimensionPresentationDef = annotationDef.GetParent<IDimensionPresentationDef>();
            if (dimensionPresentationDef == null)
            {
                return false;
            }

            var presentationParent = dimensionPresentationDef.Parent;

            IParentTerminalLeaderPointDef parentPoint = null;
            foreach (IDefinition child in leaderDef.GetChildren<IDefinition>())
            {
                if (child is IParentTerminalLeaderPointDef)
                {
                    parentPoint = child as IParentTerminalLeaderPointDef;
                    break;
                }
            }

            if (parentPoint == null)
            {
                return false;
            }

            // The tag is read here, before the old point is deleted at the end.
            IAnnotationConnectPointTag tag = parentPoint.ConnectTag;
            PointOnAnnotation parentPointOnAnnotationDerived = new PointOnAnnotation(new BasicMoniker<IAnnotation>(annotationDef), tag);

            // The new external terminal refers to the annotation the leader currently lives under,
            // with normal attachment and no terminator.
            var newExternalTerminal = new ExternalTerminalLeaderPointDef(
                leaderDef,
                AttachmentDirection.Normal,
                LeaderTerminatorStyle.None,
                parentPointOnAnnotationDerived);

            // The old point's position is looked up by moniker so the new point can take that same
            // slot in the point list.
            int indexOfParent = leaderDef.Points.IndexOf(new BasicMoniker<IAnnotationLeaderPoint>(parentPoint));

            // Moves the leader from the annotation up to the presentation's parent.
            leaderDef.Parent = presentationParent;

            leaderDef.Points[indexOfParent] = new BasicMoniker<IAnnotationLeaderPoint>(newExternalTerminal);

            // The old point is deleted last, after its tag and list index have been used.
            parentPoint.Delete();

            // True comes only after every step has run; each earlier false return leaves the
            // leader unchanged.
            return true;
        }
        #endregion
    }
}
