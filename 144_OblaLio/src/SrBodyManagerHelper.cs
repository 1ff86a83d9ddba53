/*
 * Wraps the active body manager, viewed as an SrBodyManager, so callers can read, clear and
 * replace the bodies and components of the current special-results solution. The read accessors
 * fall back to empty collections when no such manager is active. ClearBodies raises
 * BeforeClearBodies, clears the assembly bodies and then refreshes the window scenes. The two
 * replace methods rebuild the solution's evaluation set by resolving each moniker in the solution
 * context, swap the old item for the new one, and pass the result to SetBodies.
 */
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.SpecialResultsFoundation;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    internal class SrBodyManagerHelper
    {
        public static SrBodyManager ActiveBodyManager
        {
            get
            {
                // The "as" cast gives null when the active manager is not an SrBodyManager, so the
                // accessors below must handle a null manager.
                return BodyManagerHelper.ActiveBodyManager as SrBodyManager;
            }
        }

        /// <summary>
        /// Yields null when there is no manager or the solution has no bodies.
        /// </summary>
        public static IEvaluation FirstActiveBody => ActiveSolutionBodies.FirstOrDefault();

        public static bool AnyActiveBodies => ActiveSolutionBodies.Any();

        public static ICollection<IComponent> ActiveSolutionComponents
        {
            get
            {
                if (ActiveBodyManager == null)
                {
                    // Returning an empty collection instead of null lets callers enumerate or call
                    // Any without checking.
                    return EmptyCollection<IComponent>.Default;
                }
                return ActiveBodyManager.ActiveSolutionComponents;
            }
        }

        public static ICollection<IEvaluation> ActiveSolutionBodies
        {
            get
            {
                if (ActiveBodyManager == null)
                {
                    return EmptyCollection<IEvaluation>.Default;
                }
                return ActiveBodyManager.ActiveSolutionBodies;
            }
        }

        public static event EventHandler BeforeClearBodies;

        public static void ClearBodies()
        {
            // Subscribers run before the assembly bodies are cleared, so they can still see them.
            // The sender is null because the event is static.
            BeforeClearBodies?.Invoke(null, EventArgs.Empty);
            SpecialResultsAssemblyHelper.ClearBodies();
            var window = InteractionWindow.ActiveWindow;
            // The scenes are refreshed only after the clear. This step is skipped when there is no
            // active window.
            window?.UpdateScenes(UpdateSceneType.Bodies, false, true);
        }

        /// <summary>
        /// Replaces the selection with the faces of those active bodies that are live nominal
        /// bodies; meshes and other evaluations are skipped. It needs an active window whose root
        /// context implements IHasSelection, because the explicit cast throws otherwise.
        /// </summary>
        public static void SelectCachedBodyFaces()
        {
            ((IHasSelection)InteractionWindow.ActiveWindow.RootContext).Selection = ActiveSolutionBodies.OfType<INominalBody>().Where(NominalHelper.IsAlive).SelectMany(c => c.Faces).Cast<IEvaluation>().ToList();
        }

        public static void UpdateFluidVolume()
        {
            var window = InteractionWindow.ActiveWindow;
            if (window == null)
            {
                return;
            }
            // This flag is read on the calling thread, before any work is queued to the main
            // thread.
            if (ActiveBodyManager.SkipVolumeUpdate)
            {
                return;
            }
            InvokeHelper.ExecuteOnMainThread(() =>
            {
                // Short-circuiting means UpdateFluidVolume runs only when an update is reported as
                // needed, and it receives the volumes found by that check. Update runs only when
                // UpdateFluidVolume returns true.
                if (ActiveBodyManager.FluidVolumesRequireUpdate(out var solutionNomInterVolumes) && ActiveBodyManager.UpdateFluidVolume(window, solutionNomInterVolumes))
                {
                    ActiveBodyManager.Update();
                }
            });
        }

        /// <summary>
        /// Returns false when there is no solution manager or current solution, when newBody fails
        /// the body check for this solution's fluid or non-fluid kind, or when origBody is not an
        /// active body. Otherwise it returns whether any active bodies remain after the command.
        /// </summary>
        public static bool ReplaceCachedBody(IEvaluation origBody, IEvaluation newBody)
        {
            var srSolMgr = ActiveBodyManager?.SolutionManager;
            if (srSolMgr == null)
            {
                return false;
            }

            ISpecialResultsSolution srSol = srSolMgr.CurrentSolution;
            if (srSol == null)
            {
                return false;
            }

            if (!BodyManagerHelper.IsValidBody(newBody, srSolMgr.IsFluidSolution()))
            {
                return false;
            }

            var srSimBodies = ActiveSolutionBodies;
            if (!srSimBodies.Any() || !srSimBodies.Contains(origBody))
            {
                return false;
            }

            var evalCtx = srSol.Context;

            // A hash set drops duplicates, so the set shrinks if newBody is already in the
            // solution. For example, monikers resolving to {A, B} with A replaced by B give {B}.
            var newSet = new HashSet<IEvaluation>();
            foreach (var moniker in srSol.Definition.EvalMonikers)
            {
                var body = moniker.Resolve(evalCtx);
                if (body == origBody)
                {
                    newSet.Add(newBody);
                }
                else
                {
                    newSet.Add(body);
                }
            }

            // Runs as one modify command. It deletes origBody's assembly entry, if the root part's
            // body table holds an id for it, and then installs the new set on the current
            // solution.
            SpecialResultsModifyCommand.Execute(() =>
            {
                var docRootPart = ApolloHelper.GetDocRootPart(InteractionWindow.ActiveWindow.Document);
                if (SpecialResultsBodyTable.TryGetBodyId(docRootPart.Definition, origBody, out var id))
                {
                    SpecialResultsAssemblyHelper.DeleteBody(id);
                }

                MainForm.Instance.SpecialResults.SolutionManager.CurrentSolution.SetBodies(newSet);
            }, Resources.SrReplaceSimulationBodies);
            // This is read after the command has run, so it reflects the replaced set.
            return AnyActiveBodies;
        }

        public static void ReplaceComponent(IComponent component, IPartOcc oldCompSrcOcc, IPartOcc newCompSrcOcc)
        {
            var srSolMgr = MainForm.Instance.SpecialResults.SolutionManager;
            var srSol = srSolMgr.CurrentSolution;
            if (srSol == null)
            {
                return;
            }

            var newSet = new HashSet<IEvaluation>();
            // Swap path: it applies when some active component's source occurrence is
            // oldCompSrcOcc. It runs at most once because it returns after the first match.
            foreach (var sourceOcc in ActiveSolutionComponents.Select(comp => comp.SourceOccurrence))
            {
                if (sourceOcc != oldCompSrcOcc)
                {
                    continue;
                }
                var evalCtx = srSol.Context;
                var newSet2 = new HashSet<IEvaluation>();
                foreach (var moniker in srSol.Definition.EvalMonikers)
                {
                    var evalCompOrBody = moniker.Resolve(evalCtx);
                    // Each resolved item equal to the old occurrence is replaced by the new
                    // component; every other item is kept.
                    if (evalCompOrBody == oldCompSrcOcc)
                    {
                        newSet2.Add(component);
                    }
                    else
                    {
                        newSet2.Add(evalCompOrBody);
                    }
                }
                srSolMgr.CurrentSolution.SetBodies(newSet2);
                return;
            }
            //Either the old component was a single body part or the user selected a body or bodies in a multibody part & is now selecting their own body for comparison
            var compOccIsRelatedtoExistingBodies = false;
            // Fallback path: the active bodies are copied into a hash set so the child lookups
            // below are fast.
            var activeBodies = new HashSet<IEvaluation>(ActiveSolutionBodies);
            // The flag is set when any nominal body or mesh under the old occurrence is an active
            // body. The loop does not stop at the first hit.
            foreach (var childEval in oldCompSrcOcc.WalkChildren<IEvaluation>())
            {
                if (childEval is INominalBody || childEval is IMesh)
                {
                    if (activeBodies.Contains(childEval))
                    {
                        compOccIsRelatedtoExistingBodies = true;
                    }
                }
            }
            if (!compOccIsRelatedtoExistingBodies)
            {
                // When nothing is related, the solution is left unchanged.
                return;
            }
            //If so, just assume that whatever bodies or parts or 'assembly-likes' they selected are the same thing
            foreach (var childEval in newCompSrcOcc.WalkChildren<IEvaluation>())
            {
                // Only nominal bodies and meshes under the new occurrence are collected. The
                // resulting set replaces the whole body set, so other items that were active
                // before are dropped.
                if (childEval is INominalBody || childEval is IMesh)
                {
                    newSet.Add(childEval);
                }
            }
            // If the new occurrence has no such children, the solution's body set becomes empty.
            srSolMgr.CurrentSolution.SetBodies(newSet);
        }
    }
}
