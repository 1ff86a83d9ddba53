/*
 * Gathers the stored settings of a CrossSectionInfoDef in Deserialize. It then either builds and
 * caches the definition in GetRealObject or passes itself to an existing one in SetObjectData.
 */
using OblaLio.Drawing;
using OblaLio.UserInterface;
using OblaLio.Xml.Serialization;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
	[Serializable]
	internal class CrossSectionInfoDef_v1 : DeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		private CrossSectionInfoDef def;

		internal IMoniker<ICrossSection> subject;

		/// <summary>
		/// Nullable, so besides true or false it can also hold no value.
		/// </summary>
		internal bool? sideFlip;

		/// <summary>
		/// This initial 2, and ObjectId.Empty below, last only until Deserialize runs, because
		/// GetValue must assign each out argument it receives there.
		/// </summary>
		internal int defaultHatchAlgorithmVersion = 2;

		internal ObjectId renderingUpdateState = ObjectId.Empty;

		/// <summary>
		/// This is an array of pairs rather than a dictionary, so the type alone does not stop two
		/// entries from sharing one body moniker.
		/// </summary>
		internal KeyValuePair<IMoniker<INominalBody>, IHatchCosmetics>[] hatchCosmeticsDictionary;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			DeserializationProxy.GetValue<IMoniker<ICrossSection>>(info, "subject", out this.subject);
			DeserializationProxy.GetValue<bool?>(info, "sideFlip", out this.sideFlip);
			DeserializationProxy.GetValue(info, "defaultHatchAlgorithmVersion", out this.defaultHatchAlgorithmVersion);
			DeserializationProxy.GetValue<ObjectId>(info, "renderingUpdateState", out this.renderingUpdateState);
			DeserializationProxy.GetValue<KeyValuePair<IMoniker<INominalBody>, IHatchCosmetics>[]>(info, "hatchCosmeticsDictionary", out this.hatchCosmeticsDictionary);
		}

		public void SetObjectData(object obj)
		{
			((CrossSectionInfoDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			if (this.def == null)
			{
				this.def = new CrossSectionInfoDef(this);
			}
			return this.def;
		}
	}
}
