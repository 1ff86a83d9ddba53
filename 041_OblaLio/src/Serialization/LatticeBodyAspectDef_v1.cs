/*
 * Restores a saved lattice body aspect: a dirty flag, a body update state id, and density
 * settings. The first two entries are read with GetValue, and the four density entries are read
 * with SerializationInfoHelper.TryGetValue so that a record without them still loads.
 * GetRealObject then builds the LatticeBodyAspectDef from this proxy once and caches it.
 */
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Serialization
{
  internal class LatticeBodyAspectDef_v1 : DeserializationProxy, IDeserializationProxy
	{
		private LatticeBodyAspectDef realObject;
		internal bool isDirty;
		internal ObjectId bodyUpdateState;
		internal double meshSize;
		internal double sideLength;
		internal DensityPoint[] densityPointArray;
		/// <summary>
		/// Stored and read as a plain uint under the key densityType.
		/// </summary>
		internal uint densityType;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue<bool>(info, "isDirty", out this.isDirty);
			GetValue<ObjectId>(info, "bodyUpdateState", out this.bodyUpdateState);
			// The density entries are missing for an aspect saved without density data.
			SerializationInfoHelper.TryGetValue<double>(info, "meshSize", out this.meshSize);
			SerializationInfoHelper.TryGetValue<double>(info, "sideLength", out this.sideLength);
			SerializationInfoHelper.TryGetValue<uint>(info, "densityType", out this.densityType);
			SerializationInfoHelper.TryGetValue<DensityPoint[]>(info, "densityPointArray", out this.densityPointArray);
		}

		public void SetObjectData(object obj)
		{
			((LatticeBodyAspectDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			if (realObject == null)
			{
				realObject = new LatticeBodyAspectDef(this);
			}
			return realObject;
		}
	}


}
