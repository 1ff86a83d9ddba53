/*
 * Puts non-default boundary conditions on the clipboard and rebuilds them on paste. Register
 * installs a callback that wraps such a condition, keeping its definition in the base class and a
 * copy proxy taken from the condition. On Insert, the paste is checked against the active
 * model-space context, the current solution, the proxy's own rule and the solution's physics
 * types. The selection is then filtered, the definition is imported under the root part and a new
 * solution item is attached. Faces or mesh points are assigned, a remote origin is copied when
 * needed, and an undo action is recorded. A rejection returns an empty array, or null when there
 * is no context.
 */
using System;
using OblaLio.Commands;
using OblaLio.Collections;
using System.Collections.Generic;
using ApolloAdapter;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System.Linq;
using OblaLio.SpecialResultsFoundation.Commands;
using Apollo.Engine;
using ApolloSolutionDefinitionManaged;
using OblaLio.SpecialResultsFoundation.Properties;

namespace OblaLio.SpecialResultsFoundation
{
    [System.Serializable]
    [System.Xml.Serialization.XmlType("BoundaryConditionControl")]
    public class BoundaryConditionControlWrapper : DefinitionClipboardWrapper<INominalBoundaryConditionDef>, IClipboardObjectWrapper
    {
        /// <summary>
        /// Captured when the condition is copied. It supplies the condition type, the paste check,
        /// the new solution item and, optionally, an origin.
        /// </summary>
        private readonly ICopyBcProxy copyBcProxy;

        #region Constructor(s)
        private BoundaryConditionControlWrapper() { }
        private BoundaryConditionControlWrapper(INominalBoundaryCondition bc) : base(bc.Definition)
        {
            // The definition goes to the base class, which Import later uses.
            this.copyBcProxy = bc.GetCopyBcProxy();
        }
        #endregion

        #region IClipboardObjectWrapper Members
        System.Collections.Generic.ICollection<IEvaluation> IClipboardObjectWrapper.Insert(
            IInteractionWindow window, IPart optionalPart, SelectionPoint attachment, bool isPreview)
        {
            IDesignContext context = window?.GetActiveContext<IModelSpaceDesignContext>();
            // Having no window or context returns null, while every later rejection returns an
            // empty array.
            if (context == null) return null;

            ISpecialResultsSolution solution = SrSolutionManager.Manager.CurrentSolution;

            SolutionWrapper wrapper = solution.SolutionWrapper.GetInternalType<SolutionWrapper>();

            BoundaryConditionType bcType = this.copyBcProxy.BcType;

            IDocument doc = window.Document;
            IEvalContext created = DocManager.Instance.GetContext(doc);
            IPart rootPart = Design.GetDesign(created).RootPart;

            // The proxy judges validity against the pasting document's root part and the current
            // solution.
            if (!this.copyBcProxy.CanPaste(rootPart, solution))
            {
                return new IEvaluation[0];
            }

            ICollection<SolutionType> compatibleSolutionTypes;
            // A condition type with no known compatible solution types is rejected.
            if (!MultiPhysicsHelper.TryGetCompatibleSolutionTypesFromBcType(bcType,
                out compatibleSolutionTypes))
            {
                return new IEvaluation[0];
            }

            if (wrapper == null)
            {
                return new IEvaluation[0];
            }

            bool isCompatible = false;

            // A multiphysics solution passes if any of its member types is compatible; otherwise
            // the solution's own type is tested. For example, a condition compatible only with A
            // pastes into a multiphysics solution made of A and B.
            MultiPhysics solutionMultiPhysics = MultiPhysics.GetMultiPhysics((SrSolutionType)wrapper.SolutionType);
            if (solutionMultiPhysics != null)
            {
                if (solutionMultiPhysics.SolutionTypes.Any(sltType => compatibleSolutionTypes.Contains((SolutionType)sltType)))
                {
                   isCompatible = true;
                }
            }
            else if (compatibleSolutionTypes.Contains(wrapper.SolutionType))
            {
                isCompatible = true;
            }

            if (!isCompatible)
            {
                return new IEvaluation[0];
            }

            HashSet<IEvaluation> affectedEvals = new HashSet<IEvaluation>();
            ICollection<IEvaluation> selectionEvals = new HashSet<IEvaluation>();
            // Only faces, mesh points, bodies, meshes and components from the selection are
            // considered.
            var selEvals = context.Selection.Where(e => e is INominalFace || e is IMeshPoint || e is INominalBody ||
                                                        e is IMesh || e is IComponent);

            if (bcType == BoundaryConditionType.Joint)
            {
                bool foundSupportBC = false;
                // For support proxies, the first selected item whose frame lists the proxy's
                // support type is kept, and the loop stops there.
                if (this.copyBcProxy is CopySupportBcProxy supportBcProxy)
                {
                    SupportType supportType = supportBcProxy.SupportType;
                    foreach (var evaluation in selEvals)
                    {
                        // Set on any candidate. A non-empty selection with no match therefore
                        // cancels the paste, while an empty selection falls through.
                        foundSupportBC = true;
                        if (SupportCondition.TryGetFrameFromEval(evaluation, FitMeshPoint.Instance,
                                out ICollection<SupportType> supportTypes, out _))
                        {
                            if (supportTypes.Contains(supportType))
                            {
                                selectionEvals.Add(evaluation);
                                break;
                            }
                        }
                    }
                }

                if (foundSupportBC && !selectionEvals.Any())
                {
                    return new IEvaluation[0];
                }
            }
            else
            {
                // Other condition types take the whole filtered selection.
                selectionEvals = selEvals.ToList();
            }

            // A result that is not a boundary condition definition cancels the paste.
            var newBC = base.Import((IDefinitionParent)rootPart.Definition) as INominalBoundaryConditionDef;

            if (newBC == null)
            {
                return new IEvaluation[0];
            }

            // Each paste creates its own solution item and adds it to the solution before the
            // definition references it.
            var solutionItem = this.copyBcProxy.CreateNewSolutionItem();
            if (solutionItem == null)
            {
                return new IEvaluation[0];
            }
            ApolloSolutionDefinitionContextHelper.AddToSolution(solutionItem.GetInternalType<SolutionItemWrapper>(), wrapper);
            newBC.SolutionItem = solutionItem;
            newBC.SetParentSolution(solution);
            var bcEval = newBC.GetEvaluation(created);

            if (!selectionEvals.Any())
            {
                // With nothing selected, the evaluations already held by the new condition's
                // evaluation are used instead.
                selectionEvals = bcEval.Evals;
            }

            HashSet<IEvaluation> affectedFaces = new HashSet<IEvaluation>();
            HashSet<IEvaluation> affectedMeshPoints = new HashSet<IEvaluation>();
            // Fills the two affected sets according to the condition type.
            SpecialResultsBCCommandHelper.ProcessSelections(bcType, wrapper, rootPart,
                new INominalBoundaryCondition[] { bcEval }, selectionEvals, affectedFaces, affectedMeshPoints);

            // Faces take priority; mesh points are processed only when no faces were affected.
            if (affectedFaces.Any())
            {
                affectedEvals.AddUnique(affectedFaces);
            }
            else if (affectedMeshPoints.Any())
            {
                affectedEvals.AddUnique(NominalBoundaryCondition.ProcessMeshPoints(affectedMeshPoints, true));
            }

            // The face set may be empty if neither set was filled.
            newBC.UpdateFaces(affectedEvals);

            // A remote condition that does not keep its origin updated receives the copied origin
            // when the proxy carries one.
            if (bcEval is IRemoteCondition remoteCondition)
            {
                if (!remoteCondition.KeepOriginUpdated)
                {
                    if (this.copyBcProxy is IHasOrigin copyRemoteProxy)
                    {
                        remoteCondition.SetOrigin(copyRemoteProxy.Origin, false);
                    }
                }
            }

            // Recorded only after the condition is fully set up.
            SolutionItemCreateUndoAction.AddUndoAction(bcEval, UndoActionType.Create);

            return new IEvaluation[] { bcEval };
        }

        SectionMode? IClipboardObjectWrapper.GetOverrideSectionMode(IInteractionWindow window)
        {
            return null;
        }
        #endregion

        public static IClipboardObjectWrapper Create(INominalBoundaryCondition bc, ref Matrix normalizationMatrix)
        {
            // Set to the identity, so no normalising transform is applied to the copy.
            normalizationMatrix = Matrix.Identity;
            return new BoundaryConditionControlWrapper(bc);
        }

        public static void Register()
        {
            ClipboardObjectWrapperFactory.AddClipboardObjectCreationCallback(ClipboardObjectCreationCallback);
        }

        private static bool ClipboardObjectCreationCallback(IRootContext rootContext,
            ClipboardHelper.Operation operation, IEvaluation eval, IEvaluation attachmentReference,
            IPlane sectionPlane, ref Matrix normalizationMatrix, out IClipboardObjectWrapper clipboardObjectWrapper)
        {
            // Default conditions are declined: the callback returns false and sets the wrapper to
            // null.
            if (eval is INominalBoundaryCondition bc && !bc.IsDefaultBc)
            {
                {
                    clipboardObjectWrapper = Create(bc, ref normalizationMatrix);
                    return true;
                }
            }
            clipboardObjectWrapper = null;
            return false;
        }


    }
}
