using OblaLio.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace OblaLio
{
	///<summary>Provides means for storing and managing data relating to <see cref="DatumTargetSetFeature">datum target sets</see>.</summary>
	/// <remarks>
	/// <para>This class is not intended to be constructed, or inherited, outside the OblaLio API.</para>
	/// </remarks>
	[Serializable]
	public class DatumTargetSetFeatureDef : FeatureDef, IDatumTargetSetFeatureDef, ISerializable
	{
		private List<IMoniker<IDatumTarget>> datumTargetsMonikers;

		/// <summary>Initializes a new instance of the <see cref="DatumTargetSetFeatureDef"/> class.</summary>
		/// <param name="datumTargets">An ordered list of DatumTarget getting referenced in this feature.</param>
		/// <param name="parent">The part in which this feature should be created.</param>
		internal DatumTargetSetFeatureDef(IPartDef parent, params IDatumTarget[] datumTargets) : base(parent, new INominalFace[0])
		{
			// Capacity matches the input, so the list never has to grow while the monikers are
			// copied in.
			datumTargetsMonikers = new List<IMoniker<IDatumTarget>>(datumTargets.Length);
			foreach (var datumTarget in datumTargets)
			{
				// Only the monikers are kept, in argument order, so the definition refers to
				// targets without holding the evaluated objects.
				datumTargetsMonikers.Add(datumTarget.Moniker);
			}
			// Every construction path reports itself to the definition logger, including
			// deserialization in SetObjectData.
			DefinitionLogger<FeatureDef>.OnDefinitionEncountered();
			// Each new set gets a caption with a single space and no caption type. The copy and
			// deserialization constructors do not create one.
			new CaptionDef(OblaLio.Presentation.GetPresentationDef(parent.Document), this, " ", CaptionType.None);
		}

		/// <summary>Initializes a new instance of the <see cref="DatumTargetSetFeatureDef"/> class.</summary>
		/// <param name="datumTargetsMonikers">An ordered list of DatumTarget getting referenced in this feature.</param>
		/// <param name="parent">The part in which this feature should be created.</param>
		internal DatumTargetSetFeatureDef(IPartDef parent, ICollection<IMoniker<IDatumTarget>> datumTargetsMonikers) : base(parent, new INominalFace[0])
		{
			// The incoming collection is copied, so later changes to the caller's collection do
			// not reach this definition.
			this.datumTargetsMonikers = new List<IMoniker<IDatumTarget>>(datumTargetsMonikers);
			DefinitionLogger<FeatureDef>.OnDefinitionEncountered();
			new CaptionDef(OblaLio.Presentation.GetPresentationDef(parent.Document), this, " ", CaptionType.None);
		}

		/// <summary>Serves as a copy constructor for the <see cref="DatumTargetSetFeatureDef"/> class.</summary>
		/// <param name="other">The instance to copy.</param>
		protected DatumTargetSetFeatureDef(DatumTargetSetFeatureDef other) : base(other)
		{
			// The clone reuses the same list instance as the source rather than copying it.
			datumTargetsMonikers = other.datumTargetsMonikers;
		}

		#region IDatumTargetSetFeatureDef Members

		/// <summary>Gets the <see cref="DatumTargetSetFeature"/> created using this <see cref="DatumTargetSetFeatureDef"/>.</summary>
		/// <param name="context">A new evaluation context from which to get the result.</param>
		/// <returns>The <see cref="DatumTargetSetFeature"/> created using this <see cref="DatumTargetSetFeatureDef"/>.</returns>
		public new IDatumTargetSetFeature GetEvaluation(IEvalContext context)
		{
			return (IDatumTargetSetFeature)base.GetEvaluation(context);
		}
		#endregion

		#region IFeatureDef Members

		/// <summary>Overload is used to get the corresponding <see cref="DatumTargetSetFeature"/>.</summary>
		/// <param name="context">A new <see cref="IEvalContext"/> from which to get the result.</param>
		/// <returns>The <see cref="DatumTargetSetFeature"/> created using this <see cref="DatumTargetSetFeatureDef"/>.</returns>
		public override sealed IEvaluation CreateEvaluation(IEvalContext context) => new DatumTargetSetFeature(context, this);
		#endregion

		#region IDefinition Members

		/// <summary>Method is used to create a clone of a <see cref="DatumTargetSetFeatureDef"/>.</summary>
		/// <returns>A <see cref="DatumTargetSetFeatureDef"/> clone of this <see cref="DatumTargetSetFeatureDef"/></returns>
		public override sealed IDefinition Clone() => new DatumTargetSetFeatureDef(this);
		#endregion

		protected internal DatumTargetSetFeatureDef(IDeserializationProxy proxy) : base(proxy)
		{
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// Monikers are written as an array under the key "datumTargetsMonikers". SetObjectData
			// reads the same field from the v1 proxy, so the key and the proxy field must stay in
			// step.
			info.AddValue("datumTargetsMonikers", datumTargetsMonikers.ToArray());
			// Records the v1 proxy as the type to deserialize into, so loading goes through
			// DatumTargetSetFeatureDef_v1 and then SetObjectData.
			DeserializationProxy.SetType(info, typeof(DatumTargetSetFeatureDef_v1));
		}

		internal void SetObjectData(DatumTargetSetFeatureDef_v1 data)
		{
			datumTargetsMonikers = new List<IMoniker<IDatumTarget>>(data.datumTargetsMonikers);
			DefinitionLogger<DatumTargetSetFeatureDef>.OnDefinitionEncountered();
		}

		/// <summary>Gets an enumeration of the monikers of all the datum targets in the target set</summary>
		public IEnumerable<IMoniker<IDatumTarget>> DatumTargetsMonikers
		{
			// The iterator yields the items one by one, so callers get a read-only sequence and
			// cannot cast it back to the internal list.
			get
			{
				foreach (var moniker in datumTargetsMonikers)
					yield return moniker;
			}
		}
	}
}
