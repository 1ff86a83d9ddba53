/*
 * Defines a length dimension proxy on top of the general dimension proxy definition, with
 * chirality fixed at None. It adds no serialized fields: GetObjectData writes the base data and
 * then tags the stream with the LengthDimensionProxyDef_v1 type. Clone copies through the
 * protected copy constructor. CreateEvaluation builds a LengthDimensionProxy and, when no solver
 * helper exists yet, links a new DCM dimension node to it.
 */
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Serialization;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OblaLio.Sketch
{
  [Serializable]
  public class LengthDimensionProxyDef : SketchDimensionProxyDef, ISerializable, IDeserializationCallback
  {
	#region Serialization
	public LengthDimensionProxyDef(OblaLio.Serialization.IDeserializationProxy proxy) : base(proxy) { }
	public new void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		base.GetObjectData(info, context);

		OblaLio.Serialization.DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.LengthDimensionProxyDef_v1));
	}
	internal void SetObjectData(OblaLio.Serialization.LengthDimensionProxyDef_v1 data)
	{
	}
	public new void OnDeserialization(System.Object sender)
	{
	}
	#endregion

        /// <summary>
        /// ChiralityFlag.None is passed to the base, so a length dimension built here carries no
        /// chirality choice.
        /// </summary>
        public LengthDimensionProxyDef(IDatumDef parent, IList<SketchSelection> inputSelections, IEvaluation dimension, IEvaluation dimensionPresentation,
          ConstraintType inputConstraintType, double dimensionValue)
          : base(parent, inputSelections, dimension, dimensionPresentation, inputConstraintType, dimensionValue, ChiralityFlag.None)
        {
         }

        protected LengthDimensionProxyDef(LengthDimensionProxyDef other)
          : base(other)
        {
         }

        public sealed override IDefinition Clone()
        {
          return new LengthDimensionProxyDef(this);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
          var proxy = new LengthDimensionProxy(context, this);
          // A node is created and registered only when DCMHelper is null; when a helper is already
          // set, none is created.
          if (this.DCMHelper == null)
          {
            // The constraint type is cast straight to the DCM enum by its underlying value, so the
            // two enums must share values for each type used.
            var dimensionNode = new DCMDimensionProxy(OblaLio.Sketch.DCMProviderManager.Instance.GetDcmProvider(proxy).GetDCMProvider,(DCMConstraintType)this.ConstraintType);
            OblaLio.DCMDataManagerBase.Instance.AddProxyRelationship(dimensionNode, proxy);
          }
          return proxy;
        }
    }
}
