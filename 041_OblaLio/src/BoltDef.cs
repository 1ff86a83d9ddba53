/*
 * Holds a bolt's definition: the faces it sits on (as monikers), head and tail points, head and
 * tail edge loops, a blind flag, a source id, a name and an optional colour override. Every value
 * setter returns early when the new value counts as equal and otherwise calls Backup() before it
 * writes the field. Update resolves the location monikers in the document's evaluation context and
 * compares the masters' update states with those recorded by the previous Update. If they match,
 * only the head and tail points are recomputed from the stored edge loops; if not, the whole hole
 * description is rebuilt through BoltHelper.GetHoleInfo. GetObjectData writes the fields under
 * named keys and tags the data as BoltDef_v1, which SetObjectData copies back in.
 */
namespace OblaLio {
	using OblaLio.Geometry;

	using OblaLio.Serialization;
	using System;

	using System.Runtime.Serialization;

	using System.Collections.Generic;

	using System.Linq;




	using OblaLio.Collections;

	/// <summary>
	/// Bolt Definition
	/// </summary>
	[Serializable]
	public class BoltDef : LayeredDefinitionWithUpdate, IHasLayerDef, IDefinition, ICloneable, IHasMasterColorDef, IHasVisibilityDef, ISerializable, IBoltDef {

		#region Public API

		///<inheritdoc/>
		public bool? IsLocked {
			get {
				throw Error.NotSupportedException(this);
			}
			set {
				throw Error.NotSupportedException(this);
			}
		}
		///<inheritdoc/>
		public LineStyleId LineStyleId {
			get {
				throw Error.NotSupportedException(this);
			}
			set {
				throw Error.NotSupportedException(this);
			}
		}
		///<inheritdoc/>
		public LineWeight LineWeight {
			get {
				throw Error.NotSupportedException(this);
			}
			set {
				throw Error.NotSupportedException(this);
			}
		}
		///<inheritdoc/>
		public System.Drawing.Color? MasterOverrideColor {
			get { return this.color; }
			set {
				// Color.Empty is stored as null, so both mean "no override"; setting Empty while
				// color is already null returns early and skips Backup.
				var v = value == System.Drawing.Color.Empty ? null : value;
				if (this.color == v) {
					return;
				}
				Backup();
				this.color = v;
			}
		}
		///<inheritdoc/>
		public System.Boolean? OverrideVisibility {
			// The getter always reports no visibility override, while assigning one throws.
			get { return null; }
			set {
				throw Error.NotSupportedException(this);
			}
		}
		private System.Drawing.Color? color;

		#endregion



		#region Public API (hidden in document editor)
		/// <inheritdoc/>
		protected internal BoltDef(OblaLio.Serialization.IDeserializationProxy proxy)
			: base(proxy) {
		}
		///<inheritdoc/>
		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
			info.AddValue("name", this.name);
			info.AddValue("boltSource", this.boltSource);
			info.AddValue("head", this.head);
			info.AddValue("tail", this.tail);
			// The edge loops and locations may be deferred LINQ queries, so ToArray stores the
			// monikers themselves rather than the query.
			info.AddValue("headEdgeLoop", this.headEdgeLoop.ToArray());
			info.AddValue("tailEdgeLoop", this.tailEdgeLoop.ToArray());
			info.AddValue("isBlind", this.isBlind);
			info.AddValue("locations", this.locations.ToArray());
			// Tagging the type routes deserialization through BoltDef_v1, whose fields
			// SetObjectData later reads.
			DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.BoltDef_v1));
		}
		/// <summary>
		/// Fields are assigned directly, bypassing the setters, so no equality check or Backup runs
		/// while loading.
		/// </summary>
		internal void SetObjectData(OblaLio.Serialization.BoltDef_v1 data) {
			this.name = data.name;
			this.boltSource = data.boltSource;
			this.head = data.head;
			this.tail = data.tail;
			this.headEdgeLoop = data.headEdgeLoop;
			this.tailEdgeLoop = data.tailEdgeLoop;
			this.isBlind = data.isBlind;
			this.locations = data.locations;
		}


		#endregion



		#region Members

		/// <summary>
		/// Holds the update states of the master faces as recorded at the last Update, which
		/// compares them with the current states; a new instance, a copy included, starts with an
		/// empty list.
		/// </summary>
		System.Collections.Generic.List<ObjectId> _faceUpdateStates
			= new System.Collections.Generic.List<ObjectId>();

		#endregion // Members



		public BoltDef(IDefinition parent, IEnumerable<IEvaluation> faces, Point3D head, Point3D tail, IEnumerable<ISegment> headEdgeLoop, IEnumerable<ISegment> tailEdgeLoop, bool isBlind, ObjectId boltSource, string name) : base(parent) {
			this.name = name;
			// Select is deferred, so locations holds a query over faces that is re-run each time
			// it is enumerated.
			this.locations = faces.Select(f => f.Moniker);
			this.boltSource = boltSource;
			this.head = head;
			this.tail = tail;
			// Edge monikers are converted to IEvaluation-typed monikers, the same element type
			// that locations and the edge-loop properties use.
			this.headEdgeLoop = headEdgeLoop.Select(e => e.Moniker.ConvertToTypedMoniker<IEvaluation>());
			this.tailEdgeLoop = tailEdgeLoop.Select(e => e.Moniker.ConvertToTypedMoniker<IEvaluation>());
			this.isBlind = isBlind;
		}

		/// <inheritdoc/>
		public BoltDef(LayeredDefinitionWithUpdate other)
			: base(other) {
		}
		/// <inheritdoc/>
		public BoltDef(IDefinition parent, ObjectId layerId) : base(parent, layerId) { }
		/// <inheritdoc/>
		public BoltDef(IDefinition parent,
		              ObjectId layerId,
		              ObjectId defObjectId)
			: base(parent, layerId, defObjectId) { }

		/// <summary>
		/// The sequences are copied by reference, so the clone shares them with the source;
		/// _faceUpdateStates is not copied.
		/// </summary>
		protected BoltDef(BoltDef other)
			:base(other) {
			this.name = other.name;
			this.locations = other.locations;
			this.boltSource = other.boltSource;
			this.head = other.head;
			this.tail = other.tail;
			this.headEdgeLoop = other.headEdgeLoop;
			this.tailEdgeLoop = other.tailEdgeLoop;
			this.isBlind = other.isBlind;
			this.color = other.color;
		}

		#region Protected and Internal
		private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey;
		/// <summary>
		/// The worker key matches the worker created by CreateDefinitionUpdateWorker, both using
		/// the no-post-update default.
		/// </summary>
		static BoltDef() {
			definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
		}

		/// <inheritdoc/>
		public override DefinitionUpdateWorkerKey UpdateWorkerKey
		{
			get { return definitionUpdateWorkerKey; }
		}
		public override bool Update() {
			if (!base.Update()) {
				return false;
			}
			// With no evaluation context nothing can be resolved, so the update reports success
			// and leaves the stored geometry unchanged.
			var evalContext = DocManager.Instance.GetContext(Document);
			if (evalContext == null) {
				return true;
			}

			// Monikers that don't resolve to an INominalFace are dropped, and if none remain the
			// update fails.
			var faces = Locations.Select(m => m.Resolve(evalContext)).OfType<INominalFace>();
			if (!faces.Any()) {
				return false;
			}
			// The previous states are copied before the field is overwritten, so the comparison
			// below still sees the old values.
			var prevFaceUpdates = _faceUpdateStates.ToList();
			var updateStates = Occurrence.GetMasters(faces).Select(f => f.Definition.UpdateState).ToList();
			_faceUpdateStates = updateStates;
			var areValidBoltHoles = BoltHelper.AreValidBoltHoles(faces);
			// Equal state lists mean the faces' masters are unchanged, so only the points are
			// refreshed from the existing edge loops; otherwise the hole information is rebuilt.
			if (ListHelper.Equals(prevFaceUpdates, updateStates, null)) {
				if (!areValidBoltHoles) {
					this.Head = Point3D.UnDefined;
					this.Tail = Point3D.UnDefined;
					return true;
				}
				// The first loop entry that resolves to an edge is used, together with its first
				// adjacent face that belongs to the bolt; if no edge resolves, the point becomes
				// undefined.
				var headEdge = this.HeadEdgeLoop?.Select(m => m.Resolve(evalContext)).OfType<INominalEdge>().FirstOrDefault();
				var headFace = headEdge?.Faces.FirstOrDefault(f => faces.Contains(f));
				
				// This local shadows the Head property, which is why the assignments below go
				// through this.Head.
				var Head = headEdge == null ? null : BoltHelper.GetBoltPointFromEdge(headEdge, headFace);

				var tailEdge = this.TailEdgeLoop?.Select(m => m.Resolve(evalContext)).OfType<INominalEdge>().FirstOrDefault();
				var tailFace = tailEdge?.Faces.FirstOrDefault(f => faces.Contains(f));

				var Tail = tailEdge == null ? null : BoltHelper.GetBoltPointFromEdge(tailEdge, tailFace);

				this.Head = Head ?? Point3D.UnDefined;
				this.Tail = Tail ?? Point3D.UnDefined;
				return true;
			}
			// Unresolvable monikers drop out of Locations; because the setter compares as sets, a
			// change of order alone causes no Backup.
			Locations = faces.Select(f => f.Moniker.ConvertToTypedMoniker<IEvaluation>()).ToList();
			var holeInfo = BoltHelper.GetHoleInfo(faces.ToArray());
			if (holeInfo == null) {
				// No local Head exists in this branch, so this assigns the property and its Backup
				// logic applies.
				Head = Point3D.UnDefined;
				Tail = Point3D.UnDefined;
				return true;
			}
			this.IsBlind = holeInfo?.IsBlind ?? false;
			this.HeadEdgeLoop = holeInfo?.HeadEdgeLoop.Select(e => e.Moniker.ConvertToTypedMoniker<IEvaluation>());
			this.TailEdgeLoop = holeInfo?.TailEdgeLoop.Select(e => e.Moniker.ConvertToTypedMoniker<IEvaluation>());
			// The edge loops and blind flag are kept even when the holes are not valid bolt holes;
			// only the points are cleared.
			if (!areValidBoltHoles) {
				this.Head = Point3D.UnDefined;
				this.Tail = Point3D.UnDefined;
			} else {
				this.Head = holeInfo?.HeadPoint ?? Point3D.UnDefined;
				this.Tail = holeInfo?.TailPoint ?? Point3D.UnDefined;
			}
			return true;
		}

		/// <inheritdoc/>
		public override IDefinition Clone() {
			return new BoltDef(this);
		}

		/// <inheritdoc/>
		public override OblaLio.DefinitionUpdateWorker CreateDefinitionUpdateWorker() {
			return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
		}
		/// <inheritdoc/>
		public override IEvaluation CreateEvaluation(IEvalContext context) {
			return new Bolt(context, this);
		}
		/// <summary>
		/// Hides the base method and casts the cached evaluation, so the cast throws if it is not
		/// an IBolt.
		/// </summary>
		public new IBolt GetEvaluation(IEvalContext context) {
			return (IBolt) base.GetEvaluation(context);
		}

		#endregion // Protected and Internal
		/// <inheritdoc/>
		public IPartDef Parent
		{
			// The parent is exposed as an IPartDef, and the getter's cast throws if the stored
			// parent is of another type.
			get { return (IPartDef)IDefinition.Parent; }
			set
			{
				IDefinition.Parent = value;
			}
		}
		string name;
		///<summary>Gets or sets the name.</summary>
		public string Name {
			get { return name; }
			set {
				if (this.name == value) {
					return;
				}
				Backup();
				this.name = value;
			}
		}
		ObjectId boltSource;
		///<summary>Gets or sets the BoltSourceId.</summary>
		public ObjectId BoltSource {
			get { return boltSource; }
			set {
				if (this.boltSource == value) {
					return;
				}
				Backup();
				this.boltSource = value;
			}
		}
		Point3D head;
		///<summary>Gets or sets the start (or head) point of the bolt.</summary>
		public Point3D Head {
			get { return head; }
			set {
				// Two unset points count as equal whatever coordinates they hold, and a set point
				// never equals an unset one; assigning UnDefined to an unset head returns without
				// Backup.
				if ((!this.head.IsSet && !value.IsSet) ||
					(this.head.IsSet && value.IsSet && this.head == value)) {
					return;
				}
				Backup();
				this.head = value;
			}
		}

		Point3D tail;
		///<summary>Gets or sets the tail point of the bolt.</summary>
		public Point3D Tail {
			get { return tail; }
			set {
				if ((!this.tail.IsSet && !value.IsSet) ||
					(this.tail.IsSet && value.IsSet && this.tail == value)) {
					return;
				}
				Backup();
				this.tail = value;
			}
		}

		IEnumerable<IMoniker<IEvaluation>> headEdgeLoop;
		///<summary>Gets or sets the edge loop of the head of the bolt.</summary>
		public IEnumerable<IMoniker<IEvaluation>> HeadEdgeLoop {
			get { return headEdgeLoop; }
			set {
				// Both sides are turned into hash sets, so order and duplicates are ignored:
				// replacing [a, b] with [b, a, a] is no change and keeps the old sequence.
				if (CollectionHelper.Equals(headEdgeLoop?.ToHashSet(), value?.ToHashSet())) {
					return;
				}
				Backup();
				this.headEdgeLoop = value;
			}
		}
		IEnumerable<IMoniker<IEvaluation>> tailEdgeLoop;
		///<summary>Gets or sets the edge loop of the tail of the bolt.</summary>
		public IEnumerable<IMoniker<IEvaluation>> TailEdgeLoop {
			get { return tailEdgeLoop; }
			set {
				if (CollectionHelper.Equals(tailEdgeLoop?.ToHashSet(), value?.ToHashSet())) {
					return;
				}
				Backup();
				this.tailEdgeLoop = value;
			}
		}

		bool isBlind;
		///<summary>Gets or sets whether the bolt hole is blind.</summary>
		public bool IsBlind {
			get { return isBlind; }
			set {
				if (this.isBlind == value) {
					return;
				}
				Backup();
				this.isBlind = value;
			}
		}
		IEnumerable<IMoniker<IEvaluation>> locations;
		///<summary>Gets or sets the faces the bolt is located on.</summary>
		public IEnumerable<IMoniker<IEvaluation>> Locations {
			get { return locations; }
			set {
				if (CollectionHelper.Equals(locations?.ToHashSet(), value?.ToHashSet())) {
					return;
				}
				Backup();
				this.locations = value;
			}
		}

		#region Master Layer
		/// <summary>
		/// The explicit interface member forwards to the inherited LayerId in both directions.
		/// </summary>
		ObjectId IHasLayerDef.LayerId
		{
			get { return LayerId; }
			set { LayerId = value; }
		}

		#endregion Master Layer

	}
}
