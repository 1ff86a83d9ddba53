using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Modeler;

namespace OblaLio
{
	/// <summary>
	/// Adds tracking of replaced bodies. When tracking stops, each new modeler body is swapped into
	/// the old body's nominal definition, and its edge and face labels are kept.
	/// </summary>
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
				foreach( KeyValuePair<ISolidBody, ISolidBody> current in this.replacedBodies )
				{
					ISolidBody key = current.Key;
					ISolidBody value = current.Value;
					if( value != null && !value.IsDeleted )
					{
						INominalBodyDef existingNominalBodyDefFromModelerBody = NominalBodyToBodyCrossReferenceTable.Instance.GetExistingNominalBodyDefFromModelerBody( key );
						if( existingNominalBodyDefFromModelerBody != null && !existingNominalBodyDefFromModelerBody.IsDeleted )
						{
							// The old template has to be captured before ReplaceContents, because
							// its edge and face lookups by Id are needed to relabel the new
							// contents.
							IRawFormTemplate rawFormTemplate = existingNominalBodyDefFromModelerBody.RawFormTemplate;
							new RawFormTemplate( value );
							INominalBodyDef nominalBodyDef = NominalBodyDef.Create( (IPartDef)existingNominalBodyDefFromModelerBody.Parent, value, LabelOptions.None );
							existingNominalBodyDefFromModelerBody.ReplaceContents( nominalBodyDef );
							foreach( INominalEdgeDef current2 in existingNominalBodyDefFromModelerBody.GetChildren<INominalEdgeDef>() )
							{
								existingNominalBodyDefFromModelerBody.RawFormTemplate.LabelEdge( rawFormTemplate.GetModelerEdge( current2.Id ), current2.Id );
							}
							foreach( INominalFaceDef current3 in existingNominalBodyDefFromModelerBody.GetChildren<INominalFaceDef>() )
							{
								existingNominalBodyDefFromModelerBody.RawFormTemplate.LabelFace( rawFormTemplate.GetModelerFace( current3.Id ), current3.Id );
							}
							// Throws KeyNotFoundException if the old body was never mapped. The
							// map is moved over to the new body before base.StopCore reads it.
							this.modelerBodyToNominalBody[value] = this.modelerBodyToNominalBody[key];
							this.modelerBodyToNominalBody.Remove( key );
							// The temporary definition only carried the new contents. After the
							// swap it is deleted.
							nominalBodyDef.Delete();
						}
					}
				}
			}
			base.StopCore( modeler );
		}

		public bool TryGetNewSolidBody( ISolidBody oldBody, out ISolidBody newBody )
		{
			return this.replacedBodies.TryGetValue( oldBody, out newBody );
		}

		public bool TrackReplaceBody => true;

		/// <summary>
		/// Only solid-to-solid replacements with neither body in the temporary partition are
		/// recorded. Replacing the same old body a second time throws.
		/// </summary>
		public void OnReplaceBody( IBody oldBody, IBody newBody )
		{
			ISolidBody key = oldBody as ISolidBody;
			ISolidBody value = newBody as ISolidBody;
			if( key != null && DefaultModeler.Modeler.GetPartition( oldBody ) != Partition.TemporaryBody && value != null && DefaultModeler.Modeler.GetPartition( newBody ) != Partition.TemporaryBody )
			{
				this.replacedBodies.Add( key, value );
			}
		}
	}
}
