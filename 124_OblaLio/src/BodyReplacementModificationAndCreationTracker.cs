/*
 * Adds replacement tracking on top of creation tracking. OnReplaceBody records old-to-new solid
 * body pairs when neither body is temporary, and TryGetNewSolidBody looks a pair up. Before the
 * base stop runs, StopCore moves each live new body into the nominal body definition that the
 * cross-reference table holds for the old body. It builds a definition on the new body, replaces
 * the existing contents with it, relabels the existing edge and face ids through the old raw form
 * template, and rekeys the modeler-to-nominal map from the old body to the new one.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Modeler;

namespace OblaLio
{
	public class BodyReplacementModificationAndCreationTracker : BodyModificationAndCreationTracker, IReplaceBodyTracker
	{
		public BodyReplacementModificationAndCreationTracker( INominalBody targetBody, INominalBodyTracker nomBodyTracker, params INominalBody[] toolBodies )
			: this( false, targetBody, toolBodies, nomBodyTracker )
		{
		}

		public BodyReplacementModificationAndCreationTracker( INominalBody targetBody, params INominalBody[] toolBodies )
			: this( false, targetBody, toolBodies, null )
		{
		}

		public BodyReplacementModificationAndCreationTracker( INominalBody targetBody, ICollection<INominalBody> toolBodies )
			: this( false, targetBody, toolBodies, null )
		{
		}

		/// <summary>
		/// Keyed by the old body; Add throws ArgumentException if the same old body is reported
		/// twice in one run.
		/// </summary>
		readonly Dictionary<ISolidBody, ISolidBody> replacedBodies = new Dictionary<ISolidBody, ISolidBody>();
		public BodyReplacementModificationAndCreationTracker( bool allowDisjoint, INominalBody targetBody, ICollection<INominalBody> toolBodies, INominalBodyTracker nominalBodyTracker = null )
			: base( allowDisjoint, targetBody, toolBodies, nominalBodyTracker )
		{
		}

		protected override void InitializeCore()
		{
			this.replacedBodies.Clear();
			base.InitializeCore();
		}

		protected override void StopCore( IModeler modeler )
		{
			if( this.replacedBodies.Count > 0 )
			{
				foreach( KeyValuePair<ISolidBody, ISolidBody> replacement in this.replacedBodies )
				{
					ISolidBody oldBody = replacement.Key;
					ISolidBody newBody = replacement.Value;
					if( newBody != null && !newBody.IsDeleted )
					{
						INominalBodyDef existingNominalBodyDefFromModelerBody = NominalBodyToBodyCrossReferenceTable.Instance.GetExistingNominalBodyDefFromModelerBody( oldBody );
						if( existingNominalBodyDefFromModelerBody != null && !existingNominalBodyDefFromModelerBody.IsDeleted )
						{
							// The old template is captured before ReplaceContents, because it
							// still knows which modeler edge or face carries each id.
							IRawFormTemplate rawFormTemplate = existingNominalBodyDefFromModelerBody.RawFormTemplate;
							new RawFormTemplate( newBody );
							INominalBodyDef nominalBodyDef = NominalBodyDef.Create( (IPartDef)existingNominalBodyDefFromModelerBody.Parent, newBody, LabelOptions.None );
							existingNominalBodyDefFromModelerBody.ReplaceContents( nominalBodyDef );
							// For each existing id, the entity the old template holds for it is
							// labelled with the same id on the template in place after
							// replacement, so the ids carry over.
							foreach( INominalEdgeDef edgeDef in existingNominalBodyDefFromModelerBody.GetChildren<INominalEdgeDef>() )
							{
								existingNominalBodyDefFromModelerBody.RawFormTemplate.LabelEdge( rawFormTemplate.GetModelerEdge( edgeDef.Id ), edgeDef.Id );
							}
							foreach( INominalFaceDef faceDef in existingNominalBodyDefFromModelerBody.GetChildren<INominalFaceDef>() )
							{
								existingNominalBodyDefFromModelerBody.RawFormTemplate.LabelFace( rawFormTemplate.GetModelerFace( faceDef.Id ), faceDef.Id );
							}
							// The old body must already be in the map, or the indexer throws
							// KeyNotFoundException; afterwards the same nominal body is reached
							// through the new body.
							this.modelerBodyToNominalBody[newBody] = this.modelerBodyToNominalBody[oldBody];
							this.modelerBodyToNominalBody.Remove( oldBody );
							// The helper definition is deleted once ReplaceContents has taken what
							// it needs from it.
							nominalBodyDef.Delete();
						}
					}
				}
			}
			// The base stop runs after rekeying, so a new body that was also recorded as created
			// is already mapped and gets no second nominal body.
			base.StopCore( modeler );
		}

		public bool TryGetNewSolidBody( ISolidBody oldBody, out ISolidBody newBody )
		{
			return this.replacedBodies.TryGetValue( oldBody, out newBody );
		}

		public bool TrackReplaceBody => true;

		public void OnReplaceBody( IBody oldBody, IBody newBody )
		{
			ISolidBody oldSolidBody = oldBody as ISolidBody;
			ISolidBody newSolidBody = newBody as ISolidBody;
			// The pair is recorded only when both bodies are solid and neither is in the temporary
			// partition.
			if( oldSolidBody != null && DefaultModeler.Modeler.GetPartition( oldBody ) != Partition.TemporaryBody && newSolidBody != null && DefaultModeler.Modeler.GetPartition( newBody ) != Partition.TemporaryBody )
			{
				this.replacedBodies.Add( oldSolidBody, newSolidBody );
			}
		}
	}
}
