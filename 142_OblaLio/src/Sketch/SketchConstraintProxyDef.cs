/*
 * Defines a sketch constraint as a constraint type plus a list of selections, each pairing a
 * datum-relative moniker with an optional pick point. The constructor maps pick points into the
 * parent datum's plane frame. CreateEvaluation builds a SketchConstraintProxy and, when no DCM
 * helper exists yet, creates a DCMConstraintProxy and links the two through DCMDataManagerBase.
 * AddToSolver and RemoveFromSolver push the constraint into the solver or pull it out through the
 * helper, and Update checks that every selection and its active curve proxy can still be resolved.
 * Persistence runs through a SketchConstraintProxyDef_v1 record.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.Serialization;
using System.Runtime.Serialization;

namespace OblaLio.Sketch
{
    [Serializable]
    public class SketchConstraintProxyDef
      : GenericDCMProxyDef, ISketchConstraintProxyDef
    {
        #region Fields

        private ExtensibleEnum<ConstraintType> constraintType;
        /// <summary>
        /// Each pair holds the selected evaluation's moniker and its pick point in the parent
        /// frame, or null when nothing was picked.
        /// </summary>
        private System.Collections.Generic.IList<Pair<IMoniker<IEvaluation>, Point3D?>> selectionObjects;

        #endregion

        public SketchConstraintProxyDef(IDatumDef parent, IDatum? possibleDatumOcc,
            IList<SketchSelection> inputSelections, ConstraintType inputConstraintType)
        : base(parent)
        {
          this.selectionObjects = new List<Pair<IMoniker<IEvaluation>, Point3D?>>();
          // When the selection comes from another datum occurrence, points are carried from that
          // occurrence's plane frame into the parent's frame; with no occurrence the identity
          // matrix leaves them unchanged.
          var possibleDatumMatrix = possibleDatumOcc is not null
              ? Matrix.CreateTransformFromFrameToFrame(possibleDatumOcc.Plane.Frame,
                  parent.Plane.Frame)
              : Matrix.Identity;

          foreach (var sketchSelection in inputSelections)
          {
            var moniker = DCMSketchCurveProxyHelper.GetDatumRelativeMoniker(sketchSelection.Evaluation, possibleDatumOcc);
            Point3D? offset = null;

            if (sketchSelection.SelectionPoint.HasValue)
            {
                // Only the point is transformed; the moniker is already made relative to the datum
                // occurrence by GetDatumRelativeMoniker.
                offset = possibleDatumMatrix * sketchSelection.SelectionPoint.Value;
            }

            this.selectionObjects.Add(new Pair<IMoniker<IEvaluation>, Point3D?>(moniker, offset));
          }
          this.constraintType = (ExtensibleEnum<ConstraintType>)inputConstraintType;
        }

        /// <summary>
        /// The clone shares the source's selection list object rather than getting a copy of it.
        /// </summary>
        protected SketchConstraintProxyDef(SketchConstraintProxyDef other)
          : base(other)
        {
          this.selectionObjects = other.selectionObjects;
          this.constraintType = other.constraintType;
        }

        #region Cloning

        public override IDefinition Clone()
        {
          return new SketchConstraintProxyDef(this);
        }

        #endregion

        #region Solver

        public override void RemoveFromSolver()
        {
          // Nothing is removed while the helper is disabled or once the document itself is being
          // removed.
          if (!this.DCMHelper.IsEnabled || this.Document.IsRemoved)
            return;
          ((IDCMConstraintProxy)this.DCMHelper).RemoveDCMConstraint();
        }

        public override void AddToSolver(bool noUndo)
        {
          ((IDCMConstraintProxy)this.DCMHelper).AddDCMConstraint();
          // OnCreation runs only after the constraint has been added to the solver, and it
          // receives the caller's noUndo flag.
          this.OnCreation(noUndo);
        }


        #endregion

        /// <summary>
        /// Fails when the parent datum is gone or deleted, and succeeds without checking selections
        /// while no DCM helper exists. For each selection, its moniker must resolve to a non-null
        /// evaluation. The nearest IHasCurveProxy at or above that evaluation then gives a source
        /// moniker, and any active curve proxy for that source under the parent must be directly
        /// resolvable.
        /// </summary>
        public override bool Update()
        {
          IDatumDef parent = this.GetParent<IDatumDef>();
          if (parent is null || parent.IsDeleted)
            return false;
          if (this.DCMHelper is null)
            return true;
          foreach (Pair<IMoniker<IEvaluation>, Point3D?> selectionObject in this.selectionObjects)
          {
            IMoniker<IEvaluation> first = selectionObject.First;
            if (!first.IsResolvable(this.Document, (IDefinition)null))
              return false;
            IEvalContext evalContext = DocManager.GetEvalContext(this.Document);
            IEvaluation evaluation = first.Resolve(evalContext);
            if (evaluation is null)
              return false;
            IMoniker<IHasCurveProxy> sourceId = evaluation.GetParentOrSelf<IHasCurveProxy>().Moniker;
            IMoniker<IGenericCurveProxy> curveProxyMoniker = DCMDataManagerBase.Instance.GetActiveCurveProxyMoniker(parent, sourceId);
            if (!(curveProxyMoniker is null) && !curveProxyMoniker.IsDirectlyResolvable(this.Document, (IDefinition)null))
              return false;
          }
          return true;
        }

        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
          SketchConstraintProxy instance = new SketchConstraintProxy(context, this);          
          // The DCM side is created only on the first evaluation; later evaluations reuse the
          // existing helper.
          if (this.DCMHelper is null)
          {
            DCMConstraintProxy dcmProxy = new DCMConstraintProxy(DCMProviderManager.Instance.GetDcmProvider((IEvaluation)instance).GetDCMProvider, (DCMConstraintType)this.ConstraintType);
            DCMDataManagerBase.Instance.AddProxyRelationship((IGenericDCMProxy)dcmProxy, (IGenericSCProxy)instance);
          }
          return (IEvaluation)instance;
        }

        #region Properties

        public System.Collections.Generic.IList<Pair<IMoniker<IEvaluation>, Point3D?>> SelectionObjects
        {
          get => this.selectionObjects;
          set
          {
            // The setter returns early when CollectionHelper.Equals reports the old and new lists
            // equal, so Backup runs only for a real change.
            if (CollectionHelper.Equals((ICollection<Pair<IMoniker<IEvaluation>, Point3D?>>)this.selectionObjects, (ICollection<Pair<IMoniker<IEvaluation>, Point3D?>>)value))
              return;
            this.Backup();
            this.selectionObjects = value;
          }
        }

        public ConstraintType ConstraintType
        {
          // The field is an ExtensibleEnum wrapper, and the property converts it to and from the
          // plain ConstraintType on every access.
          get => (ConstraintType)this.constraintType;
          set
          {
            if (this.constraintType == (ExtensibleEnum<ConstraintType>)value)
              return;
            this.Backup();
            this.constraintType = (ExtensibleEnum<ConstraintType>)value;
          }
        }

        #endregion

        #region Serialization

        public SketchConstraintProxyDef(IDeserializationProxy proxy) : base(proxy)
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
          base.GetObjectData(info, context);
          info.AddValue(nameof(constraintType), (object)this.constraintType);            
          // The list is stored as an array built by CollectionHelper.ToArray rather than as the
          // live list object.
          info.AddValue(nameof(selectionObjects), OblaLio.Collections.CollectionHelper.ToArray<Pair<IMoniker<IEvaluation>, Point3D?>>((ICollection<Pair<IMoniker<IEvaluation>, Point3D?>>)this.selectionObjects));
          DeserializationProxy.SetType(info, typeof (SketchConstraintProxyDef_v1));
        }

        internal void SetObjectData(SketchConstraintProxyDef_v1 data)
        {
          // Rebuilds a new List from the record's contents instead of keeping the record's
          // collection.
          this.selectionObjects = (IList<Pair<IMoniker<IEvaluation>, Point3D?>>) new List<Pair<IMoniker<IEvaluation>, Point3D?>>();
          CollectionHelper.AddRange<Pair<IMoniker<IEvaluation>, Point3D?>>((ICollection<Pair<IMoniker<IEvaluation>, Point3D?>>)this.selectionObjects, (IEnumerable<Pair<IMoniker<IEvaluation>, Point3D?>>)OblaLio.Collections.CollectionHelper.ToList<Pair<IMoniker<IEvaluation>, Point3D?>>((ICollection<Pair<IMoniker<IEvaluation>, Point3D?>>)data.selectionObjects));
          this.constraintType = data.constraintType;
          _ = RuntimeHelper.IsStandalone;
        }

        public void OnDeserialization(object sender)
        {
        }

        #endregion
    }

}
