using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Serialization
{
	/// <summary>
	/// Proxy that reads the version 1 vertex displacement aspect layout into a
	/// VertexDisplacementAspectDef.
	/// </summary>
	internal class VertexDisplacementAspectDef_v1 : DeserializationProxy, IDeserializationProxy
	{
		private VertexDisplacementAspectDef realObject;
		internal bool isDirty;
		internal ObjectId bodyUpdateState;
		/// <summary>
		/// Displacements and their locations are separate arrays read as stored; their lengths are
		/// not checked against each other here.
		/// </summary>
		internal Vector[] displacementArray;
		internal Point3D[] displacementLocationArray;
		internal bool isMeshVertexDisplacement;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue<bool>(info, "isDirty", out this.isDirty);
			GetValue<ObjectId>(info, "bodyUpdateState", out this.bodyUpdateState);
			GetValue<Vector[]>(info, "displacementArray", out this.displacementArray);
			GetValue<Point3D[]>(info, "displacementLocationArray", out this.displacementLocationArray);
			GetValue<bool>(info, "isMeshVertexDisplacement", out this.isMeshVertexDisplacement);
		}

		public void SetObjectData(object obj)
		{
			((VertexDisplacementAspectDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			// Cached so repeated calls return the same VertexDisplacementAspectDef.
			if (realObject == null)
			{
				realObject = new VertexDisplacementAspectDef(this);
			}
			return realObject;
		}
	}

}
