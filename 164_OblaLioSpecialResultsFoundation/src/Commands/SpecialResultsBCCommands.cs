/*
 * Concrete commands for gravity, valued boundary conditions, defaults built from a solution item
 * wrapper, supports and mass. Each static Execute builds a command and runs it through the current
 * session. Those returning collections give ResultBCs on success and an empty collection on
 * failure. A typical Apply resolves the root part, splits the selection with ProcessSelections
 * into references without a condition and mesh points, and returns early when both are empty. It
 * then creates or edits inside one transaction, filling resultBcs for the base Complete to turn
 * into undo entries.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System;
using ApolloSolutionDefinitionManaged;
using ApolloAdapter;

namespace OblaLio.SpecialResultsFoundation.Commands {
	/// <summary>
	/// Takes no selection and no edited conditions, so Apply always creates exactly one gravity
	/// condition on the root part. Complete then records a creation undo and checks for a Gravity
	/// multiphysics switch.
	/// </summary>
	public class SpecialResultsSetGravityCommand : SpecialResultsBCCommandBase {

		public static bool Execute( IInteractionWindow window, ISpecialResultsSolution solutionEval ) {
			var command = new SpecialResultsSetGravityCommand( window, solutionEval );
			var session = OblaLio.UserInterface.Session.Current;
			return session.ExecuteCommand( command );
		}

		private SpecialResultsSetGravityCommand( IInteractionWindow window, ISpecialResultsSolution solutionEval )
			: base( window, solutionEval, EmptyCollection<INominalBoundaryCondition>.Default, EmptyCollection<IEvaluation>.Default, BoundaryConditionType.Gravity) {
		}

		public override void Apply() {
			using ( var t = new Transaction() ) {
				var rootPart = CurrentPartHelper.GetRootPart( Window );
				var bcIem = NominalBoundaryCondition.CreateGravity( rootPart, solutionEval );
				resultBcs.Add( bcIem );
				t.Commit();
			}
		}

		public override string Name {
			get { return Properties.Resources.SetGravityCommandName; }
		}
	}

	public class SpecialResultsBCCommand : SpecialResultsBCCommandBase {

		/// <summary>
		/// Applied to every edited condition, or passed to creation in create mode.
		/// </summary>
		private readonly double bcValue;
		
		public static bool Execute( IInteractionWindow window, ISpecialResultsSolution solutionEval, ICollection<INominalBoundaryCondition> editBcs, ICollection<IEvaluation> selection,
				BoundaryConditionType bcType, double bcValue ) {
			var command = new SpecialResultsBCCommand( window, solutionEval, editBcs, selection, bcType, bcValue );
			var session = OblaLio.UserInterface.Session.Current;
			return session.ExecuteCommand( command );
		}

		public SpecialResultsBCCommand( IInteractionWindow window, ISpecialResultsSolution solutionEval, ICollection<INominalBoundaryCondition> editBcs, 
				ICollection<IEvaluation> selection, BoundaryConditionType bcType, double bcValue )
			: base( window, solutionEval, editBcs, selection, bcType ) {
			this.bcValue = bcValue;
		}

		public override void Apply() {
			var rootPart = CurrentPartHelper.GetRootPart( Window );

			SpecialResultsBCCommandHelper.ProcessSelections( bcType, solution, rootPart, editBcs, selection, selectedRefsWithoutBc, selectedMeshPoints );

			// Returns before any transaction. In edit mode the base Complete still records undo
			// entries for editBcs; in create mode it records nothing, because resultBcs stays
			// empty.
			if ( selectedRefsWithoutBc.Count == 0 && selectedMeshPoints.Count == 0 ) {
				return;
			}

			using ( var t = new Transaction() ) {
				if ( editBcs.Any() ) {
					// Faces are replaced only when exactly one condition is edited. When both sets
					// are non-empty, mesh points win because they are assigned second.
					if ( editBcs.Count == 1 ) {
						ICollection<IEvaluation> appliedEvals = null;
						if ( selectedRefsWithoutBc.Any() ) {
							appliedEvals = selectedRefsWithoutBc;
						}
						if ( selectedMeshPoints.Any() ) {
							appliedEvals = selectedMeshPoints;
						}
						if ( appliedEvals != null ) {
							editBcs.First().Definition.UpdateFaces( appliedEvals );
						}
					}
					// Every edited condition gets the value, even with several selected, and is
					// added to resultBcs once.
					foreach ( var editBc in editBcs ) {
						editBc.Value = bcValue;
						resultBcs.AddUnique( editBc );
					}
				} else {
					// References and mesh points are created separately, so a mixed selection
					// yields two creation calls. Only the references are grouped first.
					if ( selectedRefsWithoutBc.Any() ) {
						AimRhDemoHelper.CreateGroupForReferences( selectedRefsWithoutBc.ToList() );
						var newBCs = CreateNewBc( rootPart, solutionEval, selectedRefsWithoutBc, bcType, bcValue );
						resultBcs.AddUnique( newBCs );
					}
					if ( selectedMeshPoints.Any() ) {
						var newBCs = CreateNewBc( rootPart, solutionEval, selectedMeshPoints, bcType, bcValue );
						resultBcs.AddUnique( newBCs );
					}
				}
				t.Commit();
			}
		}

		/// <summary>
		/// Insulated faces ignore bcValue; every other type passes it through. The method is
		/// virtual so subclasses can change how conditions are built.
		/// </summary>
		protected virtual ICollection<INominalBoundaryCondition> CreateNewBc( IPart rootPart, ISpecialResultsSolution solutionEval, ICollection<IEvaluation> references, BoundaryConditionType bcType, double bcValue  ) {
			if ( bcType == BoundaryConditionType.InsulatedFace ) {
				return NominalBoundaryCondition.CreateInsulatedFace( rootPart, solutionEval, references );
			} else {
				return NominalBoundaryCondition.Create( rootPart, solutionEval, references, bcType, bcValue );
			}
		}

		/// <summary>
		/// FixedSupport and Symmetry return their create names even when editing. Pressure picks
		/// the outlet-pressure names only for a fluid solution.
		/// </summary>
		public override string Name {
			get { 
				switch ( bcType ) {
				default:
					return IsEdit ? Properties.Resources.EditBoundaryConditionCommandName : Properties.Resources.CreateBoundaryConditionCommandName;
				case BoundaryConditionType.Convection:
					return IsEdit ? Properties.Resources.EditConvectionCommandName : Properties.Resources.CreateConvectionCommandName;
				case BoundaryConditionType.HeatFlow:
					return IsEdit ? Properties.Resources.EditHeatFlowCommandName : Properties.Resources.CreateHeatFlowCommandName;
				case BoundaryConditionType.Temperature:
					return IsEdit ? Properties.Resources.EditTemperatureCommandName : Properties.Resources.CreateTemperatureCommandName;
				case BoundaryConditionType.InitialTemperature:
					return IsEdit ? Properties.Resources.EditInitTemperatureCommandName : Properties.Resources.CreateInitTemperatureCommandName;
				case BoundaryConditionType.HeatFlux:
					return IsEdit ? Properties.Resources.EditHeatFluxCommandName : Properties.Resources.CreateHeatFluxCommandName;
				case BoundaryConditionType.Outflow:
					return IsEdit ? Properties.Resources.EditOutflowCommandName : Properties.Resources.CreateOutflowCommandName;
				case BoundaryConditionType.FixedSupport:
					return Properties.Resources.CreateFixedSupportCommandName;
				case BoundaryConditionType.Pressure:
					if ( solutionEval.SolutionType == SrSolutionType.FluidSolutionType ) {
						return IsEdit ? Properties.Resources.EditOutletPressureCommandName : Properties.Resources.CreateOutletPressureCommandName;
					} else {
						return IsEdit ? Properties.Resources.EditPressureCommandName : Properties.Resources.CreatePressureCommandName;
					}
				case BoundaryConditionType.TotalPressure:
					return IsEdit ? Properties.Resources.EditTotalPressureCommandName : Properties.Resources.CreateTotalPressureCommandName;
				case BoundaryConditionType.Symmetry:
					return Properties.Resources.CreateSymmetryCommandName;
				}
			}
		}
	}

	/// <summary>
	/// Creates one condition from a solution item wrapper, with no selection or edited conditions
	/// involved.
	/// </summary>
	public class SpecialResultsCreateDefaultBCCommand : SpecialResultsBCCommandBase {
		private readonly SolutionItemWrapper solutionItemWrapper;

		public static ICollection<INominalBoundaryCondition> Execute( IInteractionWindow window, ISpecialResultsSolution solutionEval, SolutionItemWrapper solutionItemWrapper ) {
			var command = new SpecialResultsCreateDefaultBCCommand( window, solutionEval, solutionItemWrapper );
			var session = OblaLio.UserInterface.Session.Current;
			if ( !session.ExecuteCommand( command ) ) {
				return EmptyCollection<INominalBoundaryCondition>.Default;
			}
			return command.ResultBCs;
		}

		/// <summary>
		/// The wrapper's ItemType is cast to BoundaryConditionType, so Complete's multiphysics
		/// lookup is driven by the item's type.
		/// </summary>
		private SpecialResultsCreateDefaultBCCommand( IInteractionWindow window, ISpecialResultsSolution solutionEval, SolutionItemWrapper solutionItemWrapper )
			: base( window, solutionEval, EmptyCollection<INominalBoundaryCondition>.Default, EmptyCollection<IEvaluation>.Default, (BoundaryConditionType)solutionItemWrapper.ItemType ) {
			this.solutionItemWrapper = solutionItemWrapper;
		}

		public override void Apply() {
			var rootPart = CurrentPartHelper.GetRootPart( Window );
			using ( var t = new Transaction() ) {
				// The condition's definition comes from the solution item factory applied to the
				// wrapper.
				var bcIem = NominalBoundaryCondition.Create( rootPart, solutionEval, ApolloSolutionItemFactory.Create( solutionItemWrapper ) );
				resultBcs.AddUnique( bcIem );
				t.Commit();
			}
		}

		public override string Name {
			get { return Properties.Resources.CreateBoundaryConditionCommandName; }
		}
	}

	/// <summary>
	/// Creates one support per selected item that can supply a frame for the requested support
	/// type. It is registered with the Joint boundary-condition type.
	/// </summary>
	public class SpecialResultsSupportBCCommand : SpecialResultsBCCommandBase {
		private readonly SupportType supportType;

		public static ICollection<INominalBoundaryCondition> Execute( IInteractionWindow window, ISpecialResultsSolution solutionEval, ICollection<IEvaluation> selection,
		                                                               SupportType supportType ) {
			var command = new SpecialResultsSupportBCCommand( window, solutionEval, selection, supportType );
			var session = OblaLio.UserInterface.Session.Current;
			if (!session.ExecuteCommand( command )) {
				return EmptyCollection<INominalBoundaryCondition>.Default;
			}
			return command.ResultBCs;
		}

		private SpecialResultsSupportBCCommand( IInteractionWindow window, ISpecialResultsSolution solutionEval, ICollection<IEvaluation> selection, SupportType supportType )
			: base( window, solutionEval, EmptyCollection<INominalBoundaryCondition>.Default, selection, BoundaryConditionType.Joint ) {
			this.supportType = supportType;
		}

		public override void Apply() {
			var rootPart = CurrentPartHelper.GetRootPart( Window );
			SpecialResultsBCCommandHelper.ProcessSelections( bcType, solution, rootPart, editBcs, selection, selectedRefsWithoutBc, selectedMeshPoints );

			if ( selectedRefsWithoutBc.Count == 0 && selectedMeshPoints.Count == 0 ) {
				return;
			}
			// References come first, followed by mesh points, so result order follows that
			// sequence.
			var allSelections = new List<IEvaluation>( selectedRefsWithoutBc );
			allSelections.AddRange( selectedMeshPoints );

			if ( allSelections.Any() ) {
				using ( var t = new Transaction() ) {
					foreach ( var selection in allSelections ) {
						IDictionary<SupportType, IFrame> supportsFrames;
						ICollection<SupportType> supportTypes;
						// Each item is checked on its own. It is skipped without error unless a
						// frame lookup succeeds, the requested type is among those offered, and a
						// frame exists for it.
						if ( SupportCondition.TryGetFrameFromEval( selection, FitMeshPoint.Instance, out supportTypes, out supportsFrames ) && supportTypes.Contains( supportType ) ) {
							IFrame supportFrame;
							if ( supportsFrames.TryGetValue( supportType, out supportFrame ) ) {
								var support = NominalBoundaryCondition.CreateSupport( rootPart, solutionEval, CollectionHelper.Create( selection ), supportFrame, supportType );
								resultBcs.AddUnique( support );
							}
						}
					}
					t.Commit();
				}
			}
		}

		public override string Name {
			get { return Properties.Resources.CreateBoundaryConditionCommandName; }
		}
	}

	/// <summary>
	/// Reuses SpecialResultsBCCommand's construction and name handling but replaces Apply with
	/// mass-specific creation and editing.
	/// </summary>
	public class SpecialResultsMassBCCommand : SpecialResultsBCCommand {

		/// <summary>
		/// Kept again here because the base class's field is private.
		/// </summary>
		private readonly double bcValue;
		private readonly IEvaluation originReference;
		private readonly Point3D? origin;
		/// <summary>
		/// When true, the edit path passes true as SetOrigin's flag and the create path passes
		/// false to CreateMass.
		/// </summary>
		private readonly bool unsetKeepOriginUpdated;

		public SpecialResultsMassBCCommand(IInteractionWindow window, ISpecialResultsSolution solutionEval, ICollection<INominalBoundaryCondition> editBcs,
				ICollection<IEvaluation> selection, IEvaluation originReference, Point3D? origin, double bcValue, bool unsetKeepOriginUpdated ) 
			: base( window, solutionEval, editBcs, selection, BoundaryConditionType.Mass, bcValue ) {
			this.bcValue = bcValue;
			this.originReference = originReference;
			this.origin = origin;
			this.unsetKeepOriginUpdated = unsetKeepOriginUpdated;
		}

		public override void Apply() {
			var rootPart = CurrentPartHelper.GetRootPart( Window );

			SpecialResultsBCCommandHelper.ProcessSelections( bcType, solution, rootPart, editBcs, selection, selectedRefsWithoutBc, selectedMeshPoints );

			if ( selectedRefsWithoutBc.Count == 0 && selectedMeshPoints.Count == 0 ) {
				return;
			}

			using ( var t = new Transaction() ) {
				if ( editBcs.Any() ) {
					if ( editBcs.Count == 1 ) {
						ICollection<IEvaluation> appliedEvals = null;
						if ( selectedRefsWithoutBc.Any() ) {
							appliedEvals = selectedRefsWithoutBc;
						}
						if ( selectedMeshPoints.Any() ) {
							appliedEvals = selectedMeshPoints;
						}
						if ( appliedEvals != null ) {
							editBcs.First().Definition.UpdateFaces( appliedEvals );
						}
					}
					foreach ( var editBc in editBcs ) {
						// Edited conditions that are not IMassCondition are left unchanged and
						// kept out of resultBcs, though Complete still records undo entries for
						// them.
						var massCondition = editBc as IMassCondition;
						if ( massCondition != null ) {
							massCondition.Value = bcValue;
							// Read before OriginReference and SetOrigin run, so the flag reflects
							// the condition as it was when the edit began.
							var wasKeepOriginUpdated = massCondition.KeepOriginUpdated;
							massCondition.OriginReference = originReference;
							// A null origin becomes Point3D.UnDefined. The flag is false only when
							// unsetKeepOriginUpdated is false and the condition was keeping its
							// origin updated. For example, unset=false with was=true gives false;
							// unset=false with was=false gives true.
							massCondition.SetOrigin( origin ?? Point3D.UnDefined, unsetKeepOriginUpdated || !wasKeepOriginUpdated );
							resultBcs.AddUnique( editBc );
						}
					}
				} else {
					// Mesh points are created before references here, the reverse of
					// SpecialResultsBCCommand. References are not grouped first.
					if ( selectedMeshPoints.Any() ) {
						var massBCs = NominalBoundaryCondition.CreateMass( rootPart, solutionEval, selectedMeshPoints, originReference, origin, bcValue, !unsetKeepOriginUpdated );
						resultBcs.AddUnique( massBCs );
					}
					if ( selectedRefsWithoutBc.Any() ) {
						var massBCs = NominalBoundaryCondition.CreateMass( rootPart, solutionEval, selectedRefsWithoutBc, originReference, origin, bcValue, !unsetKeepOriginUpdated );
						resultBcs.AddUnique( massBCs );
					}
				}
				t.Commit();
			}
		}

		/// <summary>
		/// Unlike the base name switch, this always uses the mass names, choosing edit or create by
		/// IsEdit.
		/// </summary>
		public override string Name {
			get {
				return IsEdit ? Properties.Resources.EditMassCommandName : Properties.Resources.CreateMassCommandName;
			}
		}
	}
}
