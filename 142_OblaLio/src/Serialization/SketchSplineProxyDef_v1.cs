/*
 * Holds the version-1 serialized fields of a sketch spline proxy definition: Deserialize fills
 * them, GetRealObject creates one SketchSplineProxyDef and reuses it on later calls, and
 * SetObjectData hands them to an existing definition.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Sketch;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization {
	class SketchSplineProxyDef_v1 : DeserializationProxy, IDeserializationProxy {
		SketchSplineProxyDef def;
		internal IMoniker<IEvaluation> evalMoniker;
		internal bool isReference;

		public void Deserialize(SerializationInfo info, StreamingContext context) {
			GetValue(info, "evalMoniker", out evalMoniker);
			GetValue(info, "isReference", out isReference);
		}

		public void SetObjectData(Object obj) {
			((SketchSplineProxyDef) obj)?.SetObjectData(this);
		}

		public object GetRealObject() =>
			def ?? (def = new SketchSplineProxyDef(this));
	}
}
