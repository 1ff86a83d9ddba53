using System;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Collections;

namespace OblaLio.SheetMetal
{
	/// <summary>
	/// The definition of a sheet metal cross break.
	/// </summary>
	/// <remarks>
	/// A copy of this is returned from Part.DesignPartCapability.Breaks.
	/// </remarks>
	[Serializable]
	public class SheetMetalCrossBreakDef : SheetMetalMarkerBaseDef, ISheetMetalCrossBreakDef
	{
        /// <summary>
        /// Creates a new one as a result of being painted onto a part by the user.
        /// </summary>
        public SheetMetalCrossBreakDef(IPartDef parent, IMoniker<INominalFace> face, ParamUV paramUV, Point3D point3D, Direction dirU, Direction dirV, ICollection<ITrimmedCurve> creases)
			: base(parent, face, paramUV, point3D, dirU, dirV)
		{
			this.creases = creases;
		}

		/// <summary>
		/// Deep clone
		/// </summary>
		protected SheetMetalCrossBreakDef(SheetMetalCrossBreakDef other)
			: base(other)
		{
			// Copies the collection so the clone can replace or edit its creases without affecting
			// the source; the curve objects themselves are shared.
			creases = CollectionHelper.ToList(other.creases);
		}

		/// <summary>
		/// Gets a strongly typed evaluation.
		/// </summary>
		public ISheetMetalCrossBreak GetEvaluation(IEvalContext context)
		{
			return (ISheetMetalCrossBreak)base.GetEvaluation(context);
		}

		/// <summary>
		/// Creates a new evaluation for this cross break.
		/// </summary>
		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new SheetMetalCrossBreak(context, this);
		}

		/// <summary>
		/// Creates an exact copy of this definition.
		/// </summary>
		public sealed override IDefinition Clone()
		{
			return new SheetMetalCrossBreakDef(this);
		}

		#region Worker stuff
		private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
		#endregion Worker stuff

		/// <summary>
		/// Creates a new update worker for updating this cross break.
		/// </summary>
		/// <remarks>
		/// This class imports heavily from Modeler-native geometries.  In addition, it performs significant
		/// relative matching work to repair and update its geometries.  Both of these activities are
		/// potentially computationally expensive.  Therefore, update will run on a background thread.
		/// The results of the background process will be accepted in the foreground at follow-up update
		/// stages.
		/// </remarks>
		public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
		{
			return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
		}

		/// <summary>
		/// A key against which it is valid to reuse this worker
		/// </summary>
		/// <remarks>
		/// If this method ever returns a different constant value, the fragility of reusing the
		/// worker will have been exceeded.  Fundamentally, this represents whether it is safe to
		/// reuse the wroker from one instance of a definition for that of a different instance.
		/// If it is, the two definitions will be grouped during update.
		/// e,g, All workers constructed from instances of the subclass return a single constant T-key
		/// </remarks>
		public override DefinitionUpdateWorkerKey UpdateWorkerKey
		{
			get
			{
				return definitionUpdateWorkerKey;
			}
		}

		/// <summary>
		/// Updates the definition using reference matching.
		/// </summary>
		public override bool Update()
		{
			// The frame must be captured before base.Update moves the point and directions, since
			// the creases are carried along by the old-to-new transform.
			Frame oldFrame = new Frame(Point, DirectionU, DirectionV);

			//update the base stuff (point and directions)
			if (!base.Update())
			{
				return false;
			}

			Frame newFrame = new Frame(Point, DirectionU, DirectionV);
			// Two frames built by separate constructor calls are never the same reference, so this
			// test always passes; the identity check below is what skips unchanged frames.
			if (!ReferenceEquals(oldFrame, newFrame))
			{
				Matrix matrix = Matrix.CreateTransformFromFrameToFrame(oldFrame, newFrame);
				if (!matrix.IsIdentity)
				{
					List<ITrimmedCurve> newCreases = new List<ITrimmedCurve>();
					foreach (ITrimmedCurve crease in Creases)
					{
						// Each crease is rebuilt through the transform rather than edited in
						// place, keeping any shared curve objects unchanged.
						newCreases.Add(TrimmedCurve.Create(crease, matrix));
					}
					// Assigns the field directly, not through Creases, so no Backup is taken
					// during update.
					creases = newCreases;
				}
			}

			//get the modeler face
			IDocument doc = Document;
			IEvalContext context = DocManager.Instance.GetContext(doc);
			IFace face = ((IDesignFace)Face.Resolve(context)).ModelerFace;

			ITrimmedCurve updatedCrease1, updatedCrease2;
			// Update fails unless the creases can be read as exactly the two members this method
			// works with.
			if (!CollectionHelper.TryGetMembers(creases, out updatedCrease1, out updatedCrease2))
			{
				return false;
			}
			ILine line1 = ((IHasCurve)updatedCrease1).GetCurve<ILine>();
			ILine line2 = ((IHasCurve)updatedCrease2).GetCurve<ILine>();
			// Only straight creases are re-trimmed; any other curve type falls through and the
			// update fails.
			if (line1 != null && line2 != null)
			{
				List<ITrimmedCurve> trimmedCreases = new List<ITrimmedCurve>();
				ILoop outerLoop = null;
				// Only the first outer loop is used, so inner loops (holes) never cut the creases.
				foreach (ILoop loop in face.Loops)
				{
					if (loop.IsOuter)
					{
						outerLoop = loop;
						break;
					}
				}
				if (outerLoop == null)
					return false;

				// Both creases are trimmed from the marker point against the outer boundary, so
				// they span the face as it now is.
				ITrimmedCurve trimmedCrease1 = TrimHelper.TrimLineWithEdgeLoops(Point, line1, outerLoop.Edges);
				ITrimmedCurve trimmedCrease2 = TrimHelper.TrimLineWithEdgeLoops(Point, line2, outerLoop.Edges);
				// Creases are replaced only when both trims succeed; on failure the transformed
				// but untrimmed creases remain and false is returned.
				if (trimmedCrease1 != null && trimmedCrease2 != null)
				{
					trimmedCreases.Add(trimmedCrease1);
					trimmedCreases.Add(trimmedCrease2);
					creases = trimmedCreases;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Deserial
		/// </summary>
		protected internal SheetMetalCrossBreakDef(IDeserializationProxy proxy) : base(proxy) { }

		/// <summary>
		/// The standard serialization implementation
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// Stored as an array, and the proxy type is set so the data deserializes through
			// SheetMetalCrossBreakDef_v1.
			info.AddValue("creases", CollectionHelper.ToArray(creases));
			DeserializationProxy.SetType(info, typeof(SheetMetalCrossBreakDef_v1));
		}

		/// <summary>
		/// Replaces the internal content with content acquired from a deserializer.
		/// </summary>
		internal void SetObjectData(SheetMetalCrossBreakDef_v1 data)
		{
			creases = data.creases;
		}
		
		/// <summary>
		/// Gets or sets the creases of this.
		/// </summary>
		public ICollection<ITrimmedCurve> Creases
		{
			get
			{
				return creases;
			}
			set
			{
				// Backup is taken before assignment so the prior creases can be restored.
				Backup();
				creases = value;
			}
		}
		private ICollection<ITrimmedCurve> creases;
	}
}
