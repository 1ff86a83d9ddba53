/*
 * Models a datum point: a stored 3D point that can be pinned to other evaluations, which are
 * referenced by monikers. Serialization writes the base data and this class's four fields, then
 * tags the stream with the DatumPointDef_v1 proxy type, whose data is later restored through
 * SetObjectData. Transform, Scale and the Pinned setter call Backup before changing state, and
 * skip it when the change would do nothing. While pinned, Update resolves every reference and
 * recomputes the point only when the references' update states differ from the cached list. It
 * unpins when a reference cannot be resolved or no point can be computed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio {
    [Serializable]
    public class DatumPointDef : LayeredDefinitionWithUpdate, ISerializable, IHasDefinitionId, IDatumPointDef, IHasLayerDef, IDefinition, ICloneable, IHasVisibilityDef, ITransformable, IScalable {
      Geometry.Point3D point;
      IMoniker<IEvaluation>[] pinReferenceMonikers;
      bool pinned;
      IPinReferenceInfo pinReferenceInfo; // may be null

      /// <summary>
      /// Update states of the references from the last recompute. The cache is not serialized and
      /// is reset to null on clone, so the first pinned Update after a load or a clone always
      /// recomputes the point.
      /// </summary>
      [NonSerialized]
      private IList<IUpdateState> pinReferenceUpdateStates;
      
      /// <summary>
      /// Lock, line style and line weight are not stored for this definition: reads return null or
      /// None and writes are ignored.
      /// </summary>
      bool? IHasLayerDef.IsLocked {
        get { return null; }
        set { }
      }

     LineStyleId IHasLayerDef.LineStyleId {
        get { return null; }
        set { }
      }

      LineWeight IHasLayerDef.LineWeight {
        get { return LineWeight.None; }
        set { }
      }

      protected internal DatumPointDef(IDeserializationProxy proxy)
        : base(proxy) { }

      public void GetObjectData(SerializationInfo info, StreamingContext context) {
        base.GetObjectData(info, context);
        info.AddValue("point", this.point);
        info.AddValue("pinReferenceMonikers", this.pinReferenceMonikers);
        info.AddValue("pinned", this.pinned);
        info.AddValue("pinReferenceInfo", this.pinReferenceInfo);
        // Routes deserialization through the DatumPointDef_v1 proxy, which passes the saved fields
        // back through SetObjectData.
        DeserializationProxy.SetType(info, typeof(DatumPointDef_v1));
      }

      internal void SetObjectData(DatumPointDef_v1 data) {
        this.point = data.point;
        this.pinReferenceMonikers = data.pinReferenceMonikers;
        this.pinned = data.pinned;
        this.pinReferenceInfo = data.pinReferenceInfo;
      }

      public Action RemapContents(DefinitionIdMapping mapping) {
        return base.RemapContents(mapping);
      }

      protected IDatumPointDef IDatumPointDef
      {
        get { return this; }
      }

      public DatumPointDef(IDefinition parent, Point3D point)
        : base(parent) {
        Argument.IsNotNull("point", point);

        this.point = point;
        // Starts with no references, and pinned keeps its default of false.
        this.pinReferenceMonikers = EmptyArray<IMoniker<IEvaluation>>.Default;
      }

      public DatumPointDef(IDefinition parent, Point3D point, ICollection<IMoniker<IEvaluation>> pinReferences, IPinReferenceInfo pinReferenceInfo)
        : base(parent) {
        Argument.IsNotNull("point", point);
        Argument.IsNotNull("pinReferences", pinReferences);

        this.point = point;
        // The references are copied into a new array, so later changes to the caller's collection
        // do not reach this definition; pinned stays false until it is set through
        // IDatumPointDef.Pinned.
        this.pinReferenceMonikers = pinReferences.ToArray();
        this.pinReferenceInfo = pinReferenceInfo;
      }

      protected DatumPointDef(DatumPointDef other)
        : base(other) {
        Argument.IsNotNull("other", other);

        this.point = other.point;
        this.pinReferenceMonikers = ArrayHelper.Copy(other.pinReferenceMonikers);
        this.pinned = other.pinned;
        // The pin reference info object is shared with the source, not copied.
        this.pinReferenceInfo = other.pinReferenceInfo;
        this.pinReferenceUpdateStates = null;
      }

      public sealed override IDefinition Clone() {
        return new DatumPointDef(this);
      }

      public sealed override IEvaluation CreateEvaluation(IEvalContext context) {
        return new DatumPoint(context, this);
      }

      IDatumPoint IDatumPointDef.GetEvaluation(IEvalContext context) {
        return (IDatumPoint)IDefinition.GetEvaluation(context);
      }


      Point3D IDatumPointDef.Point {
        get { return this.point; }
      }

      ICollection<IMoniker<IEvaluation>> IDatumPointDef.PinReferences {
        // Callers get a read-only wrapper, so they cannot replace the stored monikers.
        get { return Array.AsReadOnly(this.pinReferenceMonikers); }
      }

      bool IDatumPointDef.Pinned {
        get { return this.pinned; }
        set {
          // Setting the current value again returns early, so no Backup is recorded.
          if (value == this.pinned) { return; }
          this.Backup();
          this.pinned = value;
        }
      }

      IPinReferenceInfo IDatumPointDef.PinReferenceInfo {
        get { return this.pinReferenceInfo; }
      }

      void ITransformable.Transform(Matrix trans) {
        // Identity transforms return before Backup, so they leave no undo state.
        if (trans.IsIdentity) { return; }
        this.Backup();
        this.point = trans * this.point;
      }

      public void Scale(NonUniformScale scale) {
        if (scale.IsIdentity) { return; }
        this.Backup();
        this.point = scale * this.point;
      }

      private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
      public override DefinitionUpdateWorker CreateDefinitionUpdateWorker() {
        return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
      }

      public override DefinitionUpdateWorkerKey UpdateWorkerKey {
        get { return definitionUpdateWorkerKey; }
      }

      public override bool Update() {
        if (this.pinned) {
          IDocument doc = this.Document;
          IEvalContext context = DocManager.Instance.GetContext(doc);
          bool brokenLink = false;

          List<IEvaluation> pinReferenceEvals = new List<IEvaluation>();
          foreach (IMoniker<IEvaluation> moniker in this.pinReferenceMonikers) {
            IEvaluation eval = moniker.Resolve(context);
            // One unresolved moniker stops the loop. The definition then drops all of its
            // references, unpins and still reports success.
            if (eval == null) {
              brokenLink = true;
              break;
            }
            pinReferenceEvals.Add(eval);
          }
          if (brokenLink) {
            this.Backup();
            this.pinReferenceMonikers = EmptyArray<IMoniker<IEvaluation>>.Default;
            this.pinned = false;
            return true;
          }

          var states = GetPinReferenceUpdateStates(pinReferenceEvals);
          // With two references whose update states match the cached pair element by element, the
          // point is not recomputed.
          if (this.pinReferenceUpdateStates == null
            || !ListHelper.Equals(states, this.pinReferenceUpdateStates, null)) {
            this.pinReferenceUpdateStates = states;

            Point3D? p;
            // A custom pin reference info receives the current point as an input; without one, the
            // point is derived from the references alone.
            if (this.pinReferenceInfo != null) {
              p = this.pinReferenceInfo.CalculatePoint(pinReferenceEvals, this.point);
            }
            else {
              p = DatumPoint.GetPointFromReferences(pinReferenceEvals);
            }

            if (p != null) {
              // Backup is taken only when the computed point actually differs from the stored one.
              if (p.Value != this.point) {
                this.Backup();
                this.point = p.Value;
              }
            }
            else {
              // A null result unpins the point but keeps its references and the cached states.
              this.Backup();
              this.pinned = false;
            }
          }
        }
        // Every path, including the unpinned one, returns true.
        return true;
      }

      /// <summary>
      /// Provide the update states the client will use to determine update state.
      /// </summary>
      private static List<IUpdateState> GetPinReferenceUpdateStates(ICollection<IEvaluation> evals) {
        // Produces one state per evaluation, in the same order as the monikers, so the cached list
        // is compared position by position.
        return evals.Select(eval => eval.UpdateState).ToList();
      }

      /// <summary>
      /// The explicit interface member forwards to the LayerId property inherited from the base.
      /// </summary>
      ObjectId IHasLayerDef.LayerId
      {
        get
        {
          return this.LayerId;
        }
        set
        {
          this.LayerId = value;
        }
      }
    }
}
