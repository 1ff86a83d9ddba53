#region Using directives

using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Serialization;
using Runtime = System.Runtime.Serialization;
using System;
using System.Collections.Generic;
using OblaLio.DCMSketch;

#endregion

namespace OblaLio.Sketch
{
	/// <summary>
	/// Enables you to create arc length dimensions for sketch constraints.
	/// </summary>
	[Serializable]
	public class ArcLengthDimensionProxyDef : SketchDimensionProxyDef, Runtime::ISerializable, Runtime::IDeserializationCallback, IArcLengthDimensionProxyDef
	{
		private bool isArcReversed;

		/// <summary>
		/// Initializes a new instance of the <see cref="ArcLengthDimensionProxyDef" /> class when deserializing.
		/// </summary>
		/// <param name="proxy">Contains the data for the instance.</param>
		public ArcLengthDimensionProxyDef(IDeserializationProxy proxy)
			: base(proxy)
		{
		}

		/// <summary>
		/// Serializes this instance into the provided serialization information object.
		/// </summary>
		/// <param name="info">Contains the information to serialize.</param>
		/// <param name="context">Describes the source and destination of the serialized stream.</param>
		public void GetObjectData(Runtime::SerializationInfo info, Runtime::StreamingContext context)
		{
			base.GetObjectData(info, context);
			// Only the reversal flag is added here; the shared dimension data is written by the
			// base call first.
			info.AddValue("isArcReversed", isArcReversed);
			// Marks the stream as ArcLengthDimensionProxyDef_v1 so deserialization restores the
			// flag through SetObjectData.
			DeserializationProxy.SetType(info, typeof(ArcLengthDimensionProxyDef_v1));
		}

		internal void SetObjectData(ArcLengthDimensionProxyDef_v1 data)
		{
			// Until this runs after deserialization, the flag stays false.
			this.isArcReversed = data.isArcReversed;
		}

		/// <summary>
		/// Called when the deserialization of the object graph is complete.
		/// </summary>
		/// <param name="sender">The object that initiated the callback.</param>
		public void OnDeserialization(object sender)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ArcLengthDimensionProxyDef" /> class.
		/// </summary>
		/// <param name="parent">Specifies the definition that contains the sketch profile and constraints.</param>
		/// <param name="inputSelections">Specifies the objects that the dimension will measure and constrain in the sketch.</param>
		/// <param name="dimension">Specifies the evaluation that determines the value of the dimension.</param>
		/// <param name="dimensionPresentation">Specifies the evaluation that graphically represents the dimension.</param>
		/// <param name="dimensionValue">Specifies the value to which the dimension is driving the arc.</param>
		/// <param name="isArcReversed">Specifies whether the arc is geometrically reversed.</param>
		public ArcLengthDimensionProxyDef(IDatumDef parent, IList<SketchSelection> inputSelections, IEvaluation dimension, IEvaluation dimensionPresentation, double dimensionValue, bool isArcReversed)
			: base(parent, inputSelections, dimension, dimensionPresentation, ConstraintType.constraintArcLength, dimensionValue, ChiralityFlag.Automatic)
		{
			// Chirality is fixed to Automatic for arc length, so only the arc direction is
			// configurable.
			this.isArcReversed = isArcReversed;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ArcLengthDimensionProxyDef" /> class when cloning.
		/// </summary>
		/// <param name="other">The instance being cloned.</param>
		protected ArcLengthDimensionProxyDef(ArcLengthDimensionProxyDef other)
			: base(other)
		{
			// Copies the field directly, so cloning does not call Backup.
			this.isArcReversed = other.isArcReversed;
		}

		/// <summary>
		/// Creates a new instance of this definition with the same value as this instance.
		/// </summary>
		/// <returns>The copy of this instance.</returns>
		public sealed override IDefinition Clone()
		{
			return new ArcLengthDimensionProxyDef(this);
		}

		/// <summary>
		/// Creates an evaluation of the dimension.
		/// </summary>
		/// <param name="context">Specifies the evaluation treed defined by the design.</param>
		/// <returns>An evaluation of the dimension.</returns>
		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			ArcLengthDimensionProxy proxy = new ArcLengthDimensionProxy(context, this);
			// Registers with the solver only when DCMHelper is null; with a helper present, the
			// proxy is returned unregistered.
			if (DCMHelper == null)
			{
				// The constraintArcLength type chosen in the constructor decides which kind of
				// solver proxy is built.
				OblaLio.DCMSketch.DCMDimensionProxy dcmProxy = new OblaLio.DCMSketch.DCMDimensionProxy(DCMProviderManager.Instance.GetDcmProvider(proxy).GetDCMProvider, (DCMConstraintType)ConstraintType);
				OblaLio.DCMDataManagerBase.Instance.AddProxyRelationship(dcmProxy, proxy);
			}
			return proxy;
		}

		/// <summary>
		/// Gets or sets whether the arc is geometrically reversed.
		/// </summary>
		public bool IsArcReversed
		{
			get
			{
				return this.isArcReversed;
			}
			set
			{
				// A repeated value does nothing, so no undo entry is created.
				if (this.isArcReversed == value)
					return;
				// Taking the backup before writing keeps the old direction available for undo.
				Backup();
				this.isArcReversed = value;
			}
		}
	}
}
