/*
 * Writes a vector value onto each boundary condition in a collection inside one transaction. The
 * value is either one fixed vector for every item, or a magnitude scaled along each item's own
 * direction. The static Execute overloads build the command and pass it to the current session's
 * ExecuteCommand. Apply sets the values, then Complete records one edit undo action per item. When
 * a condition has no stored direction, EditVectorMagnitude derives one: the reversed normal of its
 * first face, else the reversed facet normal of its first mesh point, else the X axis.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.SpecialResultsFoundation.Commands {
	public class ModifyBoundaryConditionVectorValueCommand : ICommand, IJournalCommand {

		private readonly ICollection<INominalBoundaryCondition> items;
		/// <summary>
		/// In the vector constructor this is applied to every item as is. In the magnitude
		/// constructor it holds the first item's scaled vector, which gives Signature coordinates
		/// to journal.
		/// </summary>
		private readonly Vector? value;
		/// <summary>
		/// Set only by the magnitude constructor. When it has a value, Apply recomputes the vector
		/// per item, so items with different directions get different vectors of equal length.
		/// </summary>
		private readonly double? magnitude;
		private bool journaled;

		public ModifyBoundaryConditionVectorValueCommand( ICollection<INominalBoundaryCondition> items, Vector value, bool journaled = false ) {
			this.items = items;
			this.value = value;
			this.journaled = journaled;
		}

		/// <summary>
		/// Requires a non-empty items collection, because First() throws InvalidOperationException
		/// on an empty one.
		/// </summary>
		public ModifyBoundaryConditionVectorValueCommand( ICollection<INominalBoundaryCondition> items, double magnitude, bool journaled = false ) {
			this.items = items;
			this.magnitude = magnitude;
			this.value = EditVectorMagnitude( items.First(), magnitude );
			this.journaled = journaled;
		}

		[SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Error. That can't be Static" )]
		public void Prepare() {
		}

		public void Apply() {
			using ( var transaction = new Transaction() ) {
				foreach ( var item in items ) {
					var solutionType = item.ParentSolution.SolutionType;
					var anyEval = item.Evals.FirstOrDefault();
					Vector editVectorValue;
					// For example, magnitude 3 on an item whose direction is (0,1,0) stores
					// (0,3,0), while an item with direction (1,0,0) gets (3,0,0).
					if ( magnitude.HasValue ) {
						editVectorValue = EditVectorMagnitude( item, magnitude.Value );
					} else {
						editVectorValue = value.Value;
					}
					item.VectorValue = editVectorValue;
				}
				// Commits once, after every item has been assigned.
				transaction.Commit();
			}
		}

		/// <summary>
		/// Runs after Apply and adds an undo entry for each item edited.
		/// </summary>
		public void Complete() {
			foreach ( var item in items ) {
				SrEditUndoAction.AddUndoAction( item, UndoActionType.ApiEdit );
			}
		}

		public void Finally( bool succeeded ) {
		}

		public string Name {
			get { return Properties.Resources.ModifyBoundaryConditionValueCommandName; }
		}

		public bool IsAborted { get { return false; } }

		public static bool Execute( ICollection<INominalBoundaryCondition> items, Vector value, bool journaled = false ) {
			var command = new ModifyBoundaryConditionVectorValueCommand( items, value, journaled );
			var session = OblaLio.UserInterface.Session.Current;
			return session.ExecuteCommand( command );
		}

		public static bool Execute( ICollection<INominalBoundaryCondition> items, double magnitude, bool journaled = false ) {
			var command = new ModifyBoundaryConditionVectorValueCommand( items, magnitude, journaled );
			var session = OblaLio.UserInterface.Session.Current;
			return session.ExecuteCommand( command );
		}

		/// <summary>
		/// Throws CommandException when the window has no active design context. Otherwise it edits
		/// the boundary conditions currently selected in that context.
		/// </summary>
		public static bool Execute( IInteractionWindow window, Vector value, bool journaled = false ) {
			var context = window.GetActiveContext<IDesignContext>();
			if ( context == null ) {
				throw CommandException.Create( Properties.Resources.ModifyBcValueWrongContext );
			}

			return Execute( context.FilterSelection<INominalBoundaryCondition>(), value, journaled );
		}

		/// <summary>
		/// Returns an empty string unless journaled is set. Otherwise it builds journal options
		/// from the X, Y and Z of value.
		/// </summary>
		public string Signature {
			get {
				return journaled ? ApplicationHelper.Instance.BuildJournalOptionsString( value.Value.X, value.Value.Y, value.Value.Z ) : string.Empty;
			}
		}

		public bool IsJournaledBeforeExecuted {
			get { return journaled; }
		}

		/// <summary>
		/// Returns doubleValue times a unit direction. A stored VectorDirection wins; otherwise the
		/// direction is derived from geometry. For example, a face with normal (0,0,1) and
		/// doubleValue 5 gives (0,0,-5).
		/// </summary>
		public static Vector EditVectorMagnitude( INominalBoundaryCondition bc, double doubleValue ) {
			var vectorValueDir = bc.VectorDirection;
			if ( !vectorValueDir.HasValue ) {
				INominalFace face = null;
				IMeshPoint meshNode = null;
				if ( bc.Faces != null ) {
					face = bc.Faces.FirstOrDefault();
				}
				if ( bc.MeshPoints != null ) {
					meshNode = bc.MeshPoints.FirstOrDefault();
				}

				// A face takes precedence over a mesh point when the condition has both.
				if ( face != null ) {
					vectorValueDir = -( face.ModelerFace.Normal() );
				}
				else if ( meshNode != null ) {
					Box bBox;
					vectorValueDir = -( GetMeshPointNormal( meshNode, out bBox ).Direction );
					// GetMeshPointNormal returns a zero vector for an empty or unsane bounding
					// box, so this falls back to the X axis rather than scaling zero.
					if ( vectorValueDir.Value.IsZero ) {
						vectorValueDir = Direction.DirX;
					}
				}
				else {
					vectorValueDir = Direction.DirX;
				}
			}

			return doubleValue * vectorValueDir.Value;
		}

		/// <summary>
		/// bBox is always assigned. The result is Vector.Zero when that box is empty or not sane;
		/// otherwise it is whatever normal TryGetFacetsCenter writes.
		/// </summary>
		public static Vector GetMeshPointNormal( IMeshPoint meshPoint, out Box bBox ) {
			Vector normal = Vector.Zero;
			bBox = meshPoint.GetBoundingBox( OblaLio.Geometry.Matrix.Identity );
			if ( bBox.IsEmpty || !bBox.IsSane ) {
				return normal;
			} else {
				Point3D center;
				meshPoint.TryGetFacetsCenter( true, out center, out normal );
			}
			return normal;
		}
	}
}
