/*
 * Restores a FilletWeldData from stored values. Deserialize reads the fillet keys and then the
 * shared weld keys into this proxy's fields. GetRealObject creates a single empty FilletWeldData
 * and returns that same instance on later calls. SetObjectData then copies the proxy's fields into
 * the object it is given.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Serialization
{
	internal class FilletWeldData_v1 : DeserializationProxy
	{
		internal int sequenceId;
		internal string displayName;
		internal double size1;
		internal double size2;
		internal double length;
		internal double volume;
		internal double mass;
		internal double time;
		internal double rodLength;
		internal bool isIntermittent;
		internal WeldIntermittentData interData;
		internal IList<ITrimmedCurve> curves;
		internal int createdInVersion;
		internal AWeldData realObject;
		internal double trajectoryLength;
		internal int sides;
		internal bool allAround;

		/// <summary>
		/// Each key name must match the one AWeldData.GetObjectData writes.
		/// </summary>
		protected void DeserializeBase(SerializationInfo info, StreamingContext context)
		{
			DeserializationProxy.GetValue(info, "displayName", out displayName);
			DeserializationProxy.GetValue(info, "sequenceId", out sequenceId);
			DeserializationProxy.GetValue(info, "size1", out size1);
			DeserializationProxy.GetValue(info, "size2", out size2);
			DeserializationProxy.GetValue(info, "length", out length);
			DeserializationProxy.GetValue(info, "volume", out volume);
			DeserializationProxy.GetValue(info, "mass", out mass);
			DeserializationProxy.GetValue(info, "time", out time);
			DeserializationProxy.GetValue(info, "rodLength", out rodLength);
			DeserializationProxy.GetValue(info, "isIntermittent", out isIntermittent);
			DeserializationProxy.GetValue(info, "interData", out interData);
			DeserializationProxy.GetValue(info, "curves", out curves);
			DeserializationProxy.GetValue(info, "createdInVersion", out createdInVersion);
		}

		/// <summary>
		/// Reads the fillet keys first, then the shared ones; the order has no effect, since every
		/// value is looked up by key.
		/// </summary>
		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			DeserializationProxy.GetValue(info, "trajectoryLength", out trajectoryLength);
			DeserializationProxy.GetValue(info, "sides", out sides);
			DeserializationProxy.GetValue(info, "allAround", out allAround);
			DeserializeBase(info, context);
		}

		/// <summary>
		/// The object must be a FilletWeldData, or the cast throws InvalidCastException.
		/// </summary>
		public void SetObjectData(object obj)
		{
			((FilletWeldData)obj).SetObjectData(this);
		}

		/// <summary>
		/// Caches the created object, so repeated calls yield the same instance that SetObjectData
		/// later fills.
		/// </summary>
		public object GetRealObject()
		{
			if(realObject == null)
				realObject = new FilletWeldData((IDeserializationProxy)this);
			return realObject;
		}
	}
}
