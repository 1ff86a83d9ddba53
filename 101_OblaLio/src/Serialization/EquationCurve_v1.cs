/*
 * Reads the values EquationCurve.GetObjectData saved back into internal fields and turns them into
 * an EquationCurve. Deserialize fills the fields by key. GetRealObject creates the curve once
 * through its proxy constructor and returns that same instance on later calls. SetObjectData then
 * passes this object to the curve's SetObjectData, which restores the fields and rebuilds the
 * spline approximation from the B-spline arrays. The fields are internal so that method can read
 * them directly.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using System.Xml.Serialization;


namespace OblaLio.Serialization
{
    internal class EquationCurve_v1 : global::OblaLio.Serialization.DeserializationProxy, global::OblaLio.Serialization.IDeserializationProxy, global::OblaLio.Xml.Serialization.IHasXmlUnknownData, global::OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// Created on the first GetRealObject call and reused, so every caller gets the same curve.
        /// </summary>
        private global::OblaLio.Modeler.EquationCurve realObject;

        internal global::OblaLio.Geometry.Interval interval;
        internal bool isReversed;
        internal global::OblaLio.Geometry.IExpressionBundle equationCache;
        internal global::System.Collections.Generic.IList<global::OblaLio.Modeler.EquationCurve.ParameterItem> parameters;
        internal global::OblaLio.Geometry.Matrix transform;
        /// <summary>
        /// Degree and the arrays below carry the approximation's B-spline definition;
        /// EquationCurve.SetObjectData copies them into a BSplineData.
        /// </summary>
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
        /// Keys for the fields read by EquationCurve.SetObjectData match the names
        /// EquationCurve.GetObjectData writes.
        /// </summary>
        public void Deserialize(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            global::OblaLio.Serialization.DeserializationProxy.GetValue<global::OblaLio.Geometry.Interval>(info, "interval", out this.interval);
            global::OblaLio.Serialization.DeserializationProxy.GetValue<bool>(info, "isReversed", out this.isReversed);
            global::OblaLio.Serialization.DeserializationProxy.GetValue<global::OblaLio.Geometry.IExpressionBundle>(info, "equationCache", out this.equationCache);

            global::OblaLio.Serialization.DeserializationProxy.GetValue<global::System.Collections.Generic.IList<global::OblaLio.Modeler.EquationCurve.ParameterItem>>(info, "parameters", out this.parameters);
            global::OblaLio.Serialization.DeserializationProxy.GetValue<global::OblaLio.Geometry.Matrix>(info, "transform", out this.transform);
            global::OblaLio.Serialization.DeserializationProxy.GetValue<int>(info, "degree", out this.degree);
            global::OblaLio.Serialization.DeserializationProxy.GetValue<int>(info, "numVertices", out this.numVertices);
            global::OblaLio.Serialization.DeserializationProxy.GetValue<int>(info, "vertexDimension", out this.vertexDimension);
            global::OblaLio.Serialization.DeserializationProxy.GetValue<double[]>(info, "vertexArray", out this.vertexArray);
            global::OblaLio.Serialization.DeserializationProxy.GetValue<double[]>(info, "weightsArray", out this.weightsArray);
            global::OblaLio.Serialization.DeserializationProxy.GetValue<int>(info, "numKnots", out this.numKnots);
            global::OblaLio.Serialization.DeserializationProxy.GetValue<double[]>(info, "knotsArray", out this.knotsArray);
            global::OblaLio.Serialization.DeserializationProxy.GetValue<int[]>(info, "knotMultiplicityArray", out this.knotMultiplicityArray);
            global::OblaLio.Serialization.DeserializationProxy.GetValue<bool>(info, "isPeriodic", out this.isPeriodic);
        }

        /// <summary>
        /// obj must be an EquationCurve, or the cast throws.
        /// </summary>
        public void SetObjectData(object obj)
        {
            ((global::OblaLio.Modeler.EquationCurve)(obj)).SetObjectData(this);
        }

        /// <summary>
        /// The curve starts empty; its fields are set only when SetObjectData runs.
        /// </summary>
        public object GetRealObject()
        {
            if (this.realObject == null)
                this.realObject = new global::OblaLio.Modeler.EquationCurve(this);
            return this.realObject;
        }
    }
}
