/*
 * Helpers for finding per-document body managers and for deciding which design bodies and meshes
 * count as solution bodies. Selections and design walks are first reduced to live items, with
 * faces and mesh points replaced by their parent body or mesh. Surface bodies are accepted only
 * when both the incubator option and the settable static flag allow them. The command classifiers
 * return a pair (visibility change, ignored) that a body manager uses to decide whether a finished
 * command can skip a body refresh.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.SessionCore;
using OblaLio.SpecialResultsFoundation;
using OblaLio.UserInterface;

namespace OblaLio
{
    #region BodyManagerHelper

    internal class BodyManagerHelper
    {
        /// <summary>
        /// Starts from the incubator option; the getter ANDs it with that option again, so setting
        /// true cannot enable surface bodies while the option is off, but setting false always
        /// disables them.
        /// </summary>
        static bool allowSurfaceBodiesForAnalysis = IncubatorOptions.SrAllowSurfaceBodies;
        public static bool AllowSurfaceBodiesForAnalysis
        {
            get { return IncubatorOptions.SrAllowSurfaceBodies && allowSurfaceBodiesForAnalysis; }
            set { allowSurfaceBodiesForAnalysis = value; }
        }

        /// <summary>
        /// Returns null when no manager is registered for the document, so callers must check the
        /// result.
        /// </summary>
        public static BodyManagerBase GetBodyManager(IDocument document)
        {
            BodyManagerBase manager;
            if (!BodyManagerBase.BodyManagers.TryGetValue(document, out manager))
                return null;
            return manager;
        }

        /// <summary>
        /// Null when there is no active window or when its document has no registered manager.
        /// </summary>
        public static BodyManagerBase ActiveBodyManager
        {
            get
            {
                var window = InteractionWindow.ActiveWindow;
                if (window == null)
                    return null;
                return GetBodyManager(window.Document);
            }
        }

        /// <summary>
        /// Disposes the registered manager before removing it; Remove runs even when nothing was
        /// registered.
        /// </summary>
        public static void RemoveBodyManager(IDocument document)
        {
            BodyManagerBase manager;
            if (BodyManagerBase.BodyManagers.TryGetValue(document, out manager))
                manager.Dispose();
            BodyManagerBase.BodyManagers.Remove(document);
        }

        /// <summary>
        /// Lazy iterator: the context, design and root-part checks run only when enumeration
        /// starts, and any missing level yields an empty sequence.
        /// </summary>
        public static IEnumerable<IEvaluation> GetAllBodyEvals(IDocument document, bool isFluid)
        {
            var context = DocManager.Instance.GetContext(document);
            if (context == null)
                yield break;
            var design = Design.GetDesign(context);
            if (design == null)
                yield break;
            var rootPart = design.RootPart;
            if (rootPart == null)
                yield break;

            foreach (var eval in rootPart.WalkChildren<IEvaluation>())
            {
                if (!IsValidBody(eval, isFluid))
                    continue;

                yield return eval;
            }
        }

        /// <summary>
        /// Maps a mixed selection to distinct solution bodies: live components are kept as they
        /// are, faces and mesh points are lifted to their parent, and nominal bodies are kept only
        /// if solid or if surface bodies are allowed. For example, picking two faces of one solid
        /// body plus that body gives a single entry, because the result is a hash set.
        /// </summary>
        public static ICollection<IEvaluation> FilterAllowableSolutionBodies(IEnumerable<IEvaluation> evals)
        {
            var resultBodies = new HashSet<IEvaluation>();
            foreach (var eval in evals)
            {
                if ((!NominalHelper.IsAlive(eval)))
                    continue;

                if (!(eval is INominalFace || eval is INominalBody || eval is IMesh || eval is IMeshPoint || eval is IComponent))
                    continue;

                // A component is added here, and the checks below add nothing more for it, because
                // it is neither a nominal body nor a mesh.
                if (eval is IComponent)
                    resultBodies.AddUnique(eval);

                IEvaluation evalBody = eval;
                if (eval is INominalFace || eval is IMeshPoint)
                    evalBody = eval.Parent;

                if (evalBody is INominalBody)
                {
                    if (((INominalBody)evalBody).Type == DesignBodyType.Solid || AllowSurfaceBodiesForAnalysis)
                        resultBodies.AddUnique(evalBody);
                    // A rejected surface body is skipped here and does not reach the mesh test.
                    continue;
                }
                if (evalBody is IMesh)
                    resultBodies.AddUnique(evalBody);
            }
            return resultBodies;
        }

        /// <summary>
        /// Returns the shared empty collection when there is no active window or interaction
        /// context.
        /// </summary>
        public static ICollection<IEvaluation> GetSelectionForAddRemoveBodies()
        {
            var window = InteractionWindow.ActiveWindow;
            if (window == null)
                return EmptyCollection<IEvaluation>.Default;
            var context = window.GetActiveContext<IInteractionContext>();
            if (context == null)
                return EmptyCollection<IEvaluation>.Default;
            return FilterAllowableSolutionBodies(context.Selection);
        }

        /// <summary>
        /// The related bodies are the bodies owning the master's cap edges plus its cap bodies.
        /// Each one is mapped from the master to the matching occurrence under volumeBody. Null
        /// entries are skipped, and deleted cap and contributing bodies are skipped too. The
        /// returned list holds the related bodies first, followed by the contributing bodies not
        /// already present.
        /// </summary>
        public static ICollection<IEvaluation> GetBodiesInVolumeExtract(INominalVolumeBody volumeBody, out ICollection<IEvaluation> relatedBodies)
        {
            #region Code
            relatedBodies = new HashSet<IEvaluation>(Occurrence.GetMaster(volumeBody).CapEdges.Where(o => o != null).Select(e => Occurrence.GetEquivalentOccurrence<INominalBody>(volumeBody, e.Parent)));
            relatedBodies.AddUnique(Occurrence.GetMaster(volumeBody).CapBodies.Where(o => (o != null && !o.IsDeleted)).Select(b => Occurrence.GetEquivalentOccurrence<INominalBody>(volumeBody, b)));
            var contributingBodies = Occurrence.GetMaster(volumeBody).ContributingBodies.Where(o => (o != null && !o.IsDeleted)).Select(b => Occurrence.GetEquivalentOccurrence<INominalBody>(volumeBody, b)).ToArray();
            var bodiesList = new List<IEvaluation>(relatedBodies);
            bodiesList.AddUnique(contributingBodies);
            return bodiesList;
            #endregion
        }

        /// <summary>
        /// Collects the bodies and meshes whose bounding box overlaps the fluid body's box. This is
        /// a box test only, so an item outside the fluid itself but with an overlapping box is
        /// still included. With filterActiveBodies, items already in the active manager's solution
        /// bodies are skipped.
        /// </summary>
        public static ICollection<IEvaluation> GetBodiesInFluid(IEvaluation fluidBody, IDocument document, bool filterActiveBodies)
        {
            #region Contruct Region
            var result = new List<IEvaluation>();

            if (fluidBody != null)
            {
                var enclosureBoundingBox = GetBoundingBox(fluidBody);
                // An empty box gives the shared empty collection rather than a new list.
                if (enclosureBoundingBox.IsEmpty)
                    return EmptyCollection<IEvaluation>.Default;

                var part = ApolloHelper.GetDocRootPart(document);
                foreach (var eval in part.WalkChildren<IEvaluation>())
                {
                    var body = eval as INominalBody;
                    // Excludes the fluid body itself, invalid or dead bodies and other fluid
                    // bodies; fluid validity still admits surface bodies only when they are
                    // allowed.
                    if (body != null && body != fluidBody && IsValidBody(body, true) && !SrFacetedGeometryHelper.IsFluidBody(body))
                    {
                        if (filterActiveBodies && ActiveBodyManager.ActiveSolutionBodies.Contains(body))
                            continue;
                        if (enclosureBoundingBox.Overlaps(GetBoundingBox(body)))
                        {
                            result.Add(body);
                            // Skips the mesh test below once the item has been added as a body.
                            continue;
                        }
                    }
                    var mesh = eval as IMesh;
                    if (mesh != null && !SrFacetedGeometryHelper.IsFluidBody(mesh))
                    {
                        if (filterActiveBodies && ActiveBodyManager.ActiveSolutionBodies.Contains(mesh))
                            continue;
                        var meshBody = GetBoundingBox(mesh);
                        if (enclosureBoundingBox.Overlaps(meshBody))
                            result.Add(mesh);
                    }
                }
            }
            return result;
            #endregion
        }

        /// <summary>
        /// True when no live item has an enclosure-body aspect child, so an empty collection or one
        /// with only dead items gives true.
        /// </summary>
        public static bool HasNoEnclosure(ICollection<IEvaluation> bodiesToCheck)
        {
            #region Code
            foreach (var eval in bodiesToCheck)
            {
                if (!NominalHelper.IsAlive(eval))
                    continue;
                var enclosureBodyAspect = eval.GetChildren<IEnclosureBodyAspect>().Any();
                if (enclosureBodyAspect)
                    return false;
            }
            return true;
            #endregion
        }

        /// <summary>
        /// Outcome by case: a live solid body is valid; a live surface body is valid exactly when
        /// surface bodies are allowed, whichever solution type is asked for; a live mesh is valid;
        /// anything else is not.
        /// </summary>
        public static bool IsValidBody(IEvaluation body, bool isFluidSolution)
        {
            var nominalBody = body as INominalBody;
            if (NominalHelper.IsAlive(nominalBody))
            {
                bool? isAllowed = null;

                // For a fluid solution the && stops before the assignment, so isAllowed stays null
                // and the next check reads the option afresh; for a non-fluid surface body with
                // the option off, isAllowed becomes false and is reused.
                if (!isFluidSolution && (nominalBody).Type != DesignBodyType.Solid && (isAllowed = AllowSurfaceBodiesForAnalysis).GetValueOrDefault())
                    return true;

                if ((nominalBody).Type != DesignBodyType.Solid)
                    return isAllowed ?? AllowSurfaceBodiesForAnalysis;

                return true;
            }

            if (NominalHelper.IsAlive((IEvaluation)(body as IMesh)))
                return true;

            return false;
        }

        public static Box GetBoundingBox(IEvaluation eval)
        {
            return SrFacetedGeometryHelper.GetBoundingBox(eval);
        }

        /// <summary>
        /// Both flags are false when the manager uses session-updated data, so nothing is skipped
        /// in that mode.
        /// </summary>
        public static Tuple<bool, bool> IsVisibleChangeOrIgnoredCommand(ICommand command)
        {
            if (BodyManagerBase.UseSessionUpdatedDataInDiscoBodyManager)
                return new Tuple<bool, bool>(false, false);

            var isShowCommand = command is ChangeObjectVisibilityCommand;
            var ignored = command is PresentationCommand || command is RenameCommand || command is LockBodiesCommand || command is SetStyleCommand;
            // The extra list is matched against the command's type name.
            if (!ignored && discoIgnoredCommands.Contains(command.GetType().Name))
                ignored = true;

            var cmd = command as CommandArrayCommand;
            // A command array holding exactly one command is judged by that command alone: both
            // flags are recomputed from it, replacing the values set above, and only the cut-plane
            // and name checks below can still mark it ignored.
            if (cmd != null && cmd.Commands.Count == 1)
            {
                var nestedCmd = cmd.Commands.FirstOrDefault();
                isShowCommand = nestedCmd is ChangeObjectVisibilityCommand;
                ignored = nestedCmd is PresentationCommand || nestedCmd is SetStyleCommand;
            }
            if (IsTransformingCutPlane(command))
                ignored = true;

            if (!ignored)
            {
                if (command?.Name == "Update Melmedex Modeling")
                    ignored = true;
            }
            return new Tuple<bool, bool>(isShowCommand, ignored);
        }

        /// <summary>
        /// Name-based variant for when only a type or display name is known; the visibility-command
        /// name sets both flags.
        /// </summary>
        public static Tuple<bool, bool> IsVisibleChangeOrIgnoredCommand(string commandName)
        {
            if (BodyManagerBase.UseSessionUpdatedDataInDiscoBodyManager)
                return new Tuple<bool, bool>(false, false);

            var isShowCommand = commandName == "ChangeObjectVisibilityCommand";
            var ignored = commandName == "SetStyleCommand" || commandName == "ChangeObjectVisibilityCommand" ||
                           commandName == "PresentationCommand" || commandName == "SetColorCommand" || commandName == "LockBodiesCommand" ||
                           commandName == "RenameCommand" || commandName == "Update Melmedex Modeling";
            if (!ignored && discoIgnoredCommands.Contains(commandName))
                ignored = true;

            return new Tuple<bool, bool>(isShowCommand, ignored);
        }

        /// <summary>
        /// True only for a transform whose selection is exactly the one cut-plane datum of an
        /// existing disco module.
        /// </summary>
        static bool IsTransformingCutPlane(ICommand command)
        {
            var disco = ViewEmbedding.DiscoModule;
            if (disco == null)
                return false;
            var transformCommand = command as TransformCommand;
            if (transformCommand == null)
                return false;
            var selection = transformCommand.Context.Selection;
            return selection?.Count == 1 && selection.Single() == disco.CutPlaneDatum;
        }

        #region Private Members

        static string[] discoIgnoredCommands = new string[] {
            "ResultsSuppressionCommand",
        };

        #endregion
    }
    #endregion


}
