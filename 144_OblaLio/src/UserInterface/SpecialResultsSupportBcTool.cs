/*
 * Lets the user pick faces or mesh points to place or move a support boundary condition in special
 * results mode. The handler owns the current SupportToolMode, and validity checks and the command
 * name follow it. While enabled, the tool sits on the window's stack of selection post-filters,
 * and enabling it also prunes the current selection with IsValid. A face is rejected when another
 * boundary condition on it already has the same kind. For ball, planar, cylindrical and hinged
 * modes, a face or mesh point must also offer a frame of the matching support type. The static
 * helpers translate between tool modes and boundary condition or support types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.SpecialResultsFoundation;
using OblaLio.UICommands;
namespace OblaLio.UserInterface
{
    internal class SpecialResultsSupportBcTool : BaseTool<SpecialResultsSupportBcHandler>, ISelectionPostFilter, IHasToolHints, ISupportToolComplete, ISpecialResultsTool, IHasHudViewModelInfo
    {
        public override ToolSectionRequirement SectionRequirement => ToolSectionRequirement.UserSectionPart;

        /// <summary>
        /// Fixed and Frictionless yield null, which IsValidTargetRefSupportType treats as needing
        /// no frame. Any other mode yields the SupportType whose frame the target must offer.
        /// </summary>
        internal static SupportType? GetSupportTypeFromToolMode(SupportToolMode toolMode)
        {
            switch (toolMode)
            {
                case SupportToolMode.Fixed:
                case SupportToolMode.Frictionless:
                    return null;
                case SupportToolMode.Planar:
                    return SupportType.Planar;
                case SupportToolMode.Ball:
                    return SupportType.Ball;
                case SupportToolMode.Cylindrical:
                    return SupportType.Cylindrical;
                case SupportToolMode.Hinged:
                    return SupportType.Hinged;
                default:
                    return null;
            }
        }

        public enum SupportToolMode
        {
            Fixed,
            Frictionless,
            Ball,
            Planar,
            Cylindrical,
            Hinged,
        }

        /// <summary>
        /// The boundary condition type wins over the support type. For example, FixedSupport with
        /// Ball gives Fixed. Support types with no case here also fall back to Fixed.
        /// </summary>
        internal static SupportToolMode GetToolModeFromSupportType(BoundaryConditionType bcType, SupportType supportType)
        {
            if (bcType == BoundaryConditionType.FixedSupport)
            {
                return SupportToolMode.Fixed;
            }
            else if (bcType == BoundaryConditionType.Frictionless)
            {
                return SupportToolMode.Frictionless;
            }

            switch (supportType)
            {
                case SupportType.Planar:
                    return SupportToolMode.Planar;
                case SupportType.Ball:
                    return SupportToolMode.Ball;
                case SupportType.Cylindrical:
                    return SupportToolMode.Cylindrical;
                case SupportType.Hinged:
                    return SupportToolMode.Hinged;
                default:
                    return SupportToolMode.Fixed;
            }
        }

        public SpecialResultsSupportBcTool(IInteractionWindow window) : base(window)
        {
            // The handler gets this tool, and its ToolMode drives IsValid and CommandName.
            this.Handler = new SpecialResultsSupportBcHandler(window, this);
        }

        public override bool IsEnabled
        {
            get => base.IsEnabled;
            // Disabling pops this tool from the window's post-filters, so its checks stop applying
            // to selection once the tool is off.
            set
            {
                base.IsEnabled = value;

                if (value)
                {
                    ((IHasSelectionPostFilters)this.Window).PushSelectionPostFilter(this, true);

                }
                else
                {
                    ((IHasSelectionPostFilters)this.Window).PopSelectionPostFilter(this, true);
                }
                // The selection is pruned only on enable, so items picked before the tool started
                // that fail the current mode are dropped.
                if (value)
                {
                    RefilterSelection();
                }
            }
        }

        /// <summary>
        /// Keeps only the items IsValid accepts, judged as full selections rather than
        /// preselection. The filtered list is written back while
        /// SetSelectionCommand.SuspendValidation is raised, and the flag is reset when the using
        /// block ends.
        /// </summary>
        public void RefilterSelection()
        {
            while (true)
            {
                List<IEvaluation> list = ((IHasSelection)((IHasRootContext)Window).RootContext).Selection.Where((IEvaluation e) => IsValid(e, false)).ToList();
                using (new SetFlag(SetSelectionCommand.SuspendValidation, true))
                {
                    ((IHasSelection)((IHasRootContext)Window).RootContext).Selection = list;
                }
                break;
            }
        }

        /// <summary>
        /// The mode is derived from the edited condition's own types, and editBc is passed along so
        /// the condition being moved does not conflict with itself.
        /// </summary>
        public static bool IsValidTargetForEditLocation(IEvaluation target, INominalBoundaryCondition editBc, SupportType supoprtType)
        {
            return IsValidTarget(target, GetToolModeFromSupportType(editBc.Type, supoprtType), editBc);
        }

        /// <summary>
        /// For a face, every boundary condition recorded on it in the current special results
        /// solution is compared with the mode, then the frame check runs. For example, a face
        /// holding a Ball support rejects Ball mode but can accept Hinged if its frame offers
        /// Hinged. A mesh point only gets the frame check. Any other target is rejected.
        /// </summary>
        internal static bool IsValidTarget(IEvaluation target, SupportToolMode toolMode, INominalBoundaryCondition editBc = null)
        {
            if (target is INominalFace nominalFace)
            {
                var currentSolution = MainForm.Instance.SpecialResults.SolutionManager.CurrentSolution;
                IPart owningPart = nominalFace.GetParent<IPart>();
                var otherBCs = NominalBoundaryConditionHelper.SpecialResultsGetAllBCInfo(nominalFace, currentSolution, owningPart);
                var supportType = GetSupportTypeFromToolMode(toolMode);
                foreach (var bc in otherBCs)
                {
                    // == on these interface-typed values compares references, so only the very
                    // condition being edited is skipped.
                    if (bc == editBc) continue;
                    ISupportCondition support = bc as ISupportCondition;
                    if (support is not null)
                    {
                        if (support.SupportType == SupportType.Ball && toolMode == SupportToolMode.Ball)
                        {
                            return false;
                        }
                        else if (support.SupportType == SupportType.Cylindrical && toolMode == SupportToolMode.Cylindrical)
                        {
                            return false;
                        }
                        else if (support.SupportType == SupportType.Planar && toolMode == SupportToolMode.Planar)
                        {
                            return false;
                        }
                        else if (support.SupportType == SupportType.Hinged && toolMode == SupportToolMode.Hinged)
                        {
                            return false;
                        }
                    }
                    // Fixed and frictionless kinds are recognised by the boundary condition type
                    // rather than by a support type.
                    if ((bc.Type == BoundaryConditionType.FixedSupport && toolMode == SupportToolMode.Fixed
                    || (bc.Type == BoundaryConditionType.Frictionless && toolMode == SupportToolMode.Frictionless)))
                    {
                        return false;
                    }
                    
                }
               

                // Reached only when no other condition clashes with the mode.
                if (!IsValidTargetRefSupportType(nominalFace, supportType))
                {
                    return false;
                }
                return true;
            }

            if (target is IMeshPoint meshPoint)
            {
                var supportType= GetSupportTypeFromToolMode(toolMode);
                if (!IsValidTargetRefSupportType(meshPoint, supportType))
                {
                    return false;
                }
                return true;
            }

            return false;
        }


        /// <summary>
        /// With no support type requested, the check passes at once. Otherwise the target's frame
        /// is fitted through FitMeshPoint.Instance. The check fails if no frame comes back or if
        /// the requested type is not among the types the geometry offers.
        /// </summary>
        private static bool IsValidTargetRefSupportType(IEvaluation eval, SupportType? supportTypeToCreate)
        {
            if (!supportTypeToCreate.HasValue) return true;

            ICollection<SupportType> supportTypes;
            IDictionary<SupportType, IFrame> supportFeatures;
            if (!SupportCondition.TryGetFrameFromEval(eval, FitMeshPoint.Instance, out supportTypes, out supportFeatures))
            {
                return false;
            }

            if (supportTypes.Contains(supportTypeToCreate.Value))
            {
                return true;
            }

            return false;
        }

        public bool IsValid(IEvaluation target, bool preselection)
        {
            // Without an active window, every target is refused. The preselection flag does not
            // change the outcome.
            if (InteractionWindow.ActiveWindow is null)
            {
                return false;
            }

            return IsValidTarget(target, Handler.ToolMode);
        }

        public override bool ShowObjectMiniToolbarOnSelection(IEvaluation eval)
        {
            return false;
        }
        public string Hint
        {
            get
            {
                while (true)
                {
                    // The completion hint appears as soon as any face or mesh point is selected,
                    // and the selection hint shows otherwise.
                    if (CurrentContext.Selection.Any((IEvaluation s) => s is INominalFace or IMeshPoint))
                    {
                        return Properties.HintResources.SrBcEditLocationComplete;
                    }
                    return Properties.HintResources.SrBcEditLocationSelectFaces;
                }
            }
        }


        protected override string CompleteCommandNameInternal => "EditBcLocationCompleteToolGuide";

        public bool AddUndoToolStep => true;

        public bool DisableCutPlaneDatumDrag => false;

        public bool IsTemplateMode => false;

        /// <summary>
        /// Completion is handed entirely to the handler.
        /// </summary>
        public bool CanComplete => Handler.CanComplete;

        public string CompleteCommandName => Handler.CompleteCommandName;


        public void Complete()
        {
            Handler.Complete();
        }

        public string CommandName
        {
            get
            {
                // Each mode has its own command name. Values outside the enum get the generic
                // boundary condition command.
                switch (Handler.ToolMode)
                {
                    case SupportToolMode.Fixed:
                        return "SetFixedSupportToolGuide";
                    case SupportToolMode.Frictionless:
                        return "SetFrictionlessSupportToolGuide";
                    case SupportToolMode.Planar:
                        return "SetPlanarSupportToolGuide";
                    case SupportToolMode.Ball:
                        return "SetBallSupportToolGuide";
                    case SupportToolMode.Cylindrical:
                        return "SetCylindricalSupportToolGuide";
                    case SupportToolMode.Hinged:
                        return "SetHingedSupportToolGuide";
                    default:
                        return "SpecialResultsBoundaryCondition";
                }               
            }
        }

        /// <summary>
        /// No extra tool state, gesture hints or option panel content are provided.
        /// </summary>
        public string ToolState => string.Empty;

        public IList<UICommand> GestureHints => CollectionHelper.ToList(EmptyCollection<UICommand>.Default);

        public void InitializeExtendedOptions(IDynamicToolOptionsPanel panel, bool enable)
        {
            
        }

        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
            
        }
    }



}
