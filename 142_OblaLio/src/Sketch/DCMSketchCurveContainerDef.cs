/*
 * A serializable definition for a DCM sketch container that holds the container type flags and
 * whether this is the active sketch. Saving writes both fields and marks the data with the v1
 * type, and loading reads through SetObjectData. OnDeserialization then repairs the type for files
 * saved before version 420, using the drafting flag those files stored. The setters skip unchanged
 * values and call Backup before changing a field. Clone goes through the copy constructor, and
 * evaluations are DCMSketchCurveContainer objects.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio.Sketch
{
	[Serializable]
	internal class DCMSketchCurveContainerDef : SketchDef, IDCMSketchCurveContainerDef, ISerializable, IDeserializationCallback
	{
		/// <summary>
		/// Only filled from loaded data and only read in OnDeserialization.
		/// </summary>
		private bool oldIsDrafting;

		private ExtensibleEnum<SketchCurveContainerType> sketchCurveContainerType;
		private bool activeSketch;

		public DCMSketchCurveContainerDef(IDeserializationProxy proxy) : base(proxy)
		{
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("sketchCurveContainerType", sketchCurveContainerType);
			info.AddValue("activeSketch", activeSketch);
			// The stored type is set to the v1 type, so reading this data back goes through that
			// type and then SetObjectData.
			DeserializationProxy.SetType(info, typeof(DCMSketchCurveContainerDef_v1));
		}

		internal void SetObjectData(DCMSketchCurveContainerDef_v1 data)
		{
			sketchCurveContainerType = data.sketchCurveContainerType;
			activeSketch = data.activeSketch;
			oldIsDrafting = data.isDrafting;
		}

		public void OnDeserialization(object sender)
		{
			int savedVersion;
			if (OblaLio.Document.TryGetSavedVersion(this.Document, out savedVersion))
			{
				// For those files the stored drafting flag decides the type: drafting when set,
				// DCubed otherwise. Any loaded container type is replaced.
				if (savedVersion < 420)
				{
					sketchCurveContainerType = oldIsDrafting
						? SketchCurveContainerType.Drafting
						: SketchCurveContainerType.DCubed;
				}
			}
		}

		public DCMSketchCurveContainerDef(IDefinition parent, IPlane plane, SketchCurveContainerType sketchCurveContainerType, bool isActiveSketch) : base(parent,
			plane)
		{
			this.sketchCurveContainerType = sketchCurveContainerType;
			this.activeSketch = isActiveSketch;
		}

		protected DCMSketchCurveContainerDef(DCMSketchCurveContainerDef other) : base(other)
		{
			this.sketchCurveContainerType = other.sketchCurveContainerType;
			this.activeSketch = other.activeSketch;
		}

		#region IDCMSketchCurveContainerDef

		SketchCurveContainerType IDCMSketchCurveContainerDef.SketchCurveContainerType
		{
			get => sketchCurveContainerType;
			set
			{
				// An unchanged value returns before Backup, so no backup is made when nothing
				// changes.
				if (sketchCurveContainerType == value)
				{
					return;
				}

				Backup();
				sketchCurveContainerType = value;
			}
		}

		public bool ActiveSketch
		{
			get => activeSketch;
			set
			{
				if (activeSketch == value)
				{
					return;
				}

				Backup();
				activeSketch = value;
			}
		}

		/// <summary>
		/// A flag test that is true when every bit of Drafting is set, so a value that holds both
		/// the Drafting and DCubed flags makes this and IsDCubedSketch both true.
		/// </summary>
		public bool IsDraftingSketch => (sketchCurveContainerType & SketchCurveContainerType.Drafting) ==
		                                SketchCurveContainerType.Drafting;

		public bool IsDCubedSketch => (sketchCurveContainerType & SketchCurveContainerType.DCubed) ==
		                              SketchCurveContainerType.DCubed;

		#endregion IDCMSketchCurveContainerDef

		#region IDefinition memebers

		IDCMSketchCurveContainer IDCMSketchCurveContainerDef.GetEvaluation(IEvalContext context)
		{
			// The cast throws when the base evaluation is not a DCM sketch curve container.
			return (IDCMSketchCurveContainer)IDefinition.GetEvaluation(context);
		}

		public override IDefinition Clone()
		{
			return new DCMSketchCurveContainerDef(this);
		}

		public override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new DCMSketchCurveContainer(context, this);
		}

		#endregion IDefinition memebers
	}
}
