/*
 * Shared base for commands that create or edit special-results boundary conditions. The
 * constructor resolves the owning solution, preferring the parent of the first edited condition
 * over the passed one, and unwraps its internal SolutionWrapper. Subclasses fill resultBcs during
 * Apply. Complete then records an edit undo for each edited condition, or a creation undo for each
 * result, and may switch the solution to a multiphysics type.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UserInterface;
using ApolloAdapter;
using ApolloSolutionDefinitionManaged;

namespace OblaLio.SpecialResultsFoundation.Commands {
	public abstract class SpecialResultsBCCommandBase : DesignCommand, OblaLio.Commands.ICommand {

		/// <summary>
		/// Filled by subclasses in Apply. It is exposed through ResultBCs and read by Complete in
		/// create mode.
		/// </summary>
		protected ICollection<INominalBoundaryCondition> resultBcs = new HashSet<INominalBoundaryCondition>();
		/// <summary>
		/// Output sets that subclasses pass to ProcessSelections and then read to decide what to
		/// create or update.
		/// </summary>
		protected ICollection<IEvaluation> selectedRefsWithoutBc = new HashSet<IEvaluation>();
		protected ICollection<IEvaluation> selectedMeshPoints = new HashSet<IEvaluation>();

		protected readonly ISpecialResultsSolution solutionEval;
		protected readonly ApolloSolutionDefinitionManaged.SolutionWrapper solution;
		protected readonly BoundaryConditionType bcType;
		protected readonly ICollection<INominalBoundaryCondition> editBcs;
		protected readonly ICollection<IEvaluation> selection;

		public SpecialResultsBCCommandBase( IInteractionWindow window, ISpecialResultsSolution solutionEval, ICollection<INominalBoundaryCondition> editBcs,
				ICollection<IEvaluation> selection, BoundaryConditionType bcType )
			: base( window ) {
			this.bcType = bcType;
			this.editBcs = editBcs;
			this.selection = selection;
			// The null check only guards this step. IsEdit and Complete call Any() on editBcs, so
			// passing null fails there.
			if ( editBcs != null && editBcs.Any() ) {
				this.solutionEval = editBcs.FirstOrDefault().ParentSolution;
			} else {
				this.solutionEval = solutionEval;
			}
			// solutionEval must be non-null here; with no edited conditions it comes straight from
			// the argument.
			this.solution = this.solutionEval.SolutionWrapper.GetInternalType<ApolloSolutionDefinitionManaged.SolutionWrapper>();
		}

		public ICollection<INominalBoundaryCondition> ResultBCs {
			get { return resultBcs; }
		}

		protected virtual bool IsEdit {
			get {
				return editBcs.Any();
			}
		}

		public virtual void Prepare() {
		}

		public virtual void Apply() {
		}

		public virtual void Complete() {
			// In edit mode, undo entries come from editBcs, not resultBcs, so every edited
			// condition gets one even if Apply changed nothing.
			if ( editBcs.Any() ) {
				foreach ( var editbc in editBcs ) {
					SrEditUndoAction.AddUndoAction( editbc, UndoActionType.ApiEdit );
				}
			} else {
				foreach ( var bc in resultBcs ) {
					SolutionItemCreateUndoAction.AddUndoAction( bc, UndoActionType.ApiEdit );
				}

				var multiPhysics = MultiPhysicsHelper.GetMultiPhysicsFromBcType( solutionEval.SolutionType, bcType );
				// The solution type changes only when a multiphysics type exists for this
				// boundary-condition type and at least one condition was created.
				if ( multiPhysics != null && resultBcs.Any() ) {
					SpecialResultsChangeSolutionTypeCommand.Execute( this.Window, solutionEval, multiPhysics.Value );
				}
			}
		}

		public virtual void Finally( bool succeeded ) {
		}

		public abstract string Name { get; }
	}
}
