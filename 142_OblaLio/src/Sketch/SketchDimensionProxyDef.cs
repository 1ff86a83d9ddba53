/*
 * Defines a dimension proxy: a sketch constraint definition that also carries a numeric value, a
 * chirality choice and monikers for the dimension and its presentation. The setters for the value
 * and for both monikers return early when nothing changes and otherwise call Backup before
 * changing state. Serialization writes these four fields after the base data and tags the stream
 * with the v1 type, and SetObjectData restores them from that form. CreateEvaluation registers a
 * DCM dimension node when DCMHelper is null, and AddToSolver and RemoveFromSolver cast DCMHelper
 * to IDCMDimensionProxy, so it must be one by the time they run.
 */
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace OblaLio.Sketch
{
    [Serializable]
    public class SketchDimensionProxyDef : SketchConstraintProxyDef, ISerializable, IDeserializationCallback, ISketchDimensionProxyDef
    {
	#region Serialization
	public SketchDimensionProxyDef(OblaLio.Serialization.IDeserializationProxy proxy) : base(proxy) { }
	public new void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		base.GetObjectData(info, context);

		info.AddValue("chiralityCase", this.chiralityCase);
		info.AddValue("dimensionValue", this.dimensionValue);
		info.AddValue("dimension", this.dimension);
		info.AddValue("dimensionPresentation", this.dimensionPresentation);

		OblaLio.Serialization.DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.SketchDimensionProxyDef_v1));
	}
	internal void SetObjectData(OblaLio.Serialization.SketchDimensionProxyDef_v1 data)
	{
		this.dimensionValue = data.dimensionValue;
		this.chiralityCase = data.chiralityCase;
		this.dimension = data.dimension;
		this.dimensionPresentation = data.dimensionPresentation;
	}
	public new void OnDeserialization(object sender)
	{
	}
	#endregion

        double dimensionValue;

        public double DimensionValue
        {
            get => this.dimensionValue;
            set
            {
                // The comparison uses length tolerance, so a value within Accuracy's tolerance
                // leaves both the field and the backup untouched.
                if (Accuracy.EqualLengths(this.dimensionValue, value)) return;
                this.Backup();
                this.dimensionValue = value;
            }
        }
  
        /// <summary>
        /// Automatic is the value only until a constructor or SetObjectData overwrites it.
        /// </summary>
        ExtensibleEnum<ChiralityFlag> chiralityCase = ChiralityFlag.Automatic;

        public ChiralityFlag ChiralityCase
        {
            get => (ChiralityFlag)this.chiralityCase;
            // Unlike the other setters, this one has no equality check and calls no Backup, so the
            // old chirality is not saved before the change.
            set
            {
                this.chiralityCase = value;
            }
        }

        IMoniker<IEvaluation> dimension;
        IMoniker<IEvaluation> dimensionPresentation;

        public IMoniker<IEvaluation> Dimension
        {
            get => this.dimension;
            set
            {
                // A null current moniker always counts as a change, so assigning null over null
                // still calls Backup.
                if (this.dimension != null && this.dimension.Equals(value)) return;
                this.Backup();
                this.dimension = value;
            }
        }

        public IMoniker<IEvaluation> DimensionPresentation
        {
            get => this.dimensionPresentation;
            set
            {
                if (this.dimensionPresentation != null && this.dimensionPresentation.Equals(value)) return;
                this.Backup();
                this.dimensionPresentation = value;
            }
        }



        /// <summary>
        /// The monikers of the given evaluations are stored rather than the evaluations themselves,
        /// and a null evaluation gives a null moniker.
        /// </summary>
        public SketchDimensionProxyDef(IDatumDef parent, IList<SketchSelection> inputSelections, IEvaluation dimension, IEvaluation dimensionPresentation,
          ConstraintType inputConstraintType, double inputDimensionValue, ChiralityFlag inputChiralityCase)
          : base(parent, null, inputSelections, inputConstraintType)
        {
          this.dimensionValue = inputDimensionValue;
          this.dimension = dimension == null ? null : dimension.Moniker;
          this.dimensionPresentation = dimensionPresentation == null ? null : dimensionPresentation.Moniker;
          this.chiralityCase = inputChiralityCase;
        }

        protected SketchDimensionProxyDef(SketchDimensionProxyDef other)
          : base(other)
        {
          this.dimensionValue = other.dimensionValue;
          this.chiralityCase = other.chiralityCase;
          this.dimension = other.dimension;
          this.dimensionPresentation = other.dimensionPresentation;
        }

        public override IDefinition Clone()
        {
          return new SketchDimensionProxyDef(this);
        }

        /// <summary>
        /// The dimension goes into the solver before OnCreation receives the noUndo flag.
        /// </summary>
        public override void AddToSolver(bool noUndo)
        {
          ((IDCMDimensionProxy)this.DCMHelper).AddDCMDimension();
          this.OnCreation(noUndo);
        }

        public override void RemoveFromSolver()
        {
          // When the document is removed, the solver is left untouched.
          if (this.Document.IsRemoved) return;
          ((IDCMDimensionProxy)this.DCMHelper).RemoveDCMDimension();
        }

        ISketchDimensionProxy ISketchDimensionProxyDef.GetEvaluation(IEvalContext context)
        {
          // The evaluation is reached through the IDefinition view and cast, and the cast throws
          // if it is not an ISketchDimensionProxy.
          return (ISketchDimensionProxy)this.IDefinition.GetEvaluation(context);
        }

        /// <summary>
        /// If either moniker is missing, this falls straight to the base update. With both present,
        /// it returns false unless some IHasDimensionProxyDef from GetDefinitionsWithUpdate has a
        /// PersistentId equal to the presentation moniker's Id; the BasicMoniker cast throws for
        /// any other kind of moniker.
        /// </summary>
        public override bool Update()
        {
            if (this.dimension == null || this.dimensionPresentation == null)
                return base.Update();
            if (!this.Document.GetDefinitionsWithUpdate<IHasDimensionProxyDef>().Any<IHasDimensionProxyDef>((Func<IHasDimensionProxyDef, bool>)(p => ((IDefinition)p).PersistentId == ((BasicMoniker)this.dimensionPresentation).Id)))
                return false;
            return base.Update();
        }

        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
          var proxy = new SketchDimensionProxy(context, this);
          // As in the length subclass, the node is created and registered only when no helper
          // exists yet.
          if (this.DCMHelper == null)
          {
            var dimensionNode = new DCMDimensionProxy(OblaLio.Sketch.DCMProviderManager.Instance.GetDcmProvider(proxy).GetDCMProvider, (DCMConstraintType)this.ConstraintType);
            OblaLio.DCMDataManagerBase.Instance.AddProxyRelationship(dimensionNode, proxy);
          }
          return proxy;
        }
    }
}
