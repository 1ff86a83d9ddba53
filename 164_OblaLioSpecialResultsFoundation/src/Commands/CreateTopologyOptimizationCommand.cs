/*
 * Topology-optimization creation and removal run as session commands, alongside undo actions for
 * the solution, boundary-condition, material and evaluation edits around special-results
 * solutions. Each static Execute builds a command and hands it to Session.Current.ExecuteCommand,
 * and the command's Apply does the work. Each undo action's Apply reverses one recorded change,
 * and its GetRedoAction returns the opposite step. That step is usually the same type with the old
 * and new values swapped, or a paired create or delete type, so undo and redo can alternate
 * without limit. Most actions record their state when built, so they must be created before the
 * change they reverse alters that state.
 */
using ApolloAdapter;
using OblaLio.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;
using OblaLio.SpecialResultsFoundation.TopologyOptimization;
using System.IO;

namespace OblaLio.SpecialResultsFoundation.Commands
{
    /// <summary>
    /// Creates the topology-optimization data for a root part and a set of solutions, fills its
    /// definition with session defaults, and makes it the active one for that part.
    /// </summary>
    public class CreateTopologyOptimizationCommand : OblaLio.Commands.DesignCommand, OblaLio.Commands.ICommand
    {
        ICollection<ISpecialResultsSolution> targetSolutions;
        IPart rootPart;
        double bcInflation;

        public static event System.EventHandler BeforeCreateTopoOpt;
        /// <summary>
        /// Returns the created data only when the session reports that the command succeeded, and
        /// null otherwise.
        /// </summary>
        public static ITopologyOptimizationData Execute(IInteractionWindow window, IPart rootPart, ICollection<ISpecialResultsSolution> targetSolutions, double bcInflation)
        {
            var command = new CreateTopologyOptimizationCommand(window, rootPart, targetSolutions, bcInflation);
            if (Session.Current.ExecuteCommand(command))
                return command.TopoOpt;

            return null;
        }

        private CreateTopologyOptimizationCommand(IInteractionWindow window, IPart rootPart, ICollection<ISpecialResultsSolution> targetSolutions, double bcInflation)
            : base(window)
        {
            this.rootPart = rootPart;
            this.targetSolutions = targetSolutions;
            this.bcInflation = bcInflation;
        }
        private ITopologyOptimizationData topoOpt;
        public ITopologyOptimizationData TopoOpt
        {
            get
            {
                return topoOpt;
            }
        }
        public ICollection<ISpecialResultsSolution> TargetSolutions
        {
            get
            {
                return targetSolutions;
            }
        }
        public void Prepare()
        {
        }

        public void Apply()
        {
            BeforeCreateTopoOpt?.Invoke(this, EventArgs.Empty);
            // The data must exist before the defaults are copied into its Definition, and all
            // settings are filled in before SetActive publishes it for the part.
            topoOpt = TopologyOptimizationData.Create(rootPart, targetSolutions);
            
            // The defaults come back as a triple: Item1 is the objective type, Item2 the geometry
            // constraints and Item3 the solution settings.
            var defaults = TopologyOptimizationSessionManager.Instance.GetDefaultObjectiveAndConstraintData(targetSolutions);
            topoOpt.Definition.ObjectiveType = defaults.Item1;
            topoOpt.Definition.GeometryConstraints = defaults.Item2;
            topoOpt.Definition.SolutionSettings = defaults.Item3;
            // The inflation size is the caller's value, not a session default, so it is set last
            // and is never overwritten by the defaults.
            topoOpt.Definition.BCInflationSize = bcInflation;

            TopologyOptimizationSessionManager.Instance.SetActive(rootPart, topoOpt);
        }

        public void Complete()
        {
            // Uses the topoOpt field set in Apply, so an undo step is recorded only for data that
            // Apply actually created.
            TopoOptUndoAction.AddUndoAction(topoOpt);
        }

        public void Finally(bool succeeded)
        {
        }

        public string Name
        {
            get { return Properties.Resources.AddTopologyOptimizationCommandName; }
        }
    }

    /// <summary>
    /// Deletes a given topology-optimization data object as a session command; Execute returns the
    /// session's success flag.
    /// </summary>
    public class RemoveTopologyOptimizationCommand : OblaLio.Commands.DesignCommand, OblaLio.Commands.ICommand
    {
        ITopologyOptimizationData topoOpt;

        public static bool Execute(IInteractionWindow window, ITopologyOptimizationData settings)
        {
            var command = new RemoveTopologyOptimizationCommand(window, settings);
            return Session.Current.ExecuteCommand(command);
        }

        private RemoveTopologyOptimizationCommand(IInteractionWindow window, ITopologyOptimizationData topoOpt)
            : base(window)
        {
            this.topoOpt = topoOpt;
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            topoOpt.Delete();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public string Name
        {
            get { return Properties.Resources.RemoveTopologyOptimizationCommandName; }
        }
    }

    /// <summary>
    /// Undo step for creating topology optimization; applying it switches the optimization instance
    /// off, and its redo step restores the recorded enabled state.
    /// </summary>
    public class TopoOptUndoAction : IUndoAction
    {
        /// <summary>
        /// The enabled state read from ApolloTopologyOptimizationInstance when the step is built; a
        /// redo step copies it from its source instead.
        /// </summary>
        private bool isEnabled;
        /// <summary>
        /// False for the undo step and true for the redo built from it; each GetRedoAction flips
        /// it, so the steps keep alternating.
        /// </summary>
        private bool isRedo;
        ITopologyOptimizationData topoOpt;
        public static void AddUndoAction(ITopologyOptimizationData topoOpt, UndoActionType type = UndoActionType.Undo)
        {
            UndoManagerBase.Instance.AddUndoAction(new TopoOptUndoAction(topoOpt), type);
        }
        public TopoOptUndoAction(ITopologyOptimizationData topoOpt)
        {
            this.topoOpt = topoOpt;
            // The enabled state is recorded when the step is built and is restored by the redo step.
            this.isEnabled = ApolloTopologyOptimizationInstance.IsEnabled;
        }
        public IUndoAction GetRedoAction()
        {
            // The redo step is of the same type and restores the recorded enabled state.
            return new TopoOptUndoAction(topoOpt) { isRedo = !isRedo, isEnabled = isEnabled };
        }
        public void Apply()
        {
            // Switching on needs the data to build the session from.
            ApolloTopologyOptimizationInstance.Enable(isRedo && isEnabled, isRedo && isEnabled ? topoOpt : null);
        }
    }

    /// <summary>
    /// Undoes the creation of a solution by removing its wrapper from the current document, keeping
    /// enough of the solution's items to rebuild it on redo.
    /// </summary>
    public class SolutionCreateUndoAction : IUndoAction
    {
        ISpecialResultsSolution solution;
        ApolloSolutionDefinitionManaged.SolutionWrapper solutionWrapper;
        IDictionary<ApolloSolutionDefinitionManaged.SolutionItemWrapper, ICollection<ApolloSolutionDefinitionManaged.LocationBase>> solutionItems;

        public static void AddUndoAction(ISpecialResultsSolution solution, ApolloSolutionDefinitionManaged.SolutionWrapper solutionWrapper, UndoActionType type = UndoActionType.Undo)
        {
            // Passing null for the items makes the constructor take a fresh snapshot of the
            // wrapper's items and their locations.
            UndoManagerBase.Instance.AddUndoAction(new SolutionCreateUndoAction(solution, solutionWrapper, null), type);
        }

        internal SolutionCreateUndoAction(ISpecialResultsSolution solution, ApolloSolutionDefinitionManaged.SolutionWrapper solutionWrapper, IDictionary<ApolloSolutionDefinitionManaged.SolutionItemWrapper, ICollection<ApolloSolutionDefinitionManaged.LocationBase>> solutionItems)
        {
            this.solution = solution;
            this.solutionWrapper = solutionWrapper;

            // With no snapshot given, each item's locations are copied into a list now, so later
            // edits to the live solution do not change what a redo restores.
            if (solutionItems == null)
            {
                this.solutionItems = new Dictionary<ApolloSolutionDefinitionManaged.SolutionItemWrapper, ICollection<ApolloSolutionDefinitionManaged.LocationBase>>();
                foreach (var item in solutionWrapper.GetSolutionItems())
                {
                    var locations = item.GetSolutionItemLocations(solutionWrapper);
                    this.solutionItems.Add(item, locations.ToList());
                }
            }
            else
            {
                // A snapshot handed over from a redo action is reused as is, so repeated undo and
                // redo always restore the same items.
                this.solutionItems = solutionItems;
            }
        }

        public IUndoAction GetRedoAction()
        {
            return new SolutionCreateRedoAction(solution, solutionWrapper, solutionItems);
        }

        public void Apply()
        {
            // With no current document there is no repository to remove from, so the step does
            // nothing.
            if (ApolloInputManager.Instance.CurrentDocument == null)
                return;

            ApolloInputManager.Instance.CurrentDocument.SolutionDefinitionContext.SolutionRepo.Remove(solutionWrapper);
        }
    }

    /// <summary>
    /// Redoes a solution's creation by adding its wrapper back to the current document's repository
    /// and reattaching every recorded item with its recorded locations.
    /// </summary>
    public class SolutionCreateRedoAction : IUndoAction
    {
        ISpecialResultsSolution solution;
        ApolloSolutionDefinitionManaged.SolutionWrapper solutionWrapper;
        IDictionary<ApolloSolutionDefinitionManaged.SolutionItemWrapper, ICollection<ApolloSolutionDefinitionManaged.LocationBase>> solutionItems;
        IDocument document;

        internal SolutionCreateRedoAction(ISpecialResultsSolution solution, ApolloSolutionDefinitionManaged.SolutionWrapper solutionWrapper, IDictionary<ApolloSolutionDefinitionManaged.SolutionItemWrapper, ICollection<ApolloSolutionDefinitionManaged.LocationBase>> solutionItems)
        {
            this.solution = solution;
            this.solutionWrapper = solutionWrapper;
            this.solutionItems = solutionItems;
            document = solution.Context.Document;
        }

        public IUndoAction GetRedoAction()
        {
            return new SolutionCreateUndoAction(solution, solutionWrapper, solutionItems);
        }

        public void Apply()
        {
            // The wrapper is added before the items, because each item is attached to this wrapper
            // together with its locations.
            ApolloInputManager.Instance.CurrentDocument.SolutionDefinitionContext.SolutionRepo.Add(solutionWrapper);

            foreach (var item in solutionItems)
            {
                item.Key.AddSolutionItemAndLocation(item.Value, solutionWrapper);
            }
        }
    }

    /// <summary>
    /// Undoes a change of the current solution by making the previously active solution current
    /// again.
    /// </summary>
    public class SpecialResultSwitchSolutionUndoAction : IUndoAction
    {
        private readonly ISpecialResultsSolution prevActiveSolution;
        private readonly ISpecialResultsSolution newActiveSolution;

        public static void AddUndoAction(ISpecialResultsSolution prevActiveSolution, ISpecialResultsSolution newActiveSolution)
        {
            UndoManagerBase.Instance.AddUndoAction(new SpecialResultSwitchSolutionUndoAction(prevActiveSolution, newActiveSolution), UndoActionType.Undo);
        }

        public SpecialResultSwitchSolutionUndoAction(ISpecialResultsSolution prevActiveSolution, ISpecialResultsSolution newActiveSolution)
        {
            this.prevActiveSolution = prevActiveSolution;
            this.newActiveSolution = newActiveSolution;
        }

        public IUndoAction GetRedoAction()
        {
            // The arguments are swapped, so the redo action's prevActiveSolution is the newer
            // solution, and applying it switches back to that one.
            return new SpecialResultSwitchSolutionRedoAction(newActiveSolution, prevActiveSolution);
        }

        public void Apply()
        {
            // If the earlier solution is no longer alive or has lost its wrapper, nothing is
            // switched.
            if (prevActiveSolution.IsAlive() && prevActiveSolution.SolutionWrapper != null)
                SrSolutionManager.Manager.ExecuteSetCurrentSolutionCommand(prevActiveSolution);
        }
    }

    /// <summary>
    /// Redo side of a current-solution switch; it can be deferred, and it reports whether it can be
    /// undone.
    /// </summary>
    public class SpecialResultSwitchSolutionRedoAction : IDeferrableUndoAction
    {
        private readonly ISpecialResultsSolution prevActiveSolution;
        private readonly ISpecialResultsSolution newActiveSolution;

        public SpecialResultSwitchSolutionRedoAction(ISpecialResultsSolution prevActiveSolution, ISpecialResultsSolution newActiveSolution)
        {
            this.prevActiveSolution = prevActiveSolution;
            this.newActiveSolution = newActiveSolution;
        }

        /// <summary>
        /// Swaps the arguments again. For an undo built with (A, B), the redo holds (B, A), and its
        /// redo holds (A, B) again.
        /// </summary>
        IUndoAction IUndoAction.GetRedoAction()
        {
            return new SpecialResultSwitchSolutionUndoAction(newActiveSolution, prevActiveSolution);
        }

        /// <summary>
        /// prevActiveSolution here holds the solution to make current, which is the newer one when
        /// this step came from an undo action.
        /// </summary>
        void IUndoAction.Apply()
        {
            SrSolutionManager.Manager.ExecuteSetCurrentSolutionCommand(prevActiveSolution);
        }

        public bool CanBeUndone
        {
            // Reports whether the target solution still exists, because Apply switches to it
            // without checking.
            get { return prevActiveSolution.IsAlive(); }
        }

        public void HandleUndoFailure()
        {
        }
    }

    /// <summary>
    /// Undoes a change of a solution's type by putting back the earlier type on the solution's
    /// wrapper.
    /// </summary>
    public class SolutionTypeChangeUndoAction : IUndoAction
    {
        ISpecialResultsSolution solution;
        SrSolutionType solutionType;
        SrSolutionType oldSolutionType;

        public static void AddUndoAction(ISpecialResultsSolution solution, SrSolutionType solutionType, SrSolutionType oldSolutionType, UndoActionType type = UndoActionType.Undo)
        {
            UndoManagerBase.Instance.AddUndoAction(new SolutionTypeChangeUndoAction(solution, solutionType, oldSolutionType), type);
        }

        internal SolutionTypeChangeUndoAction(ISpecialResultsSolution solution, SrSolutionType solutionType, SrSolutionType oldSolutionType)
        {
            this.solution = solution;
            this.solutionType = solutionType;
            this.oldSolutionType = oldSolutionType;
        }

        public IUndoAction GetRedoAction()
        {
            // Swaps the types. After a change from X to Y, the undo sets X, and its redo treats Y
            // as the old type and sets Y again.
            return new SolutionTypeChangeUndoAction(solution, oldSolutionType, solutionType);
        }

        public void Apply()
        {
            solution.SolutionWrapper.SolutionType = oldSolutionType;

        }
    }

    /// <summary>
    /// Undoes the addition of a solution item by detaching it from its solution; the redo step
    /// attaches it again.
    /// </summary>
    public class SolutionItemCreateUndoAction : IUndoAction
    {
        ISpecialResultsSolution parentSolution;
        ApolloSolutionDefinitionManaged.SolutionWrapper solutionWrapper;
        ApolloSolutionDefinitionManaged.SolutionItemWrapper solutionItem;

        public static void AddUndoAction(INominalBoundaryCondition bc, UndoActionType type = UndoActionType.Undo)
        {
            // Unwraps the boundary condition into its item wrapper and parent solution, then uses
            // the general overload.
            AddUndoAction(bc.SolutionItem.GetInternalType<ApolloSolutionDefinitionManaged.SolutionItemWrapper>(), bc.ParentSolution, type);
        }

        public static void AddUndoAction(ApolloSolutionDefinitionManaged.SolutionItemWrapper solutionItem, ISpecialResultsSolution solution, UndoActionType type = UndoActionType.Undo)
        {
            UndoManagerBase.Instance.AddUndoAction(new SolutionItemCreateUndoAction(solutionItem, solution.SolutionWrapper.GetInternalType<ApolloSolutionDefinitionManaged.SolutionWrapper>(), solution), type);
        }

        internal SolutionItemCreateUndoAction(ApolloSolutionDefinitionManaged.SolutionItemWrapper solutionItem, ApolloSolutionDefinitionManaged.SolutionWrapper solutionWrapper, ISpecialResultsSolution parentSolution)
        {
            this.solutionItem = solutionItem;
            this.parentSolution = parentSolution;
            this.solutionWrapper = solutionWrapper;
        }

        public IUndoAction GetRedoAction()
        {
            // The delete action reads the item's locations when it is built, so it restores the
            // locations the item has at that moment.
            return new SolutionItemDeleteUndoAction(solutionItem, solutionWrapper, parentSolution);
        }

        public void Apply()
        {
            solutionItem.RemoveSolutionItemFromSolution(solutionWrapper);
        }
    }

    /// <summary>
    /// Undoes the removal of a solution item by attaching it to the solution again with the
    /// locations it had when this action was built.
    /// </summary>
    public class SolutionItemDeleteUndoAction : IUndoAction
    {
        ISpecialResultsSolution parentSolution;
        ApolloSolutionDefinitionManaged.SolutionWrapper solutionWrapper;
        ApolloSolutionDefinitionManaged.SolutionItemWrapper solutionItem;
        /// <summary>
        /// A list copy of the item's locations, taken in the constructor.
        /// </summary>
        ICollection<ApolloSolutionDefinitionManaged.LocationBase> locations;

        public static void AddUndoAction(INominalBoundaryCondition bc, UndoActionType type = UndoActionType.Undo)
        {
            UndoManagerBase.Instance.AddUndoAction(new SolutionItemDeleteUndoAction(bc.SolutionItem.GetInternalType<ApolloSolutionDefinitionManaged.SolutionItemWrapper>(), bc.ParentSolution.SolutionWrapper.GetInternalType<ApolloSolutionDefinitionManaged.SolutionWrapper>(), bc.ParentSolution), type);
        }

        public static void AddUndoAction(Materials.IApolloMaterialAssignment mateialAssignment, ISpecialResultsSolution solution, UndoActionType type = UndoActionType.Undo)
        {
            // The cast to ApolloMaterialAssignment throws InvalidCastException for any other
            // implementation of the interface.
            UndoManagerBase.Instance.AddUndoAction(new SolutionItemDeleteUndoAction(((Materials.ApolloMaterialAssignment)mateialAssignment).MaterialAssignmentWrapper, solution.SolutionWrapper.GetInternalType<ApolloSolutionDefinitionManaged.SolutionWrapper>(), solution), type);
        }

        internal SolutionItemDeleteUndoAction(ApolloSolutionDefinitionManaged.SolutionItemWrapper solutionItem, ApolloSolutionDefinitionManaged.SolutionWrapper solutionWrapper, ISpecialResultsSolution parentSolution)
        {
            this.solutionItem = solutionItem;
            this.parentSolution = parentSolution;
            this.solutionWrapper = solutionWrapper;
            // The locations are read here, so the action must be created while the item still has
            // its locations in that solution.
            locations = solutionItem.GetSolutionItemLocations(solutionWrapper).ToList();
        }

        public IUndoAction GetRedoAction()
        {
            return new SolutionItemCreateUndoAction(solutionItem, solutionWrapper, parentSolution);
        }

        public void Apply()
        {
            solutionItem.AddSolutionItemAndLocation(locations, solutionWrapper);
        }
    }

    /// <summary>
    /// Undoes a change of a boundary condition's type by setting the older type again; the redo
    /// step swaps the two types.
    /// </summary>
    public class SolutionItemTypeChangeUndoAction : IUndoAction
    {
        INominalBoundaryCondition bc;
        BoundaryConditionType oldBcType;
        BoundaryConditionType newBctype;

        public static void AddUndoAction(INominalBoundaryCondition bc, BoundaryConditionType oldBcType, BoundaryConditionType newBctype, UndoActionType type = UndoActionType.Undo)
        {
            UndoManagerBase.Instance.AddUndoAction(new SolutionItemTypeChangeUndoAction(bc, oldBcType, newBctype), type);
        }

        internal SolutionItemTypeChangeUndoAction(INominalBoundaryCondition bc, BoundaryConditionType oldBcType, BoundaryConditionType newBctype)
        {
            this.bc = bc;
            this.oldBcType = oldBcType;
            this.newBctype = newBctype;
        }

        public IUndoAction GetRedoAction()
        {
            return new SolutionItemTypeChangeUndoAction(bc, newBctype, oldBcType);
        }

        public void Apply()
        {
            bc.ModifyType(oldBcType);
        }
    }

    /// <summary>
    /// Undoes a change of the material on a material assignment, either by rebuilding a library
    /// identifier from its name or by putting back the original identifier object.
    /// </summary>
    public class MaterialChangeUndoAction : IUndoAction
    {
        private string newMaterialName;
        private string oldMaterialName;
        /// <summary>
        /// A closure holding the identifier present at construction, used when that identifier was
        /// not a library one.
        /// </summary>
        private Action restoreOldIdentifier;
        private ApolloSolutionDefinitionManaged.MaterialAssignmentWrapper materialAssignment;

        public static void AddUndoAction(ApolloSolutionDefinitionManaged.MaterialAssignmentWrapper materialAssignment, string materialName, UndoActionType type = UndoActionType.Undo)
        {
            UndoManagerBase.Instance.AddUndoAction(new MaterialChangeUndoAction(materialAssignment, materialName), type);
        }

        public MaterialChangeUndoAction(ApolloSolutionDefinitionManaged.MaterialAssignmentWrapper materialAssignment, string materialName)
        {
            this.materialAssignment = materialAssignment;
            this.newMaterialName = materialName;

            // The old name is recorded only for library materials; for any other identifier it
            // stays null, and Apply puts back the original identifier instead.
            var oldIdentifier = materialAssignment.MaterialIdentifier;
            restoreOldIdentifier = () => materialAssignment.MaterialIdentifier = oldIdentifier;
            if (materialAssignment.MaterialIdentifier is ApolloSolutionDefinitionManaged.XmlMaterialLibraryIdentifier libraryIdentifier)
            {
                oldMaterialName = libraryIdentifier.MaterialName;
            }
        }

        public IUndoAction GetRedoAction()
        {
            // The redo action's constructor records the identifier current at that moment as its
            // own old value, so redo restores the state that existed when the redo was built.
            return new MaterialChangeUndoAction(materialAssignment, oldMaterialName);
        }

        public void Apply()
        {
            if (oldMaterialName == null)
                restoreOldIdentifier();
            else
                materialAssignment.MaterialIdentifier = new ApolloSolutionDefinitionManaged.XmlMaterialLibraryIdentifier(oldMaterialName);
        }
    }

    /// <summary>
    /// Undoes a change of the part locations a material assignment covers in a solution; the redo
    /// step swaps the old and new location sets.
    /// </summary>
    public class MaterialLocationChangeUndoAction : IUndoAction
    {
        ICollection<ApolloSolutionDefinitionManaged.PartLocationWrapper> oldLocations;
        ICollection<ApolloSolutionDefinitionManaged.PartLocationWrapper> newLocations;
        ApolloSolutionDefinitionManaged.MaterialAssignmentWrapper materialAssignment;
        ApolloSolutionDefinitionManaged.SolutionWrapper solution;

        public static void AddUndoAction(Materials.IApolloMaterialAssignment materialAssignment, ISpecialResultsSolution solution, ICollection<IApolloPartLocation> oldLocations, ICollection<IApolloPartLocation> newLocations, UndoActionType type = UndoActionType.Undo)
        {
            // The location interfaces are converted to wrappers and copied into lists, so later
            // edits to the caller's collections do not affect the action.
            UndoManagerBase.Instance.AddUndoAction(new MaterialLocationChangeUndoAction(((Materials.ApolloMaterialAssignment)materialAssignment).MaterialAssignmentWrapper, solution.SolutionWrapper.GetInternalType<ApolloSolutionDefinitionManaged.SolutionWrapper>(), ApolloPartLocation.GetLocationWrappers(oldLocations).ToList(), ApolloPartLocation.GetLocationWrappers(newLocations).ToList()), type);
        }

        internal MaterialLocationChangeUndoAction(ApolloSolutionDefinitionManaged.MaterialAssignmentWrapper materialAssignment, ApolloSolutionDefinitionManaged.SolutionWrapper solution, ICollection<ApolloSolutionDefinitionManaged.PartLocationWrapper> oldLocations, ICollection<ApolloSolutionDefinitionManaged.PartLocationWrapper> newLocations)
        {
            this.solution = solution;
            this.materialAssignment = materialAssignment;
            this.oldLocations = oldLocations;
            this.newLocations = newLocations;
        }

        public IUndoAction GetRedoAction()
        {
            return new MaterialLocationChangeUndoAction(materialAssignment, solution, newLocations, oldLocations);
        }

        public void Apply()
        {
            ((ApolloSolutionDefinitionManaged.SolutionItemWrapper)materialAssignment).SetLocation(solution, oldLocations);
        }
    }

    /// <summary>
    /// Undoes an edit to a special-results evaluation by restoring data backed up by its
    /// definition, when the definition supports this.
    /// </summary>
    public class SrEditUndoAction : IUndoAction
    {
        ISpecialResultsEvaluation srEval;
        /// <summary>
        /// Stays null when the definition does not implement IApolloUndoRedo, in which case Apply
        /// does nothing.
        /// </summary>
        IApolloUndoData backedupData;
        public static void AddUndoAction(ISpecialResultsEvaluation srEval, UndoActionType type = UndoActionType.Undo)
        {
            UndoManagerBase.Instance.AddUndoAction(new SrEditUndoAction(srEval), type);
        }
        public SrEditUndoAction(ISpecialResultsEvaluation srEval)
        {
            this.srEval = srEval;

            var calc = ((IEvaluation)srEval).Definition as IApolloUndoRedo;
            if (calc != null)
            {
                // Takes the definition's backed-up data, meaning the state before the edit, rather
                // than its current state.
                backedupData = calc.BackedUpData;
            }
        }
        public IUndoAction GetRedoAction()
        {
            var action = new SrEditUndoAction(srEval);
            var calc = ((IEvaluation)srEval).Definition as IApolloUndoRedo;
            if (calc != null)
            {
                // The redo replaces the backed-up data with GetUndoData, the definition's current
                // state, so applying the redo brings back the state from when it was built.
                action.backedupData = calc.GetUndoData();
            }

            return action;
        }
        public void Apply()
        {
            var calc = ((IEvaluation)srEval).Definition as IApolloUndoRedo;
            if (calc != null)
            {
                calc.RestoreApolloData(backedupData);
            }
        }
    }
}
