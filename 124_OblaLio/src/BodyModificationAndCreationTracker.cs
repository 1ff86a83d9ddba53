/*
 * Extends body tracking so that solid bodies created while the tracker runs become nominal bodies
 * of the part. OnCreateBody records each new solid body outside the temporary partition. StopCore
 * gives each recorded, undeleted and not yet mapped body a nominal body, reusing a live definition
 * from the cross-reference table or creating one through the target body with the target's
 * appearance, and hands them to the nominal tracker as survivors. After the base stop, each mapped
 * created body is finished through DeleteIfEmptyOrSetModified and the target's face-separation
 * handler. InitializeCore disposes recorded bodies that were never mapped, and OnSeparateBodies
 * splits disjoint created bodies into separate nominal bodies.
 */
using System;
using System.Collections.Generic;
using OblaLio.Modeler;

namespace OblaLio
{
	public class BodyModificationAndCreationTracker : BodyTracker, ICreateBodyTracker
	{
		public BodyModificationAndCreationTracker( INominalBody targetBody, INominalBodyTracker nomBodyTracker, params INominalBody[] toolBodies )
			: this( false, targetBody, toolBodies, nomBodyTracker )
		{
		}

		public BodyModificationAndCreationTracker( INominalBody targetBody, params INominalBody[] toolBodies )
			: this( false, targetBody, toolBodies, null )
		{
		}

		public BodyModificationAndCreationTracker( INominalBody targetBody, ICollection<INominalBody> toolBodies )
			: this( false, targetBody, toolBodies, null )
		{
		}

		/// <summary>
		/// Filled by OnCreateBody and cleared only in InitializeCore, so it spans one tracking run.
		/// </summary>
		readonly List<ISolidBody> createdBodies = new List<ISolidBody>();
		private readonly IPart part;
		private readonly UserInterface.BodyAppearanceHelper appear;
		public BodyModificationAndCreationTracker( bool allowDisjoint, INominalBody targetBody, ICollection<INominalBody> toolBodies, INominalBodyTracker nominalBodyTracker = null )
			: base( allowDisjoint, targetBody, toolBodies, nominalBodyTracker )
		{
			// Part and appearance come from the target body, so both stay null when no target is
			// given.
			if( targetBody != null )
			{
				this.appear = new UserInterface.BodyAppearanceHelper( targetBody );
				this.part = targetBody.Parent;
			}

			this.ExpectLiveTool = true;
		}

		protected override void InitializeCore()
		{
			if( this.createdBodies != null && this.createdBodies.Count > 0 )
			{
				foreach( ISolidBody createdBody in this.createdBodies )
				{
					// A body that has been mapped now belongs to a nominal body and is kept; only
					// unmapped ones are disposed before the list is cleared.
					if( createdBody != null && !this.modelerBodyToNominalBody.ContainsKey( createdBody ) )
					{
						createdBody.Dispose();
					}
				}
			}
			this.createdBodies.Clear();
			base.InitializeCore();
		}

		protected override void StopCore( IModeler modeler )
		{
			if( this.createdBodies.Count > 0 )
			{
				List<INominalBody> list = new List<INominalBody>();
				foreach( ISolidBody createdBody in this.createdBodies )
				{
					if( createdBody != null && !createdBody.IsDeleted && !this.modelerBodyToNominalBody.ContainsKey( createdBody ) )
					{
						// A body the cross-reference table already knows reuses its live
						// definition's evaluation, in that document's context, instead of getting
						// a second nominal body.
						INominalBodyDef existingNominalBodyDefFromModelerBody = NominalBodyToBodyCrossReferenceTable.Instance.GetExistingNominalBodyDefFromModelerBody( createdBody );
						INominalBody nominalBody;
						if( existingNominalBodyDefFromModelerBody != null && !existingNominalBodyDefFromModelerBody.IsDeleted )
						{
							nominalBody = existingNominalBodyDefFromModelerBody.GetEvaluation( DocManager.Instance.GetContext( existingNominalBodyDefFromModelerBody.Document ) );
						}
						else
						{
							nominalBody = this.TargetBody.CreateNewBody( this.part, createdBody, LabelOptions.None );
							this.appear.Apply( nominalBody );
						}
						list.Add( nominalBody );
						// This mapping is what the later loop, InitializeCore and
						// TrackedCreatedBodies look up, so each new nominal body must be recorded
						// here.
						this.modelerBodyToNominalBody.Add( createdBody, nominalBody );
					}
				}
				if( this.NominalBodyTracker != null )
				{
					this.NominalBodyTracker.PutItemToSurvivors<INominalBody>( this.TargetBody, list );
				}
			}
			base.StopCore( modeler );
			// This runs after the base stop; only created bodies that are still alive and mapped
			// are finished off.
			if( this.createdBodies.Count > 0 )
			{
				foreach( ISolidBody createdBody in this.createdBodies )
				{
					INominalBody nominalBody;
					if( createdBody != null && !createdBody.IsDeleted && this.modelerBodyToNominalBody.TryGetValue( createdBody, out nominalBody ) )
					{
						DeleteIfEmptyOrSetModified( nominalBody );
						this.TargetBody.OnFacesSeparated( Collections.CollectionHelper.Collection( nominalBody ), this.faceFragmentToOriginal );
					}
				}
			}
		}

		protected override void OnSeparateBodies()
		{
			List<INominalBody> list = new List<INominalBody>();
			foreach( INominalBody nominalBody in this.TrackedCreatedBodies )
			{
				// An empty result means the body is a single piece and it is left alone. Otherwise
				// each piece gets its own nominal body in the same part with the shared
				// appearance, and the original is collected for ReparentLabels.
				ICollection<ISolidBody> collection = nominalBody.Form.Body.SeparateDisjoint( false );
				if( collection.Count != 0 )
				{
					IPart parent = nominalBody.Parent;
					foreach( ISolidBody piece in collection )
					{
						INominalBody pieceBody = NominalBody.Create( parent, piece, LabelOptions.None );
						this.modelerBodyToNominalBody[piece] = pieceBody;
						this.appear.Apply( pieceBody );
					}
					list.Add( nominalBody );
				}
			}
			this.ReparentLabels( list );
			base.OnSeparateBodies();
		}

		private ICollection<INominalBody> TrackedCreatedBodies
		{
			get
			{
				// Only created bodies mapped to a nominal body that isn't deleted are listed, so
				// bodies that never got one are skipped.
				Collections.LazyList<INominalBody> l = new Collections.LazyList<INominalBody>( this.createdBodies.Count );
				foreach( ISolidBody createdBody in this.createdBodies )
				{
					INominalBody nominalBody;
					if( this.modelerBodyToNominalBody.TryGetValue( createdBody, out nominalBody ) && nominalBody != null && !nominalBody.IsDeleted )
					{
						l.Add( nominalBody );
					}
				}
				return l.List;
			}
		}

		public bool TrackCreateBody => true;

		public void OnCreateBody( IBody body )
		{
			ISolidBody foundBody = body as ISolidBody;
			// Non-solid bodies and bodies in the temporary partition are ignored.
			if( foundBody != null && DefaultModeler.Modeler.GetPartition( body ) != Partition.TemporaryBody )
			{
				this.createdBodies.Add( foundBody );
			}
		}
	}
}
