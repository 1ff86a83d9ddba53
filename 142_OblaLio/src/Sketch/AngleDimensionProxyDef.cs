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
	/// Enables you to create angle dimensions for sketch constraints.
	/// </summary>
	[Serializable]
	public class AngleDimensionProxyDef : SketchDimensionProxyDef, Runtime::ISerializable, Runtime::IDeserializationCallback, IAngleDimensionProxyDef
	{
		private bool startDirReversed;
		private bool endDirReversed;

		/// <summary>
		/// Initializes a new instance of the <see cref="AngleDimensionProxyDef" /> class when deserializing.
		/// </summary>
		/// <param name="proxy">Contains the data for the instance.</param>
		public AngleDimensionProxyDef(IDeserializationProxy proxy)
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
			// Writes the two direction flags after the base data so one stream holds the shared
			// dimension state and this subclass's flags.
			info.AddValue("startDirReversed", startDirReversed);
			info.AddValue("endDirReversed", endDirReversed);
			// Tags the stream with the versioned data type, so reading it back goes through
			// AngleDimensionProxyDef_v1 rather than this class.
			DeserializationProxy.SetType(info, typeof(AngleDimensionProxyDef_v1));
		}

		/// <summary>
		/// Copies the flags from the versioned data object; the deserializing constructor leaves
		/// them false until this runs.
		/// </summary>
		internal void SetObjectData(AngleDimensionProxyDef_v1 data)
		{
			this.startDirReversed = data.startDirReversed;
			this.endDirReversed = data.endDirReversed;
		}

		/// <summary>
		/// Called when the deserialization of the object graph is complete.
		/// </summary>
		/// <param name="sender">The object that initiated the callback.</param>
		public void OnDeserialization(object sender)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AngleDimensionProxyDef" /> class.
		/// </summary>
		/// <param name="parent">Specifies the definition that contains the sketch profile and constraints.</param>
		/// <param name="inputSelections">Specifies the objects that the dimension will measure and constrain in the sketch.</param>
		/// <param name="dimension">Specifies the evaluation that determines the value of the dimension.</param>
		/// <param name="dimensionPresentation">Specifies the evaluation that graphically represents the dimension.</param>
		/// <param name="dimensionValue"> Specifies the value to which the dimension is driving.</param>
		/// <param name="startDirReversed"> Specifies if the start edge directions are geometrically reversed.</param>
		/// <param name="endDirReversed"> Specifies if the end edge directions are geometrically reversed.</param>
		/// <param name="chiralityCase">Specifies how the chirality of the angle is handled.</param>
		public AngleDimensionProxyDef(IDatumDef parent, IList<SketchSelection> inputSelections, IEvaluation dimension, IEvaluation dimensionPresentation, double dimensionValue, bool startDirReversed, bool endDirReversed, ChiralityFlag chiralityCase)
			: base(parent, inputSelections, dimension, dimensionPresentation, ConstraintType.constraintAngle, dimensionValue, chiralityCase)
		{
			// Both flags are stored as given; the base constructor always receives
			// constraintAngle, so this class only describes angle constraints.
			this.startDirReversed = startDirReversed;
			this.endDirReversed = endDirReversed;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AngleDimensionProxyDef" /> class when cloning.
		/// </summary>
		/// <param name="other">The instance being cloned.</param>
		protected AngleDimensionProxyDef(AngleDimensionProxyDef other)
			: base(other)
		{
			// Copies the flags directly instead of through the properties, so cloning records no
			// undo state.
			this.startDirReversed = other.startDirReversed;
			this.endDirReversed = other.endDirReversed;
		}

		/// <summary>
		/// Creates a new instance of this definition with the same value as this instance.
		/// </summary>
		/// <returns>The copy of this instance.</returns>
		public sealed override IDefinition Clone()
		{
			// Clone is sealed, so every copy is built by the protected copy constructor and keeps
			// both direction flags.
			return new AngleDimensionProxyDef(this);
		}

		/// <summary>
		/// Creates an evaluation of the dimension.
		/// </summary>
		/// <param name="context">Specifies the evaluation treed defined by the design.</param>
		/// <returns>An evaluation of the dimension.</returns>
		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			AngleDimensionProxy proxy = new AngleDimensionProxy(context, this);
			// A solver proxy is created only when DCMHelper is null; otherwise the evaluation is
			// returned without a new registration.
			if (DCMHelper == null)
			{
				// The solver provider is looked up from the new evaluation, and the angle
				// constraint type is passed so the solver treats it as an angle.
				OblaLio.DCMSketch.DCMDimensionProxy dcmProxy = new OblaLio.DCMSketch.DCMDimensionProxy(DCMProviderManager.Instance.GetDcmProvider(proxy).GetDCMProvider, (DCMConstraintType)ConstraintType);
				// Links the solver proxy to the evaluation so later solver results can be matched
				// to this dimension.
				OblaLio.DCMDataManagerBase.Instance.AddProxyRelationship(dcmProxy, proxy);
			}
			return proxy;
		}

		/// <summary>
		/// Gets or sets whether the start direction of the angle is geometrically reversed.
		/// </summary>
		public bool StartDirReversed
		{
			get
			{
				return this.startDirReversed;
			}
			set
			{
				// Setting the same value returns early, so no undo entry is recorded for a change
				// that changes nothing.
				if (this.startDirReversed == value)
					return;
				// Backup runs before the field changes so the undo state holds the previous value.
				Backup();
				this.startDirReversed = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the end direction of the angle is geometrically reversed.
		/// </summary>
		public bool EndDirReversed
		{
			get
			{
				return this.endDirReversed;
			}
			set
			{
				if (this.endDirReversed == value)
					return;
				// Same order as the start flag: record undo state first, then write the new value.
				Backup();
				this.endDirReversed = value;
			}
		}
	}
}
