/*
 * Defines a beam from a path curve source and a section part reference, with orientation, anchor,
 * beam type, color, material, rigidity and y-direction settings, and turns them into a Beam
 * evaluation. Most property setters skip unchanged values and call Backup before writing. Document
 * lifecycle overrides forward each event to a process-wide tracker singleton, and the static state
 * properties report Empty until that tracker has been constructed. Update clones the beam once per
 * surviving curve when the path source is no longer valid and logs the clones as replacements.
 * Serialization writes the persisted fields by name and tags them with BeamDef_v1, which
 * SetObjectData reads back.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using OblaLio.Geometry;
using OblaLio.Serialization;
using DC = System.Drawing.Color;

namespace OblaLio
{
	[Serializable]
	public class BeamDef : LayeredDefinitionWithUpdate, IBeamDef, IDefinition, ICloneable, IHasLayerDef, IHasMasterColorDef, IHasVisibilityDef, IHasMaterialDef, ISerializable
	{
		#region Cloning and Other Constructors

		/// <summary>
		/// Stores only the path source; every other field keeps its declared initial value, such as
		/// the Centroid anchor and the Beam type.
		/// </summary>
		public BeamDef( IPartDef parent, IDerivedTrimmedCurveGeometry pathSource )
			: base( parent )
		{
			this.pathSource = pathSource;
		}

		#region Global Update State

		/// <summary>
		/// The flag is checked first because only the tracker's constructor sets it, so Empty is
		/// returned while no tracker exists.
		/// </summary>
		public static DefinitionGlobalUpdateState GlobalUpdateState
			=> !anyInSessionEver ? DefinitionGlobalUpdateState.Empty : GlobalUpdateStateTracker.Instance.UpdateState;

		public static bool AnyInSessionEver => anyInSessionEver;

		public static DefinitionGlobalUpdateStateKey GlobalUpdateStateKey
			=> !anyInSessionEver ? DefinitionGlobalUpdateStateKey.Empty : GlobalUpdateStateTracker.Instance.Key;

		private sealed class GlobalUpdateStateTracker : DefinitionGlobalUpdateStateTracker<IBeamDef>
		{
			/// <summary>
			/// This is the only place the flag becomes true; it is volatile so other threads see
			/// the change.
			/// </summary>
			private GlobalUpdateStateTracker() => anyInSessionEver = true;

			public static GlobalUpdateStateTracker Instance => Singleton<GlobalUpdateStateTracker>.Instance;
		}

		#endregion

		/// <summary>
		/// Copies every field, including the non-serialized yDirWasNotRestored flag, so a clone
		/// keeps its source's restore status.
		/// </summary>
		protected BeamDef( BeamDef other )
			: base( other )
		{
			pathSource = other.pathSource;
			sectionSource = other.sectionSource;
			reversed = other.reversed;
			orientation = other.orientation;
			anchor = other.anchor;
			anchorLocation = other.anchorLocation;
			color = other.color;
			materialId = other.materialId;
			rigid = other.rigid;
			beamType = other.beamType;
			yDirection = other.yDirection;
			yDirWasNotRestored = other.yDirWasNotRestored;
		}

		#region Overrides to Update Singleton DefinitionGlobalUpdateState

		protected internal override void Added( IDocument doc )
		{
			base.Added( doc );
			GlobalUpdateStateTracker.Instance.OnAdded( doc );
		}

		protected internal override void DeleteUnmanagedData()
		{
			// The document is read before the base call, so the tracker is given the document as
			// it was before deletion.
			var doc = Document;
			base.DeleteUnmanagedData();
			GlobalUpdateStateTracker.Instance.OnDeleteUnmanagedData( doc );
		}

		protected override void DocumentChanged( IDocument oldDoc, IDocument newDoc )
		{
			base.DocumentChanged( oldDoc, newDoc );
			GlobalUpdateStateTracker.Instance.OnDocumentChanged( oldDoc, newDoc );
		}

		protected internal override void WalkObjectIds( Action<ObjectId> action )
		{
			base.WalkObjectIds( action );
			// The section source and material ids are reported on top of the base ids; the path
			// source is not an ObjectId and is not walked.
			action( sectionSource );
			action( materialId );
		}

		protected internal override void AdjustObjectIds( Converter<ObjectId, ObjectId> convertOldIdToNewId )
		{
			base.AdjustObjectIds( convertOldIdToNewId );
			// The section source is remapped only while this flag is set, but the material id is
			// always remapped, and then the tracker is told the ids changed.
			if( ExternalizableSectionSource )
				sectionSource = convertOldIdToNewId( sectionSource );
			materialId = convertOldIdToNewId( materialId );
			GlobalUpdateStateTracker.Instance.OnIdChanged( Document );
		}

		protected override void IdChanged( ObjectId oldId, ObjectId newId )
		{
			base.IdChanged( oldId, newId );
			GlobalUpdateStateTracker.Instance.OnIdChanged( Document );
		}

		protected override void BackedUp()
		{
			base.BackedUp();
			// Any backup signalled by the base class is reported to the tracker as a modification
			// of the owning document.
			GlobalUpdateStateTracker.Instance.OnModified( Document );
		}

		#endregion

		#endregion

		public IBeam GetEvaluation( IEvalContext context )
		{
			return (IBeam)base.GetEvaluation( context );
		}

		#region Ownership

		public new IPartDef Parent
		{
			get { return (IPartDef)IDefinition.Parent; }
			set { IDefinition.Parent = value; }
		}

		#endregion

		#region Update

		/// <summary>
		/// Gates whether AdjustObjectIds remaps sectionSource.
		/// </summary>
		public static readonly Flag ExternalizableSectionSource = true;

		[NonSerialized]
		static volatile bool anyInSessionEver = false;
		/// <summary>
		/// Shared by all beams and taken from the same worker type that
		/// CreateDefinitionUpdateWorker instantiates, so the key and the worker match.
		/// </summary>
		static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

		public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
		{
			return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
		}

		public override DefinitionUpdateWorkerKey UpdateWorkerKey => definitionUpdateWorkerKey;

		public override bool Update()
		{
			// A failed base update stops here without checking the path.
			if( !base.Update() )
				return false;
			// If the path is invalid, each surviving curve gets its own clone. For example, two
			// survivors give two clones and one replacement log holding both ids. The method
			// returns false whether or not any survivor exists.
			if( !pathSource.IsValidOrGetSurvivors( Document, out ICollection<IDerivedTrimmedCurveGeometry> survivors ) )
			{
				var ids = new List<ObjectId>();
				var definitions = new List<Definition>();
				foreach( var pathSource in survivors )
				{
					var clone = (BeamDef)CloneAndAdd();
					// The loop variable hides the field; this assigns the clone's field directly,
					// without Backup.
					clone.pathSource = pathSource;
					ids.Add( clone.Id );
					definitions.Add( clone );
				}
				if( ids.Count > 0 )
					Document.LogReplacement( Id, ids, this, definitions );
				return false;
			}
			return true;
		}

		public sealed override IEvaluation CreateEvaluation( IEvalContext context )
		{
			return new Beam( context, this );
		}

		#endregion

		#region Copy

		public sealed override IDefinition Clone()
		{
			return new BeamDef( this );
		}

		#endregion

		#region Debug String


		/// <summary>
		/// The section definition is looked up only when the beam is live, not mid-update, and
		/// actually refers to a section.
		/// </summary>
		internal bool DebugIncludeSectionSourceDataInToString => !IsDeleted && !InDocumentUpdate && !sectionSource.IsEmpty;

		protected override StringFormat StringFormat
		{
			get
			{
				var format = base.StringFormat;
				// Lookup failures are written into the output as a statement instead of being
				// thrown. When the lookup was skipped or found nothing, the raw id is shown.
				try
				{
					var hasSectionSourceData = false;
					if( DebugIncludeSectionSourceDataInToString )
					{
						var sectionSourceData = Document.GetDefinition( sectionSource );
						if( sectionSourceData != null )
						{
							format.AddProperty( "sectionSource", sectionSourceData );
							hasSectionSourceData = true;
						}
					}

					if( !hasSectionSourceData )
						format.AddProperty( "sectionSource", sectionSource );
				}
				catch( Exception exn )
				{
					format.AddStatement( exn.Message );
				}
				return format;
			}
		}

		#endregion

		#region Material

		public ObjectId MaterialId
		{
			get { return materialId; }
			set
			{
				if( value == materialId )
					return;
				Backup();
				materialId = value;
			}
		}

		#endregion

		#region IEditableObject implementation

		public bool? IsLocked
		{
			// Both accessors of this and the next two properties throw the exception built by
			// Error.NotSupportedException.
			get => throw Error.NotSupportedException( this );
			set => throw Error.NotSupportedException( this );
		}

		public LineStyleId LineStyleId
		{
			get => throw Error.NotSupportedException( this );
			set => throw Error.NotSupportedException( this );
		}

		public LineWeight LineWeight
		{
			get => throw Error.NotSupportedException( this );
			set => throw Error.NotSupportedException( this );
		}

		public DC? MasterOverrideColor
		{
			get => color;
			set
			{
				// Null and Color.Empty both become null, so setting Empty on a beam with no
				// override is treated as no change and causes no backup.
				var notempty = value is null || value == DC.Empty ? null : value;
				if( notempty == color )
					return;
				Backup();
				color = notempty;
			}
		}

		public bool? OverrideVisibility
		{
			// The getter always returns null and the setter always throws.
			get => null;
			set => throw Error.NotSupportedException( this );
		}

		DC? color;
		ObjectId materialId;

		#endregion

		#region Deserialization

		protected internal BeamDef( IDeserializationProxy proxy )
			: base( proxy )
		{
		}

		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		public void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// yDirWasNotRestored is not written; SetType makes deserialization go through
			// BeamDef_v1.
			base.GetObjectData( info, context );
			info.AddValue( "pathSource", pathSource );
			info.AddValue( "sectionSource", sectionSource );
			info.AddValue( "reversed", reversed );
			info.AddValue( "orientation", orientation );
			info.AddValue( "anchor", anchor );
			info.AddValue( "anchorLocation", anchorLocation );
			info.AddValue( "color", color );
			info.AddValue( "materialId", materialId );
			info.AddValue( "rigid", rigid );
			info.AddValue( "beamType", beamType );
			info.AddValue( "yDirection", yDirection );
			DeserializationProxy.SetType( info, typeof( BeamDef_v1 ) );
		}

		internal void SetObjectData( BeamDef_v1 data )
		{
			pathSource = data.pathSource;
			sectionSource = data.sectionSource;
			reversed = data.reversed;
			orientation = data.orientation;
			anchor = data.anchor;
			anchorLocation = data.anchorLocation;
			color = data.color;
			materialId = data.materialId;
			rigid = data.rigid;
			beamType = data.beamType;
			yDirection = data.yDirection;
			// A missing y direction in the stored data marks the beam as not restored; otherwise
			// the flag keeps its current value.
			if( !yDirection.HasValue )
				yDirWasNotRestored = true;
			Beam.LogBeamFirstEncountered();
		}

		#endregion

		public IDerivedTrimmedCurveGeometry PathSource
		{
			get { return pathSource; }
			set
			{
				// Unlike the other setters, this one backs up even when the value is unchanged.
				Backup();
				pathSource = value;
			}
		}

		public ObjectId<IPartDef> SectionSource
		{
			get
			{
				return sectionSource.IsEmpty
					? ObjectId<IPartDef>.Empty
					: new ObjectId<IPartDef>( sectionSource );
			}
			set
			{
				// Only the raw id is kept, and the getter wraps it again, mapping an empty id to
				// ObjectId<IPartDef>.Empty.
				var newValue = value.Id;
				if( newValue == sectionSource )
					return;
				Backup();
				sectionSource = newValue;
			}
		}

		public SectionAnchor SectionAnchor
		{
			get { return anchor; }
			set
			{
				if( value == anchor )
					return;
				Backup();
				anchor = value;
			}
		}

		public BeamType BeamType
		{
			get { return beamType; }
			set
			{
				if( value == beamType )
					return;
				Backup();
				beamType = value;
			}
		}

		public ParamUV AnchorLocation
		{
			get { return anchorLocation; }
			set
			{
				if( value == anchorLocation )
					return;
				Backup();
				anchorLocation = value;
			}
		}

		public bool IsPathReversed
		{
			get { return reversed; }
			set
			{
				if( value == reversed )
					return;

				Backup();
				reversed = value;
			}
		}

		public double Orientation
		{
			get { return orientation; }
			set
			{
				// Values within 1E-8 of ±2π become 0, and values above 2π are reduced by whole
				// turns, so 7.0 becomes about 0.7168. The loop does not change values at or below
				// 2π. Angles that Accuracy.EqualAngles treats as equal skip the backup.
				if( Math.Abs( value - 2 * Math.PI ) < 1E-8 || Math.Abs( value + 2 * Math.PI ) < 1E-8 )
					value = 0;
				while( value > 2 * Math.PI )
					value -= 2 * Math.PI;
				if( Accuracy.EqualAngles( value, orientation ) )
					return;
				Backup();
				orientation = value;
			}
		}

		private ExtensibleEnum<SectionAnchor> anchor = SectionAnchor.Centroid;

		private ObjectId sectionSource;

		private IDerivedTrimmedCurveGeometry pathSource;

		private ExtensibleEnum<BeamType> beamType = BeamType.Beam;

		private ParamUV anchorLocation;

		private bool reversed;

		private double orientation;

		private bool rigid;

		/// <summary>
		/// Null means no stored y direction; after deserialization a null value also sets
		/// yDirWasNotRestored.
		/// </summary>
		Direction? yDirection;

		[NonSerialized]
		private bool yDirWasNotRestored;

		public Direction? YDir
		{
			get { return yDirection; }
			// Writes without Backup and leaves yDirWasNotRestored unchanged.
			set { yDirection = value; }
		}

		public bool YDirWasNotRestored => yDirWasNotRestored;

		/// <summary>
		/// Besides the copy constructor, only this method and SetObjectData set the flag; nothing
		/// here clears it.
		/// </summary>
		internal void SetYDirAsNotRestored()
		{
			YDir = null;
			yDirWasNotRestored = true;
		}

		public bool IsRigid
		{
			get { return rigid; }
			set
			{
				if( value == rigid )
					return;
				Backup();
				rigid = value;
			}
		}

		#region ILayeredObject implementation

		/// <summary>
		/// The explicit interface member forwards to the inherited LayerId.
		/// </summary>
		ObjectId IHasLayerDef.LayerId
		{
			get => LayerId;
			set => LayerId = value;
		}

		#endregion
	}
}
