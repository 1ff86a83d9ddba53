/*
 * Restores a SplineCurve from stored values. Deserialize reads eleven keyed values into this
 * proxy's fields. GetRealObject creates a single SplineCurve through its proxy constructor and
 * returns that same instance on later calls. SetObjectData passes the proxy to the SplineCurve it
 * is given so that it can take these values.
 */
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Serialization
{
	internal class SplineCurve_v1 : DeserializationProxy
	{
		private SplineCurve realObject;
		internal Point3D[] pointsArray;
		internal SplineOptions splineOptions;
		internal int degree;
		internal int numVertices;
		internal int vertexDimension;
		internal double[] vertexArray;
		internal double[] weightsArray;
		internal int numKnots;
		internal double[] knotsArray;
		internal int[] knotMultiplicityArray;
		internal bool isPeriodic;

		/// <summary>
		/// Each key is read by name, so the names must match those written when the spline was
		/// saved.
		/// </summary>
		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			DeserializationProxy.GetValue(info, "pointsArray", out pointsArray);
			DeserializationProxy.GetValue(info, "splineOptions", out splineOptions);
			DeserializationProxy.GetValue(info, "degree", out degree);
			DeserializationProxy.GetValue(info, "numVertices", out numVertices);
			DeserializationProxy.GetValue(info, "vertexDimension", out vertexDimension);
			DeserializationProxy.GetValue(info, "vertexArray", out vertexArray);
			DeserializationProxy.GetValue(info, "weightsArray", out weightsArray);
			DeserializationProxy.GetValue(info, "numKnots", out numKnots);
			DeserializationProxy.GetValue(info, "knotsArray", out knotsArray);
			DeserializationProxy.GetValue(info, "knotMultiplicityArray", out knotMultiplicityArray);
			DeserializationProxy.GetValue(info, "isPeriodic", out isPeriodic);
		}

		/// <summary>
		/// The object must be a SplineCurve, or the cast throws InvalidCastException.
		/// </summary>
		public void SetObjectData(object obj)
		{
			((SplineCurve)obj).SetObjectData(this);
		}

		/// <summary>
		/// Caches the created object, so repeated calls return the same instance.
		/// </summary>
		public object GetRealObject()
		{
			if(realObject == null)
				realObject = new SplineCurve((IDeserializationProxy)this);
			return realObject;
		}
	}
}
